using System.Drawing;

using LORROTEC.Gr;
using LORROTEC.Lib;

namespace LORROTEC.Gr3d
{

  /// <summary>Base of the classes with demo and test routines for 3D graphics.</summary>
  public class TestVtkGraphicBase
  {

    /// <summary>Runs the routines of the class; derived classes put theirs in a method of the same name.</summary>
    public static void RunBase()
    {
    }

    /// <summary>Colour scale from green at minValue through red to yellow at maxValue.</summary>
    public static ColorScale CreateGreenRedYellow(double minValue, double maxValue)
    {
      return ColorScaleBase.Create(minValue, maxValue, new color[] { Color.Green, Color.Red, Color.Yellow });
    }

  }

}
