using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Lib;
using LORROTEC.Num;
using System.Threading;
using NeuronDotNet.Core;
using NeuronDotNet.Core.Backpropagation;

namespace LORROTEC.Neural
{
    #region NeuralNetworks
    /// <summary>
    /// Settings live in static fields but are set through instance properties, so every instance
    /// shares one configuration and TrainNetwork reads whatever was set last.
    /// </summary>
    public class NeuralNetworks
    {
        //Input Parameters
        private static int _maxEpoch;
        private static int _epochBundle;
        private static double _rms;
        private static double _learningRate;
        private static double _momentum;
        private static int _hiddenNeuron1L;
        private static int _hiddenNeuron2L;
        private static double _inputSafetyFactor;
        private static double _outputSafetyFactor;
        private static bool _breakTraining = false;

        #region Methods

        public static INeuralApproximator TrainNetwork(SampledDataSet trainingData, SampledDataSet verificationData)
        {
            if (trainingData == null) throw new ArgumentNullException("No training data defined!");
            int inputLength = trainingData.InputLength, outputLength = trainingData.OutputLength;
            int numElements = trainingData.Length;
            // The factor 0.0 makes devNumElements always zero, so numElements stays equal to the
            // training set length.
            int devNumElements = (int)Math.Round(numElements * 0.0);
            numElements += devNumElements;

            int[] hiddenLayers;
            //Adjust hidden layers from neurons
            if (_hiddenNeuron2L == 0)
            {
                hiddenLayers = new int[1] { _hiddenNeuron1L };
            }
            else
            {
                hiddenLayers = new int[2] { _hiddenNeuron1L, _hiddenNeuron2L };
            }
            //Adjust safety factor
            double minValueInputSafetyFactor = -2.0, maxValueInputSafetyFactor = 2.0, minValueOutputSafetyFactor = -1.0, maxValueOutputSafetyFactor = 1.0;

            NeuralApproximatorBase naa = new NeuralApproximatorAforge();

            // All configuration and training happen under the approximator's lock, so no other
            // thread holding naa.Lock sees a half-configured network.
            lock (naa.Lock)
            {
                naa.OutputLevel = 2;
                naa.InputLength = inputLength;
                naa.OutputLength = outputLength;

                // With verification data present, both sets go in through one call; without it,
                // only the training data is assigned.
                if (verificationData != null)
                    naa.SetTrainingAndVerificationData(trainingData, verificationData);
                else
                    naa.TrainingData = trainingData;

                naa.MultipleNetworks = true;
                naa.SetHiddenLayers(hiddenLayers);
                naa.MaxEpochs = _maxEpoch;
                naa.EpochsInBundle = _epochBundle;
                // The same RMS tolerance is applied to every output component.
                naa.ToleranceRms = new Vector(outputLength, _rms);
                naa.SigmoidAlphaValue = 1.3;
                naa.LearningRate = _learningRate;
                naa.Momentum = _momentum;
                naa.InputBoundsSafetyFactor = _inputSafetyFactor;
                naa.OutputBoundsSafetyFactor = _outputSafetyFactor;
                naa.InputNeuronsRange.Reset();
                naa.InputNeuronsRange.UpdateAll(minValueInputSafetyFactor, maxValueInputSafetyFactor);
                naa.OutputNeuronsRange.Reset();
                naa.OutputNeuronsRange.UpdateAll(minValueOutputSafetyFactor, maxValueOutputSafetyFactor);
                naa.SaveConvergenceRms = true;

                // display info to the user
                Console.WriteLine();
                Console.WriteLine("Neural network data: ");
                Console.WriteLine(naa.ToString());
                // This prompt is printed, but no input is read, so training starts at once.
                Console.WriteLine("Insert <Enter> in order to continue: ");

                // start timing
                StopWatch sw = new StopWatch();
                sw.Start();

                // train network
                naa.TrainNetwork();

                // stop timing
                sw.Stop();
                Console.WriteLine("Total training time : " + sw.Time);
            }

            return naa;
        }

