/*
 * Checks that formulas given as text become working functions. It covers two-variable scalar
 * functions built from a formula and optional auxiliary definitions, and one-variable functions
 * built through a loader object. It also covers samples taken from such a function, the grouping
 * of powers, and the exception raised for a formula that does not compile.
 */
using System;
using LORROTEC.Num;
using Xunit;
using static LORROTEC.Tests.NeuralTests;

namespace LORROTEC.Tests
{

  public class ScriptLoaderTests
  {

    [Fact]
    public void FormulaTypedAsTextGivesItsValue()
    {
      // At (3, 4) the formula gives 9 + 16 = 25; the last argument of Assert.Equal compares to 12
      // decimal places.
      IScalarFunction f = Func2dFromScalarScript.CreateScalarFunction(new[] { "x", "y" }, "x*x + y*y");
      Assert.Equal(25.0, f.Value(Point(3, 4)), 12);
      // The four-argument overload takes null for both auxiliary lists and must then behave like
      // the two-argument one.
      IScalarFunction g = Func2dFromScalarScript.CreateScalarFunction(new[] { "x", "y" }, "sin(x)*cos(y)", null, null);
      Assert.Equal(Math.Sin(0.5) * Math.Cos(2), g.Value(Point(0.5, 2)), 12);
    }

    [Fact]
    public void AuxiliaryVariablesAreDefinedBeforeTheFormula()
    {
      // The auxiliary name r2 is paired by position with its defining formula, so at (3, 4) r2 =
      // 25, Sqrt(r2) = 5 and the value is 0.5 Cos(50).
      IScalarFunction f = Func2dFromScalarScript.CreateScalarFunction(new[] { "x", "y" }, "0.5 * Cos(10 * Sqrt(r2))",
        new[] { "r2" }, new[] { "x*x + y*y" });
      Assert.Equal(0.5 * Math.Cos(10 * 5), f.Value(Point(3, 4)), 12);
    }

    [Fact]
    public void LoaderCreatesRealFunction()
    {
      RealFunctionLoader loader = new RealFunctionLoader();
      loader.IndependentVariableName = "x";
      loader.InvalidateDefinitions();
      loader.ValueDefinitionString = "x*x";
      Assert.Equal(9.0, loader.CreateRealFunction().Value(3), 12);
    }

    [Fact]
    public void SamplesOfFunctionHoldItsValues()
    {
      RealFunctionLoader loader = new RealFunctionLoader();
      loader.ValueDefinitionString = "Sin(3*x)";
      IRealFunction f = loader.CreateRealFunction();
      SampledDataSet samples = new SampledDataSet();
      // From -1 to 1 in steps of 0.5 both ends are sampled (-1, -0.5, 0, 0.5, 1), hence the length
      // 5 and sample i at -1 + 0.5 i.
      TestFunctions.GenerateFunctionTrainingSamples(-1, 1, 0.5, f, ref samples);
      Assert.Equal(5, samples.Length);
      for (int i = 0; i < samples.Length; ++i)
      {
        double x = -1 + 0.5 * i;
        Assert.Equal(x, samples.GetInputParameters(i)[0], 12);
        Assert.Equal(f.Value(x), samples.GetOutputValues(i)[0], 12);
      }
    }

    [Fact]
    public void LoaderReadsPowersAsInTheFormulaList()
    {
      RealFunctionLoader loader = new RealFunctionLoader();
      // At x = 3: 2*9 = 18 and Exp(0)^-2 = 1. The term 2^x^2 must read as 2^(x^2) = 512, not
      // (2^3)^2 = 64, so the expected 529 checks that powers group from the right and accept a
      // negated exponent.
      loader.ValueDefinitionString = "2*x^2 - Exp(x-3)^ -(1+1) + 2^x^2";
      Assert.Equal(2 * 9 - Math.Pow(1, -2) + Math.Pow(2, 9), loader.CreateRealFunction().Value(3), 9);
    }

    [Fact]
    public void FormulaWithMistakeThrowsCompilerMessage()
    {
      // The incomplete formula must fail at compilation, and the message carries the C# compiler's
      // diagnostic code, which starts with CS.
      Exception ex = Assert.ThrowsAny<Exception>(() => Func2dFromScalarScript.CreateScalarFunction(new[] { "x", "y" }, "x*"));
      Assert.Contains("CS", ex.Message);
    }

  }

}
