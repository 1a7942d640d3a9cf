using LORROTEC.Num;

namespace LORROTEC.Neural
{

  /// <summary>An object (such as a window control) that holds a neural approximator.</summary>
  public interface INeuralApproximatorContainer
  {

    /// <summary>The neural approximator held by the object.</summary>
    INeuralApproximator NeuralApproximator { get; set; }

  }

}
