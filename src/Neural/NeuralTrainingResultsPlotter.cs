/*
 * Draws convergence charts of neural network training errors. For a chosen output index, it reads
 * the per-epoch error vectors from a NeuralTrainingParameters object, pairs each one with its
 * epoch number and shows the series in a modal ZedGraph window. The single-series methods fill in
 * default titles and output names, then pass one error list to PlotConvergence. PlotConvergenceMax
 * and PlotConvergenceRms put a training series and a verification series on one chart. The static
 * entry points build a plotter for a results object and loop over its outputs, so each window must
 * be closed before the next one opens.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;

using ZedGraph;
using NeuronDotNet.Core;

using LORROTEC.Lib;
using LORROTEC.Gr;
using LORROTEC.Num;

namespace LORROTEC.Neural {
	/// <summary>
	/// Holds one training-results object per instance and implements ILockable so that reads and
	/// writes of that object go through one lock.
	/// </summary>
	public class NeuralTrainingResultsPlotter : ILockable
	{
		#region ---------------- Constructors --------------

		/// <summary>
		/// Leaves _results null, so any later read of Results throws until a subclass assigns it
		/// through the protected setter.
		/// </summary>
		private NeuralTrainingResultsPlotter() : base()
		{
		} // NeuralTrainingResultsPlotter - constructor

		/// <summary>
		/// Goes through the Results setter, so a null argument throws InvalidOperationException
		/// here rather than at plotting time.
		/// </summary>
		public NeuralTrainingResultsPlotter(NeuralTrainingParameters results) : base()
		{
			Results = results;
		} // NeuralTrainingResultsPlotter - constructor
		#endregion constructors

		#region ---- Lock ----

		/// <summary>
		/// Guards only the _results field; the plotting methods copy Results into a local and do
		/// not hold the lock while drawing.
		/// </summary>
		private object _mainLock = new Object();
		public object Lock {
			get { return _mainLock; }
		} // Lock
		#endregion
		#region ---- Data members ----

		/// <summary>
		/// Static, so one definition is shared by every instance, and it is not guarded by Lock.
		/// When it is null, charts fall back to numbered output names.
		/// </summary>
		private static InputOutputDataDefiniton _dataDefinition = null;

		public static InputOutputDataDefiniton DataDefinition {
			get { return _dataDefinition; }
			set { _dataDefinition = value; }
		} // DataDefiniton

		protected NeuralTrainingParameters _results;
		public virtual NeuralTrainingParameters Results {
			// Throws InvalidOperationException instead of returning null, so callers that read it
			// always get a non-null object.
			get {
				lock (Lock){
					if (_results == null)
						throw new InvalidOperationException("Neural network training results are not defined.");
					return _results;
				}
			}
			// Protected, so after construction only subclasses can replace the results; null is
			// rejected.
			protected set {
				lock (Lock){
					if (value == null)
						throw new InvalidOperationException("Assigned neural network training results not defined (null reference)."); 
					_results = value;
				}
			}
		} // Results
		#endregion // Data

		#region ---------------- Plots ----------------------------
		#region --------- Each plot type -----------

		/// <summary>
		/// Gives the line and the points the same colour, with width 1, size 4 and circle markers.
		/// For example, (1, 0, 0) produces the red training curve in PlotConvergenceMax.
		/// </summary>
		public virtual void ApplyPlotSettingsCurveRGB(PlotterZedGraph plotter, PlotZedgraphCurve plot, 
			double r, double g, double b)
		{
			plot.LineColor = new color(r, g, b);
			plot.LineWidth = 1; 
			plot.PointColor = new color(r, g, b);
			plot.PointSize = 4;
			plot.PointTypeSymbol = SymbolType.Circle;
		} // ApplyPlotSettingsCurveRGB

		/// <summary>
		/// Overridable hook that PlotConvergence calls after the points are added and before the
		/// chart is updated. It receives the output index and the output count, and here it styles
		/// every output the same way with red crosses joined by a line.
		/// </summary>
		public virtual void ApplyPlotSettingsConvergence(PlotterZedGraph plotter, PlotZedgraphCurve plot, 
			int whichOutput, int numOutputs)
		{
			plot.PointColor = (color)System.Drawing.Color.Red;
			plot.PointSize = 4;
			plot.PointTypeSymbol = SymbolType.XCross;
			plot.LineColor = (color)System.Drawing.Color.Red;
			plot.LineWidth = 1;
		} // ApplyPlotSettingsConvergence

		/// <summary>
		/// Passes nulls so that both the series label and the output name take their defaults.
		/// </summary>
		protected virtual void PlotConvergenceTrainingRms(int whichOutput)
		{
			PlotConvergenceTrainingRms(whichOutput, null, null);
		} // PlotConvergenceTrainingRms - single output

		protected virtual void PlotConvergenceTrainingRms(int whichOutput, 
			string errorsName, string outputName)
		{
			// An empty string is treated like null and replaced with the default label.
			if (String.IsNullOrEmpty(errorsName)) { 
				errorsName = "Rms training errors";
			}
			if (String.IsNullOrEmpty(outputName)) {
				// The name is resolved here, before PlotConvergence checks the index range. The
				// fallback is 1-based, so index 0 becomes "Output no 1".
				if (DataDefinition != null) 
					outputName = (DataDefinition.GetOutputElement(whichOutput)).Name;
				else outputName = "Output no " + (whichOutput + 1);
			}

			NeuralTrainingParameters ntp = Results;
			if (ntp == null)
				throw new ArgumentException("Training results are not specified.");

			// Each list entry is one epoch's error vector; PlotConvergence takes the whichOutput
			// component of each.
			PlotConvergence(ntp.ErrorsTrainingRmsList, whichOutput, errorsName, outputName);
		} // PlotConvergenceTrainingRms - single output

		protected virtual void PlotConvergenceTrainingMax(int whichOutput)
		{
			PlotConvergenceTrainingMax(whichOutput, null, null);
		} // PlotConvergenceTrainingMax - single output

		/// <summary>
		/// Same flow as the RMS variant but plots ErrorsTrainingMaxList.
		/// </summary>
		protected virtual void PlotConvergenceTrainingMax(int whichOutput,
			string errorsName, string outputName)
		{
			if (String.IsNullOrEmpty(errorsName)) {
				errorsName = "Maximal absolute training errors";
			}
			if (String.IsNullOrEmpty(outputName)) {
				if (DataDefinition != null) 
					outputName = (DataDefinition.GetOutputElement(whichOutput)).Name;
				else outputName = "Output no " + (whichOutput + 1);
			}

			NeuralTrainingParameters ntp = Results;
			if (ntp == null)
				throw new ArgumentException("Training results are not specified.");

			PlotConvergence(ntp.ErrorsTrainingMaxList, whichOutput, errorsName, outputName);
		} // PlotConvergenceTrainingMax - single output

		protected virtual void PlotConvergenceVerificationRms(int whichOutput)
		{
			PlotConvergenceVerificationRms(whichOutput, null, null);
		} // PlotConvergenceVerificationRms - single output

		/// <summary>
		/// Same flow, using the verification RMS list.
		/// </summary>
		protected virtual void PlotConvergenceVerificationRms(int whichOutput,
			string errorsName, string outputName)
		{
			if (String.IsNullOrEmpty(errorsName)) {
				errorsName = "Rms verification errors";
			}
			if (String.IsNullOrEmpty(outputName)) {
				if (DataDefinition != null) 
					outputName = (DataDefinition.GetOutputElement(whichOutput)).Name;
				else outputName = "Output no " + (whichOutput + 1);
			}

			NeuralTrainingParameters ntp = Results;
			if (ntp == null)
				throw new ArgumentException("Training results are not specified.");

			PlotConvergence(ntp.ErrorsVerificationRmsList, whichOutput, errorsName, outputName);
		} // PlotConvergenceVerificationRms - single output

		protected virtual void PlotConvergenceVerificationMax(int whichOutput)
		{
			PlotConvergenceVerificationMax(whichOutput, null, null);
		} // PlotConvergenceVerificationMax - single output

		/// <summary>
		/// Same flow, using the verification maximum-error list.
		/// </summary>
		protected virtual void PlotConvergenceVerificationMax(int whichOutput,
			string errorsName, string outputName)
		{
			if (String.IsNullOrEmpty(errorsName)) {
				errorsName = "Maximal absolute verification errors";
			}
			if (String.IsNullOrEmpty(outputName)) {
				if (DataDefinition != null) 
					outputName = (DataDefinition.GetOutputElement(whichOutput)).Name;
				else outputName = "Output no " + (whichOutput + 1);
			}

			NeuralTrainingParameters ntp = Results;
			if (ntp == null)
				throw new ArgumentException("Training results are not specified.");

			PlotConvergence(ntp.ErrorsVerificationMaxList, whichOutput, errorsName, outputName);
		} // PlotConvergenceVerificationMax - single output

		/// <summary>
		/// Checks run in order: list present, list non-empty, results trained, then index within
		/// OutputLength. Each failure throws ArgumentException before any window is created.
		/// </summary>
		protected virtual void PlotConvergence(List<IVector> errors, int whichOutput, string errorName, string outputName)
		{
			if (errors == null)
				throw new ArgumentException("List of errors is not specified (null argument).");
			if (errors.Count < 1)
				throw new ArgumentException("There are no errors on the list.");

			NeuralTrainingParameters ntp = Results;
			if (ntp == null)
				throw new ArgumentException("Training results are not specified.");

			if (!ntp.IsNetworkTrained)
				throw new ArgumentException("Training results are not available for the specified trainng parameters.");

			if (whichOutput < 0 || whichOutput >= ntp.OutputLength)
				throw new ArgumentException("Index of output " + whichOutput + " is out of range.");

			string xaxisTitle = "Number of epochs";
			if (String.IsNullOrEmpty(errorName)) {
				errorName = "Error";
			}

			ZedGraphWindow graphWindow = new ZedGraphWindow();
			PlotterZedGraph plotter = PlotterZedGraph.CreateDefault(graphWindow.GraphControl);
			
			PlotZedgraphCurve plotConvergence = new PlotZedgraphCurve(plotter);

			// Indexed with the same i as errors, so EpochNumbers needs at least errors.Count
			// entries; otherwise the List indexer throws ArgumentOutOfRangeException.
			List<int> epochNumbers = ntp.EpochNumbers;

			// If the errors were recorded at epochs 10, 20 and 30, the point for i = 1 is (20,
			// errors[1][whichOutput]).
			for (int i = 0; i < errors.Count; i++) {
				plotConvergence.AddPoint(
					epochNumbers[i],
					errors[i][whichOutput]);
			} // for i

			// Runs after the points are added, so an override can style the finished curve.
			ApplyPlotSettingsConvergence(plotter, plotConvergence, whichOutput, ntp.OutputLength);
			
			plotter.Title = "Convergence results: " + outputName;
			plotter.XAxisLabel = xaxisTitle;
			plotter.YAxisLabel = errorName;
			plotter.YAxisLabelFont.Angle = 180;

			// Update runs before ShowDialog so the chart is drawn when the window appears.
			// ShowDialog blocks until the user closes it, and the window is then disposed.
			plotter.Update();
			graphWindow.ShowDialog();			
			graphWindow.Dispose();
		} // PlotConvergence - main

		protected virtual void PlotConvergenceMax(int whichOutput)
		{
			PlotConvergenceMax(whichOutput, null);
		}

		/// <summary>
		/// Unlike PlotConvergence, it does not check for empty lists. An empty list simply yields
		/// an empty curve, and both curves share x values from EpochNumbers.
		/// </summary>
		protected virtual void PlotConvergenceMax(int whichOutput, string outputName)
		{
			if (String.IsNullOrEmpty(outputName)) {
				if (DataDefinition != null) 
					outputName = (DataDefinition.GetOutputElement(whichOutput)).Name;
				else outputName = "Output no " + (whichOutput + 1);
			}

			NeuralTrainingParameters ntp = Results;
			if (ntp == null)
				throw new ArgumentException("Training results are not specified.");

			if (!ntp.IsNetworkTrained)
				throw new ArgumentException("Training results are not available for the specified trainng parameters.");

			if (whichOutput < 0 || whichOutput >= ntp.OutputLength)
				throw new ArgumentException("Index of output " + whichOutput + " is out of range.");

			string xaxisTitle = "Number of epochs";

			ZedGraphWindow graphWindow = new ZedGraphWindow();
			PlotterZedGraph plotter = PlotterZedGraph.CreateDefault(graphWindow.GraphControl);
			
			PlotZedgraphCurve plotTrainingError = new PlotZedgraphCurve(plotter);
			PlotZedgraphCurve plotVerificationError = new PlotZedgraphCurve(plotter);

			List<int> epochNumbers = ntp.EpochNumbers;

			// The maximum-error training list is drawn first in red.
			List<IVector> errors = ntp.ErrorsTrainingMaxList;
			for (int i = 0; i < errors.Count; i++) {
				plotTrainingError.AddPoint(
					epochNumbers[i],
					errors[i][whichOutput]);
			} // for i
			ApplyPlotSettingsCurveRGB(plotter, plotTrainingError, 1, 0, 0);
			plotTrainingError.LegendString = "Error Training Max";

			// Reuses the same epoch numbers; the verification list must not be longer than
			// EpochNumbers.
			errors = ntp.ErrorsVerificationMaxList;
			for (int i = 0; i < errors.Count; i++) {
				plotVerificationError.AddPoint(
					epochNumbers[i],
					errors[i][whichOutput]);
			} // for i
			ApplyPlotSettingsCurveRGB(plotter, plotVerificationError, 0, 0.1, 1);
			// Set after ApplyPlotSettingsCurveRGB, which would otherwise reset the marker to a
			// circle; swapping the two lines would lose the cross.
			plotVerificationError.PointTypeSymbol = SymbolType.XCross;
			plotVerificationError.LegendString = "Error Verification Max";

			plotter.Title = "Convergence results: " + outputName;
			plotter.XAxisLabel = xaxisTitle;
			plotter.YAxisLabel = "Max Error [%]";
			plotter.YAxisLabelFont.Angle = 180;

			plotter.Update();
			graphWindow.ShowDialog();			
			graphWindow.Dispose();
		} // PlotConvergenceMax - main

		protected virtual void PlotConvergenceRms(int whichOutput)
		{
			PlotConvergenceRms(whichOutput, null);
		}

		/// <summary>
		/// Mirrors PlotConvergenceMax but draws the RMS lists, with pure blue for the verification
		/// curve.
		/// </summary>
		protected virtual void PlotConvergenceRms(int whichOutput, string outputName)
		{
			if (String.IsNullOrEmpty(outputName)) {
				if (DataDefinition != null) 
					outputName = (DataDefinition.GetOutputElement(whichOutput)).Name;
				else outputName = "Output no " + (whichOutput + 1);
			}

			NeuralTrainingParameters ntp = Results;
			if (ntp == null)
				throw new ArgumentException("Training results are not specified.");

			if (!ntp.IsNetworkTrained)
				throw new ArgumentException("Training results are not available for the specified trainng parameters.");

			if (whichOutput < 0 || whichOutput >= ntp.OutputLength)
				throw new ArgumentException("Index of output " + whichOutput + " is out of range.");

			string xaxisTitle = "Number of epochs";

			ZedGraphWindow graphWindow = new ZedGraphWindow();
			PlotterZedGraph plotter = PlotterZedGraph.CreateDefault(graphWindow.GraphControl);
			
			PlotZedgraphCurve plotTrainingError = new PlotZedgraphCurve(plotter);
			PlotZedgraphCurve plotVerificationError = new PlotZedgraphCurve(plotter);

			List<int> epochNumbers = ntp.EpochNumbers;

			// Training RMS errors are drawn in red with circle markers.
			List<IVector> errors = ntp.ErrorsTrainingRmsList;
			for (int i = 0; i < errors.Count; i++) {
				plotTrainingError.AddPoint(
					epochNumbers[i],
					errors[i][whichOutput]);
			} // for i
			ApplyPlotSettingsCurveRGB(plotter, plotTrainingError, 1, 0, 0);
			plotTrainingError.LegendString = "Error Training Rms";

			errors = ntp.ErrorsVerificationRmsList;
			for (int i = 0; i < errors.Count; i++) {
				plotVerificationError.AddPoint(
					epochNumbers[i],
					errors[i][whichOutput]);
			} // for i
			// The verification curve is blue, then switched to crosses so the two series stay
			// distinct even where their colours overlap.
			ApplyPlotSettingsCurveRGB(plotter, plotVerificationError, 0, 0, 1);
			plotVerificationError.PointTypeSymbol = SymbolType.XCross;
			plotVerificationError.LegendString = "Error Verification Rms";

			plotter.Title = "Convergence results: " + outputName;
			plotter.XAxisLabel = xaxisTitle;
			plotter.YAxisLabel = "Rms Error [%]";
			plotter.YAxisLabelFont.Angle = 180;

			plotter.Update();
			graphWindow.ShowDialog();			
			graphWindow.Dispose();
		} // PlotConvergenceRms - main
		#endregion // training curves


		#region ---------- Static procedures ------------
		/// <summary>
		/// The constructor runs before results.OutputLength is read, so null results throw
		/// InvalidOperationException. For each output, four modal windows open in turn: training
		/// RMS, training max, verification RMS and verification max. Two outputs therefore mean
		/// eight windows.
		/// </summary>
		public static void PlotCompleteConvergence(NeuralTrainingParameters results)
		{
			NeuralTrainingResultsPlotter plotter = new NeuralTrainingResultsPlotter(results);
			for (int i = 0; i < results.OutputLength; i++) {
				plotter.PlotConvergenceTrainingRms(i);
				plotter.PlotConvergenceTrainingMax(i);
				plotter.PlotConvergenceVerificationRms(i);
				plotter.PlotConvergenceVerificationMax(i);
			} // for i
		} // PlotCompleteConvergence

		/// <summary>
		/// Opens one combined training/verification maximum-error window per output, one after
		/// another.
		/// </summary>
		public static void PlotCompleteConvergenceMax(NeuralTrainingParameters results)
		{
			NeuralTrainingResultsPlotter plotter = new NeuralTrainingResultsPlotter(results);
			for (int i = 0; i < results.OutputLength; i++) {
				plotter.PlotConvergenceMax(i);
			} // for i
		} // PlotCompleteConvergenceMax

		/// <summary>
		/// Opens one combined RMS window per output, each waiting until the previous one is closed.
		/// </summary>
		public static void PlotCompleteConvergenceRms(NeuralTrainingParameters results)
		{
			NeuralTrainingResultsPlotter plotter = new NeuralTrainingResultsPlotter(results);
			for (int i = 0; i < results.OutputLength; i++) {
				plotter.PlotConvergenceRms(i);
			} // for i
		} // PlotCompleteConvergenceRms

		/// <summary>
		/// Shows only the training RMS chart for each output.
		/// </summary>
		public static void ExampleConvergence(NeuralTrainingParameters results)
		{
			NeuralTrainingResultsPlotter plotter = new NeuralTrainingResultsPlotter(results);
			for (int i = 0; i < results.OutputLength; i++) {
				plotter.PlotConvergenceTrainingRms(i);
			} // for i
		} // ExampleConvergence
		#endregion // statics
		#endregion // plots
	} // NeuralTrainingResultsPlotter
} // IG.Neural
