using System;
using System.Globalization;
using System.Text;

namespace LORROTEC.Num
{

  /// <summary>Real vector stored in an array; base of the concrete vector classes.</summary>
  public class VectorBase : IVector
  {

    /// <summary>Creates a vector of the given length with all components zero.</summary>
    public VectorBase(int length)
    {
      if (length < 0)
        throw new ArgumentException("Vector length can not be negative: " + length + ".");
      _elements = new double[length];
    }

    protected double[] _elements;

    #region Components

    public int Length
    {
      get { return _elements.Length; }
    }

    public double this[int i]
    {
      get { return _elements[i]; }
      set { _elements[i] = value; }
    }

    public double Norm
    {
      get
      {
        double sum = 0;
        for (int i = 0; i < _elements.Length; ++i)
          sum += _elements[i] * _elements[i];
        return Math.Sqrt(sum);
      }
    }

    public virtual IVector GetNew(int length)
    {
      return new Vector(length);
    }

    public IVector GetCopy()
    {
      IVector ret = GetNew(Length);
      for (int i = 0; i < Length; ++i)
        ret[i] = this[i];
      return ret;
    }

    public double[] ToArray()
    {
      return (double[])_elements.Clone();
    }

    #endregion Components

    #region Strings

    public string ToString(string format)
    {
      StringBuilder sb = new StringBuilder("{");
      for (int i = 0; i < Length; ++i)
      {
        if (i > 0)
          sb.Append(", ");
        sb.Append(this[i].ToString(format, CultureInfo.InvariantCulture));
      }
      sb.Append("}");
      return sb.ToString();
    }

    public string ToStringMath()
    {
      return ToString("G");
    }

    public override string ToString()
    {
      return ToStringMath();
    }

    #endregion Strings

    #region Static

    /// <summary>Stores a - b into a newly allocated result.</summary>
    public static void Subtract(IVector a, IVector b, out IVector result)
    {
      if (a.Length != b.Length)
        throw new ArgumentException("Vectors of different lengths can not be subtracted: " + a.Length + " and " + b.Length + ".");
      result = new Vector(a.Length);
      for (int i = 0; i < a.Length; ++i)
        result[i] = a[i] - b[i];
    }

    #endregion Static

  }

}
