// Stand-in for the decorations (cube axes, scalar bar) of the VTK plotting wrapper (ActiViz/VTK is not to be
// had here): it keeps the settings it is given.

using LORROTEC.Gr;

namespace LORROTEC.Gr3d
{

  /// <summary>Settings of the cube axes and of the scalar bar of a plotter.</summary>
  public class VtkDecorationHandler
  {

    public VtkFlyMode CubeAxesFlyMode { get; set; }

    public string CubeAxesXLabel { get; set; }

    public string CubeAxesYLabel { get; set; }

    public string CubeAxesZLabel { get; set; }

    public bool ShowScalarBar { get; set; }

    public string ScalarBarTitle { get; set; }

    public int ScalarBarNumberOfLabels { get; set; }

    public double LookUpTableMinRange { get; set; }

    public double LookUpTableMaxRange { get; set; }

    public ColorScale LookUpTableColorScale { get; set; }

  }

}
