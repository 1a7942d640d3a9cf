// Stand-in for NeuronDotNet.Core.ActivationLayer (the NeuronDotNet library is not available): a layer of
// neurons, each with a bias, whose output is an activation function of the weighted sum of its inputs.
using System;
using System.Collections.Generic;
using NeuronDotNet.Core.Backpropagation;

namespace NeuronDotNet.Core
{

  /// <summary>Layer of neurons with biases; the activation function is given by the derived class.</summary>
  [Serializable]
  public abstract class ActivationLayer
  {

    internal readonly double[] bias;
    internal readonly double[] biasChange;
    internal readonly double[] output;
    internal readonly double[] delta;
    internal readonly List<BackpropagationConnector> sourceConnectors = new List<BackpropagationConnector>();
    internal readonly List<BackpropagationConnector> targetConnectors = new List<BackpropagationConnector>();

    protected ActivationLayer(int neuronCount)
    {
      Helper.ValidatePositive(neuronCount, "neuronCount");
      bias = new double[neuronCount];
      biasChange = new double[neuronCount];
      output = new double[neuronCount];
      delta = new double[neuronCount];
      Initialize();
    }

    public int NeuronCount
    {
      get { return output.Length; }
    }

    /// <summary>Output of a neuron for the given weighted sum of its inputs (bias included).</summary>
    protected internal abstract double Activate(double input);

    /// <summary>Derivative of the activation function, expressed through the neuron's output.</summary>
    protected internal abstract double Derivative(double output);

    /// <summary>Sets random biases and forgets earlier bias changes.</summary>
    internal virtual void Initialize()
    {
      for (int i = 0; i < bias.Length; i++)
      {
        bias[i] = Helper.GetRandom(-0.5, 0.5);
        biasChange[i] = 0.0;
      }
    }

    /// <summary>Computes the outputs from the outputs of the source layers.</summary>
    internal void Run()
    {
      for (int i = 0; i < output.Length; i++)
      {
        double sum = bias[i];
        foreach (BackpropagationConnector connector in sourceConnectors)
          sum += connector.WeightedSum(i);
        output[i] = Activate(sum);
      }
    }

  }

}
