using System.Drawing;
using LORROTEC.Gr;
using LORROTEC.Gr3d;
using LORROTEC.Lib;
using LORROTEC.Num;
using Xunit;

namespace LORROTEC.Tests
{

  public class GraphicsTests
  {

    /// <summary>f(x, y) = x * x + 2 * y.</summary>
    private class Paraboloid : IScalarFunction
    {
      public double Value(IVector p)
      {
        return p[0] * p[0] + 2 * p[1];
      }
    }

    [Fact]
    public void SurfaceMeshSamplesTheFunctionOverTheBounds()
    {
      VtkSurfacePlot plot = new VtkSurfacePlot(new VtkPlotter());
      plot.SetSurfaceDefinition(new Func2dFromScalarFunction(new Paraboloid()));
      plot.SetBoundsParameters(new BoundingBox2d(-1, 3, 2, 5));
      plot.NumX = 5;
      plot.NumY = 4;
      plot.Create();
      StructuredMesh2d3d mesh = plot.Mesh;
      Assert.Equal(20, mesh.Coordinates.Length);
      // y outer, x inner: point (i, j) has index j * NumX + i
      vec3 p = mesh.GetValue(2 * 5 + 3);
      Assert.Equal(2.0, p.X, 12);
      Assert.Equal(4.0, p.Y, 12);
      Assert.Equal(-1.0, mesh.GetValue(0).X, 12);
      Assert.Equal(2.0, mesh.GetValue(0).Y, 12);
      Assert.Equal(3.0, mesh.GetValue(19).X, 12);
      Assert.Equal(5.0, mesh.GetValue(19).Y, 12);
      foreach (vec3 q in mesh.Coordinates)
        Assert.Equal(q.X * q.X + 2 * q.Y, q.Z, 12);
    }

    [Fact]
    public void ColorScaleGivesEndColoursAtItsEndsAndInterpolatesBetween()
    {
      ColorScale scale = ColorScaleBase.CreateBlueRedYellow(-2.0, 2.0);
      Assert.Equal(Color.Blue.ToArgb(), ((Color)scale.GetColor(-2.0)).ToArgb());
      Assert.Equal(Color.Yellow.ToArgb(), ((Color)scale.GetColor(2.0)).ToArgb());
      Assert.Equal(Color.Blue.ToArgb(), ((Color)scale.GetColor(-7.0)).ToArgb());
      Assert.Equal(Color.Yellow.ToArgb(), ((Color)scale.GetColor(9.0)).ToArgb());
      Assert.Equal(Color.Red.ToArgb(), ((Color)scale.GetColor(0.0)).ToArgb());
      color between = scale.GetColor(1.0);
      Assert.Equal(1.0, between.R, 12);
      Assert.Equal(Color.Yellow.G / 255.0 / 2, between.G, 12);
      Assert.Equal(0.0, between.B, 12);
    }

  }

}
