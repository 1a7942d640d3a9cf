/*
 * Builds, trains and queries neural-network approximators over SampledDataSet samples, and
 * converts between such samples and grids of x, y, z coordinates. TrainNetwork takes its settings
 * from static fields that the instance properties read and write, so setting a property on any
 * instance changes them for every later call. Example3D instead uses fixed settings and prints the
 * first two samples against the trained network. Both configure and train inside the
 * approximator's lock and then return it. GenerateSguareSet makes random samples of y = x²,
 * CopyFromCordinates3D flattens a coordinate grid into two-input, one-output samples, and
 * CopyToCoordinates3D lays such samples back out into rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LORROTEC.Lib;
using LORROTEC.Num;

#pragma warning disable 162

namespace LORROTEC.Neural
  {
  /// <summary>
  /// Contains methods that enable us to work with neural networks.
  /// </summary>
  public class NeuralNetworks
    {

    #region Properties

    /// <summary>
    /// Every property in this region is backed by a static field, so all NeuralNetworks instances
    /// share one value and the static TrainNetwork sees whatever was set last; each starts at zero
    /// or false.
    /// </summary>
    private static int _maxEpoch = 0;
    public int MaxEpoch
      {
      get { return _maxEpoch; }
      set { _maxEpoch = value; }
      }

    private static int _epochBundle = 0;
    public int EpochBundle
      {
      get { return _epochBundle; }
      set { _epochBundle = value; }
      }

    /// <summary>
    /// TrainNetwork uses this value as the RMS tolerance for every output component.
    /// </summary>
    private static double _rms = 0.0;
    public double RMS
      {
      get { return _rms; }
      set { _rms = value; }
      }


    private static double _learningRate = 0.0;
    public double LearningRate
      {
      get { return _learningRate; }
      set { _learningRate = value; }
      }

    private static double _momentum = 0.0;
    public double Momentum
      {
      get { return _momentum; }
      set { _momentum = value; }
      }

    private static int _hiddenNeuron1L = 0;
    public int HiddenNeuron1L
      {
      get { return _hiddenNeuron1L; }
      set { _hiddenNeuron1L = value; }
      }

    /// <summary>
    /// Zero here makes TrainNetwork build a network with a single hidden layer.
    /// </summary>
    private static int _hiddenNeuron2L = 0;
    public int HiddenNeuron2L
      {
      get { return _hiddenNeuron2L; }
      set { _hiddenNeuron2L = value; }
      }

    private static double _inputSafetyFactor = 0.0;
    public double InputSafetyFactor
      {
      get { return _inputSafetyFactor; }
      set { _inputSafetyFactor = value; }
      }


    private static double _outputSafetyFactor = 0.0;
    public double OutputSafetyFactor
      {
      get { return _outputSafetyFactor; }
      set { _outputSafetyFactor = value; }
      }


    private static bool _breakTraining = false;
    public bool BreakTraining
      {
      get { return _breakTraining; }
      set { _breakTraining = value; }
      }
    #endregion Properties




    /// <summary>
    /// Train given neural network. All attributes are taken from NeuralNetworks
    /// (properties defined).
    /// </summary>
    public static INeuralApproximator TrainNetwork(SampledDataSet trainingData, SampledDataSet verificationData)
      {

      if (trainingData == null) throw new ArgumentNullException("No training data defined!");

      int inputLength = trainingData.InputLength;
      int outputLength = trainingData.OutputLength;

      int trainingLength = trainingData.Length;

      // The factor 0.0 always gives zero extra elements, so trainingLength equals the training
      // data length.
      int NrOfErrorElements = (int)System.Math.Round(trainingLength * 0.0);
      trainingLength += NrOfErrorElements;


      int[] hiddenLayers;
      // Example: HiddenNeuron1L = 8 with HiddenNeuron2L = 0 gives layers {8}, and with
      // HiddenNeuron2L = 4 it gives {8, 4}. A zero first-layer count is passed on unchanged.
      if (_hiddenNeuron2L == 0)
        {
        hiddenLayers = new int[] { _hiddenNeuron1L };
        }
      else
        {
        hiddenLayers = new int[] { _hiddenNeuron1L, _hiddenNeuron2L };
        }


      // The input neuron range is fixed at [-2, 2] and the output range at [-1, 1], the same
      // bounds Example3D uses for its Aforge network type.
      double lowerBoundInput = -2.0;
      double upperBoundInput = +2.0;

      double lowerBoundOutput = -1.0;
      double upperBoundOutput = +1.0;

      NeuralApproximatorBase approximator = new NeuralApproximatorAforge();

      // All configuration and training happen under the approximator's lock, so no other
      // thread holding approximator.Lock sees a half-configured network.
      lock (approximator.Lock)
        {
        approximator.OutputLevel = +2;

        approximator.InputLength = inputLength;
        approximator.OutputLength = outputLength;

        // Set training and (optionally also) verification data.
        if (verificationData != null)
          approximator.SetTrainingAndVerificationData(trainingData, verificationData);
        else
          approximator.TrainingData = trainingData;

        approximator.MultipleNetworks = true;

        approximator.SetHiddenLayers(hiddenLayers);
        approximator.MaxEpochs = _maxEpoch;
        approximator.EpochsInBundle = _epochBundle;

        // The tolerance vector has one entry per output, built from the shared RMS value.
        approximator.ToleranceRms = new Vector(outputLength, _rms);
        approximator.SigmoidAlphaValue = 1.3;

        approximator.LearningRate = _learningRate;
        approximator.Momentum = _momentum;

        approximator.InputBoundsSafetyFactor = _inputSafetyFactor;
        approximator.OutputBoundsSafetyFactor = _outputSafetyFactor;

        approximator.InputNeuronsRange.Reset();
        approximator.InputNeuronsRange.UpdateAll(new double[] { lowerBoundInput, upperBoundInput });

        approximator.OutputNeuronsRange.Reset();
        approximator.OutputNeuronsRange.UpdateAll(new double[] { lowerBoundOutput, upperBoundOutput });

        // Create report at the end of training
        approximator.SaveConvergenceRms = true;

        // Show neural network data.
        Console.WriteLine();
        Console.WriteLine("Neural network data: ");
        Console.WriteLine(approximator.ToString());

        Console.WriteLine("Insert <Enter> in order to continue: ");

        // The stopwatch times only the call to TrainNetwork; configuring and printing before it
        // are not counted.
        LORROTEC.Lib.StopWatch1 sw = new LORROTEC.Lib.StopWatch1();
        sw.Start();

        approximator.TrainNetwork();

        sw.Stop();
        // Performanca_testing
        Console.WriteLine("Total training time : " + sw.Time);
      } // lock


      // The approximator is returned already trained, after the lock has been released.
      return approximator;
      }



    /// <summary>
    /// Creates and trains a neural network approximator.
    /// </summary>
    /// <param name="inputLength">input vector size</param>
    /// <param name="outputLength">output vector size</param>
    /// <param name="trainingData">training set</param>
    /// <param name="nnType">1 - NeuralApproximatorNeuron, 2-NeuralApproximatorAforge</param>
    public static INeuralApproximator Example3D(int inputLength, int outputLength, ref SampledDataSet trainingData, int nnType)
      {

      // Without training data there is no length, and GenerateSguareSet below refuses to generate a set.
      int trainingLength = (trainingData == null) ? 0 : trainingData.Length;
      // Because the factor is 0.0, NrOfErrorElements is always zero, so no samples are set aside
      // for verification and trainingLength keeps the data length.
      int NrOfErrorElements = (int)System.Math.Round(trainingLength * 0.0);
      trainingLength += NrOfErrorElements;


      // Generate random training set:  if not specified value can be SQRTward ( that depends on what surface is approximated).
      SampledDataSet trainingSet;
      // A null trainingData arrives here with trainingLength 0, so GenerateSguareSet throws
      // ArgumentNullException; only non-null data goes on to training.
      if (trainingData == null)
        {
        trainingSet = GenerateSguareSet(trainingLength);
        }
      else
        {
        trainingSet = trainingData;
        }

      // Choose verification indices.
      IndexList verificationIndices;
      // Requests NrOfErrorElements random indices in 0 .. trainingLength - 1. The list is handed
      // to the approximator and queried again when the first two samples are printed.
      verificationIndices = IndexList.CreateRandom(NrOfErrorElements, 0, trainingLength - 1);



      double lowerBoundInput = -2.0;
      double upperBoundInput = +2.0;

      double lowerBoundOutput = 0.0;
      double upperBoundOutput = 1.0;

      // The Neuron approximator with [0, 1] output bounds is the default, so any nnType other than
      // 1 or 2 behaves like 1.
      NeuralApproximatorBase appr = new NeuralApproximatorNeuron();

      // Type 2 switches to the Aforge approximator, widens the output bounds to [-1, 1] and sets
      // its sigmoid alpha to 1.3, the same settings TrainNetwork uses.
      if (nnType == 2)
        {
        appr = new NeuralApproximatorAforge();
        lowerBoundInput = -2.0;
        upperBoundInput = +2.0;

        lowerBoundOutput = -1.0;
        upperBoundOutput = +1.0;
        appr.SigmoidAlphaValue = 1.3;
        }
      else if (nnType == 1)
        {
        appr = new NeuralApproximatorNeuron();
        lowerBoundInput = -2.0;
        upperBoundInput = +2.0;

        lowerBoundOutput = 0.0;
        upperBoundOutput = +1.0;
        }

      lock (appr.Lock)
        {
        appr.OutputLevel = +2;

        appr.InputLength = inputLength;
        appr.OutputLength = outputLength;

        appr.TrainingData = trainingSet;
        appr.VerificationIndices = verificationIndices;

        appr.MultipleNetworks = true;

        // Unlike in TrainNetwork, these settings are fixed: one hidden layer of 6 neurons, up to
        // 5000 epochs in bundles of 100, an RMS tolerance of 1e-3 per output, learning rate 0.3,
        // momentum 0.6 and a safety factor of 1.3 on both bounds.
        appr.SetHiddenLayers(new int[] { 6 });
        appr.MaxEpochs = 5000;
        appr.EpochsInBundle = 100;
        appr.ToleranceRms = new Vector(outputLength, 1e-3 );//1e-3
        appr.LearningRate = 0.3; // 0.3
        appr.Momentum = 0.6; // 0.6


        appr.InputBoundsSafetyFactor = 1.3;
        appr.OutputBoundsSafetyFactor = 1.3;

        appr.InputNeuronsRange.Reset();
        appr.InputNeuronsRange.UpdateAll(new double[] { lowerBoundInput, upperBoundInput });

        appr.OutputNeuronsRange.Reset();
        appr.OutputNeuronsRange.UpdateAll(new double[] { lowerBoundOutput, upperBoundOutput });


        // Show neural network data.
        Console.WriteLine();
        Console.WriteLine("Neural network data: ");
        Console.WriteLine(appr.ToString());

        Console.WriteLine("Insert <Enter> in order to continue: ");


        // TRAIN NETWORK --------------------------------------------------------

        LORROTEC.Lib.StopWatch1 sw = new LORROTEC.Lib.StopWatch1();
        sw.Start();
        appr.TrainNetwork();

        sw.Stop();
        Console.WriteLine("A couple of calculated outputs from the training set (including verification points):");
        // Compares the network with the samples at indices 0 and 1, so the training set needs at
        // least two elements. For each, the norm of calculated minus exact output is printed.
        for (int i = 0; i < 2; i++)
          {
          IVector inpParam = trainingSet.GetInputParameters(i);
          IVector outParam = trainingSet.GetOutputValues(i);
          IVector calcOutput = new Vector(outputLength);
          appr.CalculateOutput(inpParam, ref calcOutput);

          Console.WriteLine();
          Console.WriteLine("Point No. " + i + " of the training set, is verification point: "+ verificationIndices.Contains(i).ToString());
          Console.WriteLine("  Input parameters No. " + i + ":");
          Console.WriteLine("  " + inpParam.ToString());

          Console.WriteLine("  Exact output: ");
          Console.WriteLine("  " + outParam.ToString());

          Console.WriteLine("  Approximated output: ");
          Console.WriteLine("  " + calcOutput.ToString());


          IVector difference = null;
          VectorBase.Subtract(calcOutput, outParam, out difference);
          Console.WriteLine("Norm of dif. between sampled and calculated output: " + difference.Norm);
          }

        Console.WriteLine("Total training time : " + sw.Time);

        } // lock

        return appr;
      } // Example3D



    /// <summary>
    /// Not used.
    /// </summary>
    public static void Approximate(INeuralApproximator Approximator, SampledDataSet verificationData, out SampledDataSet approximationData)
      {

      if (Approximator == null) throw new ArgumentNullException("Approximator not specified.");
      if (verificationData == null) throw new ArgumentNullException("No verification data to be approximated.");

      // approximationData is the only result: for each verification sample, in order, it holds
      // that sample's inputs paired with the network's calculated outputs.
      approximationData = new SampledDataSet();

      IBoundingBox minMaxoutput = null;
      // Approximator.TrainingData must be set, because its output range and samples are read here,
      // while only the approximator itself is checked for null above.
      Approximator.TrainingData.GetOutputRange(out minMaxoutput);

      double outputRange = 0;
      for (int i = 0; i < Approximator.OutputLength; i++)
        {
        // Each pass overwrites outputRange, so only the range of the last output component remains.
        outputRange = minMaxoutput.GetMax(i) - minMaxoutput.GetMin(i);
        }

      IVector[] calcInput = new IVector[Approximator.TrainingData.Length];
      IVector[] calcOutput = new IVector[Approximator.TrainingData.Length];
      IVector[] sampleOutput = new IVector[Approximator.TrainingData.Length];
      double[] diff = new double[Approximator.TrainingData.Length];

      // Runs the network over every training sample and keeps the inputs, sampled outputs,
      // calculated outputs and first calculated component in arrays local to this method.
      for (int i = 0; i < Approximator.TrainingData.Length; i++)
        {
        IVector inParam = Approximator.TrainingData.GetInputParameters(i);
        IVector outParam = Approximator.TrainingData.GetOutputValues(i);
        IVector calcOut = new Vector(Approximator.OutputLength);
        Approximator.CalculateOutput(inParam, ref calcOut);

        calcInput[i] = inParam;
        sampleOutput[i] = outParam;
        calcOutput[i] = calcOut;
        diff[i] = calcOut[0];
        }

      List<IVector> errorPoints = new List<IVector>();
      List<IVector> errorPoints2 = new List<IVector>();

      for (int i = 0; i < verificationData.Length; i++)
        {
        IVector inParams = verificationData.GetInputParameters(i);
        IVector outParams = verificationData.GetOutputValues(i);
        IVector calcOut = new Vector(verificationData.OutputLength);
        Approximator.CalculateOutput(inParams, ref calcOut);
        approximationData.AddElement(new SampledDataElement(inParams, calcOut));
        }
      }

    //calulcate max and average error from ideal function -- three dimensions
    private static void CalculateError(IBoundingBox bounds, IVector[] exactOutputValues, IVector[] approximatedOutputValues,
                                        out double maxError, out double averageError)
      {
      double outputRange = 0;
      for (int i = 0; i < bounds.Dimension; i++)
        {
        // Only the range of the last output is kept. A zero range makes every error infinite or NaN.
        outputRange = bounds.GetMax(i) - bounds.GetMin(i);
        }

      // Both value arrays are read at the same index, so approximatedOutputValues needs at least
      // as many entries as exactOutputValues; only the first component of each vector is compared.
      double[] CalcRelErr = new double[exactOutputValues.Length];

      for (int i = 0; i < exactOutputValues.Length; i++)
        {

        IVector outputExact = new Vector(1);
        IVector outputApproximated = new Vector(1);


        outputExact = exactOutputValues[i];
        outputApproximated = approximatedOutputValues[i];

        double x = outputExact[0];
        double y = outputApproximated[0];


        // The relative error of a sample is the absolute difference divided by the output range.
        // Example: exact 0.5, approximated 0.3 and a range of 2.0 give 0.1.
        CalcRelErr[i] = Math.Abs(x - y);

        CalcRelErr[i] = CalcRelErr[i] / outputRange;
        }


      // LINQ Max and Average throw InvalidOperationException when exactOutputValues is empty.
      maxError = CalcRelErr.Max<double>();
      averageError = CalcRelErr.Average();

      }


    // Argument 1 --->  Number of training sets / points.
    public static SampledDataSet GenerateSguareSet(int numTrainingSet)
      {

      // Only zero is rejected; a negative count skips the loop and returns an empty set.
      if (numTrainingSet == 0)
          throw new ArgumentNullException("No training sets defined.");

      SampledDataSet trainingSets = new SampledDataSet();
      // A new Random is created on each call with no fixed seed, so the samples differ from run to
      // run.
      Random rnd = new Random();
      for (int i = 0; i < numTrainingSet; i++)
      {
          IVector inputParam = new Vector(1);
          IVector outputParam = new Vector(1);
          // Next(-5, 5) excludes 5, so val ranges over -5 to 4. Each input is val times a
          // value in [0, 1), giving inputs in (-5, 4), and the output is the square.
          int val = rnd.Next(-5, 5);
          // Example: val = -3 and NextDouble 0.5 give input -1.5 and output 2.25; val = 0 always
          // gives input 0 and output 0.
          inputParam[0] = val * rnd.NextDouble();
          outputParam[0] = inputParam[0] * inputParam[0];
          trainingSets.AddElement(new SampledDataElement(inputParam, outputParam));
      }

      return trainingSets;

      }


    public static SampledDataSet CopyFromCordinates3D(IVector[][] functionCoordinates) 
      {
      // Input dimension is surely 2
      if (functionCoordinates == null)
        throw new ArgumentNullException("Missing Data.");

      SampledDataSet myCoordinates = new SampledDataSet();

      int firstlvl = 0;
      int secondlvl = 0;

      // Every row is read with the length of the first row, so the array is expected to be
      // rectangular; an empty outer array fails when row 0 is read.
      firstlvl = functionCoordinates.Length;
      secondlvl = functionCoordinates[0].Length;

      // Samples are added row by row: for a 2 x 3 array the order is [0][0], [0][1], [0][2],
      // [1][0] and so on. Components 0 and 1 of each vector become the inputs and component 2 the
      // output.
      for (int i = 0; i < firstlvl; i++)
        {
        for (int j = 0; j < secondlvl; j++)
          {
          IVector inVec = new Vector(3);
          inVec = functionCoordinates[i][j];

          IVector inInVec = new Vector(2);
          IVector outInVec = new Vector(1);

          inInVec[0] = inVec[0];
          inInVec[1] = inVec[1];
          outInVec[0] = inVec[2];

          myCoordinates.AddElement(new SampledDataElement(inInVec, outInVec));
          }
        }

      return myCoordinates;
      }




    public static IVector[][] CopyToCoordinates3D(int xNumSteps, int yNumSteps, SampledDataSet trainingData)
      {

      // Zero step counts are rejected. The data set is read in sequence, so it needs at least
      // xNumSteps * yNumSteps samples.
      if (xNumSteps == 0)
        throw new ArgumentNullException("Number on x parameter missing.");
      if (yNumSteps == 0)
        throw new ArgumentNullException("Number on y parameter missing.");
      if (trainingData == null)
        throw new ArgumentNullException("No data to copy.");


      // Rows stand for y steps and columns for x steps, and w walks the samples in order, filling
      // each row before the next. Example: with xNumSteps = 3, sample w = 4 lands in vec[1][1].
      IVector[][] vec = new IVector[yNumSteps][];
      int coordinateLength = 3;
      int w = 0;
      for (int i = 0; i < yNumSteps; i++)
        {
        vec[i] = new IVector[xNumSteps];
        for (int j = 0; j < xNumSteps; j++)
          {
          vec[i][j] = new Vector(coordinateLength);
          IVector inpPar = new Vector(trainingData.InputLength);
          IVector outPar = new Vector(trainingData.OutputLength);
          inpPar = trainingData.GetInputParameters(w);
          outPar = trainingData.GetOutputValues(w);

          // Each grid point is a new 3-vector of the sample's first two inputs and first output;
          // any further input or output components are dropped.
          IVector zvarpri3dplot = new Vector(coordinateLength);
          zvarpri3dplot[0] = inpPar[0];
          zvarpri3dplot[1] = inpPar[1];
          zvarpri3dplot[2] = outPar[0];
          vec[i][j] = zvarpri3dplot;
          w++;
          }
        }

      return vec;
      }




    } // NeuralNetworks


  } // LORROTEC.Neural
