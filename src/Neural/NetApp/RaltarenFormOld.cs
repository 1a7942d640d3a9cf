namespace LORROTEC.Neural.NetApp
{

  /// <summary>Fallback window of NeurApp: the parametric demo on the working directory, as DemoNeuralOld.</summary>
  public class RaltarenFormOld : DemoNeuralOld
  {
  }

}
