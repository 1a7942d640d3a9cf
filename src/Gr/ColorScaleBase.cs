using System.Drawing;

using LORROTEC.Lib;

namespace LORROTEC.Gr
{

  /// <summary>Creation of the commonly used colour scales.</summary>
  public static class ColorScaleBase
  {

    /// <summary>Scale that runs through the given colours from minValue to maxValue.</summary>
    public static ColorScale Create(double minValue, double maxValue, color[] colors)
    {
      return new ColorScale(minValue, maxValue, colors);
    }

    /// <summary>Blue at minValue, through red, to yellow at maxValue.</summary>
    public static ColorScale CreateBlueRedYellow(double minValue, double maxValue)
    {
      return Create(minValue, maxValue, new color[] { Color.Blue, Color.Red, Color.Yellow });
    }

    /// <summary>Blue at minValue, through cyan, green and yellow, to red at maxValue.</summary>
    public static ColorScale CreateRainbow(double minValue, double maxValue)
    {
      return Create(minValue, maxValue, new color[] { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red });
    }

  }

}
