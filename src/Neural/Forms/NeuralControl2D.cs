using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

using LORROTEC.Lib;
using LORROTEC.Num;
using LORROTEC.Gr;
using LORROTEC.Neural;
using LORROTEC.Gr3d;

namespace LORROTEC.Neural.Forms {
  /// <summary>
  /// Control to allow user to visually interact with training and testing of a 2D approximator. Data is 
  /// generated in this class according to the parameters provided by the user through the interface. 
  /// </summary>
  public partial class NeuralControl2D : UserControl, INeuralApproximatorContainer {

    // Variables for controls.
    private int _outputLevel = 0;
    private SampledDataSet trainingData2D = null;
    private SampledDataSet verificationData2D = null;
    private SampledDataSet defaultFunctionData2D = null;
    private int hiddenNeuronL12D = 5;
    private int hiddenNeuronL22D = 0;
    private int maxEpoch2D = 5000;
    private int epochInBundle2D = 500;
    private double rmsError2D = 0.001;
    private double learningRate2D = 0.3;
    private double momentum2D = 0.6;
    private int samplesX2D = 5, samplesY2D = 5;
    private double lowHorizontalLimit2D = -1.0, highHorizontalLimit2D = 1.0, lowVerticalLimit2D = -1.0, highVerticalLimit2D = 1.0;
    private double lowVerificationHorizontalLimit2D = -5, highVerificationHorizontalLimit2D = 5;
    private double inputSafetyFactor2D = 1.3, outputSafetyFactor2D = 1.3;
    private string equation2D = "x*x + y*y";
    private string[] variableNames2D = { "x", "y" };
    private bool maxTrainErrorEnabled2D = true, rmsTrainErrorEnabled2D = false;
    private bool maxVerErrorEnabled2D = false, rmsVerErrorEnabled2D = false;
    private GraphPane pane2DError;
    private bool defaultSurfaceonGraph = false, defaultGreedonGraph = true, trainingPointsonGraph = true;
    private bool approximationSurfaceonGraph = true, approximationGreedonGraph = false;
    private bool contureDefaultonGraph = false, contureApproximationonGraph = false;
    protected INeuralApproximator _neuralApproximator;
    private LineItem errorConvergenceFunction2D;

    //2D Ploting mechanism for the error
    private VtkPlotter plotter2D;
    private Func2dFromScalarFunction iFunctionDefault2D;
    private IScalarFunction scalarFunctionDefault2D;
    private StructuredMesh2d3d Default2DMesh;
    private VtkSurfacePlot plotDefault2D;
    private VtkContourPlot plotApproximationConture2D;
    private IScalarFunction scalarFunctionTraining2D;
    private StructuredMesh2d3d TrainingPointsMesh2D;
    private VtkSurfacePlot plotTrainingPoints2D;
    private Func2dFromApproximator iFunctionApproximator2D;
    private ExampleValueFunctionDiff3D iFunctionDifference2D;
    private VtkSurfacePlot plotApproximation2D;
    private VtkContourPlot plotDefaultConture2D;
    private BoundingBox2d paramBounds2D;
    private bool stopTraining2D = false, stopTraining1D = false;
    private double opacityDefaultGraph2D = 0.5, opacityApproxGraph2D = 0.7, opacityContourGraph2D = 1.0;
    private int numAllXPoints2D = 100, numAllYPoints2D = 100;
    private bool _breakTraining = false;

    public NeuralControl2D() {
      InitializeComponent();

      // Seed the limits from the controls and build paramBounds2D here, so the bounds exist before
      // any data is generated.
      lowHorizontalLimit2D = Convert.ToDouble(this.numLowXLimit2D.Value);
      highHorizontalLimit2D = Convert.ToDouble(this.numHighXLimit2D.Value);
      lowVerticalLimit2D = Convert.ToDouble(this.numLowYLimit2D.Value);
      highVerticalLimit2D = Convert.ToDouble(this.numHighYLimit2D.Value);
      Bounds2D();

      // Properties in the tooltip interface.
      this.menuTooltipColor.BackColor = this.ToolTipBackground;
      this.toolTip1.BackColor = this.ToolTipBackground;
      this.menuTooltipColor.ForeColor = this.ToolTipForeground;
      this.toolTip1.ForeColor = this.ToolTipForeground;
      this.toolTip1.Active = this.IsToolTipActive;
      this.menuTooltipDelayValue.Text = this.ToolTipDelayTimeMs.ToString();
      this.menuTooltipDisplayTimeValue.Text = this.ToolTipDisplayTimeMs.ToString();
    }

    // Property, controls output during operations of this class
    public int OutputLevel {
      get {
        return _outputLevel;
      }
      set {
        _outputLevel = value;
      }
    }

    // Error convergence graph
    private void LoadForm(object sender, EventArgs e) {

      // This runs on the control's Load event, so the pane is set up before WriteErrors2D uses it.
      pane2DError = this.errorConvergence2D.GraphPane;
      pane2DError.Chart.Fill = new Fill(Color.AntiqueWhite, Color.Honeydew, -45.0f);
      pane2DError.Title.IsVisible = false;
      pane2DError.Legend.IsVisible = false;
      pane2DError.XAxis.Title.IsVisible = true;
      pane2DError.XAxis.Title.Text = "Epochs";
      pane2DError.XAxis.Title.FontSpec.Size = 30.0F;
      pane2DError.XAxis.Scale.FontSpec.Size = 30.0F;
      pane2DError.YAxis.Title.IsVisible = true;
      pane2DError.YAxis.Title.Text = "Error";
      pane2DError.YAxis.Title.FontSpec.Size = 30.0F;
      pane2DError.YAxis.Scale.FontSpec.Size = 30.0F;
      pane2DError.XAxis.MajorGrid.IsVisible = true;

      // Recomputes the scales after the settings above.
      pane2DError.AxisChange();
    }

    // Colour scale for the color scalar bar that shows the convergence of the approximation error
    public static ColorScale CreateGreenRedYellow(double minValue, double maxValue) {
      // Colours run from green at minValue through red to yellow at maxValue.
      return new ColorScale(minValue, maxValue, new color[] { (color)Color.Green, (color)Color.Red, (color)Color.Yellow });
    }

    /// <summary>
    /// The neural approximator object
    /// </summary>
    public virtual INeuralApproximator NeuralApproximator {
      get {
        // First access creates and wires an approximator, so callers never get null.
        if (_neuralApproximator == null) {
          InitializeApproximator2D();
        }
        return _neuralApproximator;
      }
      set {
        _neuralApproximator = value;
      }
    }

    // Approximator
    private void InitializeApproximator2D() {
      // Both assignments go through the setter. By the time the next lines read the getter, the
      // field is non-null, so the lazy getter never calls back into this method. The event
      // handlers are attached to the new instance. While the worker trains, the approximator it
      // trains is kept, so that Stop and the results reach it; btStart2D_Click built it for the run.
      if (backgroundWorker2D.IsBusy)
        return;
      this.NeuralApproximator = null;
      this.NeuralApproximator = new NeuralApproximatorAforge();
      this.NeuralApproximator.OutputLevel = this.OutputLevel;
      this.NeuralApproximator.BundleCompleted += Approximator_BundleCompleted;
      this.NeuralApproximator.TrainingCompleted += Aproximator_TrainingCompleted;
    }

