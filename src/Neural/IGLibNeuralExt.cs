/*
 * Fits a multi-output function with NeuronDotNet backpropagation networks: either one network
 * producing all outputs or, when MultipleNetworks is set, one single-output network per output
 * component. Raw samples from TrainingData pass through PrepareInternalTrainingData, which drops
 * verification indices, checks dimensions, applies MapInput and MapOutput and builds one
 * TrainingSet or one per output. TrainNetworkSpecific feeds those sets to the networks one epoch
 * per Learn call, and CalculateOutput maps an input the same way, runs the networks and converts
 * results back with MapFromNeuralOutput. Each of these operations takes Lock and uses the
 * NetworkPrepared, InternalTrainingDataPrepared and NetworkTrained flags to build networks or data
 * lazily. Networks are persisted as one binary-formatted file per network.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;

using NeuronDotNet.Core;
using NeuronDotNet.Core.Backpropagation;

using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Neural
{

  /// <summary>
  /// Approximator whose architecture (hidden layer sizes, learning rate, momentum, network count)
  /// comes from base-class settings; CreateNetwork must run, directly or through PrepareNetwork or
  /// TrainNetworkSpecific, or LoadNetworkSpecific must fill the networks, before outputs can be
  /// computed.
  /// </summary>
  public class NeuralApproximatorNeuron : NeuralApproximatorBase 
  {
    #region forward declarations of inner classes

    /// <summary>
    /// Backpropagation network whose Learn visits samples through a new index order each epoch and
    /// can be halted between samples; it is serializable so SaveNetworkSpecific and
    /// LoadNetworkSpecific can write and read it with BinaryFormatter.
    /// </summary>
    [Serializable]
    public class MyNeuronBackPropagation : BackpropagationNetwork
    {
      public MyNeuronBackPropagation (ActivationLayer inputLayer, ActivationLayer outputLayer)
        : base (inputLayer, outputLayer)
      {
      } // constructor

      /// <summary>
      /// Deserialization constructor that lets BinaryFormatter rebuild an instance through the base
      /// class's serialized state.
      /// </summary>
      public MyNeuronBackPropagation (SerializationInfo info, StreamingContext context)
        : base (info, context)
      {
      } // constructor



      /// <summary>
      /// Trains for trainingEpochs passes over trainingSet, raising begin and end events around
      /// each epoch and sample, and returns early once isStopping becomes true;
      /// TrainNetworkSpecific calls it with one epoch at a time.
      /// </summary>
      public override void Learn (TrainingSet trainingSet, int trainingEpochs)
      {
        Helper.ValidateNotNull (trainingSet, "trainingSet");
        Helper.ValidatePositive ((double) trainingEpochs, "trainingEpochs");

        // The set must match the input layer width; in supervised mode its output width must equal
        // the output layer size, and in unsupervised mode it must carry no outputs. Example: a
        // network with 4 inputs and 2 outputs needs InputVectorLength 4 and OutputVectorLength 2
        // when supervised.
        if (
                trainingSet.InputVectorLength == inputLayer.NeuronCount && 
                (trainingMethod != TrainingMethod.Supervised || trainingSet.OutputVectorLength == outputLayer.NeuronCount) && 
                (
                  trainingMethod != TrainingMethod.Unsupervised ||
                  trainingSet.OutputVectorLength == 0
                )
           )
        {
          // Clears a stop request left from an earlier run so it does not end this one after the
          // first sample.
          isStopping = false;

          for (int epoch = 0; epoch < trainingEpochs; epoch ++)
          {
            // Samples are visited through this index array rather than in stored order, and the
            // array is requested anew for every epoch.
            int[] randomOrder = Helper.GetRandomOrder (trainingSet.TrainingSampleCount);

            this.OnBeginEpoch (epoch, trainingSet);

            // Connector weights get noise every jitterEpoch epochs counting from epoch 0;
            // CreateNetwork sets JitterEpoch to 0, which skips this block, and with one epoch per
            // call from TrainNetworkSpecific epoch here is always 0.
            if (jitterEpoch > 0 && epoch % jitterEpoch == 0)
              for (int i = 0; i < connectors.Count; i ++)
                connectors [i].Jitter (jitterNoiseLimit);

            for (int index = 0; index < trainingSet.TrainingSampleCount; index ++)
            {
              TrainingSample sample = trainingSet [randomOrder [index]];

              this.OnBeginSample (epoch, sample);
              this.LearnSample (trainingSet [randomOrder [index]], epoch, trainingEpochs);
              this.OnEndSample (epoch, sample);

              // Checked after every sample so a stop request takes effect mid-epoch, in which case
              // OnEndEpoch is not raised; the flag is cleared before returning so the next Learn
              // call is not stopped at once.
              if (isStopping)
              {
                isStopping = false;
                return;
              }

            } // for index

            this.OnEndEpoch (epoch, trainingSet);

            // A stop requested from an OnEndEpoch handler ends training here, after the epoch's
            // events are complete.
            if (isStopping)
            {
              isStopping = false;
              return;
            }

          } // for epoch
        } // if correct input data
        else 
        {
          // Mismatched dimensions or training method raise this before any epoch runs or any event
          // fires.
          throw new ArgumentException ("Invalid training set");
        }
      }

    } // class MyNeuronBackPropagation
    #endregion forward declarations of inner classes



    #region protected fields

    /// <summary>
    /// CreateNetwork overwrites these layer and connector fields for each network it builds, so
    /// afterwards they describe only the last network in _networks.
    /// </summary>
    protected LinearLayer _inputLayer;
    
    /// <summary>
    /// One sigmoid layer per hidden layer, sized by GetNumNeuronsInHiddenLayer.
    /// </summary>
    protected SigmoidLayer[] _hiddenLayers;

    /// <summary>
    /// Has one neuron per output component for a single network, one neuron when MultipleNetworks
    /// is set.
    /// </summary>
    protected SigmoidLayer _outputLayer;

    /// <summary>
    /// Connectors chaining input, hidden and output layers; length NumHiddenLayers + 1.
    /// </summary>
    protected BackpropagationConnector[] _connector;
    
    /// <summary>
    /// One network when MultipleNetworks is false, otherwise OutputLength networks, entry k
    /// producing output component k.
    /// </summary>
    protected MyNeuronBackPropagation[] _networks;

    #endregion protected fields



    #region private fields

    /// <summary>
    /// Mapped training set holding all outputs, used when MultipleNetworks is false; built lazily
    /// by PrepareInternalTrainingData.
    /// </summary>
    private TrainingSet _trainingSet = null;
    /// <summary>
    /// Mapped per-output training sets, index k holding only output k, used when MultipleNetworks
    /// is true.
    /// </summary>
    private TrainingSet[] _trainingSetSingleOutput = null;

    #endregion private fields



    #region prepare and reset

    /// <summary>
    /// Sizes _networks for the current mode without building networks: an array of the right length
    /// is kept with its entries, otherwise a new empty array replaces it. Example: MultipleNetworks
    /// with OutputLength 3 gives 3 slots, switching it off gives 1.
    /// </summary>
    protected override void PrepareNetworksArray ()
    {
      lock (Lock)
      {
        int numNetworksAboutToCreate = 0;

        if (MultipleNetworks)
          numNetworksAboutToCreate = OutputLength;
        else
          numNetworksAboutToCreate = 1;

        if (_networks == null)
        {
          _networks = new MyNeuronBackPropagation [numNetworksAboutToCreate];
        }
        else
        {
          if (_networks.Length != numNetworksAboutToCreate)
          {
            _networks = new MyNeuronBackPropagation [numNetworksAboutToCreate];
          } // if
        } // if _networks != null
      } // lock
    } // PrepareNetworksArray



    /// <summary>
    /// Builds the networks only when NetworkPrepared is false, so repeated calls keep trained
    /// weights.
    /// </summary>
    public override void PrepareNetwork ()
    {
      lock (Lock)
      {
        // check if it is needed ...
        if (! NetworkPrepared)
        {
          // Do all that is needed (always or if there is nothing prepared yet ...) ...
          InvalidateNetworkDependencies ();
          CreateNetwork ();
          NetworkPrepared = true;
        } // if NetworkPrepared
      } // lock
    } // PrepareNetwork ()



    /// <summary>
    /// Rebuilds every network with new layers and connectors, discarding weights, and resets
    /// EpochCount. Layers are chained input, hidden 0 to last hidden, output, so at least one
    /// hidden layer is required: with NumHiddenLayers of 0, _hiddenLayers has no element 0 and
    /// building the first connector throws.
    /// </summary>
    public override void CreateNetwork ()
    {
      lock (this.Lock)
      {
        InvalidateNetworkDependencies ();
        // Must precede the loop, since numNetworks is read from the array length it sets.
        PrepareNetworksArray ();

        // Network architecture:
        int numNetworks  = 0;
        int numOutputs   = 0;
        int[] numNeurons = new int [NumHiddenLayers];

        for (int h = 0; h < NumHiddenLayers; h ++)
          numNeurons [h] = GetNumNeuronsInHiddenLayer (h);

        if (_networks != null)
          numNetworks = _networks.Length;

        // Now create neural networks ...
        if (MultipleNetworks)
        {
          // Each per-output network has a single output neuron, while a single network has one per
          // output component.
          numOutputs = 1;
        }
        else
        {
          numOutputs  = OutputLength;
        } // if MultipleNetworks

        for (int n = 0; n < numNetworks; n ++)
        {
          int noCon = 0;

          // Number of connections is NumHiddenLayers + 1, as there is no connection between inputs and outputs,
          // besides that for each neuron in any hidden layer there is additional connection (having a form of a
          // 'bias offset') which is not represented by any second layer, it is simply implemened as a threshold value.

          this._hiddenLayers = new SigmoidLayer [numNeurons.Length];
          // Sized for input-to-first-hidden, each hidden-to-hidden link and last-hidden-to-output.
          this._connector = new BackpropagationConnector [numNeurons.Length + 1];

          this._outputLayer = new SigmoidLayer (numOutputs);
          this._inputLayer  = new LinearLayer (InputLength);

          for (int h = 0; h < NumHiddenLayers; h ++)
          {
            this._hiddenLayers [h] = new SigmoidLayer (numNeurons [h]);
          } // for h

          // noCon also indexes the hidden layer a connector feeds. Example with 2 hidden layers:
          // connector 0 links input to hidden 0, connector 1 links hidden 0 to hidden 1, connector
          // 2 links hidden 1 to output, and noCon ends at 3.
          this._connector [noCon] = 
            new BackpropagationConnector(this._inputLayer, this._hiddenLayers [ noCon ]);
          noCon ++;

          for (int h = 1; h < NumHiddenLayers; h ++)
          {
            this._connector [noCon] = 
              new BackpropagationConnector(this._hiddenLayers [noCon - 1], this._hiddenLayers [ noCon ]);
            noCon ++;
          } // for h

          this._outputLayer  = new SigmoidLayer (numOutputs);

          // After the hidden loop noCon equals NumHiddenLayers, so noCon - 1 is the last hidden
          // layer.
          this._connector [noCon] = 
              new BackpropagationConnector(this._hiddenLayers [noCon - 1], this._outputLayer );
          noCon ++;

          for (int i = 0; i < noCon; i ++)
            this._connector [i].Momentum = Momentum;

          // The network receives only its end layers; the hidden layers are reached through the
          // connectors built above, which therefore must exist first.
          this._networks [n] = new MyNeuronBackPropagation(this._inputLayer, this._outputLayer );

          this._networks [n].SetLearningRate (LearningRate);
          // A JitterEpoch of 0 makes Learn skip its jitter step.
          this._networks [n].JitterNoiseLimit = 0.0;
          this._networks [n].JitterEpoch = 0;
        } // for n

        // New weights make earlier epoch totals meaningless, so counting restarts.
        EpochCount = 0;
        NetworkPrepared = true;
      } // lock
    } // CreateNetwork ()



    /// <summary>
    /// Calls Initialize on each existing network, keeping its layout; null entries are skipped.
    /// EpochCount and the prepared and trained flags are left unchanged.
    /// </summary>
    public override void ResetNetwork ()
    {
      lock (Lock)
      {
        if (_networks != null)
        {
          for (int n = 0; n < _networks.Length; n ++)
          {
            MyNeuronBackPropagation network = _networks [n];

            if (network != null)
              network.Initialize ();
          } // for n


        } // if _networks != null


      } // lock
    } // ResetNetwork ()



    /// <summary>
    /// Drops all networks; clearing NetworkPrepared makes the next PrepareNetwork or training call
    /// rebuild them. NetworkTrained is not touched, so CalculateOutput passes its first check and
    /// then throws at its null-array check.
    /// </summary>
    public override void DestroyNetwork ()
    {
      lock (Lock)
      {
        _networks = null;
        NetworkPrepared = false;
      } // lock
    } // DestroyNetwork ()

    #endregion prepare and reset



    #region save and load
    
    /// <summary>
    /// Writes network n to the path GetNetworkFilePath returns for n, one file per network,
    /// replacing existing files; nothing is written when no networks exist.
    /// </summary>
    protected override void SaveNetworkSpecific (string fileOrDirectoryPath)
    {
      lock (Lock)
      {
        if (_networks != null)
        {
          for (int n = 0; n < _networks.Length; n ++)
          {
            using (Stream stream = File.Open (GetNetworkFilePath (fileOrDirectoryPath, n), FileMode.Create))
            {
              // Serialize the data.
              IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

              formatter.Serialize (stream, _networks [n]);
            }
          } // for n

          NetworkPrepared = true;
        } // if non-null network object

      } // lock
    } // SaveNetworkSpecific



    /// <summary>
    /// Reads one file per slot of _networks, so the number of files expected follows the current
    /// MultipleNetworks and OutputLength settings, not what was saved; a missing file makes
    /// File.Open throw after earlier slots were already replaced.
    /// </summary>
    protected override void LoadNetworkSpecific (string fileOrDirectoryPath)
    {
      lock (Lock)
      {
        // Sizes the array before reading so each index n names the file for network n.
        PrepareNetworksArray ();

        if (_networks != null)
        {
          for (int n = 0; n < _networks.Length; n ++)
          {
            using (Stream stream = File.Open (GetNetworkFilePath (fileOrDirectoryPath, n), FileMode.Open))
            {
              // Deserialize the data; only the network's own types may be created.
              IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter ();
              // The binder receives the expected root type and the NeuronDotNet assembly holding
              // the layer and connector types.
              formatter.Binder = new NetworkStateBinder (typeof (MyNeuronBackPropagation), typeof (BackpropagationNetwork).Assembly);

              // A stream whose root object is of another type fails this cast with
              // InvalidCastException.
              _networks [n] = (MyNeuronBackPropagation) formatter.Deserialize (stream);
            }
          } // for n
        } // if _networks != null

        // Loaded networks stand in for ones built by CreateNetwork, so TrainNetworkSpecific will
        // not rebuild them before continuing training.
        NetworkPrepared = true;
      } // lock
    } // LoadNetworkSpecific

    #endregion save and load






    #region properties

    /// <summary>
    /// Reading builds the mapped data first when it is not prepared, so the getter can throw what
    /// PrepareInternalTrainingData throws; the field is set only in MultipleNetworks mode.
    /// </summary>
    protected TrainingSet[] TrainingSetSingleOutput
    {
      get
      {
        if (! InternalTrainingDataPrepared)
          PrepareInternalTrainingData ();

        return _trainingSetSingleOutput;
      } // get

      private set
      {
        _trainingSetSingleOutput = value;
      }
    } // TrainingSetSingleOutput



    /// <summary>
    /// Same lazy preparation; the field is set only when MultipleNetworks is false.
    /// </summary>
    protected TrainingSet TrainingSetInOut
    {
      get
      {
        if (! InternalTrainingDataPrepared)
          PrepareInternalTrainingData ();

        return _trainingSet;
      } // get

      private set
      {
        _trainingSet = value;
      }
    } // TrainingSetInOut

    #endregion properties



    #region data conversion

    /// <summary>
    /// Converts TrainingData into mapped NeuronDotNet training sets once; later calls return at
    /// once while InternalTrainingDataPrepared stays true.
    /// </summary>
    protected override void PrepareInternalTrainingData ()
    {
      lock (Lock)
      {
        // Check if it is already done ...
        if (InternalTrainingDataPrepared)
          return;

        // Create internal data structures that are used internally ...
        int numTrainingSamples = 0;

        if (TrainingData != null)
          numTrainingSamples = TrainingData.Length;

        // NumTrainingPoints must equal the count of samples not listed in VerificationIndices:
        // more kept samples would overrun the arrays below, fewer would leave null slots that the
        // mapping loops dereference. Example: 10 samples with VerificationIndices {2, 7} keep 8,
        // so NumTrainingPoints must be 8.
        int numTrainingSamplesPrepared = NumTrainingPoints;

        if (numTrainingSamplesPrepared < 1)
          throw new System.IO.InvalidDataException ("Invalid training data: number of training samples (excluding verification samples) is less than 1.");

        double[][] trainingSamplesInputs  = new double [numTrainingSamplesPrepared] [];
        double[][] trainingSamplesOutputs = new double [numTrainingSamplesPrepared] [];

        // ns is the compact index among kept samples; in that example sample 3 lands in slot 2 and
        // sample 9 in slot 7.
        int ns = 0;

        for (int n = 0; n < numTrainingSamples; n ++ )
        {
          bool keepVectorsPair = true;

          // A null VerificationIndices keeps every sample.
          if (VerificationIndices != null)
            if (VerificationIndices.Contains (n))
              keepVectorsPair = false;

          if (keepVectorsPair)
          {
            // Copy the input & output vectors ...

            SampledDataElement dataElement = TrainingData [n];

            // Each check throws InvalidDataException naming the original sample index n, not the
            // compact slot.
            if (dataElement == null)
              throw new System.IO.InvalidDataException (
                "Training element No. " + n + " is not defined (null reference).");

            // Check the input ...
            if (dataElement.InputParameters == null)
              throw new System.IO.InvalidDataException (
                "Training input vector No. " + n + " is not defined (null reference).");

            if (dataElement.InputParameters.Length != InputLength)
              throw new System.IO.InvalidDataException (
                "Training input vector No. " + n + " has wrong dimension, " + 
                dataElement.InputParameters.Length + " instead of " + InputLength + ".");

            // Check the output ...
            if (dataElement.OutputValues == null)
              throw new System.IO.InvalidDataException (
                "Training output vector No. " + n + " is not defined (null reference).");

            if (dataElement.OutputValues.Length != OutputLength)
              throw new System.IO.InvalidDataException (
                "Training output vector No. " + n + " has wrong dimension, " + 
                dataElement.OutputValues.Length + " instead of " + OutputLength + ".");

            // Copy ...
            trainingSamplesInputs [ns]  = dataElement.InputParameters.ToArray ();
            trainingSamplesOutputs [ns] = dataElement.OutputValues.ToArray ();

            ns ++;
          } // if suitable training point
        } // for n



        // Now map data to neural-network-friendly in/out 

        if (MultipleNetworks)
        {
          // One single-output set per output component, each with the full input width.
          TrainingSet[] trainingSetsSingleOutput = new TrainingSet [ TrainingData.OutputLength ];

          for (uint k = 0; k < TrainingData.OutputLength; k ++)
            trainingSetsSingleOutput [k] = new TrainingSet (TrainingData.InputLength, 1); 

          // Repeat for all (now mapped) training data sets ...
          for (int s = 0; s < numTrainingSamplesPrepared; s ++)
          {
            double[] mappedInputVector    = new double [TrainingData.InputLength];
            double[] mappedOutputVector   = new double [TrainingData.OutputLength];

            // Component i goes through MapInput with its index, so the mapping can differ per
            // component; the result overwrites the working array and fills a fresh vector for the
            // sample.
            for (int i = 0; i < trainingSamplesInputs [ s ].Length; i ++)
            {
              trainingSamplesInputs [s] [i] = 
                MapInput (i, trainingSamplesInputs [s] [i]);

              mappedInputVector [i]  = trainingSamplesInputs [s] [i]; 
            } // for i

            for (int o = 0; o < trainingSamplesOutputs [ s ].Length; o ++)
            {
              trainingSamplesOutputs [s] [o] = 
                MapOutput (o, trainingSamplesOutputs [s] [o]);

              mappedOutputVector [o] = trainingSamplesOutputs [s] [o];
            } // for o

            // Splits the sample: set k receives the mapped input and a one-element output holding
            // mapped component k. Example: mapped outputs (a, b, c) give [a] to set 0, [b] to set
            // 1 and [c] to set 2.
            for (int k = 0; k < TrainingData.OutputLength; k ++)
            {
              double[] outputArray = new double [1];

              outputArray [0] = mappedOutputVector [k];

              trainingSetsSingleOutput [k].Add (new TrainingSample (mappedInputVector, outputArray));
            } // for k
          } // for s

          TrainingSetSingleOutput = trainingSetsSingleOutput;
        }
        else
        {
          // All outputs stay together in one set whose output width matches the single network's
          // output layer.
          TrainingSet trainingSetsInOut = new TrainingSet (TrainingData.InputLength, TrainingData.OutputLength);

          for (int s = 0; s < numTrainingSamplesPrepared; s ++)
          {
            double[] mappedInputVector    = new double [TrainingData.InputLength];
            double[] mappedOutputVector   = new double [TrainingData.OutputLength];

            for (int i = 0; i < trainingSamplesInputs [ s ].Length; i ++)
            {
              trainingSamplesInputs [s] [i] = 
                MapInput (i, trainingSamplesInputs [s] [i]);

              mappedInputVector [i]  = trainingSamplesInputs [s] [i]; 
            } // for i

            for (int o = 0; o < trainingSamplesOutputs [ s ].Length; o ++)
            {
              trainingSamplesOutputs [s] [o] = 
                MapOutput (o, trainingSamplesOutputs [s] [o]);

              mappedOutputVector [o] = trainingSamplesOutputs [s] [o];
            } // for o

            // Now create a training sample ...

            trainingSetsInOut.Add (new TrainingSample (mappedInputVector, mappedOutputVector));
          } // for s

          TrainingSetInOut = trainingSetsInOut;
        } // if multiple networks, else

        // Set only after the whole conversion, so an exception above leaves the flag false and the
        // next access starts over.
        InternalTrainingDataPrepared = true;

      } // lock
    } // PrepareInternalTrainingData ()

    #endregion data conversion



    #region training

    /// <summary>
    /// Trains each network in turn for numEpochs, calling Learn with one epoch at a time so
    /// BreakTraining is checked and the error can be reported between epochs; networks and mapped
    /// data are built first when missing.
    /// </summary>
    protected override void TrainNetworkSpecific (
      int numEpochs
      )
    {
      lock (this.Lock)
      {
        if (! NetworkPrepared)
        {
          PrepareNetwork ();

          if (! NetworkPrepared)
            throw new InvalidOperationException ("Could not prepare neural network(s) for operation.");
        } // if !NetworkPrepared

        if (!InternalTrainingDataPrepared)
        {
          PrepareInternalTrainingData ();

          if (!InternalTrainingDataPrepared)
            throw new InvalidOperationException ("Could not prepare internal training data.");
        } // if ! 

        InvalidateTrainingDependencies ();

        double resultMse, partialMse;

        resultMse = 0.0;
        partialMse = 0.0;

        // Networks are trained one after another: network 0 gets all its epochs before network 1
        // starts.
        for (int net = 0; net < _networks.Length; net ++)
        {
          if (BreakTraining)
            break;

          // This break leaves only the epoch loop; the check at the top of the next network
          // iteration then leaves the network loop.
          for (int epoch = 0; epoch < numEpochs; epoch ++)
          {
            if (BreakTraining)
              break;

            {
              if (MultipleNetworks)
              {
                // Network net learns only output component net, matching the split made in
                // PrepareInternalTrainingData.
                _networks [net].Learn (TrainingSetSingleOutput [net], 1); 
                // partialMse holds the error after the latest epoch and is overwritten each time.
                partialMse = _networks [net].MeanSquaredError;
              }
              else
              {
                _networks [net].Learn (TrainingSetInOut, 1); 
                partialMse = _networks [net].MeanSquaredError;
              }



              // EpochCount is not yet advanced, so printed epoch numbers continue from earlier
              // calls.
              if (OutputLevel > 2)
                Console.WriteLine (
                  "Training network " + net + ", " + "epoch " + (EpochCount + epoch) + ", " + "internal error: " + 
                  partialMse);
            }

          } // for epoch

          // Only each network's last-epoch error enters the sum.
          resultMse += partialMse;

        } // for net

        // Advanced by the full numEpochs even when BreakTraining cut training short, and
        // NetworkTrained is still set below.
        EpochCount += numEpochs;

        // Averages over outputs: three networks with errors 0.02, 0.04 and 0.06 give 0.04; a
        // single network's error is divided by OutputLength too, so 0.09 with 3 outputs reports
        // 0.03.
        resultMse /= OutputLength;
        NetworkTrained = true;

        if (OutputLevel > 0)
        {
          Console.WriteLine ();
          Console.WriteLine ("Network trained with " + numEpochs + " epochs.");
          Console.WriteLine ("  Internal error after epoch No. " + EpochCount + ": " + resultMse); 

          // Report quality measures ...

          if (OutputLevel > 1)
          {
            // The error vector is allocated once and reused; each Get call below overwrites it
            // before it is printed.
            if (_auxErrors == null)
              _auxErrors = new Vector (OutputLength);

            Console.WriteLine ("  Error measures calculated for training points:");

            IVector auxErrors = _auxErrors;

            GetErrorsTrainingRms (ref auxErrors);
            Console.WriteLine ("  RMS:");
            Console.WriteLine ("  " + auxErrors.ToString ());

            GetErrorsTrainingMax (ref auxErrors);
            Console.WriteLine ("  Max.:");
            Console.WriteLine ("  " + auxErrors.ToString ());

            // Verification errors are printed only when points were held out and
            // CalculateVerificationErrors is set.
            if (NumVerificationPoints > 0 && CalculateVerificationErrors)
            {
              Console.WriteLine ("  Error measures calculated for verification points:");

              GetErrorsVerificationRms (ref auxErrors);
              Console.WriteLine ("  RMS:");
              Console.WriteLine ("  " + auxErrors.ToString ());

              GetErrorsVerificationMax (ref auxErrors);
              Console.WriteLine ("  Max.:");
              Console.WriteLine ("  " + auxErrors.ToString ());
            }

          } // if verbose - first level

          Console.WriteLine ();
        } // if verbose - basic

      } // lock (Lock)
    } // TrainNetworkSpecific

    #endregion training



    #region use of the trained network (calculate output)

    /// <summary>
    /// Computes outputs for input using the same MapInput as training and converting network values
    /// back with MapFromNeuralOutput; requires NetworkTrained.
    /// </summary>
    public override void CalculateOutput (
      IVector input, 
      ref IVector output
      )
    {
      lock (Lock)
      {
        if (! NetworkTrained)
          throw new InvalidOperationException ("Cannot calculate output, neural network(s) not prepared.");

        // A null or wrongly sized output is replaced, and the caller sees the new object through
        // ref; a correctly sized one is filled in place.
        if (output == null)
          output = new Vector (OutputLength);
        else
        {
          if (output.Length != OutputLength)
            output = output.GetNew (OutputLength);
        }

        if (MultipleNetworks)
        {
          if (_networks == null)
            throw new InvalidOperationException ("Cannot calculate output, neural network(s) not prepared. Warning: inconsistency with 'prepared' flag!"); 

          // Network o yields only output component o, so the count must equal OutputLength.
          if (_networks.Length != OutputLength)
            throw new InvalidOperationException ("Cannot calculate output, neural network(s) not prepared. Warning: inconsistency with 'prepared' flag!"); 

          // The input length is not checked here; it sets the size of the mapped array handed to
          // the networks.
          double[] rescaledInput = input.ToArray ();

          for (int i = 0; i < rescaledInput.Length; i ++)
            rescaledInput [i] = MapInput (i, rescaledInput [i]); 

          for (int o = 0; o < OutputLength; o ++)
          {
            // Each per-output network returns an array whose element 0 is component o.
            double[] networkOutput = _networks [o].Run (rescaledInput);

            output [o] = MapFromNeuralOutput (o, networkOutput [0]); 
          } // for o
        }
        else
        {
          if (_networks == null)
            throw new InvalidOperationException ("Cannot calculate output, neural network(s) not prepared properly. Warning: inconsistency with 'prepared' flag!"); 

          if (_networks.Length != 1)
            throw new InvalidOperationException ("Cannot calculate output, neural network(s) not prepared properly. Warning: inconsistency with 'prepared' flag!"); 

          double[] rescaledInput = input.ToArray ();

          for (int i = 0; i < rescaledInput.Length; i ++)
            rescaledInput [i] = MapInput (i, rescaledInput [i]); 

          double[] networkOutput = _networks [0].Run (rescaledInput);

          if (networkOutput == null)
            throw new InvalidDataException ("Array of calculated output values is invalid (null reference).");

          // A single network must return exactly one value per output component.
          if (networkOutput.Length != OutputLength)
            throw new InvalidDataException (
              "Array of output values is not of correct length (" + networkOutput.Length + 
              " instead of " + OutputLength + ").");

          for (int i = 0; i < OutputLength; i ++)
            output [i] = MapFromNeuralOutput (i, networkOutput [i]);
        } // else MultipleNetworks
      } // lock
    } // CalculateOutput

    #endregion use of the trained network (calculate output)

  } // class NeuralApproximatorNeuron

} // LORROTEC.Neural
