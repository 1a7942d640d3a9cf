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
      SuspendLayout();
      Text = GetType().Name;
      // Scaled with the font as the control is, so that the control fits where the font is larger.
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = Control2D.MinimumSize;
      Control2D.Dock = DockStyle.Fill;
      Controls.Add(Control2D);
      ResumeLayout(false);
    }

  }

}
