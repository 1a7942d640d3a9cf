using System;
using System.Collections.Generic;
using LORROTEC.Lib;

namespace LORROTEC.Num
{

  /// <summary>Approximator of a vector function by neural networks, trained on sampled data.</summary>
  public interface INeuralApproximator : ILockable
  {

    #region Data

    int InputLength { get; set; }

    int OutputLength { get; set; }

    /// <summary>All samples, the verification ones included.</summary>
    SampledDataSet TrainingData { get; set; }

    /// <summary>Indices of the samples of TrainingData that are kept out of training.</summary>
    IndexList VerificationIndices { get; set; }

    int NumTrainingPoints { get; }

    int NumVerificationPoints { get; }

    #endregion Data

    #region Training

    int MaxEpochs { get; set; }

    int EpochCount { get; }

    bool NetworkTrained { get; }

    /// <summary>When set, training stops after the epoch that runs.</summary>
    bool BreakTraining { get; set; }

    int OutputLevel { get; set; }

    event EventHandler BundleCompleted;

    event EventHandler TrainingCompleted;

    List<IVector> ConvergenceErrorsTrainingRmsList { get; }

    List<IVector> ConvergenceErrorsTrainingMaxList { get; }

    List<IVector> ConvergenceErrorsVerificationRmsList { get; }

    List<IVector> ConvergenceErrorsVerificationMaxList { get; }

    #endregion Training

    #region Output and errors

    void CalculateOutput(IVector input, ref IVector output);

    double CalculateOutput(IVector input, int whichOutput);

    void GetErrorsTrainingRms(ref IVector errors);

    void GetErrorsTrainingMax(ref IVector errors);

    void GetErrorsVerificationRms(ref IVector errors);

    void GetErrorsVerificationMax(ref IVector errors);

    void GetErrorsTrainingMeanAbs(out IVector errors);

    void GetErrorsVerificationMeanAbs(out IVector errors);

    #endregion Output and errors

    #region Saving and loading

    void SaveNetwork(string filePath);

    void LoadNetwork(string filePath);

    /// <summary>Full path of the network state last saved or loaded.</summary>
    string NetworkStateFilePath { get; }

    /// <summary>Path of the network state relative to the approximator's JSON file.</summary>
    string NetworkStateRelativePath { get; set; }

    #endregion Saving and loading

  }

}