        public static INeuralApproximator Example3D(int inputLength, int outputLength, ref SampledDataSet trainingData, int nnType)
        {
            // trainingData is dereferenced here before the null check below, so a null argument
            // throws NullReferenceException and GenerateSguareSet is never reached.
            int numElements = trainingData.Length;
            int devNumElements = (int)Math.Round(numElements * 0.0);
            numElements += devNumElements;

            SampledDataSet data;
            if (trainingData == null) data = GenerateSguareSet(numElements); else data = trainingData;

            // devNumElements is always zero, so the random verification index list is empty and
            // every point is used for training.
            IndexList indDevTestingSet = IndexList.CreateRandom(devNumElements, 0, numElements - 1);

            //Adjust safety factor
            double minValueInputSafetyFactor = -2.0, maxValueInputSafetyFactor = 2.0, minValueOutputSafetyFactor = 0.0, maxValueOutputSafetyFactor = 1.0;

            //Choose neural network type
            NeuralApproximatorBase naa = new NeuralApproximatorNeuron();
            // Any nnType other than 1 or 2 keeps the NeuralApproximatorNeuron created above, with
            // output range 0 to 1.
            if (nnType == 2)                          // AForge Neural Network
            {
                naa = new NeuralApproximatorAforge(); // crée neural network de la librairie AForge
                minValueInputSafetyFactor = -2.0;
                maxValueInputSafetyFactor = 2.0;
                minValueOutputSafetyFactor = -1.0;
                maxValueOutputSafetyFactor = 1.0;
                naa.SigmoidAlphaValue = 1.3;
            }
            else if(nnType == 1)                      // Neuro Neural Network
            {
                naa = new NeuralApproximatorNeuron();
                minValueInputSafetyFactor = -2.0;
                maxValueInputSafetyFactor = 2.0;
                minValueOutputSafetyFactor = 0.0;
                maxValueOutputSafetyFactor = 1.0;
            }
            
            lock (naa.Lock)
            {
                naa.OutputLevel = 2;
                naa.InputLength = inputLength;
                naa.OutputLength = outputLength;
                naa.TrainingData = data;
                naa.VerificationIndices = indDevTestingSet;
                naa.MultipleNetworks = true;
                naa.SetHiddenLayers(new int[] { 6 });
                naa.MaxEpochs = 5000;
                naa.EpochsInBundle = 100;
                naa.ToleranceRms = new Vector(outputLength, 0.001); // precision d'erreur que l'on peut supporté par output
                naa.LearningRate = 0.3;
                naa.Momentum = 0.6;
                naa.InputBoundsSafetyFactor = 1.3;
                naa.OutputBoundsSafetyFactor = 1.3;
                naa.InputNeuronsRange.Reset();
                naa.InputNeuronsRange.UpdateAll(minValueInputSafetyFactor, maxValueInputSafetyFactor);
                naa.OutputNeuronsRange.Reset();
                naa.OutputNeuronsRange.UpdateAll(minValueOutputSafetyFactor, maxValueOutputSafetyFactor);

                // display info to the user
                Console.WriteLine();
                Console.WriteLine("Neural network data: ");
                Console.WriteLine(naa.ToString());
                Console.WriteLine("Insert <Enter> in order to continue: ");

                // start timing
                StopWatch sw = new StopWatch();
                sw.Start();

                // train network
                naa.TrainNetwork();

                // stop timing
                sw.Stop();

                // print a couple of approximated outputs
                Console.WriteLine("A couple of calculated outputs from the training set (including verification points):");

                // This assumes the data set holds at least two elements.
                for (int i = 0; i < 2; i++)
                {
                    IVector inp = data.GetInputParameters(i);
                    IVector calcOut = data.GetOutputValues(i);
                    IVector approxOut = new Vector(outputLength);
                    naa.CalculateOutput(inp, out approxOut);

                    Console.WriteLine();
                    Console.WriteLine("Point No. " + i + " of the training set, is verification point: " + indDevTestingSet.Contains(i)); // petit message supplémentaire
                    Console.WriteLine("  Input parameters No. " + i + ":");
                    Console.WriteLine("  " + inp.ToString());
                    Console.WriteLine("  Exact output: ");
                    Console.WriteLine("  " + calcOut.ToString());
                    Console.WriteLine("  Approximated output: ");
                    Console.WriteLine("  " + approxOut.ToString());
                    IVector dif = null;
                    // Subtract allocates dif through its out parameter, so the null initialization
                    // is never read.
                    VectorBase.Subtract(approxOut, calcOut, out dif);
                    Console.WriteLine("Norm of dif. between sampled and calculated output: " + dif.Norm);
                }
                Console.WriteLine("Total training time : " + sw.Time);
            }

            return naa;
        }

