/*
 * Checks the windows that NeurApp's Main opens after NeurApp.Init parses "-old" and the network
 * directory. The 2D windows must hold a NeuralControl2D docked to fill the client area, and
 * NeuralApp1D must be an old 1D form. The two old parametric demos must load the network saved in
 * that directory.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORROTEC.Neural;
using LORROTEC.Neural.Applications;
using LORROTEC.Neural.Forms;
using LORROTEC.Neural.Forms.Old;
using LORROTEC.Neural.NetApp;
using LORROTEC.Num;
using Xunit;
using static LORROTEC.Tests.WindowTests;

namespace LORROTEC.Tests
{

  /// <summary>The windows that NeurApp's Main opens (run under xvfb-run).</summary>
  public class ProgramStartTests
  {

    private static void HoldsControl2D(NeuralDemo window)
    {
      // Show lays the window out, so the Fill dock has sized the control to the client area before
      // the check.
      window.Show();
      NeuralControl2D control = window.Controls.OfType<NeuralControl2D>().Single();
      Assert.Equal(DockStyle.Fill, control.Dock);
      Assert.Equal(window.ClientSize, control.Size);
    }

    [Fact]
    public void MainsFiveWindowsHoldTheIntendedWindows()
    {
      string dir = NetworkDirectory;
      // As Main: the options are parsed first, then the windows read them.
      AppTests.Capture(() => NeurApp.Init(new[] { "-old", dir }));
      Assert.Equal(dir, ProgramNeurApp.App.WorkingDirectory);

      using (NeuralDemo window = new NeuralDemo())
        HoldsControl2D(window);
      using (NeuralApp2D window = new NeuralApp2D())
        HoldsControl2D(window);
      using (NeuralApp1D window = new NeuralApp1D())
        Assert.IsAssignableFrom<FormNeural1DOld>(window);

      INeuralApproximator saved = null;
      // Loaded independently, to compare with what each window loaded.
      NeuralApproximatorBaseExt.LoadJson(Path.Combine(dir, "neuralnetwork.json"), ref saved);
      using (DemoNeuralOld window = new DemoNeuralOld())
      using (RaltarenFormOld fallback = new RaltarenFormOld())
        foreach (NeuralParametricDemoOldCopy demo in new NeuralParametricDemoOldCopy[] { window, fallback })
        {
          Assert.Equal(Path.Combine(dir, "neuralnetwork.json"), demo.NeuralNetworkPath);
          INeuralApproximator approximator = Get<INeuralApproximator>(demo, "approximator");
          Assert.Equal(saved.TrainingData.Length, approximator.TrainingData.Length);
          Assert.Equal(saved.TrainingData.GetOutputValues(3)[1], approximator.TrainingData.GetOutputValues(3)[1]);
          Assert.Equal(2, Get<DataGridView>(demo, "dGridInputParam").Rows.Count);
        }
    }

  }

}