    // Training data
    private void InitializeTrainingData2D() {
      trainingData2D = null;
      trainingData2D = new SampledDataSet();
    }

    // Verification data
    private void InitializeVerificationData2D() {
      this.verificationData2D = null;
      this.verificationData2D = new SampledDataSet();
    }

    // Default function data
    private void InitializeDefaultData2D() {
      this.defaultFunctionData2D = null;
      this.defaultFunctionData2D = new SampledDataSet();
    }

    // Error convergence graph
    private void WriteErrors2D() {

      //wrtie new errors to textboxes
      IVector maxT_2D = null, maxV_2D = null, rmsT_2D = null, rmsV_2D = null;

      // Removes the previous curve and clears all four text boxes. Because this nulls the field, a
      // new LineItem is created below.
      this.ClearErrorGraph2D();
      this.NeuralApproximator.GetErrorsTrainingMax(ref maxT_2D);
      // Index 0 is the single output of the two-variable function.
      this.tbMaxTrainError2D.Text = Math.Round((maxT_2D)[0], 7).ToString();
      this.NeuralApproximator.GetErrorsTrainingRms(ref rmsT_2D);
      this.tbRmsTrainError2D.Text = Math.Round((rmsT_2D)[0], 7).ToString();
      this.NeuralApproximator.GetErrorsVerificationMax(ref maxV_2D);
      this.tbMaxVerError2D.Text = Math.Round((maxV_2D)[0], 7).ToString();
      this.NeuralApproximator.GetErrorsVerificationRms(ref rmsV_2D);
      this.tbRmsVerError2D.Text = Math.Round((rmsV_2D)[0], 7).ToString();

      //Plot Error convergence graph
      double maxOccuredError, minOccuredError, xMax, xMin;
      List<IVector> errorGraphValues = new List<IVector>();

      // A later flag overrides an earlier one, but with the radio buttons only one is true. The
      // chosen list must hold at least one bundle entry, because its first and last entries are
      // read below.
      if (this.maxTrainErrorEnabled2D)
        errorGraphValues = NeuralApproximator.ConvergenceErrorsTrainingMaxList;
      if (this.rmsTrainErrorEnabled2D)
        errorGraphValues = NeuralApproximator.ConvergenceErrorsTrainingRmsList;
      if (this.maxVerErrorEnabled2D)
        errorGraphValues = NeuralApproximator.ConvergenceErrorsVerificationMaxList;
      if (this.rmsVerErrorEnabled2D)
        errorGraphValues = NeuralApproximator.ConvergenceErrorsVerificationRmsList;

      // The bundle size is that of the run that filled the list, not the panel's current setting.
      int epochInBundle = ((NeuralApproximatorBase)NeuralApproximator).EpochsInBundle;
      xMin = epochInBundle;
      xMax = errorGraphValues.Count * epochInBundle;
      minOccuredError = (errorGraphValues[errorGraphValues.Count - 1])[0];
      maxOccuredError = (errorGraphValues[0])[0];

      // To create curve with the lines, as in the "Error_Line3" example:
      if (errorConvergenceFunction2D == null)
        errorConvergenceFunction2D = new LineItem("a");

      // Add points first so the software can  adjust scale accordingly:
      for (int i = 0; i < errorGraphValues.Count; ++i) {
        double errorValue = (errorGraphValues[i])[0];
        // Entry i is recorded when bundle i+1 ends, so the first point sits at one bundle of
        // epochs, not at zero.
        double epoch = (i + 1) * epochInBundle;
        errorConvergenceFunction2D.AddPoint(epoch, errorValue);
        // maxOccuredError ends as the largest value and minOccuredError as the smallest, so the
        // Y axis spans the whole curve. For entries 0.5, 0.2 and 0.05 with 500 epochs per bundle,
        // X runs from 500 to 1500 and Y from 0.05 to 0.5.
        if (errorValue > maxOccuredError)
          maxOccuredError = errorValue;
        if (errorValue < minOccuredError)
          minOccuredError = errorValue;
      }

      errorConvergenceFunction2D.Symbol.Type = SymbolType.None;
      errorConvergenceFunction2D.Color = Color.Red;
      errorConvergenceFunction2D.Line.Width = 2;

      pane2DError.YAxis.Scale.Max = maxOccuredError;
      pane2DError.YAxis.Scale.Min = minOccuredError;
      pane2DError.XAxis.Scale.Max = xMax;
      pane2DError.XAxis.Scale.Min = xMin;
      pane2DError.AxisChange();
      this.errorConvergence2D.GraphPane.CurveList.Add(errorConvergenceFunction2D);
      this.errorConvergence2D.Refresh();
    }

    // Error convergence graph
    private void ClearErrorGraph2D() {
      //plot error graph
      if (this.errorConvergenceFunction2D != null) {
        this.errorConvergence2D.GraphPane.CurveList.Remove(this.errorConvergenceFunction2D);
        this.errorConvergenceFunction2D = null;
      }
      this.errorConvergence2D.Invalidate();
      //clear textboxes
      this.tbMaxTrainError2D.Clear();
      this.tbRmsTrainError2D.Clear();
      this.tbMaxVerError2D.Clear();
      this.tbRmsVerError2D.Clear();
    }

    // VTKControl containing 2D geometry
    public void PreparePlotter2D() {
      plotter2D = new VtkPlotter();
    }


    // This method generates the decoratoionhandler of the 3D visualisaiton
    public void DecorHandler() {

      plotter2D.WindowSizeX = 1000;
      plotter2D.WindowSizeY = 800;
      plotter2D.BackGround = (color)Color.White;

      Kitware.VTK.vtkCubeAxesActor axes = Kitware.VTK.vtkCubeAxesActor.New();

      plotter2D.DecorationHandler.CubeAxesFlyMode = VtkFlyMode.outerEdges;
      plotter2D.DecorationHandler.CubeAxesXLabel = "X";
      plotter2D.DecorationHandler.CubeAxesYLabel = "Y";
      plotter2D.DecorationHandler.CubeAxesZLabel = "Z";
    }

    // The default function that will be approximated, depending on the choice made by the user
    public void GenerateDefaultPoints2D() {

      tbEquationError2D.Text = "";

      try {
        // If the formula fails to compile, its message goes into tbEquationError2D and the method
        // returns, leaving Default2DMesh unchanged. Callers check that text box.
        scalarFunctionDefault2D = Func2dFromScalarScript.CreateScalarFunction(variableNames2D, equation2D, null, null);
      } catch (Exception e) {
        tbEquationError2D.Text = "ERROR: " + e.Message;
        return;
      }
      iFunctionDefault2D = new Func2dFromScalarFunction(scalarFunctionDefault2D);

      // A 100 by 100 mesh means 10000 evaluations of the formula. Coordinates are overwritten in
      // place: x and y are kept and z becomes the function value.
      StructuredMesh2d3d mesh = new StructuredMesh2d3d(numAllXPoints2D, numAllYPoints2D);
      mesh.GenerateCoordinates(paramBounds2D.MinX, paramBounds2D.MaxX,
      paramBounds2D.MinY, paramBounds2D.MaxY);

      vec3[] coordinates = mesh.Coordinates;

      for (int i = 0; i < coordinates.Length; i++) {
        vec3 paramCoord = coordinates[i];
        IVector inputVector = new Vector2d(paramCoord[0], paramCoord[1]);
        IVector outputVector = new Vector(1);
        outputVector[0] = scalarFunctionDefault2D.Value(inputVector);
        mesh.Coordinates[i] = new vec3(inputVector[0], inputVector[1], outputVector[0]);
      }
      this.Default2DMesh = mesh;
    }


