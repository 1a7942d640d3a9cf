// Stand-in for the plotter (render window) of the VTK plotting wrapper (ActiViz/VTK is not to be had here): it
// keeps its settings and its plots, and ShowPlot prints one line per plot instead of opening a window.

using System;
using System.Collections.Generic;

using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Gr3d
{

  /// <summary>Window that shows the plots created on it.</summary>
  public class VtkPlotter
  {

    public int WindowSizeX { get; set; }

    public int WindowSizeY { get; set; }

    public color BackGround { get; set; }

    private VtkDecorationHandler _decorationHandler = new VtkDecorationHandler();

    public VtkDecorationHandler DecorationHandler
    {
      get { return _decorationHandler; }
    }

    /// <summary>Whether the plots are scaled into BoundsScaled.</summary>
    public bool IsScaled { get; set; }

    private BoundingBox3d _boundsScaled = new BoundingBox3d(0.0, 1.0, 0.0, 1.0, 0.0, 1.0);

    public BoundingBox3d BoundsScaled
    {
      get { return _boundsScaled; }
    }

    private List<VtkPlotBase> _plots = new List<VtkPlotBase>();

    public void AddPlotObject(VtkPlotBase plot)
    {
      if (!_plots.Contains(plot))
        _plots.Add(plot);
    }

    public void RemovePlotObject(VtkPlotBase plot)
    {
      _plots.Remove(plot);
    }

    public void ResetCamera()
    {
    }

    /// <summary>Prints one line for each plot that has been created.</summary>
    public void ShowPlot()
    {
      foreach (VtkPlotBase plot in _plots)
        if (plot.IsCreated)
          Console.WriteLine(plot.ToString());
    }

  }

}
