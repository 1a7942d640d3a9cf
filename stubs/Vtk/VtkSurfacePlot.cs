// Stand-in for the surface plot of the VTK plotting wrapper (ActiViz/VTK is not to be had here): besides what
// VtkPlotBase keeps, it keeps the function that colours the surface and the custom points and lines.

using System;
using System.Collections.Generic;

using LORROTEC.Gr;
using LORROTEC.Num;

namespace LORROTEC.Gr3d
{

  /// <summary>Surface, wireframe or points of a function z(x, y) or of a given mesh.</summary>
  public class VtkSurfacePlot : VtkPlotBase
  {

    public VtkSurfacePlot(VtkPlotter plotter) : base(plotter)
    {
    }

    public VtkSurfacePlot(VtkPlotter plotter, StructuredMesh2d3d mesh) : base(plotter)
    {
      Mesh = mesh;
    }

    /// <summary>Function of the point (x, y, z) that gives the value by which the surface is coloured.</summary>
    public IScalarFunction ValueFunctionOfCoordinates { get; set; }

    #region Custom points and lines

    private List<vec3> _points = new List<vec3>();

    private List<vec3[]> _lines = new List<vec3[]>();

    private bool _customCreated = false;

    public void AddPoint(double x, double y, double z)
    {
      _points.Add(new vec3(x, y, z));
    }

    public void AddLine(double x1, double y1, double z1, double x2, double y2, double z2)
    {
      _lines.Add(new vec3[] { new vec3(x1, y1, z1), new vec3(x2, y2, z2) });
    }

    /// <summary>Creates the graphic objects of the points and lines added.</summary>
    public void CreateCustomPlot()
    {
      _customCreated = true;
    }

    public override void RemoveActors()
    {
      base.RemoveActors();
      _customCreated = false;
    }

    #endregion Custom points and lines

    /// <summary>Adds to the base line the range of the colouring values and the custom points and lines.</summary>
    public override string ToString()
    {
      string ret = base.ToString();
      if (ValueFunctionOfCoordinates != null && Mesh != null && Mesh.Coordinates.Length > 0)
      {
        double min = double.PositiveInfinity, max = double.NegativeInfinity;
        IVector point = new Vector(3);
        foreach (vec3 p in Mesh.Coordinates)
        {
          point[0] = p.X; point[1] = p.Y; point[2] = p.Z;
          double value = ValueFunctionOfCoordinates.Value(point);
          min = Math.Min(min, value);
          max = Math.Max(max, value);
        }
        ret += ", values in " + Range(min, max);
      }
      if (_customCreated)
        ret += ", " + _points.Count + " custom points, " + _lines.Count + " lines";
      return ret;
    }

  }

}
