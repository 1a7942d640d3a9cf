namespace LORROTEC.Num
{

  /// <summary>Real function of a vector argument.</summary>
  public interface IScalarFunction
  {
    /// <summary>Value of the function at the given parameters.</summary>
    double Value(IVector parameters);
  }

}
