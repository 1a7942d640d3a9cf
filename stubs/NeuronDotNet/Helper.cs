// Stand-in for NeuronDotNet.Core.Helper (the NeuronDotNet library is not available): argument checks and the
// random sample order used by the training loop.
using System;

namespace NeuronDotNet.Core
{

  /// <summary>Argument checks and random numbers shared by the network classes.</summary>
  public static class Helper
  {

    private static readonly Random _random = new Random();

    /// <summary>Throws ArgumentNullException when obj is null.</summary>
    public static void ValidateNotNull(object obj, string name)
    {
      if (obj == null)
        throw new ArgumentNullException(name);
    }

    /// <summary>Throws ArgumentException when value is not greater than zero.</summary>
    public static void ValidatePositive(double value, string name)
    {
      if (value <= 0)
        throw new ArgumentException(name + " must be positive.", name);
    }

    /// <summary>Returns a random permutation of 0 .. size-1.</summary>
    public static int[] GetRandomOrder(int size)
    {
      int[] order = new int[size];
      for (int i = 0; i < size; i++)
        order[i] = i;
      for (int i = size - 1; i > 0; i--)
      {
        int j = GetRandom(i + 1);
        int tmp = order[i];
        order[i] = order[j];
        order[j] = tmp;
      }
      return order;
    }

    /// <summary>Random integer in [0, maxExclusive).</summary>
    internal static int GetRandom(int maxExclusive)
    {
      lock (_random)
        return _random.Next(maxExclusive);
    }

    /// <summary>Random number uniformly distributed in [min, max).</summary>
    internal static double GetRandom(double min, double max)
    {
      lock (_random)
        return min + (max - min) * _random.NextDouble();
    }

  }

}
