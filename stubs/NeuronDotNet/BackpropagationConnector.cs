// Stand-in for NeuronDotNet.Core.Backpropagation.BackpropagationConnector (the NeuronDotNet library is not
// available): full connection between two layers, with weights that back-propagation changes.
using System;

namespace NeuronDotNet.Core.Backpropagation
{

  /// <summary>Connects every neuron of the source layer to every neuron of the target layer.</summary>
  [Serializable]
  public class BackpropagationConnector
  {

    internal readonly ActivationLayer source;
    internal readonly ActivationLayer target;
    // weights[t][s]: from source neuron s to target neuron t; changes: the last change of each weight.
    internal readonly double[][] weights;
    internal readonly double[][] changes;

    /// <summary>Connects the layers (registers itself with both) and sets random weights.</summary>
    public BackpropagationConnector(ActivationLayer sourceLayer, ActivationLayer targetLayer)
    {
      Helper.ValidateNotNull(sourceLayer, "sourceLayer");
      Helper.ValidateNotNull(targetLayer, "targetLayer");
      source = sourceLayer;
      target = targetLayer;
      weights = new double[target.NeuronCount][];
      changes = new double[target.NeuronCount][];
      for (int t = 0; t < weights.Length; t++)
      {
        weights[t] = new double[source.NeuronCount];
        changes[t] = new double[source.NeuronCount];
      }
      Initialize();
      source.targetConnectors.Add(this);
      target.sourceConnectors.Add(this);
    }

    /// <summary>Share of the previous change of a weight added to its next change.</summary>
    public double Momentum { get; set; }

    /// <summary>Adds uniform noise in [-jitterNoiseLimit, jitterNoiseLimit] to every weight.</summary>
    public void Jitter(double jitterNoiseLimit)
    {
      foreach (double[] row in weights)
        for (int s = 0; s < row.Length; s++)
          row[s] += Helper.GetRandom(-jitterNoiseLimit, jitterNoiseLimit);
    }

    /// <summary>Sets random weights and forgets earlier changes.</summary>
    internal void Initialize()
    {
      for (int t = 0; t < weights.Length; t++)
        for (int s = 0; s < weights[t].Length; s++)
        {
          weights[t][s] = Helper.GetRandom(-0.5, 0.5);
          changes[t][s] = 0.0;
        }
    }

    /// <summary>Weighted sum of the source outputs that enter target neuron t.</summary>
    internal double WeightedSum(int t)
    {
      double sum = 0.0;
      double[] row = weights[t];
      for (int s = 0; s < row.Length; s++)
        sum += row[s] * source.output[s];
      return sum;
    }

    /// <summary>Changes the weights by learningRate * delta(target) * output(source), plus momentum times
    /// the previous change.</summary>
    internal void Learn(double learningRate)
    {
      for (int t = 0; t < weights.Length; t++)
        for (int s = 0; s < weights[t].Length; s++)
        {
          double change = learningRate * target.delta[t] * source.output[s] + Momentum * changes[t][s];
          weights[t][s] += change;
          changes[t][s] = change;
        }
    }

  }

}