    // The default (original) function graph
    public void DefaultGraph2D() {

      plotDefault2D = new VtkSurfacePlot(plotter2D, Default2DMesh);

      if (contureApproximationonGraph || contureDefaultonGraph)
        plotApproximationConture2D = new VtkContourPlot(plotter2D);

      if (defaultSurfaceonGraph) {
        this.plotDefault2D.SurfacesVisible = true;
      } else {
        this.plotDefault2D.SurfacesVisible = false;
      }
      if (defaultGreedonGraph) {
        this.plotDefault2D.LinesVisible = true;
      } else {
        this.plotDefault2D.LinesVisible = false;
      }
      this.plotDefault2D.OutputLevel = OutputLevel;
      this.plotDefault2D.SetBoundsParameters(paramBounds2D);
      this.plotDefault2D.PointsVisible = false;
      this.plotDefault2D.SurfaceColorIsScaled = false;
      this.plotDefault2D.LineColorIsScaled = false;
      this.plotDefault2D.LineColor = (color)Color.Blue;
      this.plotDefault2D.SurfaceColor = (color)Color.Blue;
      this.plotDefault2D.SurfaceColorOpacity = opacityDefaultGraph2D;
      this.plotDefault2D.LineColorOpacity = opacityDefaultGraph2D;
      this.plotDefault2D.LineWidth = 1.0;
      this.plotDefault2D.Create();
    }
    public void RemoveDefaultActors() {
      if (this.plotDefault2D != null)
        this.plotDefault2D.RemoveActors();
    }

    // The training points depending on the training data sample rate chosen by the user
    public void GenerateTrainingPoints2D() {

      // The formula is compiled again here without a try block. Callers reach this only after the
      // same formula has compiled in GenerateDefaultPoints2D.
      scalarFunctionTraining2D = Func2dFromScalarScript.CreateScalarFunction(variableNames2D, equation2D, null, null);
      Bounds2D();
      double[] paramBound = new double[4] { paramBounds2D.MinX, paramBounds2D.MaxX, paramBounds2D.MinY, paramBounds2D.MaxY };
      int numberOfSamples = samplesX2D * samplesY2D;
      this.trainingData2D = new SampledDataSet(2, 1);
      StructuredMesh2d3d mesh = new StructuredMesh2d3d(samplesX2D, samplesY2D);

      // Random points are stored in generation order, not grid order, so only the mesh points
      // carry meaning, and TrainingPointsGraph shows points only. The mesh is assumed to hold
      // samplesX2D * samplesY2D coordinates.
      if (cbRandomData2D.Checked) {
        for (int i = 0; i < numberOfSamples; i++) {
          IVector inputVector = new Vector2d(0.0, 0.0);
          paramBounds2D.GetRandomPoint(ref inputVector);
          IVector outputVector = new Vector(1);
          outputVector[0] = scalarFunctionTraining2D.Value(inputVector);
          trainingData2D.AddElement(new SampledDataElement(inputVector, outputVector));
          mesh.Coordinates[i] = new vec3(inputVector[0], inputVector[1], outputVector[0]);
        }
      } else {
        // Grid sampling: 5 by 5 samples gives 25 training points spread over the bounds.
        mesh.GenerateCoordinates(paramBounds2D.MinX, paramBounds2D.MaxX, paramBounds2D.MinY, paramBounds2D.MaxY);
        vec3[] coordinates = mesh.Coordinates;
        for (int i = 0; i < coordinates.Length; i++) {
          vec3 paramCoord = coordinates[i];
          IVector inputVector = new Vector2d(paramCoord[0], paramCoord[1]);
          IVector outputVector = new Vector(1);
          outputVector[0] = scalarFunctionTraining2D.Value(inputVector);
          trainingData2D.AddElement(new SampledDataElement(inputVector, outputVector));
          mesh.Coordinates[i] = new vec3(inputVector[0], inputVector[1], outputVector[0]);
        }
      }
      this.TrainingPointsMesh2D = mesh;
    }

    // The generated training points graph as a surface graph with points on it
    public void TrainingPointsGraph() {

      plotTrainingPoints2D = new VtkSurfacePlot(plotter2D, TrainingPointsMesh2D);

      // The plot object is created even when points are hidden, so RemoveTrainingPointsActors
      // always has an object to call. Actors are created only when points are shown.
      if (trainingPointsonGraph) {
        this.plotTrainingPoints2D.Mesh = TrainingPointsMesh2D;
        this.plotTrainingPoints2D.OutputLevel = OutputLevel;
        this.plotTrainingPoints2D.SetBoundsParameters(paramBounds2D);
        this.plotTrainingPoints2D.SurfaceColor = (color)Color.Blue;
        this.plotTrainingPoints2D.SurfacesVisible = false;
        this.plotTrainingPoints2D.LinesVisible = false;
        this.plotTrainingPoints2D.PointsVisible = true;
        this.plotTrainingPoints2D.PointColor = (color)Color.Violet;
        this.plotTrainingPoints2D.PointSize = 6;

        this.plotTrainingPoints2D.Create();
      }
    }
    public void RemoveTrainingPointsActors() {
      if (this.plotTrainingPoints2D != null)
        this.plotTrainingPoints2D.RemoveActors();
    }

    // The approximation function graph with the error comparison to the original graph
    public void ApproximationGraph() {

      this.iFunctionApproximator2D = new Func2dFromApproximator(this.NeuralApproximator);
      this.iFunctionDifference2D = new ExampleValueFunctionDiff3D(iFunctionDefault2D, iFunctionApproximator2D);
      plotApproximation2D = new VtkSurfacePlot(plotter2D);

      if (approximationSurfaceonGraph) {
        this.plotApproximation2D.SurfacesVisible = true;
      } else {
        this.plotApproximation2D.SurfacesVisible = false;
      }
      if (approximationGreedonGraph) {
        this.plotApproximation2D.LinesVisible = true;
      } else {
        this.plotApproximation2D.LinesVisible = false;
      }
      this.plotApproximation2D.OutputLevel = OutputLevel;
      // The surface height comes from the trained network, sampled on the same 100 by 100 grid as
      // the default mesh.
      this.plotApproximation2D.SetSurfaceDefinition(iFunctionApproximator2D);
      this.plotApproximation2D.ValueFunctionOfCoordinates = iFunctionDifference2D;
      this.plotApproximation2D.SetBoundsParameters(paramBounds2D);
      this.plotApproximation2D.NumX = numAllXPoints2D;
      this.plotApproximation2D.NumY = numAllYPoints2D;
      this.plotApproximation2D.PointsVisible = false;
      this.plotApproximation2D.SurfaceColorIsScaled = true;
      this.plotApproximation2D.LineColorIsScaled = true;
      // Colour comes from iFunctionDifference2D on a fixed 0 to 1 scale.
      this.plotApproximation2D.SurfaceColorScale = CreateGreenRedYellow(0.0, 1.0);
      this.plotApproximation2D.LineColorScale = CreateGreenRedYellow(0.0, 1.0);
      this.plotApproximation2D.SurfaceColor = (color)Color.Red;
      this.plotApproximation2D.SurfaceColorOpacity = opacityApproxGraph2D;
      this.plotApproximation2D.LineColorOpacity = opacityApproxGraph2D;
      this.plotApproximation2D.Create();

      //add the scalar bar, over the same 0 to 1 range as the surface colour scale
      SclarBar2D(0.0, 1.0, this.plotApproximation2D.SurfaceColorScale);
    }

