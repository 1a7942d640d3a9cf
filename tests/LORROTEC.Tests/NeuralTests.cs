/*
 * Shared helpers and approximator tests. F(x, y) = x*x + 0.5*y is sampled on square grids by
 * Samples, and Create configures an Aforge or Neuron approximator with training and verification
 * sets for the tests to train. The tests check error statistics and one convergence entry per
 * 100-epoch bundle. They also check that the 2D demo control's default training always converges
 * and that outputs stay equal after JSON and binary save and load. A state file holding another
 * type must be refused, and so must a training vector of the wrong length. NeuralNetworksTests
 * imports these helpers with using static.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using LORROTEC.Neural;
using LORROTEC.Neural.Forms;
using LORROTEC.Num;
using Xunit;

namespace LORROTEC.Tests
{

  public class NeuralTests
  {

    internal static double F(double x, double y)
    {
      return x * x + 0.5 * y;
    }

    internal static IVector Point(double x, double y)
    {
      IVector p = new Vector(2);
      p[0] = x; p[1] = y;
      return p;
    }

    /// <summary>Samples of F on an n x n grid over [-a, a]^2.</summary>
    internal static SampledDataSet Samples(int n, double a)
    {
      SampledDataSet data = new SampledDataSet();
      for (int i = 0; i < n; i++)
        for (int j = 0; j < n; j++)
        {
          // A step of 2a/(n-1) puts n points from -a to a inclusive. For n = 5 and a = 1 this
          // gives -1, -0.5, 0, 0.5 and 1. Since the step divides by n - 1, n needs to be at least
          // 2.
          double x = a * (-1 + 2.0 * i / (n - 1)), y = a * (-1 + 2.0 * j / (n - 1));
          data.AddElement(new SampledDataElement(Point(x, y), new Vector(1, F(x, y))));
        }
      return data;
    }

    /// <summary>Sets the approximator up as NeuralNetworks.Example3D does for its type (2 is Aforge), with
    /// fewer epochs, and gives it training and verification data.</summary>
    private static NeuralApproximatorBase Create(int nnType, int maxEpochs)
    {
      // The cast gives both branches of the conditional one type.
      NeuralApproximatorBase appr = nnType == 2 ? (NeuralApproximatorBase)new NeuralApproximatorAforge() : new NeuralApproximatorNeuron();
      appr.InputLength = 2;
      appr.OutputLength = 1;
      appr.SetTrainingAndVerificationData(Samples(5, 1), Samples(2, 0.5));
      appr.MultipleNetworks = true;
      appr.SetHiddenLayers(new int[] { 6 });
      appr.MaxEpochs = maxEpochs;
      appr.EpochsInBundle = 100;
      appr.ToleranceRms = new Vector(1, 1e-3);
      appr.LearningRate = 0.3;
      appr.Momentum = 0.6;
      appr.InputBoundsSafetyFactor = 1.3;
      appr.OutputBoundsSafetyFactor = 1.3;
      // Each range is reset before UpdateAll, so only the given bounds count: [-2, 2] for the
      // inputs, and [-1, 1] (Aforge) or [0, 1] (Neuron) for the output.
      appr.InputNeuronsRange.Reset();
      appr.InputNeuronsRange.UpdateAll(new double[] { -2.0, 2.0 });
      appr.OutputNeuronsRange.Reset();
      if (nnType == 2)
      {
        appr.SigmoidAlphaValue = 1.3;
        appr.OutputNeuronsRange.UpdateAll(new double[] { -1.0, 1.0 });
      }
      else
        appr.OutputNeuronsRange.UpdateAll(new double[] { 0.0, 1.0 });
      appr.SaveConvergenceRms = true;
      return appr;
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void TrainedApproximatorApproximatesFunction(int nnType)
    {
      NeuralApproximatorBase appr = Create(nnType, 1000);
      int completed = 0;
      // A single training run must raise TrainingCompleted exactly once.
      appr.TrainingCompleted += (sender, args) => completed++;
      appr.TrainNetwork();

      Assert.Equal(1, completed);
      Assert.Equal(25, appr.NumTrainingPoints);
      Assert.Equal(4, appr.NumVerificationPoints);
      // Compared with EpochCount rather than MaxEpochs: one entry per complete bundle of 100
      // epochs, by integer division.
      Assert.Equal(appr.EpochCount / 100, appr.ConvergenceErrorsTrainingRmsList.Count);
      IVector trainingRms = null, trainingMax = null, verificationRms = null, verificationMax = null;
      appr.GetErrorsTrainingRms(ref trainingRms);
      appr.GetErrorsTrainingMax(ref trainingMax);
      appr.GetErrorsVerificationRms(ref verificationRms);
      appr.GetErrorsVerificationMax(ref verificationMax);
      Assert.Equal(1, trainingRms.Length);
      // F spans [-0.5, 1.5] on the training points.
      Assert.InRange(trainingRms[0], 1e-6, 0.1);
      // Each maximum error is bounded below by the matching RMS error.
      Assert.InRange(trainingMax[0], trainingRms[0], 0.25);
      Assert.InRange(verificationRms[0], 1e-6, 0.15);
      Assert.InRange(verificationMax[0], verificationRms[0], 0.3);
      IVector output = null;
      appr.CalculateOutput(Point(0.25, -0.75), ref output);
      // (0.25, -0.75) lies between grid points. F there is 0.0625 - 0.375 = -0.3125, and the
      // output must be within 0.2 of it.
      Assert.InRange(output[0] - F(0.25, -0.75), -0.2, 0.2);
    }

    /// <summary>NeuralControl2D's training with the settings as the window opens (x*x + y*y on 5 x 5 points in
    /// [-1, 1]^2, 5 hidden neurons, learning rate 0.3, momentum 0.6, 5000 epochs) approximates the function in every
    /// run.</summary>
    [Fact]
    public void DefaultTrainingOfNeuralDemoNeverEndsStuck()
    {
      MethodInfo train = typeof(NeuralControl2D).GetMethod("TrainNetwork", BindingFlags.Instance | BindingFlags.NonPublic);
      WindowTests.With2D(control =>
      {
        WindowTests.Click(control, "btnGenerateOptData2D");
        SampledDataSet trainingData = WindowTests.Get<SampledDataSet>(control, "trainingData2D");
        // Training is repeated ten times on the same generated data, and every run must stay under
        // the bound.
        for (int run = 0; run < 10; run++)
        {
          INeuralApproximator appr = null;
          // The control's private TrainNetwork is called directly, with the generated data set and
          // null as the second argument.
          AppTests.Capture(() => appr = (INeuralApproximator)train.Invoke(control, new object[] { trainingData, null }));
          IVector trainingMax = null;
          appr.GetErrorsTrainingMax(ref trainingMax);
          // The function spans [0, 2]; a stuck run ends near 0.9.
          Assert.InRange(trainingMax[0], 0.0, 0.3);
        }
      }, 0);
    }

    [Fact]
    public void SavedApproximatorLoadsWithEqualOutputs()
    {
      NeuralApproximatorBase appr = Create(2, 200);
      appr.TrainNetwork();
      string dir = Path.Combine(Path.GetTempPath(), "NeuralTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      try
      {
        string path = Path.Combine(dir, "net.json");
        NeuralApproximatorBaseExt.SaveJson(appr, path);
        // SaveJson writes a second file beside the JSON, named after it with "_internal_0.dat".
        Assert.True(File.Exists(Path.Combine(dir, "net_internal_0.dat")));

        INeuralApproximator restored = null;
        NeuralApproximatorBaseExt.LoadJson(path, ref restored);
        Assert.True(restored.NetworkTrained);
        Assert.Equal(appr.NumVerificationPoints, restored.NumVerificationPoints);
        // Five points from (-0.9, 0.7) to (0.7, -0.5), in steps of (0.4, -0.3).
        for (int k = 0; k < 5; k++)
        {
          IVector expected = null, actual = null;
          appr.CalculateOutput(Point(-0.9 + 0.4 * k, 0.7 - 0.3 * k), ref expected);
          restored.CalculateOutput(Point(-0.9 + 0.4 * k, 0.7 - 0.3 * k), ref actual);
          Assert.Equal(expected[0], actual[0], 12);
        }
      }
      finally
      {
        Directory.Delete(dir, true);
      }
    }

    /// <summary>Serializable type that counts the objects the formatter makes of it.</summary>
    [Serializable]
    public class Foreign
    {
      /// <summary>
      /// Static counter, raised after each deserialization of a Foreign. The test resets it before
      /// loading.
      /// </summary>
      internal static int Created;

      [OnDeserialized]
      private void Count(StreamingContext context)
      {
        Created++;
      }
    }

    /// <summary>A saved network state loads again; a state file that holds another type is refused before an
    /// object of it is made.</summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void NetworkStateLoadsAndStateOfAnotherTypeIsRefused(int nnType)
    {
      NeuralApproximatorBase appr = Create(nnType, 100);
      appr.TrainNetwork();
      string path = Path.Combine(Path.GetTempPath(), "NeuralTests_" + Guid.NewGuid().ToString("N") + ".dat");
      // State file belonging to path: for ".../NeuralTests_x.dat" it is ".../NeuralTests_x_0.dat".
      string state = Path.ChangeExtension(path, null) + "_0.dat";
      try
      {
        IVector expected = null, actual = null;
        appr.CalculateOutput(Point(0.3, -0.2), ref expected);
        appr.SaveNetwork(path);
        appr.LoadNetwork(path);
        appr.CalculateOutput(Point(0.3, -0.2), ref actual);
        Assert.Equal(expected[0], actual[0], 12);

        // Replaces the saved state with a serialized Foreign. LoadNetwork must then throw
        // SerializationException while Created stays 0, so no Foreign is built.
        using (Stream stream = File.Create(state))
          new BinaryFormatter().Serialize(stream, new Foreign());
        Foreign.Created = 0;
        Assert.Throws<SerializationException>(() => appr.LoadNetwork(path));
        Assert.Equal(0, Foreign.Created);
      }
      finally
      {
        File.Delete(state);
      }
    }

    [Fact]
    public void TrainingElementOfWrongLengthIsRefused()
    {
      NeuralApproximatorBase appr = Create(1, 100);
      // Element 3 gets an input of length 3 while InputLength is 2, and training must refuse it
      // and name that index.
      appr.TrainingData[3].InputParameters = new Vector(3);
      InvalidDataException ex = Assert.Throws<InvalidDataException>(() => appr.TrainNetwork());
      Assert.Contains("Training input vector No. 3 has wrong dimension", ex.Message);
    }

  }

}