        public static void Approximate(INeuralApproximator Approximator, SampledDataSet verificationData, ref SampledDataSet approximationData)
        {

            List<IVector> xData;
            List<IVector> yData;

            if (Approximator == null) throw new ArgumentNullException("Approximator not specified.");
            if (verificationData == null) throw new ArgumentNullException("No verification data to be approximated.");

            // The caller's approximationData is always replaced by a new set, so elements it held
            // before are lost.
            approximationData = new SampledDataSet();

            IBoundingBox bounds = null;

            Approximator.TrainingData.GetOutputRange(out bounds);
            //Range calculation
            double range = 0;
            for (int i = 0; i < Approximator.OutputLength; i++)
            {
                range = bounds.GetMax(i) - bounds.GetMin(i);
            }

            // Inputs, exact outputs and approximations are collected per training point but never
            // returned; only verificationData leads to the result.
            IVector[] inputs = new Vector[Approximator.TrainingData.Length];
            IVector[] exactOutputValues = new Vector[Approximator.TrainingData.Length];
            IVector[] approximatedOutputValues = new Vector[Approximator.TrainingData.Length];


            double[] ApproximatedOutputValues = new double[Approximator.TrainingData.Length];

            // Verification for the training data
            for (int i = 0; i < Approximator.TrainingData.Length; i++)
            {
                IVector inp = Approximator.TrainingData.GetInputParameters(i);
                IVector calcOut = Approximator.TrainingData.GetOutputValues(i);
                IVector approxOut = new Vector(Approximator.OutputLength);

                Approximator.CalculateOutput(inp, out approxOut);

                inputs[i] = inp;
                exactOutputValues[i] = calcOut;
                approximatedOutputValues[i] = approxOut;
                ApproximatedOutputValues[i] = approxOut[0];
            }

            xData = new List<IVector>();
            yData = new List<IVector>();

            // Verification for the testing/generalisation/approximation phase
            for (int i = 0; i < verificationData.Length; i++)
            {
                IVector inp = verificationData.GetInputParameters(i);
                IVector calcOut = verificationData.GetOutputValues(i);
                IVector approxOut = new Vector(verificationData.OutputLength);

                // CalculateOutput assigns approxOut through its out parameter, so the Vector
                // allocated just above is replaced.
                Approximator.CalculateOutput(inp, out approxOut);

                // Each result element pairs the verification input with the network output; the
                // exact verification outputs are read but not stored.
                approximationData.AddElement(new SampledDataElement(inp, approxOut));
            }
        }

        //Calculate error for one output
        private static void CalculateError(IBoundingBox bounds, IVector[] exactOutputValues, IVector[] approximatedOutputValues, out double maxError, out double averageError)
        {
            //Range calculation
            double range = 0;
            for (int i = 0; i < exactOutputValues.Length; i++)
            {
                // Only the value from the last pass survives, so every error is divided by the
                // width of the last bounds index reached. A zero width gives infinite or NaN
                // errors.
                range = bounds.GetMax(i) - bounds.GetMin(i);
            }
            double[] error = new double[exactOutputValues.Length];

            for (int i = 0; i < exactOutputValues.Length; i++)
            {
                IVector approx = new Vector(1);
                IVector exact = new Vector(1);
                exact = exactOutputValues[i];
                approx = approximatedOutputValues[i];
                double exactNum = exact[0];
                double approxNum = approx[0];

                // Only the first component of each output vector is compared. For exact 4.0 and
                // approximation 3.8 with range 2.0, the error is 0.1.
                error[i] = Math.Abs(exactNum - approxNum);
                error[i] = error[i] / range;
            }

            // Max and Average throw InvalidOperationException when exactOutputValues is empty.
            maxError = error.Max();
            averageError = error.Average();
        }

        public static SampledDataSet GenerateSguareSet(int numTrainingSet)
        {
            SampledDataSet set = new SampledDataSet();

            // construct set of input-output pairs
            Random r = new Random();
            for (int i = 0; i < numTrainingSet; i++)
            {
                IVector input = new Vector(1);
                IVector output = new Vector(1);

                // Next(-5, 5) excludes 5, so ind ranges over -5 to 4. Each input is ind times a
                // value in [0, 1), giving inputs in (-5, 4), and the output is the square. For ind
                // = -3 and 0.5, input -1.5 maps to output 2.25.
                int ind = r.Next(-5, 5);
                input[0] = ind * r.NextDouble();
                output[0] = input[0] * input[0];

                set.AddElement(new SampledDataElement(input, output));

            }

            return set;
        }

