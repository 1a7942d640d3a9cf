namespace LORROTEC.Num
{

  /// <summary>Real vector of arbitrary length.</summary>
  public class Vector : VectorBase
  {

    /// <summary>Creates a vector of the given length with all components zero.</summary>
    public Vector(int length) : base(length)
    {
    }

    /// <summary>Creates a vector of the given length with all components set to componentValue.</summary>
    public Vector(int length, double componentValue) : base(length)
    {
      for (int i = 0; i < length; ++i)
        _elements[i] = componentValue;
    }

  }

}
