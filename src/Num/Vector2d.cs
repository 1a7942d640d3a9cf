namespace LORROTEC.Num
{

  /// <summary>Real vector with two components.</summary>
  public class Vector2d : VectorBase
  {

    public Vector2d(double x, double y) : base(2)
    {
      _elements[0] = x;
      _elements[1] = y;
    }

  }

}
