/*
 * Checks the script classes that produce scalar functions. Each script must give its formula's
 * value at a fixed point, and a script given a coordinate transformation, here the nested Shift,
 * must be evaluated at the transformed point.
 */
using LORROTEC.Lib;
using LORROTEC.Num;
using LORROTEC.Script;
using Xunit;
using static LORROTEC.Tests.NeuralTests;

namespace LORROTEC.Tests
{

  public class ScriptTests
  {

    /// <summary>Shifts every coordinate by a constant.</summary>
    private class Shift : IAffineTransformation
    {
      public double Offset;
      public void MapToTransformed(IVector original, ref IVector transformed)
      {
        // A new vector of the original's length replaces whatever was passed in by reference.
        transformed = original.GetNew(original.Length);
        for (int i = 0; i < original.Length; ++i)
          transformed[i] = original[i] + Offset;
      }
    }

    [Fact]
    public void EachScriptGivesItsFormula()
    {
      Assert.Equal(25.0, new TestClass1().CreateScalarFunction().Value(Point(3, 4)), 12);
      LoadableScriptScalarFunctionBase[] scripts = { new TestClass(), new TestClass3(), new TestClass5(), new TestClass6(), new TestClass7() };
      foreach (LoadableScriptScalarFunctionBase script in scripts)
        Assert.Equal(1.0, script.CreateScalarFunction().Value(Point(0, 1)), 12);
    }

    [Fact]
    public void TransformedScriptIsEvaluatedAtTheMappedPoint()
    {
      // Shifting (2, 3) by 1 gives (3, 4), where the plain script gave 25, so the same value shows
      // the point is mapped before evaluation.
      IScalarFunction f = new TestClass1().CreateScalarFunction(new Shift { Offset = 1 });
      Assert.Equal(25.0, f.Value(Point(2, 3)), 12);
    }

  }

}
