using System;
using System.Drawing;

using LORROTEC.Lib;
using LORROTEC.Num;
using LORROTEC.Gr;
using LORROTEC.Gr3d;
using LORROTEC.Neural;

#pragma warning disable 162

namespace LORROTEC.Gr3d
  {
  // Demo / test routines for 3d graphic

  public class TestVtkGraphic : TestVtkGraphicBase
    {

    public static new void RunBase()
      {
      }


    /// <summary>
    /// Plots the exact function sin(x)+sin(y) over [-3,3]x[-3,3], samples it on a numXTrainPoints x
    /// numYTrainPoint grid, trains a network on those samples and plots the network surface, its
    /// contours and vertical error lines.
    /// </summary>
    public static void ExampleNeuralRaltaren(int numXTrainPoints, int numYTrainPoint)
      {

      // definicija funkcije "cutter"
      int NumXSteps = 30;
      int NumYSteps = 30;
      double minX = -3.0;
      double maxX = 3.0;
      double minY = -3.0;
      double maxY = 3.0;
      string[] Vars = new string[] { "x", "y" };
      string Function = "sin(x)+sin(y)";
      // The cutter and idealFunction are built from the same script, so they give the same values;
      // both are kept because later plots and the error function take them separately.
      IScalarFunction ScalarCutter = Func2dFromScalarScript.CreateScalarFunction(Vars, Function);
      Func2dFromScalarFunction cutter = new Func2dFromScalarFunction(ScalarCutter);

      // definicija funkcije "idealFunction"
      IScalarFunction ScalarIdealFunction = Func2dFromScalarScript.CreateScalarFunction(Vars, Function);
      Func2dFromScalarFunction idealFunction = new Func2dFromScalarFunction(ScalarIdealFunction);

      BoundingBox2d bounds = new BoundingBox2d(minX, maxX, minY, maxY);

      VtkPlotter plotter = new VtkPlotter();
      plotter.WindowSizeX = 1000;
      plotter.WindowSizeY = 800;
      plotter.DecorationHandler.CubeAxesFlyMode = VtkFlyMode.CLOSEST;
      plotter.DecorationHandler.CubeAxesXLabel = "X LABEL";
      plotter.DecorationHandler.CubeAxesYLabel = "Y LABEL";
      plotter.DecorationHandler.CubeAxesZLabel = "Z LABEL";

      // Definicija idealne (točne) funkcije.
      VtkSurfacePlot computedLn = new VtkSurfacePlot(plotter);
      computedLn.OutputLevel = +1;
      computedLn.SetSurfaceDefinition(cutter);
      computedLn.SetBoundsParameters(bounds);
      computedLn.NumX = NumXSteps;
      computedLn.NumY = NumYSteps;
      computedLn.LinesVisible = true;
      computedLn.SurfacesVisible = false;
      computedLn.SurfaceColorIsScaled = false;
      computedLn.LineColorIsScaled = false;
      computedLn.PointColor = Color.Green;
      computedLn.LineColor = Color.Green;
      computedLn.SurfaceColorOpacity = 0.8;
      computedLn.LineColorOpacity = 1.0;
      computedLn.LineWidth = 1.0;
      computedLn.CreateAndShow();



      // Tukaj se definiralo točke po katerih bomo rekonstruirali funkcijo, ki hoče biti aproksimirana.
      SampledDataSet trainingData = new SampledDataSet();

      // 30 x 30 = 900 mesh points; this count must match the mesh size set through NumX and NumY
      // above, or GetValue(i) would run past the mesh.
      int NumTrainPoints = NumXSteps * NumYSteps;
      StructuredMesh2d3d trainingMesh = new StructuredMesh2d3d();
      // The new mesh is discarded at once; trainingMesh refers to the plot's own mesh, as filled
      // by CreateAndShow.
      trainingMesh = computedLn.Mesh;

      // Pretvoriti točke v "SampledDataSet" format.
      for (int i = 0; i < NumTrainPoints; i++)
        {
        vec3 tempVec = new vec3();
        IVector inputVector = new Vector(2);
        IVector outputVector = new Vector(1);

        tempVec = trainingMesh.GetValue(i);

        inputVector[0] = tempVec[0];
        inputVector[1] = tempVec[1];
        outputVector[0] = tempVec[2];

        trainingData.AddElement(new SampledDataElement(inputVector, outputVector));
        }



      // This is the same plot object, not a copy, so the settings below overwrite the green grid
      // settings and CreateAndShow rebuilds its mesh at the training resolution.
      VtkSurfacePlot computedCutter = computedLn;

      computedCutter.OutputLevel = +1;
      computedCutter.SetSurfaceDefinition(idealFunction);
      computedCutter.NumX = numXTrainPoints;
      computedCutter.NumY = numYTrainPoint;
      computedCutter.SurfaceColor = Color.Blue;
      computedCutter.SurfacesVisible = false;
      computedCutter.LinesVisible = false;
      computedCutter.PointsVisible = true;
      computedCutter.SurfaceColorOpacity = 0.5;
      computedCutter.LineColorOpacity = 0.5;
      computedCutter.PointColorOpacity = 1.0;
      computedCutter.PointColor = Color.Violet;
      computedCutter.PointSize = 6;
      computedCutter.CreateAndShow();


      // Definiranje training seta, inputs (trainingInput) and outputs (trainingOutput).
      SampledDataSet trainingSet = new SampledDataSet();
      // Must equal NumX * NumY of computedCutter so that every training grid point is read exactly
      // once.
      int NumPointsinMeshCutter = numXTrainPoints * numYTrainPoint;

      StructuredMesh2d3d trainingMeshCutter = new StructuredMesh2d3d();
      trainingMeshCutter = computedCutter.Mesh;
      for (int i = 0; i < NumPointsinMeshCutter; i++)
        {
        vec3 tempVec = new vec3();
        IVector inputVector = new Vector(2);
        IVector outputVector = new Vector(1);

        tempVec = trainingMeshCutter.GetValue(i);

        inputVector[0] = tempVec[0];
        inputVector[1] = tempVec[1];
        outputVector[0] = tempVec[2];

        trainingSet.AddElement(new SampledDataElement(inputVector, outputVector));
        }



      // Training network.
      int inputLen = trainingSet.InputLength;
      int outputLen = trainingSet.OutputLength;

      // 0 ---> NeuralApproximatorNeuron
      INeuralApproximator ne0 = new NeuralApproximatorNeuron();
      // The approximator created on the previous line is replaced; nnType 1 selects the
      // NeuronDotNet network inside Example3D.
      ne0 = NeuralNetworks.Example3D(inputLen, outputLen, ref trainingSet, 1);

      // Definiranje ApproximatorFunction.
      Func2dFromApproximator networkFunction = new Func2dFromApproximator(ne0);

      // Definiranje ValueFunction-a
      ExampleValueFunctionDiff3D valueFunction = new ExampleValueFunctionDiff3D(cutter, networkFunction);

      // Definiranje plota, ki ga bomo tudi dejansko izrisal.
      VtkSurfacePlot compare = new VtkSurfacePlot(plotter);

      compare.OutputLevel = +1;
      compare.SetBoundsParameters(bounds);
      compare.SetSurfaceDefinition(networkFunction);
      compare.ValueFunctionOfCoordinates = valueFunction;
      compare.NumX = NumXSteps;
      compare.NumY = NumYSteps;
      compare.SurfacesVisible = true;
      compare.LinesVisible = false;
      compare.PointsVisible = false;
      compare.SurfaceColor = Color.Red;
      compare.PointColor = Color.Red;
      compare.SurfaceColorIsScaled = true;
      compare.SurfaceColorScale = CreateGreenRedYellow(0.0, 1.0);
      compare.SurfaceColorOpacity = 0.7;
      compare.CreateAndShow();


      // Mesh of the training points (numXTrainPoints x numYTrainPoint); the error lines below are
      // drawn at points of trainingMesh (30 x 30).
      StructuredMesh2d3d Mesh2Cutter = new StructuredMesh2d3d();
      Mesh2Cutter = computedCutter.Mesh;

      computedCutter.LineColor = new color(1, 0, 0);
      computedCutter.LineWidth = 4;
      computedCutter.PointColor = new color(1, 1, 0);
      computedCutter.PointSize = 6;

      int num = 50;
      // Spreads 50 markers evenly over the 900 fine-grid points: 900 / 51 = 17.6, truncated to 17,
      // giving indices 17, 34, ..., 850.
      int step = Convert.ToInt32(Math.Truncate(NumTrainPoints / (double)(num + 1)));

      int meshIndex = step;

      for (int counter1 = 0; counter1 < num; counter1++)
        {
        vec3 vecFromMesh1 = new vec3();
        vecFromMesh1 = trainingMesh.GetValue(meshIndex);

        vec3 vecFromNetwork = new vec3();
        vecFromNetwork.Z = networkFunction.Value(new Vector2d(vecFromMesh1.X, vecFromMesh1.Y));


        computedCutter.AddPoint(vecFromMesh1.X, vecFromMesh1.Y, vecFromMesh1.Z);
        // Both points share the x and y of the fine mesh; the second takes the network's height
        // there, and the line drawn next joins the two, so its length is the network's error.
        computedCutter.AddPoint(vecFromMesh1.X, vecFromMesh1.Y, vecFromNetwork.Z);

        computedCutter.AddLine(vecFromMesh1.X, vecFromMesh1.Y, vecFromMesh1.Z, vecFromMesh1.X, vecFromMesh1.Y, vecFromNetwork.Z);

        meshIndex += step;
        }

      computedCutter.CreateCustomPlot();


      VtkContourPlot computedContours = new VtkContourPlot(plotter);


      computedContours.OutputLevel = +1;

      // S tem setamo, kaj naj bo surface definition in kaj naj bodo bounds.
      computedContours.SetSurfaceDefinition(networkFunction);
      computedContours.SetBoundsParameters(bounds);
      computedContours.NumX = NumXSteps;
      computedContours.NumY = NumYSteps;
      computedContours.NumContours = 20;
      computedContours.LinesVisible = true;
      computedContours.SurfacesVisible = false;
      computedContours.PointsVisible = false;
      computedContours.PointSize = 4.0;
      computedContours.LineWidth = 1.5;
      // True --> Barva je odvisna od vrednosti na surface definicije (pregloboka ploha)
      computedContours.SurfaceColorIsScaled = true;
      // Take barve se uporabi za barvanje cele plohe.
      computedContours.SurfaceColorScale = ColorScaleBase.CreateBlueRedYellow(0.0, 1.0);
      computedContours.LineColorIsScaled = false;

      // Kateripkoli nacine kreerimo plot ne bodo odvisni od vrednosti (0-1) na Z os
      // tako da bodo ne glede na to zmeraj prikazani.
      computedContours.CreateAndShow();

      // Shown again after the contour plot so the comparison surface is rendered together with it.
      compare.CreateAndShow();

      // Opens the window for the shared plotter; the custom points and lines were added with
      // CreateCustomPlot above.
      computedCutter.ShowPlot();

      }






    } // TestVtkGraphic



  } // LORROTEC.Gr3d