    public void RemoveApproximationActors() {
      if (this.plotApproximation2D != null) {
        this.plotApproximation2D.RemoveActors();
      }
    }

    // The approximation function graph only that makes contour lines on the graph with depths
    public void ApproximationContourGraph() {
      // Uses the same 100 by 100 grid and 20 contour levels as the default contour plot, so the
      // two can be compared line for line.
      plotApproximationConture2D = new VtkContourPlot(plotter2D);
      this.plotApproximationConture2D.OutputLevel = OutputLevel;
      this.plotApproximationConture2D.SetSurfaceDefinition(iFunctionApproximator2D);
      this.plotApproximationConture2D.SetBoundsParameters(paramBounds2D);
      this.plotApproximationConture2D.NumX = numAllXPoints2D;
      this.plotApproximationConture2D.NumY = numAllYPoints2D;
      this.plotApproximationConture2D.NumContours = 20;
      this.plotApproximationConture2D.LinesVisible = true;
      this.plotApproximationConture2D.SurfacesVisible = false;
      this.plotApproximationConture2D.PointsVisible = false;
      this.plotApproximationConture2D.PointSize = 4;
      this.plotApproximationConture2D.LineWidth = 1.5;
      this.plotApproximationConture2D.SurfaceColorIsScaled = true;
      this.plotApproximationConture2D.SurfaceColorScale = ColorScaleBase.CreateRainbow(0.0, 1.0);
      this.plotApproximationConture2D.LineColorIsScaled = false;
      this.plotApproximationConture2D.SurfaceColorOpacity = opacityContourGraph2D;
      this.plotApproximationConture2D.LineColorOpacity = opacityContourGraph2D;
      this.plotApproximationConture2D.Create();
    }
    public void RemoveApproximationContureActors() {
      if (this.plotApproximationConture2D != null)
        this.plotApproximationConture2D.RemoveActors();
    }

    // The default (original) function graph only that makes contour lines on the graph with depths
    public void DefaultContourGraph() {

      plotDefaultConture2D = new VtkContourPlot(plotter2D);
      this.plotDefaultConture2D.OutputLevel = OutputLevel;
      this.plotDefaultConture2D.SetSurfaceDefinition(iFunctionDefault2D);
      this.plotDefaultConture2D.SetBoundsParameters(paramBounds2D);
      this.plotDefaultConture2D.NumX = numAllXPoints2D;
      this.plotDefaultConture2D.NumY = numAllYPoints2D;
      this.plotDefaultConture2D.NumContours = 20;
      this.plotDefaultConture2D.LinesVisible = true;
      this.plotDefaultConture2D.SurfacesVisible = false;
      this.plotDefaultConture2D.PointsVisible = false;
      this.plotDefaultConture2D.PointSize = 4;
      this.plotDefaultConture2D.LineWidth = 1.5;
      this.plotDefaultConture2D.SurfaceColorIsScaled = true;
      this.plotDefaultConture2D.SurfaceColorScale = ColorScaleBase.CreateRainbow(0.0, 1.0);
      this.plotDefaultConture2D.LineColorIsScaled = false;
      this.plotDefaultConture2D.SurfaceColorOpacity = opacityContourGraph2D;
      this.plotDefaultConture2D.LineColorOpacity = opacityContourGraph2D;
      this.plotDefaultConture2D.Create();
    }
    public void RemoveDefaultContureActors() {
      if (this.plotDefaultConture2D != null)
        this.plotDefaultConture2D.RemoveActors();
    }

    // The scalar bar
    public void SclarBar2D(double minRange, double maxRange, ColorScale colorScale) {
      plotter2D.DecorationHandler.ScalarBarTitle = "APROXIMATION ERROR";
      plotter2D.DecorationHandler.ScalarBarNumberOfLabels = 6;
      plotter2D.DecorationHandler.LookUpTableMinRange = minRange;
      plotter2D.DecorationHandler.LookUpTableMaxRange = maxRange;
      plotter2D.DecorationHandler.LookUpTableColorScale = colorScale;
      plotter2D.DecorationHandler.ShowScalarBar = true;
    }

    // The bounds of the rectangle within which the function will be evaluated
    public void Bounds2D() {
      // Call this after any limit field changes. The designer keeps low limits in [-10, 0] and
      // high limits in [0, 10], so low never exceeds high. Both can be 0, though, which gives a
      // box of zero width.
      paramBounds2D = new BoundingBox2d(lowHorizontalLimit2D, highHorizontalLimit2D, lowVerticalLimit2D, highVerticalLimit2D);

    }

    // Reset neural network
    public void ResetAll2D() {
      // Full reset: data, network, plots and plotter are all rebuilt (the network only when no
      // training runs). Train and both Show buttons stay disabled until data is generated again.
      progressBar1.Value = 0;
      this.ClearErrorGraph2D();
      this.RemoveDefaultActors();
      this.RemoveTrainingPointsActors();
      this.RemoveApproximationActors();
      this.RemoveApproximationContureActors();
      this.InitializeApproximator2D();
      this.InitializeTrainingData2D();
      this.InitializeVerificationData2D();
      this.InitializeDefaultData2D();
      this.PreparePlotter2D();
      this.btStart2D.Enabled = false;
      this.btnShowDefault.Enabled = false;
      this.btnShowApprox.Enabled = false;
    }

    // Only reset results without deleting training and testing data
    public void ResetResults2D() {
      // Training data and the default plot are kept; only the results are dropped.
      progressBar1.Value = 0;
      this.ClearErrorGraph2D();
      this.RemoveTrainingPointsActors();
      this.RemoveApproximationActors();
      this.RemoveApproximationContureActors();
      this.InitializeApproximator2D();
      this.PreparePlotter2D();
      this.btnShowApprox.Enabled = false;
    }

    // Reset ANN
    private void btReset2D_Click(object sender, EventArgs e) {
      this.ResetAll2D();
    }

    // Set network parameters
    protected void SetNetworkParameters(INeuralApproximator neural) {
    }

