using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using LORROTEC.Lib;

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

    /// <summary>Makes vec a vector of the given length that keeps its first components (the others are
    /// zero); a null vec becomes a new zero vector.</summary>
    public static void Resize(ref IVector vec, int length)
    {
      IVector ret = vec == null ? new Vector(length) : vec.GetNew(length);
      if (vec != null)
        for (int i = 0; i < Math.Min(length, vec.Length); ++i)
          ret[i] = vec[i];
      vec = ret;
    }

    /// <summary>Returns a hash of the components that is the same on every run and machine and can be
    /// used in file names (16 hexadecimal digits).</summary>
    public static string GetHashFunctionString(IVector v)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < v.Length; ++i)
        sb.Append(v[i].ToString("R", CultureInfo.InvariantCulture)).Append(';');
      using (SHA256 sha = SHA256.Create())
      {
        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
        return BitConverter.ToString(hash, 0, 8).Replace("-", "").ToLowerInvariant();
      }
    }

    #endregion Static

    #region JSON

    /// <summary>Writes the components of vec to a JSON file as an array of numbers.</summary>
    public static void SaveJson(IVector vec, string filePath)
    {
      ISerializer serializer = new SerializerJson();
      serializer.Serialize<double[]>(vec == null ? null : vec.ToArray(), filePath);
    }

    /// <summary>Reads a vector written by SaveJson. The components go into vecRestored when it has the
    /// right length, otherwise into a new vector; a JSON null gives null. Throws, naming the file, when
    /// it is missing or is not such JSON.</summary>
    public static void LoadJson(string filePath, ref IVector vecRestored)
    {
      ISerializer serializer = new SerializerJson();
      double[] values = serializer.DeserializeFile<double[]>(filePath);
      if (values == null)
      {
        vecRestored = null;
        return;
      }
      if (vecRestored == null || vecRestored.Length != values.Length)
        vecRestored = new Vector(values.Length);
      for (int i = 0; i < values.Length; ++i)
        vecRestored[i] = values[i];
    }

    #endregion JSON

  }

}
