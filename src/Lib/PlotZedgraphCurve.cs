using System.Drawing;

using ZedGraph;

namespace LORROTEC.Lib
{

  /// <summary>Curve of points (x, y) drawn by a PlotterZedGraph.</summary>
  public class PlotZedgraphCurve
  {

    /// <summary>Creates an empty curve on the plotter.</summary>
    public PlotZedgraphCurve(PlotterZedGraph plotter)
    {
      plotter.Curves.Add(this);
    }

    private PointPairList _points = new PointPairList();

    public void AddPoint(double x, double y)
    {
      _points.Add(x, y);
    }

    #region Settings

    /// <summary>Text of the curve in the legend (none when empty).</summary>
    public string LegendString { get; set; } = "";

    public color LineColor { get; set; } = Color.Blue;

    public double LineWidth { get; set; } = 1.0;

    public color PointColor { get; set; } = Color.Blue;

    public double PointSize { get; set; } = 4.0;

    public SymbolType PointTypeSymbol { get; set; } = SymbolType.Circle;

    #endregion Settings

    /// <summary>Adds the curve with its points and settings to the pane.</summary>
    public LineItem AddTo(GraphPane pane)
    {
      LineItem line = pane.AddCurve(LegendString, _points, (Color)LineColor, PointTypeSymbol);
      line.Line.Width = (float)LineWidth;
      line.Symbol.Size = (float)PointSize;
      line.Symbol.Border.Color = (Color)PointColor;
      line.Symbol.Fill = new Fill((Color)PointColor);
      return line;
    }

  }

}
