// Stand-in for NeuronDotNet.Core.TrainingMethod (the NeuronDotNet library is not available).
namespace NeuronDotNet.Core
{

  /// <summary>Whether a network learns from target outputs (supervised) or from inputs alone.</summary>
  public enum TrainingMethod
  {
    Supervised,
    Unsupervised
  }

}