        public static SampledDataSet CopyFromCordinates3D(IVector[][] functionCoordinates)
        {
            if (functionCoordinates == null) throw new ArgumentNullException("Missing Data.");

            SampledDataSet trainingData = new SampledDataSet();

            //2. Traininig dataset

            int yMaxSteps = 0, xMaxSteps = 0;
            // Rows are indexed by y and columns by x. The column count comes from row 0, so every
            // row must be at least that long.
            yMaxSteps = functionCoordinates.Length;
            xMaxSteps = functionCoordinates[0].Length;

            for (int j = 0; j < yMaxSteps; ++j)
            {
                for (int i = 0; i < xMaxSteps; ++i)
                {
                    IVector coordinate = new Vector(3);
                    // The grid vector replaces the new Vector(3). Each vector must hold at least
                    // three components: x, y, then the function value.
                    coordinate = functionCoordinates[j][i];
                    IVector inputData = new Vector(2);
                    IVector outputData = new Vector(1);
                    inputData[0] = coordinate[0];
                    inputData[1] = coordinate[1];
                    outputData[0] = coordinate[2];
                    trainingData.AddElement(new SampledDataElement(inputData, outputData));
                }
            }
            return trainingData;
        }
        /// <summary>
        /// Elements are read in row-major order, with x varying fastest, the same order
        /// CopyFromCordinates3D writes them. xNumSteps * yNumSteps must not exceed the data set
        /// length, inputs need two components, and outputs need at least one.
        /// </summary>
        public static IVector[][] CopyToCoordinates3D(int xNumSteps, int yNumSteps, SampledDataSet trainingData)
        {
            if (trainingData == null) throw new ArgumentNullException("No data to copy.");

            IVector[][] functionCoordinates = new Vector[yNumSteps][];

            //Copy the coordinates/Grid
            int gridDimension = 3;
            int k = 0;

            for (int j = 0; j < yNumSteps; ++j)
            {
                functionCoordinates[j] = new Vector[xNumSteps];

                for (int i = 0; i < xNumSteps; ++i)
                {
                    functionCoordinates[j][i] = new Vector(gridDimension);

                    IVector input = new Vector(trainingData.InputLength);
                    IVector output = new Vector(trainingData.OutputLength);

                    // The vectors allocated above are replaced by the ones returned for element k.
                    input = trainingData.GetInputParameters(k);
                    output = trainingData.GetOutputValues(k);

                    IVector coordinate = new Vector(gridDimension);
                    coordinate[0] = input[0];
                    coordinate[1] = input[1];
                    coordinate[2] = output[0];

                    functionCoordinates[j][i] = coordinate;
                    k = k + 1;
                }
            }

            return functionCoordinates;
        }
        #endregion
        #region Gets and Sets
        public int MaxEpoch
        {
            get { return _maxEpoch; }
            set { _maxEpoch = value; }
        }
        public int EpochBundle
        {
            get { return _epochBundle; }
            set { _epochBundle = value; }
        }
        public double RMS
        {
            get { return _rms; }
            set { _rms = value; }
        }
        public double LearningRate
        {
            get { return _learningRate; }
            set { _learningRate = value; }
        }
        public double Momentum
        {
            get { return _momentum; }
            set { _momentum = value; }
        }
        public int HiddenNeuron1L
        {
            get { return _hiddenNeuron1L; }
            set { _hiddenNeuron1L = value; }
        }
        public int HiddenNeuron2L
        {
            get { return _hiddenNeuron2L; }
            set { _hiddenNeuron2L = value; }
        }
        public double InputSafetyFactor
        {
            get { return _inputSafetyFactor; }
            set { _inputSafetyFactor = value; }
        }
        public double OutputSafetyFactor
        {
            get { return _outputSafetyFactor; }
            set { _outputSafetyFactor = value; }
        }
        public bool BreakTraining
        {
            get { return _breakTraining; }
            set { _breakTraining = value; }
        }
        #endregion
    }
    #endregion
}
