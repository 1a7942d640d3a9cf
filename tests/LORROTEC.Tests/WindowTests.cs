/*
 * Drives the program's windows as a user would, without a message loop of their own. Each test
 * shows a form, reaches its private controls by reflection, clicks buttons and processes pending
 * messages. It then reads back text, colours, grid cells and chart curves. Background training in
 * the 2D control is awaited by pumping messages under a Windows Forms synchronization context
 * until the worker finishes. The parametric demo tests share one trained network, built lazily on
 * first use in a temporary folder, and modal dialogs are closed by timers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using LORROTEC.Gr3d;
using LORROTEC.Neural;
using LORROTEC.Neural.Forms;
using LORROTEC.Neural.Forms.Old;
using LORROTEC.Neural.NetApp;
using LORROTEC.Num;
using Xunit;
using ZedGraph;

namespace LORROTEC.Tests
{

  /// <summary>The jobs of the windows of 008 (run under xvfb-run).</summary>
  public class WindowTests
  {

    #region Helpers

    /// <summary>The field of a window's control (or any field) by name.</summary>
    internal static T Get<T>(object o, string name)
    {
      // GetField on a type does not return private fields declared in its base types, so the
      // search walks up the hierarchy until some type declares the name.
      for (Type t = o.GetType(); t != null; t = t.BaseType)
      {
        FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (f != null)
          return (T)f.GetValue(o);
      }
      // No class in the chain declares a field of this name.
      throw new MissingFieldException(o.GetType().Name, name);
    }

    internal static void Click(object window, string button)
    {
      // PerformClick runs the click handler on this thread; DoEvents then handles any messages it
      // posted.
      Get<Button>(window, button).PerformClick();
      Application.DoEvents();
    }

    /// <summary>Processes window messages until done() holds.</summary>
    internal static void Pump(Func<bool> done, int timeoutMs = 60000)
    {
      Stopwatch watch = Stopwatch.StartNew();
      while (!done())
      {
        // The assertion fails the test once the timeout passes, instead of waiting forever on a
        // condition that never holds.
        Assert.True(watch.ElapsedMilliseconds < timeoutMs, "Timed out.");
        Application.DoEvents();
        // The short sleep keeps the loop from spinning while a worker thread does its job.
        Thread.Sleep(10);
      }
    }

    /// <summary>Runs action, during which a modal window shows; a timer closes it each time it shows. Returns how
    /// many times it showed.</summary>
    internal static int ClosingDialog(Form dialog, Action action)
    {
      int shown = 0;
      using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
      {
        // A tick that finds the dialog visible counts one showing and closes it, which ends its
        // modal loop and lets action go on.
        timer.Tick += (s, e) => { if (dialog.Visible) { ++shown; dialog.Close(); } };
        timer.Start();
        action();
      }
      return shown;
    }

    /// <summary>Raises a key-up event on the window, as the keyboard does.</summary>
    internal static void KeyUp(Control window, Keys keys)
    {
      // OnKeyUp is protected, so it is invoked by reflection; it raises the window's KeyUp event
      // as a key message would.
      typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { new KeyEventArgs(keys) });
    }

    private static FormNeural1DOld Form1D(int maxEpoch = 300)
    {
      FormNeural1DOld form = new FormNeural1DOld();
      form.Show();
      // With bundles of 100, the default 300 epochs give three bundles.
      Get<NumericUpDown>(form, "numMaxEpoch").Value = maxEpoch;
      Get<NumericUpDown>(form, "numEpochBundle").Value = 100;
      return form;
    }

    private static CurveList Curves1D(FormNeural1DOld form)
    {
      return Get<ZedGraphControl>(form, "functionGraph").GraphPane.CurveList;
    }

    #endregion

    #region FormNeural1DOld

    [Fact]
    public void Form1DGenerateDataDrawsFunctionAndTrainingPoints()
    {
      using (FormNeural1DOld form = Form1D())
      {
        Get<ComboBox>(form, "cbEquation").SelectedIndex = 2;   // Sin(3*x)
        Click(form, "btnGenerateOptData");
        CurveList curves = Curves1D(form);
        Assert.Equal(2, curves.Count);
        // The function curve starts at x = -5, so its first value is Sin(-15).
        Assert.Equal(Math.Sin(3 * -5.0), curves[0].Points[0].Y, 6);
        Assert.Equal(1001, curves[0].Points.Count);
        // Training point positions are rounded to 6 decimals so tiny floating errors do not fail
        // the comparison.
        Assert.Equal(new[] { -5.0, 0.0, 5.0 }, Enumerable.Range(0, 3).Select(i => Math.Round(curves[1].Points[i].X, 6)));
        Assert.True(Get<Button>(form, "btStart").Enabled);
      }
    }

    [Fact]
    public void Form1DStartTrainsAndShowsErrorsAndFittedCurve()
    {
      using (FormNeural1DOld form = Form1D())
      {
        Click(form, "btnGenerateOptData");
        Click(form, "btStart");
        CurveList curves = Curves1D(form);
        // After training, the curves are the function, the training points and the fit, which is
        // the third curve, drawn in DarkOrchid.
        Assert.Equal(3, curves.Count);
        Assert.Equal(Color.DarkOrchid, curves[2].Color);
        Assert.Equal(1001, curves[2].Points.Count);
        foreach (string box in new[] { "tbMaxTrainError", "tbAvgTrainError", "tbMaxError", "tbAverageError" })
        {
          TextBox tb = Get<TextBox>(form, box);
          Assert.True(double.Parse(tb.Text) >= 0, box);
          // Each error box must hold a non-negative number coloured either red or green.
          Assert.True(tb.ForeColor == Color.Red || tb.ForeColor == Color.Green, box);
        }
      }
    }

    [Fact]
    public void Form1DMultipleRunsDrawOneCurveEachAndResetRemovesThem()
    {
      using (FormNeural1DOld form = Form1D(100))
      {
        // Two threads give two fitted curves, one per run, each with the shorter 100-epoch
        // training set above.
        Get<CheckBox>(form, "cbMultipleThread").Checked = true;
        Get<NumericUpDown>(form, "numThreads").Value = 2;
        Click(form, "btnGenerateOptData");
        Click(form, "btStart");
        Assert.Equal(2, Curves1D(form).Count(c => c.Color == Color.DarkOrchid));
        Assert.NotEqual("", Get<TextBox>(form, "tbMaxMinTrainError").Text);

        Click(form, "btnReset");
        // Reset keeps the function and training-point curves and removes only the fitted ones.
        Assert.Equal(2, Curves1D(form).Count);
        Assert.DoesNotContain(Curves1D(form), c => c.Color == Color.DarkOrchid);
      }
    }

    [Fact]
    public void Form1DFormulaWithMistakeTurnsBoxOrange()
    {
      using (FormNeural1DOld form = Form1D())
      {
        Get<CheckBox>(form, "cbSelfMade").Checked = true;
        TextBox formula = Get<TextBox>(form, "tbSelfMadeEquation");
        // Generating with this formula must fail at compilation, leaving no curves and no way to
        // start training.
        formula.Text = "x*+";
        Click(form, "btnGenerateOptData");
        Assert.Equal(Color.Orange, formula.BackColor);
        Assert.StartsWith("ERROR: ", Get<TextBox>(form, "tbEquationError").Text);
        Assert.Empty(Curves1D(form));
        Assert.False(Get<Button>(form, "btStart").Enabled);
      }
    }

    #endregion

    #region NeuralControl2D (in NeuralDemo, as the program shows it)

    /// <summary>Opens the window, with a short training (or the window's own if maxEpoch is 0), and runs job in it;
    /// the worker's completion comes back to this thread through the Windows Forms context, as under Application.Run.</summary>
    internal static void With2D(Action<NeuralControl2D> job, int maxEpoch = 200)
    {
      // BackgroundWorker raises its progress and completion events through the synchronization
      // context current when the work starts. Installing a Windows Forms context here brings those
      // events back to this thread, where Pump's DoEvents runs them. The previous context is
      // restored in finally.
      SynchronizationContext saved = SynchronizationContext.Current;
      SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
      try
      {
        using (NeuralDemo window = new NeuralDemo())
        {
          window.Show();
          NeuralControl2D control = window.Control2D;
          if (maxEpoch > 0)
          {
            Get<NumericUpDown>(control, "numMaxEpoch2D").Value = maxEpoch;
            // Bundles of 50 over 200 epochs give four bundles, which the convergence chart later
            // shows as four points.
            Get<NumericUpDown>(control, "numEpochBundle2D").Value = 50;
          }
          job(control);
        }
      }
      finally
      {
        SynchronizationContext.SetSynchronizationContext(saved);
      }
    }

    internal static void Train2D(NeuralControl2D control)
    {
      Click(control, "btnGenerateOptData2D");
      Click(control, "btStart2D");
      // Training has ended when the worker is idle and Start is visible again in place of Stop.
      Pump(() => !control.backgroundWorker2D.IsBusy && Get<Button>(control, "btStart2D").Visible);
    }

    private static SampledDataSet TrainingData2D(NeuralControl2D control)
    {
      return Get<SampledDataSet>(control, "trainingData2D");
    }

    [Fact]
    public void Control2DGenerateDataForFormulaFromList()
    {
      With2D(control =>
      {
        Get<ComboBox>(control, "cbEquation2D").SelectedIndex = 2;   // sin(x)+sin(y)
        Click(control, "btnGenerateOptData2D");
        SampledDataSet data = TrainingData2D(control);
        // The default sampling gives 25 points; sample 7 must carry sin x + sin y of its own
        // inputs.
        Assert.Equal(25, data.Length);
        IVector x = data.GetInputParameters(7);
        Assert.Equal(Math.Sin(x[0]) + Math.Sin(x[1]), data.GetOutputValues(7)[0], 10);
        Assert.True(Get<Button>(control, "btStart2D").Enabled && Get<Button>(control, "btnShowDefault").Enabled);
        Assert.Equal("", Get<TextBox>(control, "tbEquationError2D").Text);
      });
    }

    [Fact]
    public void Control2DGenerateDataForFormulaTypedByHand()
    {
      With2D(control =>
      {
        Get<CheckBox>(control, "cbSelfMade2D").Checked = true;
        Get<TextBox>(control, "tbSelfMadeEquation2D").Text = "x*y - 2";
        // 15 = 3 × 5: one axis now has 3 samples, so the other keeps 5, as in the default 5 × 5 =
        // 25.
        Get<NumericUpDown>(control, "numSamplesX2D").Value = 3;
        Click(control, "btnGenerateOptData2D");
        SampledDataSet data = TrainingData2D(control);
        Assert.Equal(15, data.Length);
        IVector x = data.GetInputParameters(4);
        Assert.Equal(x[0] * x[1] - 2, data.GetOutputValues(4)[0], 10);
        Assert.True(Get<Button>(control, "btStart2D").Enabled);
      });
    }

    [Fact]
    public void Control2DShowDataPlotsFunctionAndTrainingPoints()
    {
      With2D(control =>
      {
        Click(control, "btnGenerateOptData2D");   // (x*x)+(y*y) on [-1, 1] x [-1, 1]
        string printed = AppTests.Capture(() => Click(control, "btnShowDefault"));
        Assert.Contains("VtkSurfacePlot: 10000 points", printed);
        // x*x + y*y ranges from 0 at the origin to 1 + 1 = 2 at the corners, which the
        // training-point surface reports as its z range.
        Assert.Contains("VtkSurfacePlot: 25 points, z in [0, 2]", printed);
      });
    }

    [Fact]
    public void Control2DTrainsInBackgroundWithProgressAndShowsErrors()
    {
      With2D(control =>
      {
        Click(control, "btnGenerateOptData2D");
        AppTests.Capture(() =>
        {
          // The click only launches the worker, so the checks below hold right after it.
          Click(control, "btStart2D");
          // The window goes on answering while the worker trains.
          Assert.True(control.backgroundWorker2D.IsBusy);
          Assert.True(Get<Button>(control, "btStop2D").Visible);
          Assert.False(Get<Button>(control, "btnGenerateOptData2D").Enabled);
          Pump(() => !control.backgroundWorker2D.IsBusy && Get<Button>(control, "btStart2D").Visible);
        });
        // Full progress and the 200 configured epochs show that training ran to its limit.
        Assert.Equal(100, Get<ProgressBar>(control, "progressBar1").Value);
        Assert.True(control.NeuralApproximator.NetworkTrained);
        Assert.Equal(200, control.NeuralApproximator.EpochCount);
        foreach (string box in new[] { "tbMaxTrainError2D", "tbRmsTrainError2D", "tbMaxVerError2D", "tbRmsVerError2D" })
          Assert.True(double.Parse(Get<TextBox>(control, box).Text) >= 0, box);
        // Four points, one per bundle of 50 epochs.
        Assert.Equal(4, Get<ZedGraphControl>(control, "errorConvergence2D").GraphPane.CurveList.Single().Points.Count);
        Assert.True(Get<Button>(control, "btnShowApprox").Enabled);
      });
    }

    [Fact]
    public void Control2DStopEndsTraining()
    {
      With2D(control =>
      {
        Button stop = Get<Button>(control, "btStop2D");
        // Stop must lie inside groupBox4's client area.
        Assert.True(Get<GroupBox>(control, "groupBox4").ClientRectangle.Contains(stop.Bounds));
        Click(control, "btnGenerateOptData2D");
        AppTests.Capture(() =>
        {
          Click(control, "btStart2D");
          Pump(() => control.NeuralApproximator.EpochCount > 0);
          stop.PerformClick();
          Pump(() => !control.backgroundWorker2D.IsBusy && Get<Button>(control, "btStart2D").Visible);
        });
        // The epoch limit of 1000000 passed below means only Stop can have ended the run this
        // early.
        Assert.InRange(control.NeuralApproximator.EpochCount, 1, 999999);
        Assert.False(stop.Visible);
      }, 1000000);
    }

    [Fact]
    public void Control2DStopAfterASettingChangedDuringTrainingEndsItAndShowsResults()
    {
      With2D(control =>
      {
        Get<NumericUpDown>(control, "numRMS2D").Value = 0;   // training ends only at Stop
        Click(control, "btnGenerateOptData2D");
        AppTests.Capture(() =>
        {
          Click(control, "btStart2D");
          Pump(() => control.NeuralApproximator.EpochCount > 0);
          // Changing a setting while the worker trains must not keep Stop from ending the run and
          // showing results.
          Get<NumericUpDown>(control, "numLearningRate2D").Value = 0.2m;
          Click(control, "btStop2D");
          Pump(() => !control.backgroundWorker2D.IsBusy && Get<Button>(control, "btStart2D").Visible, 20000);
        });
        Assert.InRange(control.NeuralApproximator.EpochCount, 1, 999999);
        Assert.NotEqual("", Get<TextBox>(control, "tbMaxTrainError2D").Text);
      }, 1000000);
    }

    [Fact]
    public void Control2DSetsProgressOnTheWindowThread()
    {
      // With this static flag set, touching a control from another thread throws, so the test
      // fails if progress is set from the worker; finally turns the flag off again.
      Control.CheckForIllegalCrossThreadCalls = true;
      try
      {
        With2D(control =>
        {
          AppTests.Capture(() => Train2D(control));
          Assert.Equal(200, control.NeuralApproximator.EpochCount);
          Assert.Equal(100, Get<ProgressBar>(control, "progressBar1").Value);
        });
      }
      finally
      {
        Control.CheckForIllegalCrossThreadCalls = false;
      }
    }

    [Fact]
    public void Control2DShowResultsPlotsApproximation()
    {
      With2D(control =>
      {
        AppTests.Capture(() => Train2D(control));
        string printed = AppTests.Capture(() => Click(control, "btnShowApprox"));
        // Three surfaces are plotted, one of them over the 25 training points.
        Assert.Equal(3, Regex.Matches(printed, "VtkSurfacePlot: ").Count);
        Assert.Contains("VtkSurfacePlot: 25 points", printed);
        // The error legend spans the range of the surface's colour scale.
        VtkDecorationHandler legend = Get<VtkPlotter>(control, "plotter2D").DecorationHandler;
        Assert.Equal(new[] { 0.0, 1.0 }, new[] { legend.LookUpTableMinRange, legend.LookUpTableMaxRange });
      });
    }

    [Fact]
    public void Control2DErrorChoicesDrawTheirCurves()
    {
      With2D(control =>
      {
        AppTests.Capture(() => Train2D(control));
        INeuralApproximator approximator = control.NeuralApproximator;
        // Each radio button is paired with the error list whose first components its curve must
        // show.
        var choices = new (string, List<IVector>)[] {
          ("rbRmsTrainError2D", approximator.ConvergenceErrorsTrainingRmsList),
          ("rbMaxVerError2D", approximator.ConvergenceErrorsVerificationMaxList),
          ("rbRmsVerError2D", approximator.ConvergenceErrorsVerificationRmsList),
          ("rbMaxTrainError2D", approximator.ConvergenceErrorsTrainingMaxList) };
        foreach ((string button, List<IVector> errors) in choices)
        {
          // Checking a button redraws the chart at once, so the single curve is compared
          // immediately.
          Get<RadioButton>(control, button).Checked = true;
          CurveItem curve = Get<ZedGraphControl>(control, "errorConvergence2D").GraphPane.CurveList.Single();
          Assert.Equal(errors.Select(e => e[0]), Enumerable.Range(0, curve.Points.Count).Select(i => curve.Points[i].Y));
          Assert.NotEqual("", Get<TextBox>(control, "tbRmsVerError2D").Text);
        }
      });
    }

    [Fact]
    public void Control2DResetClearsDataAndResults()
    {
      With2D(control =>
      {
        AppTests.Capture(() => Train2D(control));
        Click(control, "btReset2D");
        Assert.Equal(0, TrainingData2D(control).Length);
        Assert.False(Get<Button>(control, "btStart2D").Enabled || Get<Button>(control, "btnShowDefault").Enabled
          || Get<Button>(control, "btnShowApprox").Enabled);
        Assert.Equal(0, Get<ProgressBar>(control, "progressBar1").Value);
        Assert.Equal("", Get<TextBox>(control, "tbMaxTrainError2D").Text);
        Assert.Empty(Get<ZedGraphControl>(control, "errorConvergence2D").GraphPane.CurveList);
      });
    }

    [Fact]
    public void Control2DFormulaWithMistakeShowsCompilerMessageOnly()
    {
      With2D(control =>
      {
        Get<CheckBox>(control, "cbSelfMade2D").Checked = true;
        // The formula does not compile, so only the error text changes and no data is generated.
        Get<TextBox>(control, "tbSelfMadeEquation2D").Text = "x*+y)";
        Click(control, "btnGenerateOptData2D");
        Assert.StartsWith("ERROR: ", Get<TextBox>(control, "tbEquationError2D").Text);
        Assert.Equal(0, TrainingData2D(control).Length);
        Assert.False(Get<Button>(control, "btStart2D").Enabled || Get<Button>(control, "btnShowDefault").Enabled);
      });
    }

    #endregion

    #region NeuralParametricDemoOldCopy

    /// <summary>
    /// Lazy builds the folder once, on first use, and every demo test then reads the same network.
    /// </summary>
    private static readonly Lazy<string> _networkDirectory = new Lazy<string>(MakeNetworkDirectory);

    /// <summary>A folder with a trained network of z1 = x + y, z2 = x y (x in [0, 1], y in [0, 2]) and its data
    /// definition, saved as the parametric demo reads them.</summary>
    internal static string NetworkDirectory
    {
      get { return _networkDirectory.Value; }
    }

    private static IVector V(params double[] components)
    {
      IVector v = new Vector(components.Length);
      for (int i = 0; i < components.Length; ++i)
        v[i] = components[i];
      return v;
    }

    private static string MakeNetworkDirectory()
    {
      // The folder name is fixed, so any folder left from an earlier run is removed first.
      string dir = Path.Combine(Path.GetTempPath(), "lorrotec-window-tests");
      if (Directory.Exists(dir))
        Directory.Delete(dir, true);
      Directory.CreateDirectory(dir);
      SampledDataSet training = new SampledDataSet(2, 2), verification = new SampledDataSet(2, 2);
      // A 5 × 5 grid with x = i/4 in [0, 1] and y = j/2 in [0, 2]. The four points with both i and
      // j odd (i, j in {1, 3}) go to verification and the other 21 to training.
      for (int i = 0; i < 5; ++i)
        for (int j = 0; j < 5; ++j)
        {
          double x = i / 4.0, y = j / 2.0;
          (i % 2 == 1 && j % 2 == 1 ? verification : training).AddElement(
            new SampledDataElement(V(x, y), V(x + y, x * y)));
        }
      new NeuralNetworks { HiddenNeuron1L = 5, HiddenNeuron2L = 0, MaxEpoch = 300, EpochBundle = 100, RMS = 0.001,
        LearningRate = 0.3, Momentum = 0.6, InputSafetyFactor = 1.3, OutputSafetyFactor = 1.3 };
      // The trained approximator is saved under the file name the demo reads, with the console
      // output of training captured.
      AppTests.Capture(() => NeuralApproximatorBaseExt.SaveJson(NeuralNetworks.TrainNetwork(training, verification),
        Path.Combine(dir, "neuralnetwork.json")));

      InputOutputDataDefiniton definition = new InputOutputDataDefiniton();
      // The demo tests rely on these limits and defaults: 1.5 is out of range for x, and reset
      // restores 0.5 and 1.
      definition.AddInputElement(new InputElementDefinition("x") { Title = "Input x", MinimalValue = 0, MaximalValue = 1,
        DefaultValue = 0.5, DefaultValueDefined = true }, false);
      definition.AddInputElement(new InputElementDefinition("y") { Title = "Input y", MinimalValue = 0, MaximalValue = 2,
        DefaultValue = 1, DefaultValueDefined = true }, false);
      definition.AddOutputElement(new OutputElementDefinition { Name = "sum", Title = "x + y" }, false);
      definition.AddOutputElement(new OutputElementDefinition { Name = "product", Title = "x y" }, false);
      InputOutputDataDefiniton.SaveJson(definition, Path.Combine(dir, "neuraldatadefinition.json"));
      return dir;
    }

    private static void WithDemo(Action<NeuralParametricDemoOldCopy> job)
    {
      using (NeuralParametricDemoOldCopy demo = new NeuralParametricDemoOldCopy(NetworkDirectory))
      {
        demo.Show();
        // Messages from showing the window are processed before job touches its controls.
        Application.DoEvents();
        job(demo);
      }
    }

    private static DataGridViewRowCollection Rows(NeuralParametricDemoOldCopy demo, string grid)
    {
      return Get<DataGridView>(demo, grid).Rows;
    }

    [Fact]
    public void DemoPredictsWithTheNetwork()
    {
      WithDemo(demo =>
      {
        // Column 2 holds the input values, set as strings in the current culture's format.
        Rows(demo, "dGridInputParam")[0].Cells[2].Value = 0.25.ToString();
        Rows(demo, "dGridInputParam")[1].Cells[2].Value = 1.5.ToString();
        Click(demo, "btnPredict");
        IVector output = new Vector(2);
        // The expected outputs come from the demo's own approximator at the same inputs, and the
        // grid must show them rounded to 4 decimals.
        Get<INeuralApproximator>(demo, "approximator").CalculateOutput(V(0.25, 1.5), ref output);
        for (int i = 0; i < 2; ++i)
          Assert.Equal(Math.Round(output[i], 4).ToString(), Rows(demo, "dGridOutputValues")[i].Cells[2].Value);
        // Precision 0 rounds both sides to whole numbers, so the network's output only has to
        // round to the same integer as 0.25 + 1.5 = 1.75: a loose check that it learned x + y.
        Assert.Equal(1.75, output[0], 0);
        Assert.Equal("ANN prediction done!", Get<TextBox>(demo, "tbInfoLine").Text);
      });
    }

    [Fact]
    public void DemoResetToDefaultRestoresDefaultInputs()
    {
      WithDemo(demo =>
      {
        Rows(demo, "dGridInputParam")[1].Cells[2].Value = 0.1.ToString();
        Click(demo, "btnPredict");
        Click(demo, "btnResttDefault");
        // Reset restores the defaults from the data definition and sets every output to 0.
        Assert.Equal(new[] { 0.5.ToString(), 1.0.ToString() }, Rows(demo, "dGridInputParam").Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
        Assert.All(Rows(demo, "dGridOutputValues").Cast<DataGridViewRow>(), r => Assert.Equal(0.0.ToString(), r.Cells[2].Value));
      });
    }

    [Fact]
    public void DemoWarnsOfInputOutOfRange()
    {
      WithDemo(demo =>
      {
        DataGridViewCell cell = Rows(demo, "dGridInputParam")[0].Cells[2];
        // x is limited to [0, 1], so 1.5 turns the cell red, and a value in range turns it white
        // again.
        cell.Value = 1.5.ToString();
        Assert.Equal(Color.Red, cell.Style.BackColor);
        Assert.Equal("Value for parameter (x) out of range!", Get<TextBox>(demo, "tbInfoLine").Text);
        cell.Value = 0.5.ToString();
        Assert.Equal(Color.White, cell.Style.BackColor);
      });
    }

    [Fact]
    public void DemoParametricSweepsAndPaging()
    {
      WithDemo(demo =>
      {
        Get<TabControl>(demo, "tabControl").SelectedTab = Get<TabPage>(demo, "tpParmTestRand");
        GraphPane pane = Get<ZedGraphControl>(demo, "ParmTestFGraphRand").GraphPane;
        Click(demo, "btnParmTestStartRand");
        // Two outputs times two inputs give four panes, paged in the order sum (x), sum (y),
        // product (x), product (y).
        Assert.Equal(4, Get<List<GraphPane>>(demo, "parmTestGraphPane").Count);
        Assert.Equal("sum (x)", pane.Title.Text);
        Assert.Equal(5, pane.CurveList.Count);
        // The 50th point of the first curve lies at x's upper limit, 1.
        Assert.Equal(50, pane.CurveList[0].Points.Count);
        Assert.Equal(1.0, pane.CurveList[0].Points[49].X, 10);

        Click(demo, "btnParmTestFwdRand");
        Assert.Equal("sum (y)", pane.Title.Text);
        Click(demo, "btnParmTestFwdEndRand");
        Assert.Equal("product (y)", pane.Title.Text);
        // Forward is disabled on the last pane and Back on the first.
        Assert.False(Get<Button>(demo, "btnParmTestFwdRand").Enabled);
        Click(demo, "btnParmTestBckRand");
        Assert.Equal("product (x)", pane.Title.Text);
        Click(demo, "btnParmTestBckEndRand");
        Assert.Equal("sum (x)", pane.Title.Text);
        Assert.False(Get<Button>(demo, "btnParmTestBckRand").Enabled);

        // Reset clears the shown curves and disables paging.
        Click(demo, "btnParmTestResetToDefaultRand");
        Assert.Empty(pane.CurveList);
        Assert.False(Get<Button>(demo, "btnParmTestFwdRand").Enabled);
      });
    }

    [Fact]
    public void DemoParametricTestOfOnePointSpansTheLimitsAndOfNoInputSaysSo()
    {
      WithDemo(demo =>
      {
        Get<TabControl>(demo, "tabControl").SelectedTab = Get<TabPage>(demo, "tpParmTestRand");
        GraphPane pane = Get<ZedGraphControl>(demo, "ParmTestFGraphRand").GraphPane;
        // With a single point, the x axis still spans x's full limits, 0 to 1.
        Get<NumericUpDown>(demo, "numNumPointsParmTestRand").Value = 1;
        Click(demo, "btnParmTestStartRand");
        Assert.Equal(0.0, pane.XAxis.Scale.Min, 10);
        Assert.Equal(1.0, pane.XAxis.Scale.Max, 10);

        Click(demo, "btnParmTestClearAllRand");
        // With no input checked, the next run is refused and the four panes of the earlier run
        // stay in place.
        Click(demo, "btnParmTestStartRand");
        Assert.Equal("Parametric test not run: no input parameter is checked!", Get<TextBox>(demo, "tbInfoLine").Text);
        Assert.Equal(4, Get<List<GraphPane>>(demo, "parmTestGraphPane").Count);
      });
    }

    [Fact]
    public void DemoFlagsCellsThatAreNotNumbers()
    {
      WithDemo(demo =>
      {
        TextBox info = Get<TextBox>(demo, "tbInfoLine");
        DataGridViewCell cell = Rows(demo, "dGridInputParam")[0].Cells[2];
        // A non-numeric string and an empty cell are both flagged, and prediction is refused while
        // either remains.
        foreach (object bad in new object[] { "abc", null })
        {
          cell.Value = bad;
          Assert.Equal(Color.Red, cell.Style.BackColor);
          Assert.Equal("Value for parameter (x) is not a number!", info.Text);
          Click(demo, "btnPredict");
          Assert.Equal("ANN prediction not done: an input value is not a number!", info.Text);
        }
        cell.Value = 0.5.ToString();
        Assert.Equal(Color.White, cell.Style.BackColor);

        Get<TabControl>(demo, "tabControl").SelectedTab = Get<TabPage>(demo, "tpParmTestRand");
        // Row 1 is y and column 3 one of its limits; both bad values also block the parametric
        // run.
        DataGridViewCell limit = Rows(demo, "dGridParmTestInputParamRand")[1].Cells[3];
        foreach (object bad in new object[] { "abc", null })
        {
          limit.Value = bad;
          Assert.Equal(Color.Red, limit.Style.BackColor);
          Assert.Equal("Limits for parameter (y) are not numbers!", info.Text);
          Click(demo, "btnParmTestStartRand");
          Assert.Equal("Parametric test not run: a limit is not a number!", info.Text);
        }
        // 1.5 lies within y's range [0, 2], so the limit cell turns white again.
        limit.Value = 1.5.ToString();
        Assert.Equal(Color.White, limit.Style.BackColor);
      });
    }

    [Fact]
    public void DemoHelpAboutAndF1ShowTheAboutWindow()
    {
      WithDemo(demo =>
      {
        Form about = demo.AboutWindow;
        // The same About window is shown from the menu, by F1 and by F1 with modifiers. It shows
        // once each time and is left undisposed after closing, so the next showing can reuse it.
        Assert.Equal(1, ClosingDialog(about, () => Get<ToolStripMenuItem>(demo, "aboutStoreSW").PerformClick()));
        Assert.Equal(1, ClosingDialog(about, () => KeyUp(demo, Keys.F1)));
        Assert.Equal(1, ClosingDialog(about, () => KeyUp(demo, Keys.F1 | Keys.Control | Keys.Shift)));
        Assert.False(about.IsDisposed);
      });
    }

    [Fact]
    public void DemoFileCloseClosesTheWindow()
    {
      WithDemo(demo =>
      {
        Get<ToolStripMenuItem>(demo, "closeStoreSW").PerformClick();
        Application.DoEvents();
        // Either outcome counts, since closing may hide or dispose the window.
        Assert.True(demo.IsDisposed || !demo.Visible);
      });
    }

    #endregion

  }

}
