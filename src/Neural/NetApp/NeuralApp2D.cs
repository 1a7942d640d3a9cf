namespace LORROTEC.Neural.NetApp
{

  /// <summary>Window of the -old2d mode: the same 2D approximation control as NeuralDemo, filling the window.</summary>
  public class NeuralApp2D : NeuralDemo
  {
  }

}
