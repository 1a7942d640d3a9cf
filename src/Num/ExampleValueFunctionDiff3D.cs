using System;

namespace LORROTEC.Num
{

  /// <summary>Function of a point (x, y, z) whose value is the difference, in absolute value, between two
  /// functions of two variables at (x, y); it colours a surface by how far an approximation is from the exact
  /// function.</summary>
  public class ExampleValueFunctionDiff3D : IScalarFunction
  {

    public ExampleValueFunctionDiff3D(Func2dFromScalarFunction f1, Func2dFromApproximator f2)
    {
      _f1 = f1;
      _f2 = f2;
    }

    private Func2dFromScalarFunction _f1;

    private Func2dFromApproximator _f2;

    public double Value(IVector coordinates)
    {
      IVector point = new Vector2d(coordinates[0], coordinates[1]);
      return Math.Abs(_f1.Value(point) - _f2.Value(point));
    }

  }

}
