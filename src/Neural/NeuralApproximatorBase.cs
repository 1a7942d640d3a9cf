using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Neural
{

  /// <summary>
  /// Base of neural approximators: holds the data and the settings, trains in bundles of epochs, maps data
  /// to and from the neurons' ranges, calculates the errors on training and verification points and saves
  /// and loads the network state. The network itself is made and trained by the derived class.
  /// </summary>
  public abstract class NeuralApproximatorBase : INeuralApproximator
  {

    #region Construction

    protected NeuralApproximatorBase()
    {
      CalculateVerificationErrors = true;
    }

    private readonly object _lock = new object();

    public object Lock
    {
      get { return _lock; }
    }

    #endregion Construction

    #region Data

    private int _inputLength, _outputLength;
    private SampledDataSet _trainingData;
    private IndexList _verificationIndices;

    public int InputLength
    {
      get { return _inputLength; }
      set
      {
        lock (Lock)
        {
          if (value != _inputLength)
            InvalidateNetwork();
          _inputLength = value;
          if (_inputNeuronsRange == null || _inputNeuronsRange.Dimension != value)
            _inputNeuronsRange = new BoundingBox(value);
        }
      }
    }

    public int OutputLength
    {
      get { return _outputLength; }
      set
      {
        lock (Lock)
        {
          if (value != _outputLength)
            InvalidateNetwork();
          _outputLength = value;
          if (_outputNeuronsRange == null || _outputNeuronsRange.Dimension != value)
            _outputNeuronsRange = new BoundingBox(value);
        }
      }
    }

    /// <summary>All samples, the verification ones included.</summary>
    public SampledDataSet TrainingData
    {
      get { return _trainingData; }
      set
      {
        lock (Lock)
        {
          _trainingData = value;
          InvalidateTrainingData();
        }
      }
    }

    /// <summary>Indices of the samples of TrainingData that are kept out of training.</summary>
    public IndexList VerificationIndices
    {
      get { return _verificationIndices; }
      set
      {
        lock (Lock)
        {
          _verificationIndices = value;
          InvalidateTrainingData();
        }
      }
    }

    /// <summary>Sets the training data to the training samples followed by the verification samples, and
    /// the verification indices to those of the latter.</summary>
    public void SetTrainingAndVerificationData(SampledDataSet trainingData, SampledDataSet verificationData)
    {
      lock (Lock)
      {
        SampledDataSet data = new SampledDataSet();
        IndexList verificationIndices = new IndexList();
        for (int i = 0; i < trainingData.Length; i++)
          data.AddElement(trainingData[i]);
        if (verificationData != null)
          for (int i = 0; i < verificationData.Length; i++)
          {
            verificationIndices.Add(data.Length);
            data.AddElement(verificationData[i]);
          }
        TrainingData = data;
        VerificationIndices = verificationIndices;
      }
    }

    /// <summary>Whether sample i of TrainingData is a verification point.</summary>
    protected bool IsVerificationPoint(int i)
    {
      return _verificationIndices != null && _verificationIndices.Contains(i);
    }

    public int NumVerificationPoints
    {
      get
      {
        int num = 0;
        if (_trainingData != null)
          for (int i = 0; i < _trainingData.Length; i++)
            if (IsVerificationPoint(i))
              num++;
        return num;
      }
    }

    public int NumTrainingPoints
    {
      get { return (_trainingData == null ? 0 : _trainingData.Length) - NumVerificationPoints; }
    }

    #endregion Data

    #region Settings

    private bool _multipleNetworks;
    private int[] _hiddenLayers = new int[0];
    private IBoundingBox _inputNeuronsRange = new BoundingBox(0), _outputNeuronsRange = new BoundingBox(0);
    private double _inputBoundsSafetyFactor = 1.0, _outputBoundsSafetyFactor = 1.0;

    /// <summary>One network for each output (with one output neuron) instead of one network for all.</summary>
    public bool MultipleNetworks
    {
      get { return _multipleNetworks; }
      set
      {
        lock (Lock)
        {
          if (value != _multipleNetworks)
            InvalidateNetwork();
          _multipleNetworks = value;
        }
      }
    }

    /// <summary>Sets the number of neurons in each hidden layer.</summary>
    public void SetHiddenLayers(params int[] numNeurons)
    {
      lock (Lock)
      {
        _hiddenLayers = (int[])numNeurons.Clone();
        InvalidateNetwork();
      }
    }

    public int NumHiddenLayers
    {
      get { return _hiddenLayers.Length; }
    }

    public int GetNumNeuronsInHiddenLayer(int whichLayer)
    {
      return _hiddenLayers[whichLayer];
    }

    public int MaxEpochs { get; set; }

    public int EpochsInBundle { get; set; }

    /// <summary>Training stops when the RMS error on training points of every output is within its tolerance.</summary>
    public IVector ToleranceRms { get; set; }

    /// <summary>Steepness of the bipolar sigmoid activation (where the network uses one).</summary>
    public double SigmoidAlphaValue { get; set; }

    public double LearningRate { get; set; }

    public double Momentum { get; set; }

    /// <summary>Factor by which the range of the input data is widened about its centre before it is
    /// mapped onto the input neurons' range.</summary>
    public double InputBoundsSafetyFactor
    {
      get { return _inputBoundsSafetyFactor; }
      set
      {
        lock (Lock)
        {
          _inputBoundsSafetyFactor = value;
          InvalidateTrainingData();
        }
      }
    }

    /// <summary>Factor by which the range of the output data is widened about its centre before it is
    /// mapped onto the output neurons' range.</summary>
    public double OutputBoundsSafetyFactor
    {
      get { return _outputBoundsSafetyFactor; }
      set
      {
        lock (Lock)
        {
          _outputBoundsSafetyFactor = value;
          InvalidateTrainingData();
        }
      }
    }

    /// <summary>Range of values onto which each input is mapped (one component per input).</summary>
    public IBoundingBox InputNeuronsRange
    {
      get { return _inputNeuronsRange; }
    }

    /// <summary>Range of values onto which each output is mapped (one component per output).</summary>
    public IBoundingBox OutputNeuronsRange
    {
      get { return _outputNeuronsRange; }
    }

    /// <summary>Whether the errors after each bundle of epochs are kept in the convergence lists.</summary>
    public bool SaveConvergenceRms { get; set; }

    public bool CalculateVerificationErrors { get; set; }

    public int OutputLevel { get; set; }

    #endregion Settings

    #region State

    public bool NetworkPrepared { get; protected set; }

    public bool InternalTrainingDataPrepared { get; protected set; }

    public bool NetworkTrained { get; protected set; }

    public int EpochCount { get; protected set; }

    /// <summary>Makes the network be created anew before it is trained again.</summary>
    private void InvalidateNetwork()
    {
      NetworkPrepared = false;
      NetworkTrained = false;
      InvalidateTrainingData();
    }

    /// <summary>Makes the internal training data and the data ranges be prepared anew.</summary>
    private void InvalidateTrainingData()
    {
      InternalTrainingDataPrepared = false;
      _inputDataMin = null;
      InvalidateTrainingDependencies();
    }

    /// <summary>Forgets what depends on the network: the trained state and the errors.</summary>
    protected void InvalidateNetworkDependencies()
    {
      NetworkTrained = false;
      InvalidateTrainingDependencies();
    }

    /// <summary>Forgets what depends on the trained weights (the errors).</summary>
    protected void InvalidateTrainingDependencies()
    {
      _errorsTrainingRms = null;
    }

    #endregion State

    #region Mapping

    // Ranges of the data widened by the safety factors; null until calculated.
    private double[] _inputDataMin, _inputDataMax, _outputDataMin, _outputDataMax;

    /// <summary>Calculates the ranges of the inputs and outputs of the training points, widened about their
    /// centres by the safety factors.</summary>
    private void PrepareDataRanges()
    {
      lock (Lock)
      {
        if (_inputDataMin != null)
          return;
        double[] inMin = new double[InputLength], inMax = new double[InputLength];
        double[] outMin = new double[OutputLength], outMax = new double[OutputLength];
        for (int i = 0; i < InputLength; i++)
        {
          inMin[i] = double.PositiveInfinity;
          inMax[i] = double.NegativeInfinity;
        }
        for (int o = 0; o < OutputLength; o++)
        {
          outMin[o] = double.PositiveInfinity;
          outMax[o] = double.NegativeInfinity;
        }
        for (int n = 0; n < TrainingData.Length; n++)
          if (!IsVerificationPoint(n))
          {
            IVector input = TrainingData[n].InputParameters, output = TrainingData[n].OutputValues;
            for (int i = 0; i < InputLength; i++)
            {
              inMin[i] = Math.Min(inMin[i], input[i]);
              inMax[i] = Math.Max(inMax[i], input[i]);
            }
            for (int o = 0; o < OutputLength; o++)
            {
              outMin[o] = Math.Min(outMin[o], output[o]);
              outMax[o] = Math.Max(outMax[o], output[o]);
            }
          }
        Widen(inMin, inMax, InputBoundsSafetyFactor);
        Widen(outMin, outMax, OutputBoundsSafetyFactor);
        _inputDataMax = inMax;
        _outputDataMin = outMin;
        _outputDataMax = outMax;
        _inputDataMin = inMin;
      }
    }

    /// <summary>Widens each range [min, max] about its centre by factor (a range of zero width gets width 1 first).</summary>
    private static void Widen(double[] min, double[] max, double factor)
    {
      for (int i = 0; i < min.Length; i++)
      {
        double centre = 0.5 * (min[i] + max[i]), halfWidth = 0.5 * (max[i] - min[i]);
        if (halfWidth == 0)
          halfWidth = 0.5;
        min[i] = centre - factor * halfWidth;
        max[i] = centre + factor * halfWidth;
      }
    }

    /// <summary>Maps a value linearly from [fromMin, fromMax] to [toMin, toMax].</summary>
    private static double Map(double value, double fromMin, double fromMax, double toMin, double toMax)
    {
      return toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
    }

    /// <summary>Maps input component which from the data range to the input neurons' range.</summary>
    protected double MapInput(int which, double value)
    {
      PrepareDataRanges();
      return Map(value, _inputDataMin[which], _inputDataMax[which], InputNeuronsRange.GetMin(which), InputNeuronsRange.GetMax(which));
    }

    /// <summary>Maps output component which from the data range to the output neurons' range.</summary>
    protected double MapOutput(int which, double value)
    {
      PrepareDataRanges();
      return Map(value, _outputDataMin[which], _outputDataMax[which], OutputNeuronsRange.GetMin(which), OutputNeuronsRange.GetMax(which));
    }

    /// <summary>Maps the value of output neuron which back to the data range (inverse of MapOutput).</summary>
    protected double MapFromNeuralOutput(int which, double value)
    {
      PrepareDataRanges();
      return Map(value, OutputNeuronsRange.GetMin(which), OutputNeuronsRange.GetMax(which), _outputDataMin[which], _outputDataMax[which]);
    }

    #endregion Mapping

    #region Network (derived classes)

    protected abstract void PrepareNetworksArray();

    public abstract void PrepareNetwork();

    public abstract void CreateNetwork();

    public abstract void ResetNetwork();

    public abstract void DestroyNetwork();

    protected abstract void SaveNetworkSpecific(string fileOrDirectoryPath);

    protected abstract void LoadNetworkSpecific(string fileOrDirectoryPath);

    protected abstract void PrepareInternalTrainingData();

    /// <summary>Trains the network(s) for numEpochs epochs and adds them to EpochCount.</summary>
    protected abstract void TrainNetworkSpecific(int numEpochs);

    public abstract void CalculateOutput(IVector input, ref IVector output);

    public double CalculateOutput(IVector input, int whichOutput)
    {
      IVector output = null;
      CalculateOutput(input, ref output);
      return output[whichOutput];
    }

    #endregion Network (derived classes)

    #region Training

    private volatile bool _breakTraining;
    private readonly List<IVector> _convergenceTrainingRms = new List<IVector>(), _convergenceTrainingMax = new List<IVector>(),
      _convergenceVerificationRms = new List<IVector>(), _convergenceVerificationMax = new List<IVector>();

    /// <summary>When set, training stops after the epoch that runs; it is cleared when training ends.</summary>
    public bool BreakTraining
    {
      get { return _breakTraining; }
      set { _breakTraining = value; }
    }

    public event EventHandler BundleCompleted;

    public event EventHandler TrainingCompleted;

    public List<IVector> ConvergenceErrorsTrainingRmsList
    {
      get { return _convergenceTrainingRms; }
    }

    public List<IVector> ConvergenceErrorsTrainingMaxList
    {
      get { return _convergenceTrainingMax; }
    }

    public List<IVector> ConvergenceErrorsVerificationRmsList
    {
      get { return _convergenceVerificationRms; }
    }

    public List<IVector> ConvergenceErrorsVerificationMaxList
    {
      get { return _convergenceVerificationMax; }
    }

    /// <summary>
    /// Trains in bundles of EpochsInBundle epochs until MaxEpochs epochs are done, the RMS errors on the
    /// training points are within ToleranceRms, or BreakTraining is set. After each bundle the errors are
    /// added to the convergence lists (when SaveConvergenceRms is set) and BundleCompleted is raised; at the
    /// end TrainingCompleted is raised.
    /// </summary>
    public void TrainNetwork()
    {
      if (EpochsInBundle <= 0)
        throw new InvalidOperationException("Number of epochs in a bundle is not positive (" + EpochsInBundle + ").");
      _convergenceTrainingRms.Clear();
      _convergenceTrainingMax.Clear();
      _convergenceVerificationRms.Clear();
      _convergenceVerificationMax.Clear();
      try
      {
        do
        {
          TrainNetworkSpecific(EpochsInBundle);
          if (SaveConvergenceRms)
          {
            IVector trainingRms = null, trainingMax = null, verificationRms = null, verificationMax = null;
            GetErrorsTrainingRms(ref trainingRms);
            GetErrorsTrainingMax(ref trainingMax);
            GetErrorsVerificationRms(ref verificationRms);
            GetErrorsVerificationMax(ref verificationMax);
            _convergenceTrainingRms.Add(trainingRms);
            _convergenceTrainingMax.Add(trainingMax);
            _convergenceVerificationRms.Add(verificationRms);
            _convergenceVerificationMax.Add(verificationMax);
          }
          if (BundleCompleted != null)
            BundleCompleted(this, EventArgs.Empty);
        } while (EpochCount < MaxEpochs && !BreakTraining && !ToleranceReached());
      }
      finally
      {
        BreakTraining = false;
      }
      if (TrainingCompleted != null)
        TrainingCompleted(this, EventArgs.Empty);
    }

    /// <summary>Whether the RMS error on the training points of every output is within its tolerance.</summary>
    private bool ToleranceReached()
    {
      if (ToleranceRms == null)
        return false;
      IVector errors = null;
      GetErrorsTrainingRms(ref errors);
      for (int o = 0; o < OutputLength; o++)
        if (errors[o] > ToleranceRms[o])
          return false;
      return true;
    }

    #endregion Training

    #region Errors

    protected IVector _auxErrors;

    // Errors of the trained network; _errorsTrainingRms is null while they are not calculated.
    private IVector _errorsTrainingRms, _errorsTrainingMax, _errorsTrainingMeanAbs,
      _errorsVerificationRms, _errorsVerificationMax, _errorsVerificationMeanAbs;

    /// <summary>Calculates the RMS, maximal and mean absolute errors of each output on the training and on
    /// the verification points, unless they are already calculated.</summary>
    private void CalculateErrors()
    {
      lock (Lock)
      {
        if (_errorsTrainingRms != null)
          return;
        IVector trainingRms = new Vector(OutputLength), trainingMax = new Vector(OutputLength), trainingAbs = new Vector(OutputLength);
        IVector verificationRms = new Vector(OutputLength), verificationMax = new Vector(OutputLength), verificationAbs = new Vector(OutputLength);
        int numTraining = 0, numVerification = 0;
        IVector output = null;
        for (int n = 0; n < TrainingData.Length; n++)
        {
          bool verification = IsVerificationPoint(n);
          if (verification && !CalculateVerificationErrors)
            continue;
          CalculateOutput(TrainingData[n].InputParameters, ref output);
          IVector exact = TrainingData[n].OutputValues;
          IVector rms = verification ? verificationRms : trainingRms;
          IVector max = verification ? verificationMax : trainingMax;
          IVector abs = verification ? verificationAbs : trainingAbs;
          for (int o = 0; o < OutputLength; o++)
          {
            double error = Math.Abs(output[o] - exact[o]);
            rms[o] += error * error;
            max[o] = Math.Max(max[o], error);
            abs[o] += error;
          }
          if (verification)
            numVerification++;
          else
            numTraining++;
        }
        for (int o = 0; o < OutputLength; o++)
        {
          if (numTraining > 0)
          {
            trainingRms[o] = Math.Sqrt(trainingRms[o] / numTraining);
            trainingAbs[o] /= numTraining;
          }
          if (numVerification > 0)
          {
            verificationRms[o] = Math.Sqrt(verificationRms[o] / numVerification);
            verificationAbs[o] /= numVerification;
          }
        }
        _errorsTrainingMax = trainingMax;
        _errorsTrainingMeanAbs = trainingAbs;
        _errorsVerificationRms = verificationRms;
        _errorsVerificationMax = verificationMax;
        _errorsVerificationMeanAbs = verificationAbs;
        _errorsTrainingRms = trainingRms;
      }
    }

    /// <summary>Copies the errors into result (made anew when null or of other length).</summary>
    private void CopyErrors(IVector errors, ref IVector result)
    {
      if (result == null || result.Length != errors.Length)
        result = errors.GetNew(errors.Length);
      for (int o = 0; o < errors.Length; o++)
        result[o] = errors[o];
    }

    public void GetErrorsTrainingRms(ref IVector errors)
    {
      lock (Lock)
      {
        CalculateErrors();
        CopyErrors(_errorsTrainingRms, ref errors);
      }
    }

    public void GetErrorsTrainingMax(ref IVector errors)
    {
      lock (Lock)
      {
        CalculateErrors();
        CopyErrors(_errorsTrainingMax, ref errors);
      }
    }

    public void GetErrorsVerificationRms(ref IVector errors)
    {
      lock (Lock)
      {
        CalculateErrors();
        CopyErrors(_errorsVerificationRms, ref errors);
      }
    }

    public void GetErrorsVerificationMax(ref IVector errors)
    {
      lock (Lock)
      {
        CalculateErrors();
        CopyErrors(_errorsVerificationMax, ref errors);
      }
    }

    public void GetErrorsTrainingMeanAbs(out IVector errors)
    {
      lock (Lock)
      {
        CalculateErrors();
        errors = _errorsTrainingMeanAbs.GetCopy();
      }
    }

    public void GetErrorsVerificationMeanAbs(out IVector errors)
    {
      lock (Lock)
      {
        CalculateErrors();
        errors = _errorsVerificationMeanAbs.GetCopy();
      }
    }

    #endregion Errors

    #region Saving and loading

    /// <summary>Full path of the network state last saved or loaded.</summary>
    public string NetworkStateFilePath { get; protected set; }

    /// <summary>Path of the network state relative to the approximator's JSON file.</summary>
    public string NetworkStateRelativePath { get; set; }

    /// <summary>Saves the state of the network(s); filePath is the root from which the file of each
    /// network is named (GetNetworkFilePath).</summary>
    public void SaveNetwork(string filePath)
    {
      lock (Lock)
      {
        SaveNetworkSpecific(filePath);
        NetworkStateFilePath = Path.GetFullPath(filePath);
      }
    }

    /// <summary>Loads the state of the network(s) saved by SaveNetwork with the same path; the network is
    /// then trained.</summary>
    public void LoadNetwork(string filePath)
    {
      lock (Lock)
      {
        LoadNetworkSpecific(filePath);
        NetworkStateFilePath = Path.GetFullPath(filePath);
        NetworkPrepared = true;
        NetworkTrained = true;
        InvalidateTrainingDependencies();
      }
    }

    /// <summary>Path of the file of network whichNetwork: in the given directory, or beside the given file
    /// with the network's number appended to its name.</summary>
    protected string GetNetworkFilePath(string fileOrDirectoryPath, int whichNetwork)
    {
      if (Directory.Exists(fileOrDirectoryPath))
        return Path.Combine(fileOrDirectoryPath, "network_" + whichNetwork + ".dat");
      return Path.Combine(Path.GetDirectoryName(fileOrDirectoryPath),
        Path.GetFileNameWithoutExtension(fileOrDirectoryPath) + "_" + whichNetwork + Path.GetExtension(fileOrDirectoryPath));
    }

    #endregion Saving and loading

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("Neural network data:");
      sb.AppendLine("  Type: " + GetType().Name);
      sb.AppendLine("  Inputs: " + InputLength + ", outputs: " + OutputLength + ", multiple networks: " + MultipleNetworks);
      sb.AppendLine("  Neurons in hidden layers: " + string.Join(", ", _hiddenLayers));
      sb.AppendLine("  Training points: " + NumTrainingPoints + ", verification points: " + NumVerificationPoints);
      sb.AppendLine("  Max. epochs: " + MaxEpochs + ", epochs in bundle: " + EpochsInBundle + ", RMS tolerance: " + ToleranceRms);
      sb.AppendLine("  Learning rate: " + LearningRate + ", momentum: " + Momentum + ", sigmoid alpha: " + SigmoidAlphaValue);
      sb.AppendLine("  Safety factors: input " + InputBoundsSafetyFactor + ", output " + OutputBoundsSafetyFactor);
      sb.Append("  Network trained: " + NetworkTrained + ", epochs done: " + EpochCount);
      return sb.ToString();
    }

  }

}
