/*
 * Checks the convergence charts drawn from neural training results. A small network is trained
 * with convergence errors recorded, and the plotter runs while a timer closes each chart window it
 * opens. The captured panes are then compared with the recorded error lists, and the plotter's
 * static data definition is set only around that call. A second test checks that the results of an
 * untrained network are refused before any chart appears.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LORROTEC.Lib;
using LORROTEC.Neural;
using LORROTEC.Num;
using Xunit;
using ZedGraph;

namespace LORROTEC.Tests
{

  /// <summary>NeuralTrainingResultsPlotter.DataDefinition is static, so these tests run alone.</summary>
  [CollectionDefinition("TrainingPlots", DisableParallelization = true)]
  public class TrainingPlotsCollection
  {
  }

  [Collection("TrainingPlots")]
  public class TrainingPlotsTests
  {

    /// <summary>Runs show, closing each chart window that it opens; returns the panes of the charts shown.</summary>
    private static List<GraphPane> ShowingCharts(Action show)
    {
      List<GraphPane> shown = new List<GraphPane>();
      // A Windows Forms timer ticks only while this thread processes messages, so a chart is
      // caught only if show pumps messages while it is open.
      using (Timer timer = new Timer { Interval = 50 })
      {
        timer.Tick += (sender, args) =>
        {
          foreach (Form form in Application.OpenForms)
            if (form is ZedGraphWindow window && window.Visible)
            {
              // The pane is taken before Close, one window is handled per tick, and breaking right
              // after Close stops the loop over OpenForms, which closing can change.
              shown.Add(window.GraphControl.GraphPane);
              window.Close();
              break;
            }
        };
        timer.Start();
        show();
      }
      return shown;
    }

    /// <summary>Approximator of 1 output on 2 inputs, with training and verification points, as Example3D sets
    /// it up.</summary>
    private static NeuralApproximatorBase Create()
    {
      NeuralApproximatorBase appr = new NeuralApproximatorNeuron();
      appr.InputLength = 2;
      appr.OutputLength = 1;
      appr.SetTrainingAndVerificationData(NeuralTests.Samples(4, 1), NeuralTests.Samples(2, 0.5));
      appr.SetHiddenLayers(new int[] { 4 });
      // 300 epochs in bundles of 100 give three bundles, hence three points per chart.
      appr.MaxEpochs = 300;
      appr.EpochsInBundle = 100;
      // With so small an RMS tolerance, training runs to the epoch limit, so all three bundles are
      // recorded.
      appr.ToleranceRms = new Vector(1, 1e-9);
      appr.LearningRate = 0.3;
      appr.Momentum = 0.6;
      // Each range is reset before being widened to the given values.
      appr.InputNeuronsRange.Reset();
      appr.InputNeuronsRange.UpdateAll(new double[] { -2.0, 2.0 });
      appr.OutputNeuronsRange.Reset();
      appr.OutputNeuronsRange.UpdateAll(new double[] { 0.0, 1.0 });
      return appr;
    }

    [Fact]
    public void CompleteConvergenceShowsEachErrorPerBundleUnderTheOutputName()
    {
      NeuralApproximatorBase appr = Create();
      appr.SaveConvergenceRms = true;
      appr.TrainNetwork();
      NeuralTrainingParameters results = new NeuralTrainingParameters(appr);
      InputOutputDataDefiniton definition = new InputOutputDataDefiniton();
      definition.AddOutputElement(new OutputElementDefinition { Name = "Height" }, false);
      NeuralTrainingResultsPlotter.DataDefinition = definition;
      List<GraphPane> charts;
      try
      {
        charts = ShowingCharts(() => NeuralTrainingResultsPlotter.PlotCompleteConvergence(results));
      }
      finally
      {
        // The static definition is cleared in finally so other tests never see it.
        NeuralTrainingResultsPlotter.DataDefinition = null;
      }
      // The lists are in the order the charts appear: training RMS, training maximum, verification
      // RMS, verification maximum.
      List<IVector>[] errors = { results.ErrorsTrainingRmsList, results.ErrorsTrainingMaxList,
        results.ErrorsVerificationRmsList, results.ErrorsVerificationMaxList };
      Assert.Equal(4, charts.Count);
      for (int c = 0; c < 4; c++)
      {
        Assert.Equal("Convergence results: Height", charts[c].Title.Text);
        IPointList points = Assert.Single(charts[c].CurveList).Points;
        Assert.Equal(3, points.Count);
        for (int i = 0; i < 3; i++)
        {
          // Each point sits at the last epoch of its bundle: 100, 200, 300.
          Assert.Equal(100 * (i + 1), points[i].X);
          Assert.Equal(errors[c][i][0], points[i].Y);
        }
      }
      // Training and verification RMS differ at the last bundle, so the charts do not all plot the
      // same list.
      Assert.NotEqual(charts[0].CurveList[0].Points[2].Y, charts[2].CurveList[0].Points[2].Y);
    }

    [Fact]
    public void ResultsOfAnUntrainedNetworkAreRefused()
    {
      NeuralTrainingParameters results = new NeuralTrainingParameters(Create());
      ArgumentException refusal = null;
      // The exception is stored from inside the lambda so its message can be checked after
      // ShowingCharts returns.
      List<GraphPane> charts = ShowingCharts(() =>
        refusal = Assert.Throws<ArgumentException>(() => NeuralTrainingResultsPlotter.PlotCompleteConvergenceRms(results)));
      Assert.Equal("Training results are not available for the specified trainng parameters.", refusal.Message);
      // No chart was shown before the refusal.
      Assert.Empty(charts);
    }

  }

}
