namespace LORROTEC.Num
{

  /// <summary>Function of two variables, z = f(x, y), given by the first output of a neural approximator with
  /// inputs (x, y).</summary>
  public class Func2dFromApproximator : IScalarFunction
  {

    public Func2dFromApproximator(INeuralApproximator approximator)
    {
      _approximator = approximator;
    }

    private INeuralApproximator _approximator;

    public double Value(IVector parameters)
    {
      return _approximator.CalculateOutput(parameters, 0);
    }

  }

}
