/*
 * Holds a point or vector in 3D as three settable components, which can be read and written by
 * name or by index 0 to 2.
 */
namespace LORROTEC.Gr
{

  /// <summary>Point or vector in 3D space.</summary>
  public class vec3
  {

    /// <summary>Creates the zero vector.</summary>
    public vec3()
    {
    }

    public vec3(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    #region Components

    public double X { get; set; }

    public double Y { get; set; }

    public double Z { get; set; }

    /// <summary>Component i: 0 is x, 1 is y, 2 is z.</summary>
    public double this[int i]
    {
      get
      {
        switch (i)
        {
          case 0: return X;
          case 1: return Y;
          case 2: return Z;
        }
        // Reached only when no case returned, so any index other than 0, 1 or 2 throws.
        throw new System.IndexOutOfRangeException("Index " + i + " of a 3D vector is out of range.");
      }
      set
      {
        switch (i)
        {
          case 0: X = value; break;
          case 1: Y = value; break;
          case 2: Z = value; break;
          default: throw new System.IndexOutOfRangeException("Index " + i + " of a 3D vector is out of range.");
        }
      }
    }

    #endregion Components

    public override string ToString()
    {
      // Components are formatted with the current culture, so the decimal separator may be a
      // comma, which also separates the components.
      return "(" + X + ", " + Y + ", " + Z + ")";
    }

  }

}