    // Train ANN
    private void btStart2D_Click(object sender, EventArgs e) {
      //reset the entire progress bar
      this.progressBar1.Value = 0;
      this.btnShowDefault.Enabled = false;
      this.btnShowApprox.Enabled = false;
      //part of reset errors
      this.ClearErrorGraph2D();
      this.InitializeApproximator2D();
      this.PreparePlotter2D();
      // Start and Stop share one spot, and only one of them is visible at a time. Data, reset,
      // save and load stay disabled until RunWorkerCompleted.
      btStart2D.Visible = false;
      btStop2D.Visible = true;
      btnGenerateOptData2D.Enabled = false;
      btReset2D.Enabled = false;
      btSaveANN2D.Enabled = false;
      btLoadANN2D.Enabled = false;

      if (plotApproximation2D != null)
        this.plotter2D.RemovePlotObject(this.plotApproximation2D);
      if (plotApproximationConture2D != null)
        this.plotter2D.RemovePlotObject(this.plotApproximationConture2D);


      verificationData2D = new SampledDataSet();
      int numberOfSamples = numAllXPoints2D * numAllYPoints2D;
      StructuredMesh2d3d defaultMesh = new StructuredMesh2d3d();
      defaultMesh = plotDefault2D.Mesh;
      // The verification set is the dense default mesh, not a separate sample. With the 100 by 100
      // grid it holds 10000 points, and each point's third coordinate is the true function value.
      // The loop count must equal the size of the mesh built in GenerateDefaultPoints2D.
      // plotDefault2D must already exist, which is why the Train button is enabled only after data
      // generation.
      for (int j = 0; j < numberOfSamples; j++) {
        vec3 xyzPoint = new vec3();
        IVector inputVector = new Vector(2);
        IVector outputVector = new Vector(1);
        xyzPoint = defaultMesh.GetValue(j);
        inputVector[0] = xyzPoint[0];
        inputVector[1] = xyzPoint[1];
        outputVector[0] = xyzPoint[2];
        verificationData2D.AddElement(new SampledDataElement(inputVector, outputVector));
      }
      int ni = trainingData2D.InputLength, no = trainingData2D.OutputLength;
      this.SetNetworkParameters(NeuralApproximator);
      // Network training
      TrainNetworkThread2D();
    }

    // Show the graphs that are plotted
    private void btnShowApprox_Click(object sender, EventArgs e) {
      // Each show uses a fresh plotter, so every actor is rebuilt on it before ShowPlot.
      this.PreparePlotter2D();
      this.PrepareApproximationPolts();
      this.ShowPlot();
    }
    public void PrepareApproximationPolts() {
      this.DefaultGraph2D();
      this.TrainingPointsGraph();
      if (contureDefaultonGraph)
        this.DefaultContourGraph();
      this.ApproximationGraph();
      if (contureApproximationonGraph)
        this.ApproximationContourGraph();
    }

    // Stop training of ANN
    private void btStop2D_Click(object sender, System.EventArgs e) {
      this.stopTraining2D = true;
      this.NeuralApproximator.BreakTraining = true;
      this.btnShowDefault.Enabled = true;
    }
    /// <summary>
    /// Runs the network training procedure on a background thread. The training itself is performed 
    /// by the background worker's DoWork handler, which calls TrainNetwork(SampledDataSet, SampledDataSet). 
    /// </summary>
    private void TrainNetworkThread2D() {
      // IsBusy prevents a second start while a run is active, since RunWorkerAsync throws when the
      // worker is busy.
      if (!backgroundWorker2D.IsBusy) {
        backgroundWorker2D.RunWorkerAsync();
      }
    }

    // Generate the training data 
    private void btnGenerateOptData2D_Click(object sender, EventArgs e) {

      this.progressBar1.Value = 0;
      this.btnShowApprox.Enabled = false;
      this.btnShowDefault.Enabled = false;
      this.btStart2D.Enabled = false;

      this.ClearErrorGraph2D();
      this.RemoveDefaultActors();
      this.RemoveTrainingPointsActors();
      this.RemoveApproximationActors();
      this.RemoveApproximationContureActors();
      this.InitializeApproximator2D();
      this.InitializeTrainingData2D();
      this.InitializeVerificationData2D();
      this.InitializeDefaultData2D();
      this.PreparePlotter2D();

      this.GenerateDefaultPoints2D();
      // GenerateDefaultPoints2D reports a bad formula only through this text box. Non-empty text
      // is therefore the signal to stop before the training step, which compiles the same formula
      // without a catch.
      if (!string.IsNullOrEmpty(tbEquationError2D.Text))
        return;
      this.GenerateTrainingPoints2D();
      this.btnShowDefault.Enabled = true;
      this.btStart2D.Enabled = true;
      // This builds plotDefault2D, whose mesh btStart2D_Click later reads as verification data.
      this.PrepareDefaultPlotsWithoutShow();
      this.btnShowDefault.Enabled = true;

    }

    // Show the plot that is made
    private void btnShowDefault_Click(object sender, EventArgs e) {

      //part of initialization
      this.PreparePlotter2D();
      this.PrepareDefaultPlots();
    }
    public void PrepareDefaultPlotsWithoutShow() {
      this.DefaultGraph2D();
      this.TrainingPointsGraph();
      if (contureDefaultonGraph)
        this.DefaultContourGraph();
    }
    public void PrepareDefaultPlots() {
      this.PrepareDefaultPlotsWithoutShow();
      this.ShowPlot();
    }


    // Change in any of these check boxes changes the errors drawn on the graph, buit only after training
    private void rbMaxTrainError2D_CheckedChanged(object sender, EventArgs e) {

      // Radio buttons raise CheckedChanged on the button that loses the check and again on the one
      // that gains it. Flipping the flag therefore keeps exactly one of the four flags true, as
      // long as the flags start in step with the designer, where only the max training button is
      // checked. Only the handler whose flag became true redraws.
      if (this.maxTrainErrorEnabled2D)
        maxTrainErrorEnabled2D = false;
      else
        maxTrainErrorEnabled2D = true;

      // Update error values and errors graph
      if (this.maxTrainErrorEnabled2D && NeuralApproximator.NetworkTrained)
        this.WriteErrors2D();
    }
    private void rbRmsTrainError2D_CheckedChanged(object sender, EventArgs e) {

      if (this.rmsTrainErrorEnabled2D)
        rmsTrainErrorEnabled2D = false;
      else
        rmsTrainErrorEnabled2D = true;

      // Update error values and errors graph
      if (this.rmsTrainErrorEnabled2D && NeuralApproximator.NetworkTrained)
        this.WriteErrors2D();
    }
    private void rbMaxVerError2D_CheckedChanged(object sender, EventArgs e) {

      if (this.maxVerErrorEnabled2D)
        maxVerErrorEnabled2D = false;
      else
        maxVerErrorEnabled2D = true;

      // Update error values and errors graph
      if (this.maxVerErrorEnabled2D && NeuralApproximator.NetworkTrained)
        this.WriteErrors2D();
    }
    private void rbRmsVerError2D_CheckedChanged(object sender, EventArgs e) {

      if (this.rmsVerErrorEnabled2D)
        rmsVerErrorEnabled2D = false;
      else
        rmsVerErrorEnabled2D = true;

      // Update error values and errors graph
      if (this.rmsVerErrorEnabled2D && NeuralApproximator.NetworkTrained)
        this.WriteErrors2D();
    }


    // Original function can be self made by the user or selected from the drop down combo box
    private void cbSelfMade2D_CheckedChanged(object sender, EventArgs e) {
      //show textbox for user defined equation
      if (this.cbSelfMade2D.Checked) {
        this.cbEquation2D.Visible = false;
        this.tbSelfMadeEquation2D.Visible = true;
        this.tbSelfMadeEquation2D.Focus();
        tbSelfMadeEquation2D.BackColor = System.Drawing.Color.LightCyan;
      } else if (!this.cbSelfMade2D.Checked) {
        this.cbEquation2D.Visible = true;
        this.tbSelfMadeEquation2D.Visible = false;
        // The formula used is again the one shown in the list.
        this.equation2D = this.cbEquation2D.Text;
      }
    }


