// Stand-in for NeuronDotNet.Core.TrainingSample (the NeuronDotNet library is not available).
namespace NeuronDotNet.Core
{

  /// <summary>One input vector and the output vector the network should give for it.</summary>
  public class TrainingSample
  {

    /// <summary>Keeps the given arrays (they are not copied).</summary>
    public TrainingSample(double[] inputVector, double[] outputVector)
    {
      InputVector = inputVector;
      OutputVector = outputVector;
    }

    public double[] InputVector { get; private set; }

    public double[] OutputVector { get; private set; }

  }

}
