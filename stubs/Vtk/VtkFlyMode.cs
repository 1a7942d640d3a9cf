// Stand-in for the fly mode of the cube axes of the VTK plotting wrapper (ActiViz/VTK is not to be had here).

namespace LORROTEC.Gr3d
{

  /// <summary>Which edges of the bounding box carry the cube axes.</summary>
  public enum VtkFlyMode
  {
    outerEdges,
    CLOSEST
  }

}
