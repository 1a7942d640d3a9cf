// Stand-in for NeuronDotNet.Core.Backpropagation.LinearLayer (the NeuronDotNet library is not available):
// the input layer, whose neurons pass their input on unchanged.
using System;

namespace NeuronDotNet.Core.Backpropagation
{

  /// <summary>Layer with the identity activation and no bias.</summary>
  [Serializable]
  public class LinearLayer : ActivationLayer
  {

    public LinearLayer(int neuronCount) : base(neuronCount)
    {
    }

    protected internal override double Activate(double input)
    {
      return input;
    }

    protected internal override double Derivative(double output)
    {
      return 1.0;
    }

    internal override void Initialize()
    {
    }

  }

}
