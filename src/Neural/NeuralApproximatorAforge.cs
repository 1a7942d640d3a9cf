/*
 * Wraps AForge activation networks as an approximator: one network maps all inputs to all outputs
 * or, with MultipleNetworks, one single-output network serves each output. PrepareNetworksArray
 * sizes the network array and drops the back-propagation teachers, CreateNetwork or
 * LoadNetworkSpecific fills it, and training first makes sure the networks and the mapped training
 * data exist, then runs each network's teacher for the requested epochs. Inputs pass through
 * MapInput and training outputs through MapOutput before reaching the networks, and
 * MapFromNeuralOutput turns network outputs back into output values. Each method takes Lock, so
 * work on the networks, teachers and prepared data is serialized with other code that takes it.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using AForge.Neuro;
using AForge.Neuro.Learning;
using LORROTEC.Num;

namespace LORROTEC.Neural
{

  /// <summary>
  /// Neural approximator built on AForge activation networks: layers of neurons with the bipolar sigmoid
  /// activation (steepness SigmoidAlphaValue, outputs in [-1, 1]), trained by back-propagation with
  /// LearningRate and Momentum. With MultipleNetworks there is one network for each output.
  /// </summary>
  public class NeuralApproximatorAforge : NeuralApproximatorBase
  {

    #region protected fields

    /// <summary>
    /// Entries stay null after PrepareNetworksArray until CreateNetwork or LoadNetworkSpecific
    /// fills them.
    /// </summary>
    protected ActivationNetwork[] _networks;

    /// <summary>
    /// Parallel to _networks and built on the first training run; each teacher is bound to the
    /// network it was made for.
    /// </summary>
    protected BackPropagationLearning[] _teachers;

    #endregion protected fields

    #region private fields

    // Mapped inputs of the training points, and mapped outputs for each network.
    private double[][] _trainingInputs = null;
    /// <summary>
    /// Indexed [network][sample][neuron]; with MultipleNetworks each sample row holds a single
    /// value.
    /// </summary>
    private double[][][] _trainingOutputs = null;

    #endregion private fields

    #region prepare and reset

    protected override void PrepareNetworksArray()
    {
      lock (Lock)
      {
        // For example, OutputLength 3 gives 3 networks with MultipleNetworks and 1 without.
        int numNetworks = MultipleNetworks ? OutputLength : 1;
        // The existing array is kept when the count matches, so its old networks remain until
        // overwritten.
        if (_networks == null || _networks.Length != numNetworks)
          _networks = new ActivationNetwork[numNetworks];
        // Teachers are dropped because the networks they are bound to may be replaced.
        _teachers = null;
      }
    }

    public override void PrepareNetwork()
    {
      lock (Lock)
      {
        // Builds only when not yet prepared, whereas CreateNetwork always rebuilds.
        if (!NetworkPrepared)
        {
          InvalidateNetworkDependencies();
          CreateNetwork();
          NetworkPrepared = true;
        }
      }
    }

    public override void CreateNetwork()
    {
      lock (Lock)
      {
        InvalidateNetworkDependencies();
        PrepareNetworksArray();
        // Neurons in each layer: the hidden layers, then the output layer.
        int[] numNeurons = new int[NumHiddenLayers + 1];
        for (int h = 0; h < NumHiddenLayers; h++)
          numNeurons[h] = GetNumNeuronsInHiddenLayer(h);
        // For example, hidden layers of 5 and 4 neurons with OutputLength 3 give {5, 4, 3} for a
        // single network, or {5, 4, 1} for each of 3 networks.
        numNeurons[NumHiddenLayers] = MultipleNetworks ? 1 : OutputLength;
        for (int n = 0; n < _networks.Length; n++)
          _networks[n] = new ActivationNetwork(new BipolarSigmoidFunction(SigmoidAlphaValue), InputLength, numNeurons);
        // New networks start with fresh weights, so the epoch count restarts.
        EpochCount = 0;
        NetworkPrepared = true;
      }
    }

    public override void ResetNetwork()
    {
      lock (Lock)
      {
        // Randomize keeps the layer structure and only draws new weights; EpochCount is left as it
        // is.
        if (_networks != null)
          foreach (ActivationNetwork network in _networks)
            if (network != null)
              network.Randomize();
      }
    }

    public override void DestroyNetwork()
    {
      lock (Lock)
      {
        _networks = null;
        _teachers = null;
        NetworkPrepared = false;
      }
    }

    #endregion prepare and reset

    #region save and load

    protected override void SaveNetworkSpecific(string fileOrDirectoryPath)
    {
      lock (Lock)
      {
        // Each network goes to its own path from GetNetworkFilePath with its index; nothing is
        // written when there are no networks.
        if (_networks != null)
          for (int n = 0; n < _networks.Length; n++)
            _networks[n].Save(GetNetworkFilePath(fileOrDirectoryPath, n));
      }
    }

    protected override void LoadNetworkSpecific(string fileOrDirectoryPath)
    {
      lock (Lock)
      {
        // The number of files read follows the current MultipleNetworks and OutputLength, so these
        // must match the settings used when saving.
        PrepareNetworksArray();
        for (int n = 0; n < _networks.Length; n++)
          // Read as ActivationNetwork.Load does, but only the network's own types may be created.
          using (Stream stream = File.OpenRead(GetNetworkFilePath(fileOrDirectoryPath, n)))
            _networks[n] = (ActivationNetwork)new BinaryFormatter { Binder = new NetworkStateBinder(typeof(ActivationNetwork), typeof(ActivationNetwork).Assembly) }.Deserialize(stream);
        // The old teachers were dropped by PrepareNetworksArray, so the next training builds new
        // ones for the loaded networks.
        NetworkPrepared = true;
      }
    }

    #endregion save and load

    #region data conversion

    protected override void PrepareInternalTrainingData()
    {
      lock (Lock)
      {
        // The mapped data is reused until something clears the flag.
        if (InternalTrainingDataPrepared)
          return;
        // Arrays are sized by NumTrainingPoints; the loop below fills one row for each element not
        // listed in VerificationIndices.
        int numTrainingSamplesPrepared = NumTrainingPoints;
        if (numTrainingSamplesPrepared < 1)
          throw new InvalidDataException("Invalid training data: number of training samples (excluding verification samples) is less than 1.");
        int numNetworks = MultipleNetworks ? OutputLength : 1;
        double[][] inputs = new double[numTrainingSamplesPrepared][];
        double[][][] outputs = new double[numNetworks][][];
        for (int k = 0; k < numNetworks; k++)
          outputs[k] = new double[numTrainingSamplesPrepared][];
        int ns = 0;
        for (int n = 0; n < TrainingData.Length; n++)
        {
          // Verification elements are kept out of training so that errors on them measure the
          // approximation on unseen points.
          if (VerificationIndices != null && VerificationIndices.Contains(n))
            continue;
          SampledDataElement dataElement = TrainingData[n];
          if (dataElement == null)
            throw new InvalidDataException("Training element No. " + n + " is not defined (null reference).");
          if (dataElement.InputParameters == null)
            throw new InvalidDataException("Training input vector No. " + n + " is not defined (null reference).");
          if (dataElement.InputParameters.Length != InputLength)
            throw new InvalidDataException("Training input vector No. " + n + " has wrong dimension, "
              + dataElement.InputParameters.Length + " instead of " + InputLength + ".");
          if (dataElement.OutputValues == null)
            throw new InvalidDataException("Training output vector No. " + n + " is not defined (null reference).");
          if (dataElement.OutputValues.Length != OutputLength)
            throw new InvalidDataException("Training output vector No. " + n + " has wrong dimension, "
              + dataElement.OutputValues.Length + " instead of " + OutputLength + ".");
          inputs[ns] = dataElement.InputParameters.ToArray();
          ns++;
        }
        // Map the data to the neurons' ranges (after all elements are checked) ...
        ns = 0;
        // Mapping starts only after every element passed the checks, and the fields are assigned
        // only at the end, so a failed check leaves the earlier prepared data and flag unchanged.
        for (int n = 0; n < TrainingData.Length; n++)
        {
          if (VerificationIndices != null && VerificationIndices.Contains(n))
            continue;
          for (int i = 0; i < InputLength; i++)
            inputs[ns][i] = MapInput(i, inputs[ns][i]);
          IVector output = TrainingData[n].OutputValues;
          for (int k = 0; k < numNetworks; k++)
          {
            // With OutputLength 2 and MultipleNetworks, network 0 gets {MapOutput(0, y0)} and
            // network 1 gets {MapOutput(1, y1)}; without it, the single network gets {MapOutput(0,
            // y0), MapOutput(1, y1)}.
            if (MultipleNetworks)
              outputs[k][ns] = new double[] { MapOutput(k, output[k]) };
            else
            {
              outputs[k][ns] = new double[OutputLength];
              for (int o = 0; o < OutputLength; o++)
                outputs[k][ns][o] = MapOutput(o, output[o]);
            }
          }
          ns++;
        }
        _trainingInputs = inputs;
        _trainingOutputs = outputs;
        InternalTrainingDataPrepared = true;
      }
    }

    #endregion data conversion

    #region training

    protected override void TrainNetworkSpecific(int numEpochs)
    {
      lock (Lock)
      {
        if (!NetworkPrepared)
          PrepareNetwork();
        if (!InternalTrainingDataPrepared)
          PrepareInternalTrainingData();
        // Training changes the weights, so anything derived from the previous weights must be
        // invalidated first.
        InvalidateTrainingDependencies();
        if (_teachers == null)
        {
          _teachers = new BackPropagationLearning[_networks.Length];
          for (int n = 0; n < _networks.Length; n++)
            _teachers[n] = new BackPropagationLearning(_networks[n]);
        }
        double resultError = 0.0;
        for (int net = 0; net < _networks.Length; net++)
        {
          // Rates are copied each call, so changes to LearningRate or Momentum take effect on the
          // next training run.
          _teachers[net].LearningRate = LearningRate;
          _teachers[net].Momentum = Momentum;
          double error = 0.0;
          // BreakTraining is checked before each epoch; while it is set, the remaining networks
          // run no epochs.
          for (int epoch = 0; epoch < numEpochs && !BreakTraining; epoch++)
          {
            error = _teachers[net].RunEpoch(_trainingInputs, _trainingOutputs[net]);
            if (OutputLevel > 2)
              Console.WriteLine("Training network " + net + ", epoch " + (EpochCount + epoch) + ", internal error: " + error);
          }
          // The reported error sums the last epoch error of each network; a network that ran no
          // epoch adds 0.
          resultError += error;
        }
        // EpochCount grows by numEpochs whatever number of epochs actually ran.
        EpochCount += numEpochs;
        NetworkTrained = true;
        if (OutputLevel > 0)
        {
          Console.WriteLine();
          Console.WriteLine("Network trained with " + numEpochs + " epochs.");
          Console.WriteLine("  Internal error after epoch No. " + EpochCount + ": " + resultError);
          if (OutputLevel > 1)
          {
            IVector errors = null;
            // The same errors vector is passed by reference to each call, which may reuse or
            // replace it.
            GetErrorsTrainingRms(ref errors);
            Console.WriteLine("  RMS errors on training points: " + errors);
            GetErrorsTrainingMax(ref errors);
            Console.WriteLine("  Max. errors on training points: " + errors);
            // Verification errors are printed only when verification points exist and their
            // calculation is enabled.
            if (NumVerificationPoints > 0 && CalculateVerificationErrors)
            {
              GetErrorsVerificationRms(ref errors);
              Console.WriteLine("  RMS errors on verification points: " + errors);
              GetErrorsVerificationMax(ref errors);
              Console.WriteLine("  Max. errors on verification points: " + errors);
            }
          }
        }
      }
    }

    #endregion training

    #region use of the trained network (calculate output)

    public override void CalculateOutput(IVector input, ref IVector output)
    {
      lock (Lock)
      {
        if (!NetworkTrained)
          throw new InvalidOperationException("Cannot calculate output, neural network(s) not prepared.");
        // The caller's vector is reused when its length fits; otherwise a new one is made, with
        // GetNew used when the lengths differ.
        if (output == null)
          output = new Vector(OutputLength);
        else if (output.Length != OutputLength)
          output = output.GetNew(OutputLength);
        double[] rescaledInput = input.ToArray();
        // The loop runs over the input's own length, and MapInput is applied for each index.
        for (int i = 0; i < rescaledInput.Length; i++)
          rescaledInput[i] = MapInput(i, rescaledInput[i]);
        for (int n = 0; n < _networks.Length; n++)
        {
          double[] networkOutput = _networks[n].Compute(rescaledInput);
          // With MultipleNetworks network n gives output n from its single neuron; otherwise the
          // one network gives all outputs at once.
          if (MultipleNetworks)
            output[n] = MapFromNeuralOutput(n, networkOutput[0]);
          else
            for (int o = 0; o < OutputLength; o++)
              output[o] = MapFromNeuralOutput(o, networkOutput[o]);
        }
      }
    }

    #endregion use of the trained network (calculate output)

  }

}
