using LORROTEC.Neural.Forms.Old;

namespace LORROTEC.Neural.NetApp
{

  /// <summary>Window of the -old1d mode: the old 1D approximation form.</summary>
  public class NeuralApp1D : FormNeural1DOld
  {
  }

}
