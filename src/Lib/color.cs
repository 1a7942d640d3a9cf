using System;
using System.Drawing;

namespace LORROTEC.Lib
{

  /// <summary>Colour given by its red, green and blue components, each in [0, 1].</summary>
  public struct color
  {

    /// <summary>Creates a colour from its red, green and blue components, each in [0, 1].</summary>
    public color(double r, double g, double b)
    {
      R = r;
      G = g;
      B = b;
    }

    #region Components

    public double R;

    public double G;

    public double B;

    #endregion Components

    #region Conversions

    /// <summary>Colour with the components of a System.Drawing colour.</summary>
    public static implicit operator color(Color c)
    {
      return new color(c.R / 255.0, c.G / 255.0, c.B / 255.0);
    }

    /// <summary>System.Drawing colour with the components of c (rounded to bytes, clipped to [0, 255]).</summary>
    public static explicit operator Color(color c)
    {
      return Color.FromArgb(ToByte(c.R), ToByte(c.G), ToByte(c.B));
    }

    private static int ToByte(double component)
    {
      return (int)Math.Round(255.0 * Math.Max(0.0, Math.Min(1.0, component)));
    }

    #endregion Conversions

    public override string ToString()
    {
      return "(" + R + ", " + G + ", " + B + ")";
    }

  }

}
