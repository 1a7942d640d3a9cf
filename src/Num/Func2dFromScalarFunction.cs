namespace LORROTEC.Num
{

  /// <summary>Function of two variables, z = f(x, y), given by a scalar function of a 2D vector.</summary>
  public class Func2dFromScalarFunction : IScalarFunction
  {

    public Func2dFromScalarFunction(IScalarFunction function)
    {
      _function = function;
    }

    private IScalarFunction _function;

    public double Value(IVector parameters)
    {
      return _function.Value(parameters);
    }

  }

}