    // Selection of the details of the ouput graph
    private void cbTrainingPoints2D_CheckedChanged(object sender, EventArgs e) {
      if (this.cbTrainingPoints2D.Checked) {
        this.trainingPointsonGraph = true;
      } else if (!this.cbTrainingPoints2D.Checked) {
        this.trainingPointsonGraph = false;
      }
    }

    // For this group, the graph doesn't need to be redone. The graphs are drawn with the default points
    private void cbDefaultSurface2D_CheckedChanged(object sender, EventArgs e) {
      if (this.cbDefaultSurface2D.Checked) {
        this.defaultSurfaceonGraph = true;
      } else if (!this.cbDefaultSurface2D.Checked) {
        this.defaultSurfaceonGraph = false;
      }
    }
    private void cbDefaultGreed2D_CheckedChanged(object sender, EventArgs e) {
      if (this.cbDefaultGreed2D.Checked) {
        this.defaultGreedonGraph = true;
      } else if (!this.cbDefaultGreed2D.Checked) {
        this.defaultGreedonGraph = false;
      }
    }
    private void cbApproximationSurface2D_CheckedChanged(object sender, EventArgs e) {
      if (this.cbApproximationSurface2D.Checked) {
        this.approximationSurfaceonGraph = true;
      } else if (!this.cbApproximationSurface2D.Checked) {
        this.approximationSurfaceonGraph = false;
      }
    }
    private void cbApproximationGreed2D_CheckedChanged(object sender, EventArgs e) {
      if (this.cbApproximationGreed2D.Checked) {
        this.approximationGreedonGraph = true;
      } else if (!this.cbApproximationGreed2D.Checked) {
        this.approximationGreedonGraph = false;
      }
    }


    // These tick boxes are for the contour graphs
    private void cbContourDefault2D_CheckedChanged(object sender, EventArgs e) {
      if (this.cbContourDefault2D.Checked) {
        this.contureDefaultonGraph = true;
      } else if (!this.cbContourDefault2D.Checked) {
        this.contureDefaultonGraph = false;
      }

    }
    private void cbContourApproximation2D_CheckedChanged(object sender, EventArgs e) {
      if (this.cbContourApproximation2D.Checked) {
        this.contureApproximationonGraph = true;
      } else if (!this.cbContourApproximation2D.Checked) {
        this.contureApproximationonGraph = false;
      }
    }

    // Reset all if a setting is changed in this check box
    private void cbRandomData2D_CheckedChanged(object sender, EventArgs e) {
      // Changing the sampling mode or the scaling discards both data and results.
      this.ResetAll2D();
    }
    private void cbScaleTo_CheckedChanged(object sender, EventArgs e) {
      this.ResetAll2D();
    }

    // Opacity of the graphs
    private void trackbDefaultGraph2D_Scroll(object sender, EventArgs e) {
      this.trackbDefaultGraph2D.Minimum = 0;
      this.trackbDefaultGraph2D.Maximum = 100;
      this.trackbDefaultGraph2D.SmallChange = 1;
      this.trackbDefaultGraph2D.LargeChange = 5;
      // The track bar range 0 to 100 maps to an opacity of 0 to 1, so 70 gives 0.7. The change
      // takes effect only the next time the plots are built. The designer's start values of 50, 70
      // and 100 match the field defaults.
      this.opacityDefaultGraph2D = this.trackbDefaultGraph2D.Value / 100.0;
    }
    private void trackbApproxGraph2D_Scroll(object sender, EventArgs e) {
      this.trackbApproxGraph2D.Minimum = 0;
      this.trackbApproxGraph2D.Maximum = 100;
      this.trackbApproxGraph2D.SmallChange = 1;
      this.trackbApproxGraph2D.LargeChange = 5;
      this.opacityApproxGraph2D = this.trackbApproxGraph2D.Value / 100.0;
    }
    private void trackbContourGraph2D_Scroll(object sender, EventArgs e) {
      this.trackbContourGraph2D.Minimum = 0;
      this.trackbContourGraph2D.Maximum = 100;
      this.trackbContourGraph2D.SmallChange = 1;
      this.trackbContourGraph2D.LargeChange = 5;
      this.opacityContourGraph2D = this.trackbContourGraph2D.Value / 100.0;
    }

    // If another equation in the drop down room is chosen, the current training and testing data should be deleted and network reset
    private void cbEquation2D_SelectedIndexChanged(object sender, EventArgs e) {
      // Picking a listed formula discards the data and the network.
      this.equation2D = this.cbEquation2D.Text;
      this.ResetAll2D();
    }

    // Self made equations only reset when the network is trained again
    private void tbSelfMadeEquation2D_TextChanged(object sender, EventArgs e) {
      // There is no reset here. The typed text is used the next time data is generated.
      this.equation2D = tbSelfMadeEquation2D.Text;
    }

    // Data sampling rate
    private void numSamplesX2D_ValueChanged(object sender, EventArgs e) {
      this.samplesX2D = Convert.ToInt32(this.numSamplesX2D.Value);
      this.ResetAll2D();
    }
    private void numSamplesY2D_ValueChanged(object sender, EventArgs e) {
      this.samplesY2D = Convert.ToInt32(this.numSamplesY2D.Value);
      this.ResetAll2D();
    }
    // Home many points on each side of the boundaries are allowed by the function input
    private void numLowXLimit2D_ValueChanged(object sender, EventArgs e) {
      lowHorizontalLimit2D = Convert.ToDouble(this.numLowXLimit2D.Value);
      this.Bounds2D();
      this.ResetAll2D();
    }
    private void numHighXLimit2D_ValueChanged(object sender, EventArgs e) {
      highHorizontalLimit2D = Convert.ToDouble(this.numHighXLimit2D.Value);
      this.Bounds2D();
      this.ResetAll2D();
    }
    private void numHighYLimit2D_ValueChanged(object sender, EventArgs e) {
      highVerticalLimit2D = Convert.ToDouble(this.numHighYLimit2D.Value);
      this.Bounds2D();
      this.ResetAll2D();
    }
    private void numLowYLimit2D_ValueChanged(object sender, EventArgs e) {
      lowVerticalLimit2D = Convert.ToDouble(this.numLowYLimit2D.Value);
      this.Bounds2D();
      this.ResetAll2D();
    }

