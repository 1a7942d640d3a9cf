using LORROTEC.Neural.Applications;
using LORROTEC.Neural.Forms.Old;

namespace LORROTEC.Neural.NetApp
{

  /// <summary>Window of the -old mode: the parametric demo opened on the working directory given on the command line
  /// (without one, the demo's own default directory).</summary>
  public class DemoNeuralOld : NeuralParametricDemoOldCopy
  {

    public DemoNeuralOld()
      : base(ProgramNeurApp.App.WorkingDirectory)
    { }

  }

}
