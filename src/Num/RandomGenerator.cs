using System;

namespace LORROTEC.Num
{

  /// <summary>Random generator based on System.Random; a thread-safe one serializes the calls.</summary>
  public class RandomGenerator : IRandomGenerator
  {

    public RandomGenerator() : this(false)
    {
    }

    public RandomGenerator(bool threadSafe)
    {
      if (threadSafe)
        _lock = new object();
      // Seeds are drawn from one shared generator, so generators made at the same moment differ.
      lock (_seeds)
        _random = new Random(_seeds.Next());
    }

    private static readonly Random _seeds = new Random();

    private readonly Random _random;

    private readonly object _lock;

    /// <summary>Creates a generator that may be used from several threads at once.</summary>
    public static IRandomGenerator CreateThreadSafe()
    {
      return new RandomGenerator(true);
    }

    public double NextDouble()
    {
      if (_lock == null)
        return _random.NextDouble();
      lock (_lock)
        return _random.NextDouble();
    }

    public int Next(int minValue, int maxValue)
    {
      if (_lock == null)
        return _random.Next(minValue, maxValue);
      lock (_lock)
        return _random.Next(minValue, maxValue);
    }

  }

}