    // Network settings
    private void numMaxEpoch2D_ValueChanged(object sender, EventArgs e) {
      // Network settings keep the sampled data and drop only the results.
      this.ResetResults2D();
      maxEpoch2D = Convert.ToInt32(this.numMaxEpoch2D.Value);
    }
    private void numEpochBundle2D_ValueChanged(object sender, EventArgs e) {
      // Only the bundle size changes, and it takes effect at the next training.
      epochInBundle2D = Convert.ToInt32(this.numEpochBundle2D.Value);
    }
    private void numRMS2D_ValueChanged(object sender, EventArgs e) {
      this.ResetResults2D();
      rmsError2D = Convert.ToDouble(this.numRMS2D.Value);

    }
    private void numLearningRate2D_ValueChanged(object sender, EventArgs e) {
      learningRate2D = Convert.ToDouble(this.numLearningRate2D.Value);
      this.ResetResults2D();
    }
    private void numMomentum2D_ValueChanged(object sender, EventArgs e) {
      momentum2D = Convert.ToDouble(this.numMomentum2D.Value);
      this.ResetResults2D();
    }
    private void numHiddenNeuron2D_ValueChanged(object sender, EventArgs e) {
      hiddenNeuronL12D = Convert.ToInt32(this.numHiddenNeuron2D.Value);
      this.ResetResults2D();
    }
    private void numHiddenNeuronL22D_ValueChanged(object sender, EventArgs e) {
      hiddenNeuronL22D = Convert.ToInt32(this.numHiddenNeuronL22D.Value);
      this.ResetResults2D();
    }
    private void numInputSafety2D_ValueChanged(object sender, EventArgs e) {
      inputSafetyFactor2D = Convert.ToDouble(this.numInputSafety2D.Value);
      this.ResetResults2D();
    }
    private void numOutputSafety2D_ValueChanged(object sender, EventArgs e) {
      outputSafetyFactor2D = Convert.ToDouble(this.numOutputSafety2D.Value);
      this.ResetResults2D();
    }



    /// <summary>
    /// Event handler for the event raised by the trainign procedures, after completion of each bundle 
    /// of epochs (updating the progress bar, for example). 
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="args"></param>
    protected void Approximator_BundleCompleted(Object obj, EventArgs args) {
      INeuralApproximator neural = obj as INeuralApproximator;
      if (neural != null) {
        // Progress is the share of MaxEpochs completed. For example, 1500 of 5000 epochs gives 30.
        double epochPortion = (double)neural.EpochCount / (double)neural.MaxEpochs;
        int progress = (int)(100.0 * epochPortion);
        if (neural.OutputLevel >= 2) {
          Console.WriteLine(Environment.NewLine + "EVENT after bundle completed: " + Environment.NewLine + "  portion completed: "
            + epochPortion + ", progress bar value: " + progress + Environment.NewLine);
        }
        // The event comes on the worker thread, so the bar is set on the window's thread.
        this.BeginInvoke((MethodInvoker)delegate { progressBar1.Value = progress; });
      } else
        Console.WriteLine(Environment.NewLine + "ERROR (bundle completed event): sender object is not a neural approximator."
          + Environment.NewLine);
    }
    /// <summary>
    /// Event handler for the event raised by the trainign procedures, after completion of all training. 
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="args"></param>
    protected void Aproximator_TrainingCompleted(Object obj, EventArgs args) {
      INeuralApproximator neural = obj as INeuralApproximator;
      if (neural != null) {
        if (neural.OutputLevel >= 2) {
          Console.WriteLine(Environment.NewLine + "EVENT after training completed: " + Environment.NewLine + "  number of epochs: "
            + neural.EpochCount + ", max.: " + neural.MaxEpochs + Environment.NewLine);
        }
        // The bar is set to full no matter how many epochs actually ran, on the window's thread.
        this.BeginInvoke((MethodInvoker)delegate { progressBar1.Value = 100; });
      } else
        Console.WriteLine(Environment.NewLine + "ERROR (training completed event): sender object is not a neural approximator."
          + Environment.NewLine);
    }


    /// <summary>
    /// If set to true then training will break before it is completed. 
    /// </summary>
    public bool BreakTraining {
      get {
        return _breakTraining;
      }
      set {
        _breakTraining = value;
      }
    }
    /// <summary>
    /// Trains the ANN to best approximate the function for which the trainign data are given.
    /// </summary>
    /// <param name="trainingData">Training data</param>
    /// <param name="verificationData">Verification data</param>
    /// <returns>The trained neural approximator object</returns>
    protected INeuralApproximator TrainNetwork(SampledDataSet trainingData, SampledDataSet verificationData) {
      // Every run trains a new approximator, so nothing carries over from earlier training. When
      // the worker runs this, the new one is the one btStart2D_Click built and this call keeps it.
      // The panel's event handlers are attached to this instance.
      this.InitializeApproximator2D();
      NeuralApproximatorBase neural = this.NeuralApproximator as NeuralApproximatorBase;
      neural.OutputLevel = OutputLevel;

      if (trainingData == null) throw new ArgumentNullException("No training data defined!");
      int ni = trainingData.InputLength, no = trainingData.OutputLength, nTraining = trainingData.Length;

      // This always rounds to zero, so nTraining stays equal to the training set length.
      int extra = (int)Math.Round(nTraining * 0.0);
      nTraining += extra;

      int[] hiddenLayer;
      // A second-layer count of zero means one hidden layer. 5 and 0 give {5}; 5 and 3 give {5,
      // 3}.
      if (hiddenNeuronL22D == 0) {
        hiddenLayer = new int[1];
        hiddenLayer[0] = hiddenNeuronL12D;
      } else {
        hiddenLayer = new int[2];
        hiddenLayer[0] = hiddenNeuronL12D;
        hiddenLayer[1] = hiddenNeuronL22D;
      }


      double xMin = -2, xMax = 2, xScaleMin = -1, xScaleMax = 1;

      // All configuration happens under the approximator's lock and finishes before TrainNetwork
      // starts.
      lock (neural.Lock) {
        neural.InputLength = ni;
        neural.OutputLength = no;
        if (verificationData != null)
          neural.SetTrainingAndVerificationData(trainingData, verificationData);
        else
          neural.TrainingData = trainingData;
        neural.MultipleNetworks = true;
        neural.SetHiddenLayers(hiddenLayer);
        neural.MaxEpochs = this.maxEpoch2D;
        neural.EpochsInBundle = epochInBundle2D;
        // There is one tolerance entry per output, and each equals the RMS setting from the panel.
        neural.ToleranceRms = new Vector(no, rmsError2D);
        neural.SigmoidAlphaValue = 1.3;
        neural.LearningRate = learningRate2D;
        neural.Momentum = momentum2D;
        neural.InputBoundsSafetyFactor = inputSafetyFactor2D;
        neural.OutputBoundsSafetyFactor = outputSafetyFactor2D;
        neural.InputNeuronsRange.Reset();
        // The neuron ranges are fixed here, [-2, 2] for inputs and [-1, 1] for outputs, whatever
        // sampling bounds are chosen in the panel.
        neural.InputNeuronsRange.UpdateAll(new double[] { xMin, xMax });
        neural.OutputNeuronsRange.Reset();
        neural.OutputNeuronsRange.UpdateAll(new double[] { xScaleMin, xScaleMax });
        neural.SaveConvergenceRms = true;

        Console.WriteLine();
        Console.WriteLine("Neural network data: ");
        Console.WriteLine(neural.ToString());
        Console.WriteLine("Insert <Enter> in order to continue: ");
      }

      StopWatch1 stopWatch = new StopWatch1();
      stopWatch.Start();
      neural.TrainNetwork();
      stopWatch.Stop();
      Console.WriteLine("Total training time : " + stopWatch.Time);
      return neural;
    }

    private BoundingBox3d _scaledBounds;
    /// <summary>
    /// Bounding box defines bounds of graphics output in all three coordinates.
    /// </summary>
    protected BoundingBox3d ScaledBounds {
      get {
        // The unit cube in x, y and z is created on first use and then reused.
        if (_scaledBounds == null) {
          _scaledBounds = new BoundingBox3d(0.0, 1.0, 0.0, 1.0, 0.0, 1.0);
        }
        return _scaledBounds;
      }
    }

