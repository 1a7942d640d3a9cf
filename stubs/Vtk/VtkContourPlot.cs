// Stand-in for the contour plot of the VTK plotting wrapper (ActiViz/VTK is not to be had here): it keeps the
// number of contours besides what VtkPlotBase keeps.

namespace LORROTEC.Gr3d
{

  /// <summary>Contour lines of a function z(x, y).</summary>
  public class VtkContourPlot : VtkPlotBase
  {

    public VtkContourPlot(VtkPlotter plotter) : base(plotter)
    {
    }

    public int NumContours { get; set; } = 10;

    public override string ToString()
    {
      return base.ToString() + ", " + NumContours + " contours";
    }

  }

}
