/*
 * Lets the user pick or type a one-variable formula and samples it over chosen limits. It picks
 * training points from those samples, trains a neural approximator on them, and plots the target
 * curve, the training points and each approximated curve in one ZedGraph pane. Generate Data
 * builds the function samples, which also serve as verification data, and the training set. Start
 * then trains once, or a number of times in a row; each run goes through Stop and Prediction,
 * which plot the result and fold its errors into running maximum and minimum error fields. Reset
 * and point edits clear curves and error trackers through CleanseGraph.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using LORROTEC.Num;
using ZedGraph;
using LORROTEC.Lib;
using System.Linq;

namespace LORROTEC.Neural.Forms.Old
{
	/// <summary>
	/// First studying form of the neural networks component. It has hard-coded limits to some special functions. For studying special
	/// cases, uses this form. Otherwise, use the NeuralDemo.
	/// </summary>
	[Obsolete("Use the form NeuralDemo instead!")]
	public partial class FormNeural1DOld : System.Windows.Forms.Form
	{
		#region Constructors
		/// <summary>
		/// Builds the designer controls only. The pane field and graph settings are set by LoadForm
		/// on the Load event, so the plotting methods need that event to have run first.
		/// </summary>
		public FormNeural1DOld()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}



		#endregion

		#region Event methods

		/// <summary>
		/// Stores the pane used by WriteDefaultFunction, GraphDimensions and Stop, and locks the
		/// graph: no zoom, pan, selection or point dragging until EnableControls(true) runs at the
		/// end of a training run.
		/// </summary>
		private void LoadForm( object sender, EventArgs e )
		{
			// plot initialisation
			pane = functionGraph.GraphPane;
			pane.Chart.Fill = new ZedGraph.Fill( Color.AntiqueWhite, Color.Honeydew, -45.0f );
            // multipleThread is read only here at load time; toggling the check box later does not
            // change the title visibility.
            if (multipleThread == true)
                pane.Title.IsVisible = false;
            else
                pane.Title.IsVisible = true;
            pane.Legend.IsVisible = false;
			pane.YAxis.Title.FontSpec.Size = 10.0f;
			pane.YAxis.Scale.FontSpec.Size = 10.0f;
			pane.XAxis.MajorGrid.IsVisible = true;
			pane.XAxis.Title.FontSpec.Size = 10.0f;
			pane.XAxis.Scale.FontSpec.Size = 10.0f;

			// With EditButtons set to left and no modifier keys, once EnableControls turns
			// IsEnableVEdit on, a plain left drag moves a point vertically and raises OnPointEdit.
			functionGraph.IsEnableVEdit = false;
			functionGraph.EditModifierKeys = Keys.None;
			functionGraph.EditButtons = MouseButtons.Left;
			functionGraph.IsEnableZoom = false;
			functionGraph.IsEnableSelection = false;
			functionGraph.IsEnableHPan = false;
			functionGraph.IsEnableVPan = false;
            functionGraph.GraphPane.CurveList.Capacity = 2;

			// Recomputes the scales after the style changes; GraphDimensions later sets explicit
			// axis ranges from the data.
			pane.AxisChange();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Trains the network for a given dataset of training data
		/// </summary>
		private void btStart_Click( object sender, EventArgs e )
		{
			
			// delete previous curves - except training points - if they exist
			CleanseGraph(false, true, false);
            // With multipleThread off, one network is trained. Otherwise the loop trains noThreads
            // networks one after another, and each adds its own curve through Stop and updates the
            // running error extremes.
            if (multipleThread == false)
            {
                NeuralNetworks nn = new NeuralNetworks();
                nn.HiddenNeuron1L = hiddenNeuron;
                nn.MaxEpoch = maxEpoch;
                nn.EpochBundle = epochInBundle;
                nn.RMS = rmsError;
                nn.LearningRate = learningRate;
                nn.Momentum = momentum;
                nn.InputSafetyFactor = inputSafetyFactor;
                nn.OutputSafetyFactor = outputSafetyFactor;

                // disable writing additional points
                EnableControls(false);
                trainingPoints.Color = enabledColor;

                // Train
                approximator = NeuralNetworks.TrainNetwork(trainingData, verificationData);
                // Stop plots the new approximation and re-enables point editing. If TrainNetwork
                // returned null, it skips the plot but still re-enables editing.
                Stop();
            }
            else
            {
                // Here noThreads holds the numThreads value, because checking the multiple box
                // reads numThreads and numThreads_ValueChanged keeps noThreads in step with it.
                for (int i = 0; i < noThreads; i++)
                {
                    NeuralNetworks nn = new NeuralNetworks();
                    nn.HiddenNeuron1L = hiddenNeuron;
                    nn.MaxEpoch = maxEpoch;
                    nn.EpochBundle = epochInBundle;
                    nn.RMS = rmsError;
                    nn.LearningRate = learningRate;
                    nn.Momentum = momentum;
                    nn.InputSafetyFactor = inputSafetyFactor;
                    nn.OutputSafetyFactor = outputSafetyFactor;

                    // disable writing additional points
                    EnableControls(false);
                    trainingPoints.Color = enabledColor;

                    // Train
                    approximator = NeuralNetworks.TrainNetwork(trainingData, verificationData);
                    // Each run's curve goes into approximatedLine[thread], and Stop then
                    // increments thread. For example, 100 runs fill slots 0 to 99 of the array,
                    // which was sized to noThreads when it was created.
                    Stop();
                }
            }
		}

		/// <summary>
		/// Generates data based on function_generator
		/// </summary>
		private void btnGenerateOptData_Click( object sender, EventArgs e )
		{
            // delete previous curves if they exist
            CleanseGraph(true, true, true);

            // Fresh empty sets are created on each generation, so points from an earlier
            // generation are never appended to.
            trainingData = null;
            trainingData = new LORROTEC.Num.SampledDataSet();

            verificationData = null;
            verificationData = new SampledDataSet();

            defaultFunctionData = null;
            defaultFunctionData = new LORROTEC.Num.SampledDataSet();
            
			#region Creation of the function and generation of training samples
            // This local shadows the LineItem field of the same name; WriteDefaultFunction and
            // CleanseGraph work on the field, not on this function.
            IRealFunction defaultFunction = null;

            // Equal or reversed limits, for example low 2 and high 2, stop here with a message.
            // The data sets stay empty and the graph stays cleared.
            if (lowHorizontalLimit >= highHorizontalLimit)
		{
			tbEquationError.Text = "No limits defined.";
		} else
			{

                // createFunction catches loader errors itself and returns null. Any other
                // exception is passed on unchanged.
                try
                {
                    defaultFunction = this.createFunction();
                }
                catch (Exception)
                {
                    throw;
                }
            
				// A null function means the formula failed, and its error text is already shown in
				// tbEquationError.
				if (defaultFunction == null)
					return;

				
                // Fills defaultFunctionData with samples of the function between the limits, using
                // a step argument of 0.01.
                TestFunctions.GenerateFunctionTrainingSamples(lowHorizontalLimit, highHorizontalLimit, 0.01, defaultFunction, ref defaultFunctionData);
                // Verification uses the same set object as the plotted function. Prediction later
                // filters it to the span of the training inputs.
                verificationData = defaultFunctionData;
				WriteDefaultFunction();
				pane.AxisChange();

				// determine the type of data for each training sample
				bool GeneratePointsRandomly = false;
				if (cbRandomData.Checked)
					GeneratePointsRandomly = true;
				// Must run after defaultFunctionData is filled, because the chosen positions index
				// into it. It also sets the verification limits that Prediction uses.
				PrepareTrainingPoints(GeneratePointsRandomly);		
	            WriteTrainingPoints(trainingData);
			}
			#endregion
		}

		/// <summary>
        /// This procedure generates a given number of points on the source-function for later 
        /// training of the neurons.
		/// </summary>
		private void PrepareTrainingPoints(bool randomPoints)
		{
            int dataLength = defaultFunctionData.Length;         	
			int[] positions = new int[samples]; // random positions on source function for training AND verification
			int numChosen = 0;
			if (randomPoints) // Randomly generate a desired number of points on source function (Monte Carlo)
			{
				Random random = new Random();
				// This loop draws indices distinct from the numChosen already chosen. If samples
				// exceeds dataLength, it ends once every index is taken and the rest stay at index 0.
				do
				{
					int position = random.Next( 0, dataLength );
					if ( !positions.Take(numChosen).Contains(position) )
						{
							positions[numChosen] = position;
						    numChosen++;
						}
				} while (numChosen < samples && numChosen < dataLength);
			}
			else // Generate a given number of points by equally splitting the source-function (Uniform grid)
			{
				// Uniform case: with Length 1001 and samples 5, integer division gives an interval
				// of 1001/4 = 250, so positions are 0, 250, 500, 750 and 1000. The last position
				// is always the final sample, so both ends are included. numSamples has a minimum
				// of 3, so samples-1 is at least 2.
				int interval = defaultFunctionData.Length/(samples-1);
				for (int i=0; i<samples; i++)
				{
					if (i == 0) // First point
						positions[i] = 0;
					else if (0 < i && i < samples-1)
                        positions[i] = (i)*interval;
                    else if (i == samples - 1) // last points lighty different from previous
                        positions[i] = defaultFunctionData.Length - 1;
				}
			}
				
			// Set dimension of vectors
			IVector input = new Vector(1); // input parameters
            IVector output = new Vector(1); // output values
			// Create training data from source function
			for (int i=0; i<samples; i++)
			{
                input = defaultFunctionData.GetInputParameters(positions[i]);
                output = defaultFunctionData.GetOutputValues(positions[i]);
                trainingData.AddElement(new SampledDataElement(input, output));

                // The verification limits become the smallest and largest training input. For
                // example, training x values -1.2, 3.4 and 0.5 give limits -1.2 and 3.4.
                if (i == 0)
				{
					lowVerificationHorizontalLimit = input[0];
					highVerificationHorizontalLimit = input[0];
				}
                else
                {
                    if (input[0] < lowVerificationHorizontalLimit)
                        lowVerificationHorizontalLimit = input[0];
                    if (input[0] > highVerificationHorizontalLimit)
                        highVerificationHorizontalLimit = input[0];
                }
			}			
		}


        /// <summary>
        /// Create a function of text form
        /// </summary>
		private IRealFunction createFunction()
		{
			// Clears an earlier error message before each attempt.
			tbEquationError.Text = "";
			// Selection of the given function by a loader
			RealFunctionLoader loader = new RealFunctionLoader();
			IRealFunction fn = null;
            loader.IndependentVariableName = "x";
            // this is a given function
			try
			{
				// Parses equation with x as the variable. Any exception from defining or building
				// the function is shown as "ERROR: " plus its message, and fn stays null.
				loader.InvalidateDefinitions();
				loader.ValueDefinitionString = equation;
				fn = loader.CreateRealFunction();
			}
			catch( Exception ex )
            {
                // Marks the custom formula box orange, even when the failing formula came from the
                // list. Entering or typing in that box turns it white again.
                tbSelfMadeEquation.BackColor = Color.Orange;
                tbEquationError.Text = "ERROR: "+ex.Message;
            }
			return fn;
		}

		/// <summary>
		/// The two boxes act as a pair, because setting the other box fires its handler. Unchecking
		/// Aforge sets nnType to 1 and checks NeuronDotNet, whose handler sets nnType to 1 again
		/// and clears approximator. CheckedChanged does not fire when the value is unchanged, so
		/// the chain stops there.
		/// </summary>
		private void cbxAforge_CheckedChanged( object sender, EventArgs e )
		{
			if (cbxAforge.Checked)
			{
				nnType = 2;
				cbxNeuron.Checked = false;
                // Drops the previous approximator; the next Start assigns a new one from
                // TrainNetwork.
                approximator = null;
			}
			else
			{
				nnType = 1;
				cbxNeuron.Checked = true;
			}
		}


		/// <summary>
		/// Mirror of cbxAforge_CheckedChanged. The two boxes cannot both end up unchecked, since
		/// clearing one checks the other.
		/// </summary>
		private void cbxNeuron_CheckedChanged( object sender, EventArgs e )
		{
			if (cbxNeuron.Checked)
			{
				nnType = 1;
				cbxAforge.Checked = false;
                approximator = null;
			}
			else 
			{
				nnType = 2;
				cbxAforge.Checked = true;
			}
		}

		/// <summary>
		/// This handler and the ones below only copy a control value into a field. btStart_Click
		/// and btnGenerateOptData read those fields, so a change takes effect at the next Start or
		/// Generate Data.
		/// </summary>
		private void numMaxEpoch_ValueChanged( object sender, EventArgs e )
		{
			maxEpoch = Convert.ToInt32(numMaxEpoch.Value);
		}

		private void numEpochBundle_ValueChanged( object sender, EventArgs e )
		{
			epochInBundle = Convert.ToInt32(numEpochBundle.Value);
		}

		private void numRMS_ValueChanged( object sender, EventArgs e )
		{
			rmsError = Convert.ToDouble(numRMS.Value);
		}

		private void numLearningRate_ValueChanged( object sender, EventArgs e )
		{
			learningRate = Convert.ToDouble(numLearningRate.Value);
		}

		private void numMomentum_ValueChanged( object sender, EventArgs e )
		{
			momentum = Convert.ToDouble(numMomentum.Value);
		}

		/// <summary>
		/// samples is read by PrepareTrainingPoints, so a new count needs Generate Data again
		/// before it shows on the graph.
		/// </summary>
		private void numSamples_ValueChanged( object sender, EventArgs e )
		{
			samples = Convert.ToInt32(numSamples.Value);
		}

		private void numHiddenNeuron_ValueChanged(object sender, EventArgs e)
		{
			hiddenNeuron = Convert.ToInt32(numHiddenNeuron.Value);
		}
		
		/// <summary>
		/// The two limits are checked against each other only in btnGenerateOptData.
		/// </summary>
		private void numLowLimit_ValueChanged( object sender, EventArgs e )
		{
			lowHorizontalLimit = Convert.ToDouble(numLowLimit.Value);
		}

		private void numHighLimit_ValueChanged( object sender, EventArgs e )
		{
			highHorizontalLimit = Convert.ToDouble(numHighLimit.Value);
		}

		private void numInputSafety_ValueChanged( object sender, EventArgs e )
		{
			inputSafetyFactor = Convert.ToDouble(numInputSafety.Value);
		}

		private void numOutputSafety_ValueChanged( object sender, EventArgs e )
		{
			outputSafetyFactor = Convert.ToDouble(numOutputSafety.Value);
		}

		/// <summary>
		/// Runs on a list selection. Until any equation event fires, equation keeps its initial
		/// value.
		/// </summary>
		private void cbEquation_SelectedIndexChanged( object sender, EventArgs e )
		{
			equation = cbEquation.Text;
		}

		#region functions

        /// <summary>
        /// Plots the ideal function in the graph.
        /// </summary>
		private void WriteDefaultFunction()
		{
            IVector input = new Vector(1);
            IVector output = new Vector(1);
            double[] InputParameters = new double[1];
            double[] OutputValues = new double[1];

            // Replaces the field on each call; CleanseGraph removed the previous curve from the
            // pane before generation.
            defaultFunction = new LineItem("x");

            if (defaultFunctionData != null)
            {
                for (int i = 0; i < defaultFunctionData.Length; i++)
                {
                    input = defaultFunctionData.GetInputParameters(i);
                    output = defaultFunctionData.GetOutputValues(i);
                    InputParameters[0] = input[0];
                    OutputValues[0] = output[0];
                    defaultFunction.AddPoint(InputParameters[0], OutputValues[0]);
                }
            }

            defaultFunction.Symbol.Type = SymbolType.None;
			defaultFunction.Color = Color.Red;
			functionGraph.GraphPane.CurveList.Add(defaultFunction);

            // The axes follow the dense function samples, so training points and approximated
            // curves within the limits fall inside the view.
            GraphDimensions(defaultFunctionData);			
            functionGraph.Refresh();
		}

        /// <summary>
        /// Limits the edited training points and clears the graph.
        /// </summary>
		private string OnPointEdit( ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt )
		{
			// Clamps every training point, not just the edited one, to the range 0.01 to 0.99. For
			// example, 1.5 becomes 0.99 and -0.2 becomes 0.01.
			for (int i=0; i<trainingPoints.Points.Count; i++)
			{
				trainingPoints.Points[i].Y = Math.Max( 0.01, Math.Min( 0.99, trainingPoints.Points[i].Y ) );
			}
			// Then removes the function, approximation and training curves and resets the error
			// trackers, leaving the pane without curves.
			CleanseGraph(true, true, true);			
			return null;
		}

        /// <summary>
        /// Enables or desable edition of training points in the graph
        /// </summary>
        private void EnableControls(bool enabled)
		{
			// Needs trainingPoints set by WriteTrainingPoints. It is called with false before each
			// training run and with true at the end of Stop.
			functionGraph.IsEnableVEdit = enabled;
			trainingPoints.Color = enabled ? enabledColor : disabledColor;
		}

        /// <summary>
        /// Clean lines from chart.
        /// </summary>
		private void CleanseGraph(bool dafaultF, bool approximatedF, bool trainingF)
		{
            // Removing a curve that is not in the pane leaves the curve list unchanged, so
            // CleanseGraph can be called repeatedly.
            if (dafaultF == true)
            {
                functionGraph.GraphPane.CurveList.Remove(defaultFunction);
            }
		    if ( approximatedF == true )
		    {
                if (approximatedLine != null)
                {
                    // Only the first thread slots were filled by Stop, so thread bounds the
                    // removal. Both the array and thread are reset, so the next run starts at slot
                    // 0 in a new array.
                    for (int i=0; i<thread; i++ )
                        functionGraph.GraphPane.CurveList.Remove(approximatedLine[i]);
                    
			        approximatedLine = null;
                }
                thread = 0;
                
                // Max trackers restart at 0 and min trackers at 1, so the next run's errors
                // replace both. The exception is a run whose max error is 1 or more, which leaves
                // the min trackers at 1.
                tmpMaxMaxTrainError = 0.0;
                tmpAvgMaxTrainError = 0.0;
                tmpMaxMinTrainError = 1.0;
                tmpAvgMinTrainError = 1.0;
                tmpMaxMaxVerifError = 0.0;
                tmpAvgMaxVerifError = 0.0;
                tmpMaxMinVerifError = 1.0;
                tmpAvgMinVerifError = 1.0;
		    }
            if (trainingF == true)
            {
                functionGraph.GraphPane.CurveList.Remove(trainingPoints);
            }
			// Invalidate schedules a repaint instead of drawing at once.
			functionGraph.Invalidate();
		}

		/// <summary>
        /// Sets the axis ranges of the graph according to the given data.
		/// </summary>
		private void GraphDimensions(SampledDataSet data)
		{
			// The extents start at ±100 and the first point replaces them. If the data is empty,
			// the axes are set from these starting values.
			double maxHorizontalAxis = -100.0;
			double minHorizontalAxis =  100.0;
			double maxVerticalAxis = -100.0;
			double minVerticalAxis =  100.0;

            IVector InputParameters;
            IVector OutputValues;

			// Could have been done with LINQ
			for (int i=0; i<data.Length; i++)
			{
				OutputValues = data.GetOutputValues(i);
                if (i == 0 || OutputValues[0] > maxVerticalAxis)
                    maxVerticalAxis = OutputValues[0];
                    if (i == 0 || OutputValues[0] < minVerticalAxis)
                        minVerticalAxis = OutputValues[0];

				InputParameters = data.GetInputParameters(i);
                if (i == 0 || InputParameters[0] > maxHorizontalAxis)
                    maxHorizontalAxis = InputParameters[0];

				if (i == 0 || InputParameters[0] < minHorizontalAxis)
                    minHorizontalAxis = InputParameters[0];
			}

			// Adds a 5% margin derived from the maximum. For x samples from -5 to 5 the x axis
			// runs from -5.25 to 5.25; for y from x^2, 0 to 25, the y axis runs from -1.25 to
			// 26.25.
			pane.YAxis.Scale.Max =  maxVerticalAxis +  (maxVerticalAxis)*0.05;
			pane.YAxis.Scale.Min =  minVerticalAxis - (maxVerticalAxis)*0.05;
			pane.XAxis.Scale.Max =  maxHorizontalAxis +  (maxHorizontalAxis)*0.05;
			pane.XAxis.Scale.Min =  minHorizontalAxis - (maxHorizontalAxis)*0.05;

			pane.AxisChange();
		}

		#endregion

		#region Plot introduction data

		/// <summary>
        /// Writes the given training data in the graph in form of points
		/// </summary>
		private void WriteTrainingPoints(SampledDataSet trainingData)
		{
            // Throws when no training set exists, before any curve is built.
            if (trainingData == null)
                throw new ArgumentNullException("No training data defined for writing training points.");
            
            IVector input;
            IVector output;

            double[] inputValues = new double[trainingData.Length];
            double[] outputValues = new double[trainingData.Length];

            for (int i = 0; i < trainingData.Length; i++)
            {
                input = new Vector(trainingData.InputLength);
                output = new Vector(trainingData.OutputLength);            
                input = trainingData.GetInputParameters(i);
                output = trainingData.GetOutputValues(i);
                
                // Each inner loop keeps the last component, which for this one-input, one-output
                // data is the only one.
                for (int j = 0; j < input.Length; j++)
                {
                    inputValues[i] = input[j];
                }
                for (int j = 0; j < output.Length; j++)
                {
                    outputValues[i] = output[j];
                }
            }
            
            // Shown as solid diamonds in enabledColor with no connecting line.
            trainingPoints = new LineItem("", inputValues, outputValues, enabledColor, SymbolType.Diamond);
            trainingPoints.Line.IsVisible = false;
            trainingPoints.Symbol.Fill.Type = FillType.Solid;

			functionGraph.GraphPane.CurveList.Add(trainingPoints);
            functionGraph.Refresh();
			// Start becomes usable only once training points exist; the designer creates it
			// disabled.
			btStart.Enabled = true;
		}

		#endregion

		#region Neural network training

		/// <summary>
        /// Method is called when the training is done. Plots the function approximated by 
        /// the trained neural network.
		/// </summary>
		private void Stop()
		{
            // A null approximator skips plotting, but controls are re-enabled below anyway.
            if (approximator != null)
            {
                IVector[] exactInputParameters = null;
                IVector[] approximatedOutputValues = null;
                IVector inputParameter = new Vector(1);
                IVector approximatedOutputValue = new Vector(1);
                
                // Created once with noThreads slots and reused until CleanseGraph sets it back to
                // null.
                if ( approximatedLine == null)
                    approximatedLine = new LineItem[noThreads];
                
                approximatedLine[thread] = new ZedGraph.LineItem("a");
                // test the network - display approximated points from continuous range of input parameters
                Prediction(approximator, ref exactInputParameters, ref approximatedOutputValues, true);

                // Write approximated line
                IVector exactIputParameter = new Vector(1);
                IVector approximatedOutputVal = new Vector(1);
                double[] InputParameters = new double[1];
                double[] OutputValues = new double[1];
                for (int i = 0; i < exactInputParameters.Length; i++)
                {
                    inputParameter = exactInputParameters[i];
                    approximatedOutputValue = approximatedOutputValues[i];
                    InputParameters[0] = inputParameter[0];
                    OutputValues[0] = approximatedOutputValue[0];
                    approximatedLine[thread].AddPoint(InputParameters[0], OutputValues[0]);
                }

                approximatedLine[thread].Symbol.Type = SymbolType.None;
                approximatedLine[thread].Color = Color.DarkOrchid;
                functionGraph.GraphPane.CurveList.Add(approximatedLine[thread]);
                functionGraph.Refresh();

                // Advances to the slot for the next run and tells CleanseGraph how many curves to
                // remove.
                this.thread++;
            }
			// enable controls after evaluation has finished
			EnableControls(true);
		}

		/// <summary>
        /// Predicts the values of function in training and verification data by given neural network.
        /// Calls CalculateError.
		/// </summary>
		private void Prediction(INeuralApproximator approximator, ref IVector[] exactInputParameters, ref IVector[] approximatedOutputValues, bool testFromFile)
		{
            // Test on data from which the network was trained
			
			if (testFromFile == false)
            {
                // The arrays are sized for the set that fills them: training data when
                // testFromFile is false, verification data otherwise.
                exactInputParameters = new Vector[approximator.TrainingData.Length];
                approximatedOutputValues = new Vector[approximator.TrainingData.Length];
            }
            else
            {
                exactInputParameters = new Vector[verificationData.Length];
                approximatedOutputValues = new Vector[verificationData.Length];
            }

            IBoundingBox virtualOutputRange = null;
			// The loop keeps only the range of the last output; with one output it is that
			// output's maximum minus its minimum.
			approximator.TrainingData.GetOutputRange(out virtualOutputRange);
            
			//calculate the output range
			double outputrange = 0;
			for (int n = 0; n < approximator.OutputLength; n++)
			{
				outputrange = virtualOutputRange.GetMax(n) - virtualOutputRange.GetMin(n);
			}

            IVector[] exact_data_test = new Vector[approximator.TrainingData.Length];
            IVector[] appr_data_test = new Vector[approximator.TrainingData.Length];
            IVector[] exact_outputValues_test = new Vector[approximator.TrainingData.Length];
            double[] predictedValues = new double[approximator.TrainingData.Length];
			// Every training sample is predicted, and these errors feed the training text boxes.
			for (int i = 0; i < approximator.TrainingData.Length; i++)
			{
				IVector tmpInputParameters = approximator.TrainingData.GetInputParameters(i);
                IVector tmpExactOutputValue = approximator.TrainingData.GetOutputValues(i);
				// predict this output value
				IVector tmpApproximatedOutputValue = new Vector(approximator.OutputLength);
				approximator.CalculateOutput(tmpInputParameters, ref tmpApproximatedOutputValue);
                exact_data_test[i] = tmpInputParameters;
                exact_outputValues_test[i] = tmpExactOutputValue;
                appr_data_test[i] = tmpApproximatedOutputValue;
                predictedValues[i] = tmpApproximatedOutputValue[0];

                if (testFromFile == false)
                {
                    exactInputParameters[i] = tmpInputParameters;
                    approximatedOutputValues[i] = tmpApproximatedOutputValue;
                }
			}
            // Counts the runs whose predictions over all training points are identical.
            if (Enumerable.Min(predictedValues) == Enumerable.Max(predictedValues))
            {
                numConstantPredictionRuns = numConstantPredictionRuns + 1;
            }
            double maxError = 0.0;
            double averageError = 0.0;
            
            CalculateError(exact_outputValues_test, appr_data_test, ref maxError, ref averageError);

            // A run's max error replaces the largest seen so far and brings its own average along,
            // so the average box shows the average of the worst run, not the worst average. For
            // example, runs (max 0.05, avg 0.01) then (0.03, 0.02) leave 0.05 and 0.01.
            if (maxError > tmpMaxMaxTrainError)
            {
                tmpMaxMaxTrainError = maxError;
                tmpAvgMaxTrainError = averageError;
            }
            if (maxError < tmpMaxMinTrainError)
            {
                tmpMaxMinTrainError = maxError;
                tmpAvgMinTrainError = averageError;
            }

            // Values of 0.01 or more show red and smaller ones green; the text is rounded to 7
            // decimals.
            if (tmpMaxMaxTrainError >= 0.01)
                tbMaxTrainError.ForeColor = Color.Red;
            else if (tmpMaxMaxTrainError < 0.01)
                tbMaxTrainError.ForeColor = Color.Green;
            tbMaxTrainError.Text = Convert.ToString(Math.Round(tmpMaxMaxTrainError, 7));

            if (tmpAvgMaxTrainError >= 0.01)
                tbAvgTrainError.ForeColor = Color.Red;
            else if (tmpAvgMaxTrainError < 0.01)
                tbAvgTrainError.ForeColor = Color.Green;
            tbAvgTrainError.Text = Convert.ToString(Math.Round(tmpAvgMaxTrainError, 7));
            
            // The min trackers are updated on every run, but their boxes are written only in
            // multiple-run mode.
            if (multipleThread == true)
            {
                if (tmpMaxMinTrainError >= 0.01)
                    tbMaxMinTrainError.ForeColor = Color.Red;
                else if (tmpMaxMinTrainError < 0.01)
                    tbMaxMinTrainError.ForeColor = Color.Green;
                tbMaxMinTrainError.Text = Convert.ToString(Math.Round(tmpMaxMinTrainError, 7));

                if (tmpAvgMinTrainError >= 0.01)
                    tbAvgMinTrainError.ForeColor = Color.Red;
                else if (tmpAvgMinTrainError < 0.01)
                    tbAvgMinTrainError.ForeColor = Color.Green;
                tbAvgMinTrainError.Text = Convert.ToString(Math.Round(tmpAvgMinTrainError, 7));
            }
			// Test on verification data
            List<IVector> tmpExactOutputValue_list = new List<IVector>();
            List<IVector> tmpApproximatedOutputValue_list = new List<IVector>();

			for (int j = 0; j < verificationData.Length; j++)
			{	
				IVector tmpInputParameters   = verificationData.GetInputParameters(j);
				IVector tmpExactOutputValue = verificationData.GetOutputValues(j);
				// predict this output value
				IVector tmpApproximatedOutputValue = new Vector(verificationData.OutputLength);
				approximator.CalculateOutput(tmpInputParameters, ref tmpApproximatedOutputValue);
                
				// Only points within the training input span count toward the verification error;
				// for example, limits -1.2 to 3.4 drop x = 4.0. Every point is still stored for
				// plotting when testFromFile is true.
				if (tmpInputParameters[0] >= lowVerificationHorizontalLimit && tmpInputParameters[0] <= highVerificationHorizontalLimit)
				{
                    // Store for error calculation
                    tmpExactOutputValue_list.Add(tmpExactOutputValue);
                    tmpApproximatedOutputValue_list.Add(tmpApproximatedOutputValue);
				}
                
                if (testFromFile == true)
                {
                    exactInputParameters[j] = tmpInputParameters;
                    approximatedOutputValues[j] = tmpApproximatedOutputValue;
                }
			}
			// Vectors with test data within user defined limit
			IVector[] exactOutputValues = new Vector[tmpExactOutputValue_list.Count];
            IVector[] approximatedOutputValues_list = new Vector[tmpExactOutputValue_list.Count];
            IVector[] exactOutputValues_list = new Vector[tmpExactOutputValue_list.Count];
			for (int i = 0; i < tmpExactOutputValue_list.Count; i++)
			{
                exactOutputValues_list[i] = tmpExactOutputValue_list[i];
                approximatedOutputValues_list[i] = tmpApproximatedOutputValue_list[i];
			}
            

            maxError = 0.0;
            averageError = 0.0;
            // If no verification point falls within the span, both arrays are empty and the Max
            // call in CalculateError throws InvalidOperationException.
            CalculateError(exactOutputValues_list, approximatedOutputValues_list, ref maxError, ref averageError);
            // Same folding of max and min as for the training errors above.
            if (maxError > tmpMaxMaxVerifError)
            {
                tmpMaxMaxVerifError = maxError;
                tmpAvgMaxVerifError = averageError;
            }
            if (maxError < tmpMaxMinVerifError)
            {
                tmpMaxMinVerifError = maxError;
                tmpAvgMinVerifError = averageError;
            }

			if (tmpMaxMaxVerifError >= 0.01)
				tbMaxError.ForeColor = Color.Red;
			else if (tmpMaxMaxVerifError < 0.01)
				tbMaxError.ForeColor = Color.Green;
            tbMaxError.Text = Convert.ToString(Math.Round(tmpMaxMaxVerifError, 7));

			if (tmpAvgMaxVerifError >= 0.01)
				tbAverageError.ForeColor = Color.Red;
			else if (tmpAvgMaxVerifError < 0.01)
				tbAverageError.ForeColor = Color.Green;
            tbAverageError.Text = Convert.ToString(Math.Round(tmpAvgMaxVerifError, 7));

            if (multipleThread == true)
            {
                if (tmpMaxMinVerifError >= 0.01)
                    tbMaxMinError.ForeColor = Color.Red;
                else if (tmpMaxMinVerifError < 0.01)
                    tbMaxMinError.ForeColor = Color.Green;
                tbMaxMinError.Text = Convert.ToString(Math.Round(tmpMaxMinVerifError, 7));

                if (tmpAvgMinVerifError >= 0.01)
                    tbAverageMinError.ForeColor = Color.Red;
                else if (tmpAvgMinVerifError < 0.01)
                    tbAverageMinError.ForeColor = Color.Green;
                tbAverageMinError.Text = Convert.ToString(Math.Round(tmpAvgMinVerifError, 7));
            }
		}

		/// <summary>
        /// Calculates maximum and average error of neural network
		/// </summary>
		private void CalculateError(IVector[] exactOutputValues, IVector[] approximatedOutputValues, ref double maxError, ref double averageError)
		{
			IBoundingBox virtualOutputRange = null;
			// Errors are scaled by the output range of the training data of the approximator
			// field; Stop passes that same field to Prediction.
			approximator.TrainingData.GetOutputRange(out virtualOutputRange);

			double outputrange = 0;
			for (int n = 0; n < approximator.OutputLength; n++)
			{
				outputrange = virtualOutputRange.GetMax(n) - virtualOutputRange.GetMin(n);
			}
            
			// Calculate errors
			double[] exactError = new double[exactOutputValues.Length];
			for (int i=0; i<exactOutputValues.Length; i++)
			{
				IVector exactOutputValue = new Vector(1);
				IVector approximatedOutputValue = new Vector(1);
				exactOutputValue = exactOutputValues[i];
                approximatedOutputValue = approximatedOutputValues[i];
             
                // For example, training outputs from 0 to 25, exact 4 and predicted 4.5 give
                // 0.5/25 = 0.02, which Prediction shows in red. If all training outputs are equal,
                // the range is 0 and the double division gives infinity or NaN.
                exactError[i] = Math.Abs(exactOutputValue[0] - approximatedOutputValue[0]);
                exactError[i] /= outputrange;
			}
			// Max and Average throw InvalidOperationException on an empty array.
			maxError = exactError.Max();
			averageError = exactError.Average();
		}
		#endregion

         

		/// <summary>
		/// Keeps the function curve and training points but drops approximations and resets the
		/// error trackers. The text boxes keep their last shown values.
		/// </summary>
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			CleanseGraph(false, true,false); // all but the training points
		}

        /// <summary>
        /// Checking enables the min error boxes and the thread count and reads numThreads.
        /// Unchecking sets noThreads to 1, which then sizes approximatedLine for a single run.
        /// </summary>
        private void cbMultipleThread_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMultipleThread.Checked == true)
            {
                multipleThread = true;
                tbAverageMinError.Enabled = true;
                tbAvgMinTrainError.Enabled = true;
                tbMaxMinError.Enabled = true;
                tbMaxMinTrainError.Enabled = true;
                labelMaxError.Enabled = true;
                

                noThreads = Convert.ToInt32(numThreads.Value);
                
                labMultipleThread.Enabled = true;
                numThreads.Enabled = true;
            }
            else if (cbMultipleThread.Checked == false)
            {
                multipleThread = false;
                tbAverageMinError.Enabled = false;
                tbAvgMinTrainError.Enabled = false;
                tbMaxMinError.Enabled = false;
                tbMaxMinTrainError.Enabled = false;
                labelMaxError.Enabled = false;
                noThreads = 1;

                labMultipleThread.Enabled = false;
                numThreads.Enabled = false;
            }
        }

        private void numThreads_ValueChanged(object sender, EventArgs e)
        {
            noThreads = Convert.ToInt32(numThreads.Value);
        }

        private void numFunctionType_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Each keystroke replaces equation, so the typed text is used until the box is unchecked
        /// or another list item is chosen.
        /// </summary>
        private void tbSelfMadeEquation_TextChanged(object sender, EventArgs e)
        {
            equation = tbSelfMadeEquation.Text;
        }
        /// <summary>
        /// Checking does not copy the box text into equation, so the previous formula stays in use
        /// until that text changes.
        /// </summary>
        private void cbSelfMade_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSelfMade.Checked == true)
            {
                cbEquation.Visible = false;
                tbSelfMadeEquation.Visible = true;
                tbSelfMadeEquation.Focus();
                // Set after Focus, so the Enter handler's white does not overwrite it; the first
                // key press turns the box white.
                tbSelfMadeEquation.BackColor = Color.LightCyan;
                bthelp.Visible = true;
            }
            else if (cbSelfMade.Checked == false)
            {
                cbEquation.Visible = true;
                tbSelfMadeEquation.Visible = false;
                bthelp.Visible = false;
                // The formula used is again the one shown in the list.
                equation = cbEquation.Text;
            }
        }

        private void bthelp_Click(object sender, EventArgs e)
        {
        }
        private void tbSelfMadeEquation_Enter(object sender, EventArgs e)
        {
            // Resets the light cyan or orange background once the user enters the box.
            Control s = sender as System.Windows.Forms.Control;
            s.BackColor = Color.White;
        }

        private void tbSelfMadeEquation_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control s = sender as System.Windows.Forms.Control;
            s.BackColor = Color.White;
        }
        #endregion
	}
}
