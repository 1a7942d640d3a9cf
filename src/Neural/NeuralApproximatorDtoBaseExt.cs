/*
 * Converts a neural approximator to plain, serializable values and back. CopyFromPlain reads each
 * setting, the neuron ranges as per-component min and max arrays, the samples and the verification
 * indices; CopyToPlain writes them back through the approximator's setters, and CreateObject
 * supplies the empty object to fill. The setters for lengths, layers, safety factors and data mark
 * the network and the internal data for rebuilding, and SetHiddenLayers always does so, so an
 * approximator filled this way reports NetworkTrained false until its network state is loaded with
 * LoadNetwork.
 */
using System;
using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Neural
{

  /// <summary>
  /// Data transfer object that carries a neural approximator's settings, data, neuron ranges and the
  /// relative path of its network state to and from JSON (NeuralApproximatorBaseExt.SaveJson/LoadJson).
  /// The network state itself is saved in its own file.
  /// </summary>
  public class NeuralApproximatorDtoBaseExt : SerializationDtoBase<NeuralApproximatorBase, INeuralApproximator>
  {

    #region Data

    public int InputLength { get; set; }

    public int OutputLength { get; set; }

    public bool MultipleNetworks { get; set; }

    public int[] HiddenLayers { get; set; }

    public int MaxEpochs { get; set; }

    public int EpochsInBundle { get; set; }

    public double[] ToleranceRms { get; set; }

    public double SigmoidAlphaValue { get; set; }

    public double LearningRate { get; set; }

    public double Momentum { get; set; }

    public double InputBoundsSafetyFactor { get; set; }

    public double OutputBoundsSafetyFactor { get; set; }

    public double[] InputNeuronsMin { get; set; }

    public double[] InputNeuronsMax { get; set; }

    public double[] OutputNeuronsMin { get; set; }

    public double[] OutputNeuronsMax { get; set; }

    public bool SaveConvergenceRms { get; set; }

    public int OutputLevel { get; set; }

    public SampledDataSetDto TrainingData { get; set; }

    public int[] VerificationIndices { get; set; }

    public string NetworkStateRelativePath { get; set; }

    #endregion Data

    #region Copying

    /// <summary>
    /// The object built from a DTO is always a NeuralApproximatorAforge, whatever type was saved.
    /// </summary>
    public override NeuralApproximatorBase CreateObject()
    {
      return new NeuralApproximatorAforge();
    }

    protected override void CopyFromPlain(INeuralApproximator obj)
    {
      NeuralApproximatorBase approximator = (NeuralApproximatorBase)obj;
      InputLength = approximator.InputLength;
      OutputLength = approximator.OutputLength;
      MultipleNetworks = approximator.MultipleNetworks;
      // Layer sizes are read one by one through the getters, so the DTO gets its own array.
      HiddenLayers = new int[approximator.NumHiddenLayers];
      for (int i = 0; i < HiddenLayers.Length; i++)
        HiddenLayers[i] = approximator.GetNumNeuronsInHiddenLayer(i);
      MaxEpochs = approximator.MaxEpochs;
      EpochsInBundle = approximator.EpochsInBundle;
      // A null tolerance stays null and means training never stops on tolerance.
      ToleranceRms = approximator.ToleranceRms == null ? null : approximator.ToleranceRms.ToArray();
      SigmoidAlphaValue = approximator.SigmoidAlphaValue;
      LearningRate = approximator.LearningRate;
      Momentum = approximator.Momentum;
      InputBoundsSafetyFactor = approximator.InputBoundsSafetyFactor;
      OutputBoundsSafetyFactor = approximator.OutputBoundsSafetyFactor;
      // These arrays have exactly InputLength and OutputLength entries, which CopyToPlain relies
      // on when reading them back.
      InputNeuronsMin = new double[InputLength];
      InputNeuronsMax = new double[InputLength];
      for (int i = 0; i < InputLength; i++)
      {
        InputNeuronsMin[i] = approximator.InputNeuronsRange.GetMin(i);
        InputNeuronsMax[i] = approximator.InputNeuronsRange.GetMax(i);
      }
      OutputNeuronsMin = new double[OutputLength];
      OutputNeuronsMax = new double[OutputLength];
      for (int o = 0; o < OutputLength; o++)
      {
        OutputNeuronsMin[o] = approximator.OutputNeuronsRange.GetMin(o);
        OutputNeuronsMax[o] = approximator.OutputNeuronsRange.GetMax(o);
      }
      SaveConvergenceRms = approximator.SaveConvergenceRms;
      OutputLevel = approximator.OutputLevel;
      TrainingData = null;
      if (approximator.TrainingData != null)
      {
        TrainingData = new SampledDataSetDto();
        TrainingData.CopyFrom(approximator.TrainingData);
      }
      // Indices refer to positions in TrainingData, so they are only meaningful together with the
      // same sample order.
      VerificationIndices = approximator.VerificationIndices == null ? null : approximator.VerificationIndices.ToArray();
      NetworkStateRelativePath = approximator.NetworkStateRelativePath;
    }

    protected override void CopyToPlain(ref INeuralApproximator obj)
    {
      NeuralApproximatorBase approximator = (NeuralApproximatorBase)obj;
      // The lengths are set first because their setters recreate the neuron-range boxes when the
      // dimension changes; filling the ranges before this would lose them.
      approximator.InputLength = InputLength;
      approximator.OutputLength = OutputLength;
      approximator.MultipleNetworks = MultipleNetworks;
      // A missing layer list gives a network with no hidden layers; SetHiddenLayers clones the
      // array, so the DTO's array is not shared.
      approximator.SetHiddenLayers(HiddenLayers ?? new int[0]);
      approximator.MaxEpochs = MaxEpochs;
      approximator.EpochsInBundle = EpochsInBundle;
      approximator.ToleranceRms = null;
      if (ToleranceRms != null)
      {
        // The tolerance is copied into a new Vector, so later changes to the DTO do not reach the
        // approximator.
        approximator.ToleranceRms = new Vector(ToleranceRms.Length);
        for (int o = 0; o < ToleranceRms.Length; o++)
          approximator.ToleranceRms[o] = ToleranceRms[o];
      }
      approximator.SigmoidAlphaValue = SigmoidAlphaValue;
      approximator.LearningRate = LearningRate;
      approximator.Momentum = Momentum;
      approximator.InputBoundsSafetyFactor = InputBoundsSafetyFactor;
      approximator.OutputBoundsSafetyFactor = OutputBoundsSafetyFactor;
      // The cast holds because the length setters always create BoundingBox instances; each box is
      // reset, then updated with the saved min and max of each component, which needs both arrays
      // to hold at least InputLength or OutputLength values.
      BoundingBox inputRange = (BoundingBox)approximator.InputNeuronsRange, outputRange = (BoundingBox)approximator.OutputNeuronsRange;
      inputRange.Reset();
      for (int i = 0; i < InputLength; i++)
      {
        inputRange.Update(i, InputNeuronsMin[i]);
        inputRange.Update(i, InputNeuronsMax[i]);
      }
      outputRange.Reset();
      for (int o = 0; o < OutputLength; o++)
      {
        outputRange.Update(o, OutputNeuronsMin[o]);
        outputRange.Update(o, OutputNeuronsMax[o]);
      }
      approximator.SaveConvergenceRms = SaveConvergenceRms;
      approximator.OutputLevel = OutputLevel;
      SampledDataSet trainingData = null;
      if (TrainingData != null)
        TrainingData.CopyTo(ref trainingData);
      // The samples are set before the verification indices; both setters clear the data ranges
      // and the cached errors, so neither is stale afterwards.
      approximator.TrainingData = trainingData;
      IndexList verificationIndices = null;
      if (VerificationIndices != null)
      {
        verificationIndices = new IndexList();
        verificationIndices.AddRange(VerificationIndices);
      }
      approximator.VerificationIndices = verificationIndices;
      approximator.NetworkStateRelativePath = NetworkStateRelativePath;
    }

    #endregion Copying

  }

}