    // Show VTK window
    protected void ShowPlot() {
      if (plotter2D != null) {
        // With scaling on, all three axes are mapped into the unit cube from ScaledBounds, so the
        // graph looks equal in every direction.
        if (cbScaleTo.Checked) {
          plotter2D.IsScaled = true;
          plotter2D.BoundsScaled.Reset();
          plotter2D.BoundsScaled.Update(ScaledBounds);
        } else {
          plotter2D.IsScaled = false;
        }
        DecorHandler();
        plotter2D.ResetCamera();
        plotter2D.ShowPlot();
      } else {
        // PreparePlotter2D must have run before this.
        throw new InvalidOperationException("Plotter is not defined when trying to show graphics.");
      }
    }

    #region Handling of tool tips
    /// <summary>
    /// Resets tool tip properties. 
    /// </summary>
    public void ResetTooltipProperties() {
      // toolTip2 is not configured in the designer, so it acts as a template holding ToolTip
      // defaults.
      this.toolTip1.Active = toolTip2.Active;
      this.toolTip1.BackColor = toolTip2.BackColor;
      this.toolTip1.ForeColor = toolTip2.ForeColor;
      this.toolTip1.AutomaticDelay = toolTip2.AutomaticDelay;
      this.toolTip1.AutoPopDelay = toolTip2.AutoPopDelay;
      this.toolTip1.InitialDelay = toolTip2.InitialDelay;
      this.toolTip1.ReshowDelay = toolTip2.ReshowDelay;
    }

    private Color _toolTipBackground = Color.LightBlue;
    /// <summary>
    /// The background color of tooltips.
    /// </summary>
    public Color ToolTipBackground {
      get {
        return _toolTipBackground;
      }

      set {
        // The menu item and toolTip1 are touched only when the value actually changes.
        if (value != _toolTipBackground) {
          _toolTipBackground = value;
          this.menuTooltipColor.BackColor = value;
          this.toolTip1.BackColor = value;
        }
      }
    }

    private Color _toolTipForeground = Color.Black;
    /// <summary>
    /// The foreground color of tooltips.
    /// </summary>
    public Color ToolTipForeground {
      get {
        return _toolTipForeground;
      }

      set {
        if (value != _toolTipForeground) {
          _toolTipForeground = value;
          this.menuTooltipColor.ForeColor = value;
          this.toolTip1.ForeColor = value;
        }
      }
    }

    private bool _isTooltipActive = true;
    /// <summary>
    /// Flag to tell whether the tool tips are active or not. 
    /// </summary>
    public bool IsToolTipActive {
      get {
        return _isTooltipActive;
      }

      set {
        if (value != _isTooltipActive) {
          _isTooltipActive = value;
          this.toolTip1.Active = value;
          this.menuTooltipEnabled.Checked = value;
        }
      }
    }

    /// <summary>
    /// Time in milliseconds for which the pop-up tooltips remain displayed. 
    /// </summary>
    protected int _displayTimeMs = 2000;
    /// <summary>
    /// Time in milliseconds for which the pop-up tooltips remain displayed.
    /// </summary>
    public int ToolTipDisplayTimeMs {
      get {
        return _displayTimeMs;
      }

      set {
        if (value != _displayTimeMs) {
          _displayTimeMs = value;
          // AutoPopDelay is how long a tooltip stays shown; the menu text mirrors it.
          this.toolTip1.AutoPopDelay = value;
          this.menuTooltipDisplayTimeValue.Text = value.ToString();
        }
      }
    }

    /// <summary>
    /// Time delay in milliseconds when we move over an item until the tooltip will appear. 
    /// </summary>
    protected int _delayTimeMs = 2000;
    /// <summary>
    /// Time delay in milliseconds when we move over an item until the tooltip will appear. 
    /// </summary>
    public int ToolTipDelayTimeMs {
      get {
        return _delayTimeMs;
      }

      set {
        if (value != _delayTimeMs) {
          _delayTimeMs = value;
          this.toolTip1.AutomaticDelay = value;
          this.menuTooltipDelayValue.Text = value.ToString();
        }
      }
    }

    /// <summary>
    /// This goes through the property, so toolTip1 and the menu check stay in step.
    /// </summary>
    private void menuTooltipEnabled_CheckedChanged(object sender, EventArgs e) {
      this.IsToolTipActive = this.menuTooltipEnabled.Checked;
    }

    private void resetToolStripMenuItem_Click(object sender, EventArgs e) {
      this.ResetTooltipProperties();
    }

    private void menuTooltipBackground_Click(object sender, EventArgs e) {
      System.Windows.Forms.DialogResult result = this.colorDialog1.ShowDialog();
      if (result == System.Windows.Forms.DialogResult.OK) {
        ToolTipBackground = this.colorDialog1.Color;
      }
    }

    private void menuTooltipForeground_Click(object sender, EventArgs e) {
      System.Windows.Forms.DialogResult result = this.colorDialog1.ShowDialog();
      if (result == System.Windows.Forms.DialogResult.OK) {
        ToolTipForeground = this.colorDialog1.Color;
      }
    }

    private void menuTooltipDisplayTimeValue_Validated(object sender, EventArgs e) {
      int value = 0;
      bool success = Util.TryParse(this.menuTooltipDisplayTimeValue.Text, out value);
      if (success) {
      }
    }

    private void menuTooltipDelayValue_Validated(object sender, EventArgs e) {
    }
    #endregion

    // Training of the neural network is done in the background so that the user interface is not blocked
    private void backgroundWorker2D_DoWork(object sender, DoWorkEventArgs e) {
      // Flags are cleared before each run so that a stop from the previous run does not end this
      // one at once.
      stopTraining2D = false;
      this.NeuralApproximator.BreakTraining = false;
      StopWatch1 stopWatch = new StopWatch1();
      BackgroundWorker worker = sender as BackgroundWorker;
      stopWatch.Start();
      TrainNetwork(trainingData2D, verificationData2D);
      stopWatch.Stop();
    }
    /// <summary>
    /// BackgroundWorker raises this on the thread that started it, here the UI thread, so plots and
    /// text boxes can be updated. An exception from DoWork arrives in e.Error, and all three
    /// outcomes restore the same buttons.
    /// </summary>
    private void backgroundWorker2D_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {

      this.btnGenerateOptData2D.Enabled = true;
      btReset2D.Enabled = true;
      btSaveANN2D.Enabled = true;
      btLoadANN2D.Enabled = true;
      if (e.Cancelled) {
        this.btStart2D.Visible = true;
        this.btStop2D.Visible = false;
      } else if (e.Error != null) {
        this.btStart2D.Visible = true;
        this.btStop2D.Visible = false;
        // A failed training has no results to show; its message goes to the error line.
        tbEquationError2D.Text = "ERROR: " + e.Error.Message;
        this.btnShowDefault.Enabled = true;
        return;
      } else {
        this.btStart2D.Visible = true;
        this.btStop2D.Visible = false;
      }
      // The plots must be built before ShowPlot, on the plotter created in btStart2D_Click.
      this.PrepareApproximationPolts();
      this.btnShowApprox.Enabled = true;
      this.WriteErrors2D();
      this.btnShowApprox.Enabled = true;
      this.btnShowDefault.Enabled = true;
      this.ShowPlot();
    }


  }
}
