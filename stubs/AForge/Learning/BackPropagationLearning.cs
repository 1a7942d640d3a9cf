// Stand-in for the back-propagation teacher of the AForge.NET neural network library (not available):
// trains an ActivationNetwork sample by sample with a learning rate and momentum; each change keeps the
// momentum's share of the previous change, and the rest of it is the learning-rate step.
using System;

namespace AForge.Neuro.Learning
{

  /// <summary>Back-propagation of the output error through an ActivationNetwork.</summary>
  public class BackPropagationLearning
  {

    private readonly ActivationNetwork _network;
    private readonly double[][] _deltas;
    private readonly double[][][] _weightChanges;
    private readonly double[][] _thresholdChanges;

    public BackPropagationLearning(ActivationNetwork network)
    {
      if (network == null)
        throw new ArgumentNullException("network");
      _network = network;
      int numLayers = network.weights.Length;
      _deltas = new double[numLayers][];
      _weightChanges = new double[numLayers][][];
      _thresholdChanges = new double[numLayers][];
      for (int l = 0; l < numLayers; l++)
      {
        int numNeurons = network.weights[l].Length;
        _deltas[l] = new double[numNeurons];
        _thresholdChanges[l] = new double[numNeurons];
        _weightChanges[l] = new double[numNeurons][];
        for (int n = 0; n < numNeurons; n++)
          _weightChanges[l][n] = new double[network.weights[l][n].Length];
      }
      LearningRate = 0.1;
    }

    public double LearningRate { get; set; }

    /// <summary>Share of the previous change of a weight kept in its next change; the rest is the learning-rate step.</summary>
    public double Momentum { get; set; }

    /// <summary>One learning step on a sample; returns half the sum of squared output errors before the step.</summary>
    public double Run(double[] input, double[] output)
    {
      double[] computed = _network.Compute(input);
      BipolarSigmoidFunction function = _network.ActivationFunction;
      int last = _deltas.Length - 1;
      double error = 0.0;
      for (int o = 0; o < computed.Length; o++)
      {
        double e = output[o] - computed[o];
        error += e * e;
        _deltas[last][o] = e * function.Derivative2(computed[o]);
      }
      for (int l = last - 1; l >= 0; l--)
        for (int n = 0; n < _deltas[l].Length; n++)
        {
          double sum = 0.0;
          for (int k = 0; k < _deltas[l + 1].Length; k++)
            sum += _network.weights[l + 1][k][n] * _deltas[l + 1][k];
          _deltas[l][n] = sum * function.Derivative2(_network.outputs[l][n]);
        }
      for (int l = 0; l <= last; l++)
      {
        double[] layerInput = l == 0 ? input : _network.outputs[l - 1];
        for (int n = 0; n < _deltas[l].Length; n++)
        {
          double[] w = _network.weights[l][n];
          double[] dw = _weightChanges[l][n];
          for (int i = 0; i < w.Length; i++)
          {
            dw[i] = Momentum * dw[i] + (1.0 - Momentum) * LearningRate * _deltas[l][n] * layerInput[i];
            w[i] += dw[i];
          }
          _thresholdChanges[l][n] = Momentum * _thresholdChanges[l][n] + (1.0 - Momentum) * LearningRate * _deltas[l][n];
          _network.thresholds[l][n] += _thresholdChanges[l][n];
        }
      }
      return error / 2.0;
    }

    /// <summary>Learns every sample once, in the given order; returns the sum of the samples' errors.</summary>
    public double RunEpoch(double[][] input, double[][] output)
    {
      double error = 0.0;
      for (int s = 0; s < input.Length; s++)
        error += Run(input[s], output[s]);
      return error;
    }

  }

}
