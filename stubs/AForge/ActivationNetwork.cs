// Stand-in for the activation network of the AForge.NET neural network library (not available): a layered
// feed-forward network whose neurons all use one bipolar sigmoid activation. Saved and loaded with
// BinaryFormatter.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace AForge.Neuro
{

  /// <summary>Feed-forward network: inputs, then layers of neurons with weights and thresholds.</summary>
  [Serializable]
  public class ActivationNetwork
  {

    private static readonly Random _random = new Random();

    // weights[layer][neuron][input], thresholds[layer][neuron], outputs[layer][neuron] (of the last Compute).
    internal readonly double[][][] weights;
    internal readonly double[][] thresholds;
    internal readonly double[][] outputs;

    /// <summary>Creates the network with random weights; neuronsCount holds the number of neurons of each
    /// layer, the last one being the output layer.</summary>
    public ActivationNetwork(BipolarSigmoidFunction function, int inputsCount, params int[] neuronsCount)
    {
      if (function == null)
        throw new ArgumentNullException("function");
      if (neuronsCount == null || neuronsCount.Length < 1)
        throw new ArgumentException("The network needs at least one layer.", "neuronsCount");
      ActivationFunction = function;
      InputsCount = inputsCount;
      weights = new double[neuronsCount.Length][][];
      thresholds = new double[neuronsCount.Length][];
      outputs = new double[neuronsCount.Length][];
      int layerInputs = inputsCount;
      for (int l = 0; l < neuronsCount.Length; l++)
      {
        weights[l] = new double[neuronsCount[l]][];
        for (int n = 0; n < neuronsCount[l]; n++)
          weights[l][n] = new double[layerInputs];
        thresholds[l] = new double[neuronsCount[l]];
        outputs[l] = new double[neuronsCount[l]];
        layerInputs = neuronsCount[l];
      }
      Randomize();
    }

    public BipolarSigmoidFunction ActivationFunction { get; private set; }

    public int InputsCount { get; private set; }

    /// <summary>Sets the weights to random values in [-2, 2) and the thresholds to random values in [-1, 1).</summary>
    public void Randomize()
    {
      lock (_random)
        for (int l = 0; l < weights.Length; l++)
          for (int n = 0; n < weights[l].Length; n++)
          {
            for (int i = 0; i < weights[l][n].Length; i++)
              weights[l][n][i] = 4.0 * _random.NextDouble() - 2.0;
            thresholds[l][n] = 2.0 * _random.NextDouble() - 1.0;
          }
    }

    /// <summary>Returns the network's outputs for the given inputs (a new array).</summary>
    public double[] Compute(double[] input)
    {
      if (input == null || input.Length != InputsCount)
        throw new ArgumentException("Input vector must have " + InputsCount + " components.", "input");
      double[] layerInput = input;
      for (int l = 0; l < weights.Length; l++)
      {
        for (int n = 0; n < weights[l].Length; n++)
        {
          double sum = thresholds[l][n];
          double[] w = weights[l][n];
          for (int i = 0; i < w.Length; i++)
            sum += w[i] * layerInput[i];
          outputs[l][n] = ActivationFunction.Function(sum);
        }
        layerInput = outputs[l];
      }
      return (double[])layerInput.Clone();
    }

    public void Save(string fileName)
    {
      using (FileStream stream = File.Create(fileName))
        new BinaryFormatter().Serialize(stream, this);
    }

    public static ActivationNetwork Load(string fileName)
    {
      using (FileStream stream = File.OpenRead(fileName))
        return (ActivationNetwork)new BinaryFormatter().Deserialize(stream);
    }

  }

}
