// Stand-in for the plot base class of the VTK plotting wrapper (ActiViz/VTK is not to be had here): it keeps
// its settings, Create fills the mesh from the surface definition over the bounds, and CreateAndShow prints
// one line (kind, points, value range) instead of opening a window.

using System;
using System.Globalization;

using LORROTEC.Gr;
using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Gr3d
{

  /// <summary>Plot of a surface z(x, y), sampled on a NumX by NumY mesh over the bounds.</summary>
  public abstract class VtkPlotBase
  {

    protected VtkPlotBase(VtkPlotter plotter)
    {
      Plotter = plotter;
      plotter.AddPlotObject(this);
    }

    public VtkPlotter Plotter { get; private set; }

    public int OutputLevel { get; set; }

    #region Settings

    public int NumX { get; set; } = 20;

    public int NumY { get; set; } = 20;

    public bool SurfacesVisible { get; set; } = true;

    public bool LinesVisible { get; set; }

    public bool PointsVisible { get; set; }

    public color SurfaceColor { get; set; }

    public color LineColor { get; set; }

    public color PointColor { get; set; }

    public double SurfaceColorOpacity { get; set; } = 1.0;

    public double LineColorOpacity { get; set; } = 1.0;

    public double PointColorOpacity { get; set; } = 1.0;

    public bool SurfaceColorIsScaled { get; set; }

    public bool LineColorIsScaled { get; set; }

    public ColorScale SurfaceColorScale { get; set; }

    public ColorScale LineColorScale { get; set; }

    public double LineWidth { get; set; } = 1.0;

    public double PointSize { get; set; } = 1.0;

    #endregion Settings

    #region Surface

    private IScalarFunction _surfaceDefinition;

    private BoundingBox2d _bounds;

    /// <summary>Function z(x, y) of the surface.</summary>
    public void SetSurfaceDefinition(IScalarFunction function)
    {
      _surfaceDefinition = function;
    }

    /// <summary>Rectangle over which the surface is sampled.</summary>
    public void SetBoundsParameters(BoundingBox2d bounds)
    {
      _bounds = bounds;
    }

    /// <summary>Mesh of the plot: given, or made by Create from the surface definition.</summary>
    public StructuredMesh2d3d Mesh { get; set; }

    #endregion Surface

    /// <summary>Whether the plot's graphic objects exist (after Create, until RemoveActors).</summary>
    public bool IsCreated { get; private set; }

    /// <summary>Creates the plot: with a surface definition, a new NumX by NumY mesh over the bounds, whose z
    /// is the function's value; otherwise the mesh given.</summary>
    public virtual void Create()
    {
      if (_surfaceDefinition != null)
      {
        if (_bounds == null)
          throw new InvalidOperationException("Bounds of the plot are not defined.");
        StructuredMesh2d3d mesh = new StructuredMesh2d3d(NumX, NumY);
        mesh.GenerateCoordinates(_bounds.MinX, _bounds.MaxX, _bounds.MinY, _bounds.MaxY);
        foreach (vec3 point in mesh.Coordinates)
          point.Z = _surfaceDefinition.Value(new Vector2d(point.X, point.Y));
        Mesh = mesh;
      }
      IsCreated = true;
    }

    /// <summary>Creates the plot and shows it (prints its line).</summary>
    public void CreateAndShow()
    {
      Create();
      Console.WriteLine(ToString());
    }

    /// <summary>Shows the plotter with all its plots.</summary>
    public void ShowPlot()
    {
      Plotter.ShowPlot();
    }

    public virtual void RemoveActors()
    {
      IsCreated = false;
    }

    #region Output

    protected static string Range(double min, double max)
    {
      return "[" + min.ToString("G4", CultureInfo.InvariantCulture) + ", " + max.ToString("G4", CultureInfo.InvariantCulture) + "]";
    }

    /// <summary>Kind, number of points and range of z of the plot.</summary>
    public override string ToString()
    {
      int count = Mesh == null ? 0 : Mesh.Coordinates.Length;
      string ret = GetType().Name + ": " + count + " points";
      if (count > 0)
      {
        double min = double.PositiveInfinity, max = double.NegativeInfinity;
        foreach (vec3 point in Mesh.Coordinates)
        {
          min = Math.Min(min, point.Z);
          max = Math.Max(max, point.Z);
        }
        ret += ", z in " + Range(min, max);
      }
      return ret;
    }

    #endregion Output

  }

}
