using System.Collections.Generic;

using ZedGraph;

namespace LORROTEC.Lib
{

  /// <summary>Draws curves (PlotZedgraphCurve) in the graph pane of a ZedGraph control.</summary>
  public class PlotterZedGraph
  {

    public PlotterZedGraph(ZedGraphControl graphControl)
    {
      GraphControl = graphControl;
    }

    /// <summary>Plotter on the given control, with grid lines on both axes.</summary>
    public static PlotterZedGraph CreateDefault(ZedGraphControl graphControl)
    {
      PlotterZedGraph plotter = new PlotterZedGraph(graphControl);
      plotter.Pane.XAxis.MajorGrid.IsVisible = true;
      plotter.Pane.YAxis.MajorGrid.IsVisible = true;
      return plotter;
    }

    public ZedGraphControl GraphControl { get; private set; }

    public GraphPane Pane
    {
      get { return GraphControl.GraphPane; }
    }

    #region Labels

    public string Title
    {
      get { return Pane.Title.Text; }
      set { Pane.Title.Text = value; }
    }

    public string XAxisLabel
    {
      get { return Pane.XAxis.Title.Text; }
      set { Pane.XAxis.Title.Text = value; }
    }

    public string YAxisLabel
    {
      get { return Pane.YAxis.Title.Text; }
      set { Pane.YAxis.Title.Text = value; }
    }

    public FontSpec YAxisLabelFont
    {
      get { return Pane.YAxis.Title.FontSpec; }
    }

    #endregion Labels

    #region Curves

    private List<PlotZedgraphCurve> _curves = new List<PlotZedgraphCurve>();

    /// <summary>Curves of the plotter; a curve adds itself when it is created.</summary>
    public List<PlotZedgraphCurve> Curves
    {
      get { return _curves; }
    }

    /// <summary>Draws the curves anew with their current points and settings.</summary>
    public void Update()
    {
      Pane.CurveList.Clear();
      foreach (PlotZedgraphCurve curve in _curves)
        curve.AddTo(Pane);
      GraphControl.AxisChange();
      GraphControl.Invalidate();
    }

    #endregion Curves

  }

}
