// Stand-in for the bipolar sigmoid activation of the AForge.NET neural network library (not available):
// f(x) = 2 / (1 + exp(-alpha x)) - 1, with values in (-1, 1).
using System;

namespace AForge.Neuro
{

  /// <summary>Bipolar sigmoid activation with steepness alpha.</summary>
  [Serializable]
  public class BipolarSigmoidFunction
  {

    public BipolarSigmoidFunction(double alpha)
    {
      Alpha = alpha;
    }

    public double Alpha { get; set; }

    public double Function(double x)
    {
      return 2.0 / (1.0 + Math.Exp(-Alpha * x)) - 1.0;
    }

    /// <summary>Derivative of the function, expressed through its value y = f(x).</summary>
    public double Derivative2(double y)
    {
      return Alpha * (1.0 - y * y) / 2.0;
    }

  }

}
