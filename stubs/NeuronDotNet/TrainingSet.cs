// Stand-in for NeuronDotNet.Core.TrainingSet (the NeuronDotNet library is not available).
using System.Collections.Generic;

namespace NeuronDotNet.Core
{

  /// <summary>Training samples with inputs and outputs of fixed lengths.</summary>
  public class TrainingSet
  {

    private readonly List<TrainingSample> _samples = new List<TrainingSample>();

    public TrainingSet(int inputVectorLength, int outputVectorLength)
    {
      InputVectorLength = inputVectorLength;
      OutputVectorLength = outputVectorLength;
    }

    public int InputVectorLength { get; private set; }

    public int OutputVectorLength { get; private set; }

    public int TrainingSampleCount
    {
      get { return _samples.Count; }
    }

    public TrainingSample this[int index]
    {
      get { return _samples[index]; }
    }

    public void Add(TrainingSample sample)
    {
      _samples.Add(sample);
    }

  }

}
