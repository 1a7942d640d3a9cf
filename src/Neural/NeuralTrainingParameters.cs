using System.Collections.Generic;

using LORROTEC.Num;

namespace LORROTEC.Neural
{

  /// <summary>Results of a training run of a neural approximator: the errors after each bundle of epochs
  /// (kept when the approximator's SaveConvergenceRms is set) with the epoch numbers they belong to.</summary>
  public class NeuralTrainingParameters
  {

    /// <summary>Takes the results of the last training run of the approximator.</summary>
    public NeuralTrainingParameters(NeuralApproximatorBase approximator)
    {
      lock (approximator.Lock)
      {
        IsNetworkTrained = approximator.NetworkTrained;
        OutputLength = approximator.OutputLength;
        EpochsInBundle = approximator.EpochsInBundle;
        ErrorsTrainingRmsList = new List<IVector>(approximator.ConvergenceErrorsTrainingRmsList);
        ErrorsTrainingMaxList = new List<IVector>(approximator.ConvergenceErrorsTrainingMaxList);
        ErrorsVerificationRmsList = new List<IVector>(approximator.ConvergenceErrorsVerificationRmsList);
        ErrorsVerificationMaxList = new List<IVector>(approximator.ConvergenceErrorsVerificationMaxList);
        // The run ended at EpochCount, and each of its bundles ran EpochsInBundle epochs.
        int numBundles = ErrorsTrainingRmsList.Count;
        EpochNumbers = new List<int>();
        for (int i = 0; i < numBundles; i++)
          EpochNumbers.Add(approximator.EpochCount - (numBundles - 1 - i) * EpochsInBundle);
      }
    }

    public bool IsNetworkTrained { get; private set; }

    public int OutputLength { get; private set; }

    public int EpochsInBundle { get; private set; }

    /// <summary>Number of epochs done at the end of each bundle; element i belongs to element i of the error lists.</summary>
    public List<int> EpochNumbers { get; private set; }

    public List<IVector> ErrorsTrainingRmsList { get; private set; }

    public List<IVector> ErrorsTrainingMaxList { get; private set; }

    public List<IVector> ErrorsVerificationRmsList { get; private set; }

    public List<IVector> ErrorsVerificationMaxList { get; private set; }

  }

}
