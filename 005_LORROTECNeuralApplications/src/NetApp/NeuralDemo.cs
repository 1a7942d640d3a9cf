using System.Windows.Forms;
using LORROTEC.Neural.Forms;

namespace LORROTEC.Neural.NetApp
{

  /// <summary>Main window of NeurApp: holds the 2D approximation control (NeuralControl2D), which fills it.</summary>
  public class NeuralDemo : Form
  {

    /// <summary>The control that the window holds.</summary>
    public readonly NeuralControl2D Control2D = new NeuralControl2D();

    public NeuralDemo()
    {
      Text = GetType().Name;
      ClientSize = Control2D.MinimumSize;
      Control2D.Dock = DockStyle.Fill;
      Controls.Add(Control2D);
    }

  }

}
