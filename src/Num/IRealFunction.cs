namespace LORROTEC.Num
{

  /// <summary>Real function of one real variable.</summary>
  public interface IRealFunction
  {
    /// <summary>Value of the function at x.</summary>
    double Value(double x);
  }

}
