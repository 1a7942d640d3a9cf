/*
 * Builds an 800 by 600 window titled Graph, with one ZedGraph control that fills the client area
 * and is handed out through GraphControl.
 */
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

namespace LORROTEC.Lib
{

  /// <summary>Window that holds a ZedGraph control over its whole area.</summary>
  public class ZedGraphWindow : Form
  {

    public ZedGraphWindow()
    {
      _graphControl = new ZedGraphControl();
      // Fill docking resizes the graph along with the window.
      _graphControl.Dock = DockStyle.Fill;
      Controls.Add(_graphControl);
      ClientSize = new Size(800, 600);
      Text = "Graph";
    }

    private ZedGraphControl _graphControl;

    public ZedGraphControl GraphControl
    {
      get { return _graphControl; }
    }

  }

}
