using System;

namespace LORROTEC.Num
{

  /// <summary>Generation of sampled data from test functions.</summary>
  public static class TestFunctions
  {

    /// <summary>Adds to samples the values of the function at from, from + step, ... up to to (included
    /// when it lies on the grid). Each element has the input x and the output function(x).</summary>
    /// <param name="samples">Data set to which samples are added; created if null.</param>
    public static void GenerateFunctionTrainingSamples(double from, double to, double step, IRealFunction function,
      ref SampledDataSet samples)
    {
      if (samples == null)
        samples = new SampledDataSet();
      int numSamples = (int)Math.Floor((to - from) / step + 1.0e-9) + 1;
      for (int i = 0; i < numSamples; ++i)
      {
        double x = from + i * step;
        samples.AddElement(new SampledDataElement(new Vector(1, x), new Vector(1, function.Value(x))));
      }
    }

  }

}
