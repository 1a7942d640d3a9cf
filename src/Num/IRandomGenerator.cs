namespace LORROTEC.Num
{

  /// <summary>Source of pseudo-random numbers.</summary>
  public interface IRandomGenerator
  {

    /// <summary>Random number in [0, 1).</summary>
    double NextDouble();

    /// <summary>Random integer in [minValue, maxValue).</summary>
    int Next(int minValue, int maxValue);

  }

}
