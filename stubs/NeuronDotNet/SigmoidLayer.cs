// Stand-in for NeuronDotNet.Core.Backpropagation.SigmoidLayer (the NeuronDotNet library is not available):
// neurons with the logistic activation 1 / (1 + exp(-x)), outputs in (0, 1).
using System;

namespace NeuronDotNet.Core.Backpropagation
{

  /// <summary>Layer with the logistic activation.</summary>
  [Serializable]
  public class SigmoidLayer : ActivationLayer
  {

    public SigmoidLayer(int neuronCount) : base(neuronCount)
    {
    }

    protected internal override double Activate(double input)
    {
      return 1.0 / (1.0 + Math.Exp(-input));
    }

    protected internal override double Derivative(double output)
    {
      return output * (1.0 - output);
    }

  }

}
