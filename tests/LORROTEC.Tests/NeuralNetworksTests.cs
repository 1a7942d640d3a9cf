/*
 * Tests the static NeuralNetworks entry points: training from settings, the Example3D demo,
 * Approximate, the private CalculateError, and the report written by TestPrediction. Most tests
 * share TrainWithSettings, which sets options on a NeuralNetworks instance, then calls the static
 * TrainNetwork on 25 grid samples of F with 4 verification samples. Private members are reached by
 * reflection, and by-reference results are read back from the argument array.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LORROTEC.Neural;
using LORROTEC.Num;
using Xunit;
using static LORROTEC.Tests.NeuralTests;

namespace LORROTEC.Tests
{

  /// <summary>NeuralNetworks keeps its settings in static fields, and TestPrediction works in the current
  /// directory, so these tests run alone.</summary>
  [CollectionDefinition("NeuralNetworks", DisableParallelization = true)]
  public class NeuralNetworksCollection
  {
  }

  [Collection("NeuralNetworks")]
  public class NeuralNetworksTests
  {

    /// <summary>
    /// Options set on the instance are read by the static TrainNetwork call. Training uses the 5 x
    /// 5 grid over [-1, 1]^2 and verification the 2 x 2 grid over [-0.5, 0.5]^2, and the console
    /// output is captured and dropped.
    /// </summary>
    private static INeuralApproximator TrainWithSettings(int maxEpoch)
    {
      NeuralNetworks settings = new NeuralNetworks();
      settings.MaxEpoch = maxEpoch;
      settings.EpochBundle = 100;
      settings.RMS = 1e-3;
      settings.LearningRate = 0.3;
      settings.Momentum = 0.6;
      settings.HiddenNeuron1L = 6;
      settings.HiddenNeuron2L = 0;
      settings.InputSafetyFactor = 1.3;
      settings.OutputSafetyFactor = 1.3;
      INeuralApproximator appr = null;
      AppTests.Capture(() => appr = NeuralNetworks.TrainNetwork(Samples(5, 1), Samples(2, 0.5)));
      return appr;
    }

    [Fact]
    public void TrainNetworkWithSettingsGivesTrainedApproximator()
    {
      INeuralApproximator appr = TrainWithSettings(1000);
      Assert.IsType<NeuralApproximatorAforge>(appr);
      Assert.True(appr.NetworkTrained);
      Assert.Equal(25, appr.NumTrainingPoints);
      Assert.Equal(4, appr.NumVerificationPoints);
      // One RMS entry per bundle of 100 epochs gives 1000 / 100 = 10, so training must run through
      // every epoch.
      Assert.Equal(10, appr.ConvergenceErrorsTrainingRmsList.Count);
      IVector rms = null;
      appr.GetErrorsTrainingRms(ref rms);
      Assert.InRange(rms[0], 1e-6, 0.1);
    }

    [Theory]
    [InlineData(1, typeof(NeuralApproximatorNeuron))]
    [InlineData(2, typeof(NeuralApproximatorAforge))]
    public void Example3DTrainsOnGivenDataAndPrints(int nnType, Type type)
    {
      SampledDataSet data = Samples(5, 1);
      INeuralApproximator appr = null;
      string text = AppTests.Capture(() => appr = NeuralNetworks.Example3D(2, 1, ref data, nnType));
      Assert.IsType(type, appr);
      // Same reference: the approximator holds the caller's data set itself.
      Assert.Same(data, appr.TrainingData);
      IVector rms = null;
      appr.GetErrorsTrainingRms(ref rms);
      Assert.InRange(rms[0], 1e-6, 0.1);
      // Exactly two lines of the captured output, split on '\n', start with the norm message.
      Assert.Equal(2, text.Split('\n').Count(l => l.StartsWith("Norm of dif. between sampled and calculated output: ")));
      Assert.Contains("Point No. 1 of the training set", text);
    }

    [Fact]
    public void Example3DWithoutDataReachesTheRefusalOfAnEmptySet()
    {
      SampledDataSet data = null;
      ArgumentNullException e = Assert.Throws<ArgumentNullException>(() => NeuralNetworks.Example3D(1, 1, ref data, 1));
      Assert.Contains("No training sets defined.", e.Message);
    }

    [Fact]
    public void ApproximateGivesOutputsOfApproximator()
    {
      INeuralApproximator appr = TrainWithSettings(100);
      // Verification inputs are a 3 x 3 grid over [-0.8, 0.8]^2, so Approximate yields nine
      // elements.
      SampledDataSet verification = Samples(3, 0.8);
      SampledDataSet approximated;
      NeuralNetworks.Approximate(appr, verification, out approximated);
      Assert.Equal(9, approximated.Length);
      for (int i = 0; i < 9; i++)
      {
        IVector expected = null;
        appr.CalculateOutput(verification.GetInputParameters(i), ref expected);
        // Each element keeps its input, and its output matches CalculateOutput to 12 decimals.
        Assert.Equal(verification.GetInputParameters(i).ToArray(), approximated.GetInputParameters(i).ToArray());
        Assert.Equal(expected[0], approximated.GetOutputValues(i)[0], 12);
      }
    }

    [Fact]
    public void CalculateErrorScalesByOutputRange()
    {
      // One output with the range [1, 3] and three samples (the bounds were indexed by sample number).
      BoundingBox bounds = new BoundingBox(1);
      bounds.UpdateAll(1.0, 3.0);
      IVector[] exact = { new Vector(1, 1.0), new Vector(1, 2.0), new Vector(1, 3.0) };
      IVector[] approximated = { new Vector(1, 1.2), new Vector(1, 2.0), new Vector(1, 2.6) };
      // Invoke writes the last two by-reference results back into args. The range is 3 - 1 = 2 and
      // the errors are 0.2, 0 and 0.4. The maximum gives 0.4 / 2 = 0.2 and the mean gives 0.6 / 3
      // / 2 = 0.1, so the first result is the scaled maximum and the second the scaled mean
      // absolute error.
      object[] args = { bounds, exact, approximated, 0.0, 0.0 };
      typeof(NeuralNetworks).GetMethod("CalculateError", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
      Assert.Equal(0.2, (double)args[3], 12);
      Assert.Equal(0.1, (double)args[4], 12);
    }

    [Fact]
    public void TestPredictionReportsVerificationSamples()
    {
      INeuralApproximator appr = TrainWithSettings(100);
      string dir = Path.Combine(Path.GetTempPath(), "NeuralNetworksTests_" + Guid.NewGuid().ToString("N"));
      string current = Environment.CurrentDirectory;
      // On Unix "C:/tmp/CastingNN/SavedNN" is not rooted, so Path.Combine nests it under dir. The
      // relative save path below then resolves inside the temporary directory once that directory
      // is current.
      Directory.CreateDirectory(Path.Combine(dir, "C:/tmp/CastingNN/SavedNN"));
      try
      {
        Environment.CurrentDirectory = dir;
        NeuralApproximatorBaseExt.SaveJson(appr, "C:/tmp/CastingNN/SavedNN/neuralnetwork.json");
        // TestPrediction is reached by reflection and writes report.txt in the current directory.
        typeof(NeuralNetworks).Assembly.GetType("LORROTEC.Neural.Applications.ProgramTestRaltarenApp")
          .GetMethod("TestPrediction").Invoke(null, new object[] { "report.txt" });
        string[] lines = File.ReadAllLines("report.txt");
        // The report starts with a range line, then the training and verification mean absolute
        // errors, then one nonempty line per verification sample.
        Assert.StartsWith("Range: 2", lines[0]);
        IVector training, verification;
        appr.GetErrorsTrainingMeanAbs(out training);
        appr.GetErrorsVerificationMeanAbs(out verification);
        Assert.Equal("Training average abs. error: " + training, lines[1]);
        Assert.Equal("Verification average abs. error: " + verification, lines[2]);
        string[] samples = lines.Skip(3).Where(l => l.Length > 0).ToArray();
        Assert.Equal(4, samples.Length);
        IVector output = null;
        appr.CalculateOutput(Point(0.5, 0.5), ref output);
        // A sample line is input;exact output;approximated output, here for the corner (0.5, 0.5),
        // where F = 0.25 + 0.25 = 0.5.
        Assert.Contains(Point(0.5, 0.5) + ";" + new Vector(1, F(0.5, 0.5)) + ";" + output, samples);
      }
      finally
      {
        // The current directory is restored before deletion, so later tests do not run inside a
        // removed directory.
        Environment.CurrentDirectory = current;
        Directory.Delete(dir, true);
      }
    }

  }

}
