// Stand-in for Kitware.VTK.vtkCubeAxesActor of ActiViz (VTK for .NET), which is not to be had here: it only
// lets the object be created.

namespace Kitware.VTK
{

  /// <summary>Axes drawn along the edges of a box.</summary>
  public class vtkCubeAxesActor
  {

    public static vtkCubeAxesActor New()
    {
      return new vtkCubeAxesActor();
    }

  }

}
