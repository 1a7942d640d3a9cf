using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using LORROTEC.Gr;
using LORROTEC.Gr3d;
using LORROTEC.Lib;
using LORROTEC.Num;
using Xunit;

namespace LORROTEC.Tests
{

  [Collection("Console")]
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

      [Fact]
    public void ExampleNeuralRaltarenPrintsThePlotsOfTheFormulaAndTheNetwork()
    {
      string printed = AppTests.Capture(() => TestVtkGraphic.ExampleNeuralRaltaren(30, 30));
      string[] lines = printed.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("Vtk")).ToArray();
      // Shown one by one: the formula's grid, the training points, the network's surface, its contours and the
      // surface again; then the plotter with its three plots.
      Assert.Equal(8, lines.Length);
      Assert.Equal("VtkSurfacePlot: 900 points, z in [-2, 2]", lines[0]);
      Assert.Equal(lines[0], lines[1]);
      Assert.Equal(lines[0] + ", 100 custom points, 50 lines", lines[5]);
      Assert.Equal(lines[2], lines[4]);
      Assert.Equal(lines[2], lines[6]);
      Assert.Equal(lines[3], lines[7]);
      Match surface = Regex.Match(lines[2], @"^VtkSurfacePlot: 900 points, z in \[(\S+), (\S+)\], values in \[(\S+), (\S+)\]$");
      Match contours = Regex.Match(lines[3], @"^VtkContourPlot: 900 points, z in \[(\S+), (\S+)\], 20 contours$");
      Assert.True(surface.Success && contours.Success);
      Func<Match, int, double> number = (m, i) => double.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture);
      // The network approximates sin(x) + sin(y), whose range on the grid is [-2, 2], and its differences from
      // the formula colour the surface.
      Assert.InRange(number(surface, 1), -2.3, -1.7);
      Assert.InRange(number(surface, 2), 1.7, 2.3);
      Assert.InRange(number(surface, 3), 0.0, number(surface, 4));
      Assert.InRange(number(surface, 4), 1e-3, 0.4);
      Assert.Equal(number(surface, 1), number(contours, 1));
    }

    /// <summary>A training grid of fewer points than the formula's grid still gets its 50 error lines.</summary>
    [Fact]
    public void ExampleNeuralRaltarenDrawsTheErrorLinesForACoarseTrainingGrid()
    {
      string printed = AppTests.Capture(() => TestVtkGraphic.ExampleNeuralRaltaren(10, 10));
      Assert.Contains("VtkSurfacePlot: 100 points, z in [-1.991, 1.991], 100 custom points, 50 lines", printed);
    }

  }

}
