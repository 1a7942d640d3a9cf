namespace LORROTEC.Num
{

  /// <summary>Vector whose components are of type T.</summary>
  public interface IVector<T>
  {
    /// <summary>Number of components.</summary>
    int Length { get; }

    /// <summary>Component i of the vector.</summary>
    T this[int i] { get; set; }
  }

  /// <summary>Real vector.</summary>
  public interface IVector : IVector<double>
  {
    /// <summary>Euclidean norm.</summary>
    double Norm { get; }

    /// <summary>Returns a copy of the vector.</summary>
    IVector GetCopy();

    /// <summary>Returns a new vector of the same kind with the given length.</summary>
    IVector GetNew(int length);

    /// <summary>Returns a copy of the components as an array.</summary>
    double[] ToArray();

    /// <summary>Returns the vector in the form {c1, c2, ...}.</summary>
    string ToStringMath();

    /// <summary>Returns the vector with components written in the given format.</summary>
    string ToString(string format);
  }

}
