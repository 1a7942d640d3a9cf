namespace LORROTEC.Num
{

  /// <summary>Creates real functions of one variable from formulas given as text. The formula is a C#
  /// expression in the independent variable that may use the functions of M (sin, Cos, exp, ...);
  /// in addition, a^b stands for a to the power b.</summary>
  public class RealFunctionLoader
  {

    #region Definition

    /// <summary>Name of the independent variable used in the formula.</summary>
    public string IndependentVariableName { get; set; } = "x";

    /// <summary>Formula that defines the function value.</summary>
    public string ValueDefinitionString { get; set; }

    /// <summary>Clears the function definition, so that a new one can be set.</summary>
    public void InvalidateDefinitions()
    {
      ValueDefinitionString = null;
    }

    #endregion Definition

    #region Creation

    /// <summary>Compiles the formula and returns the function it defines.</summary>
    /// <exception cref="System.ArgumentException">when the formula does not compile; the message contains
    /// the compiler's errors.</exception>
    public IRealFunction CreateRealFunction()
    {
      return new RealFunction(Func2dFromScalarScript.CreateScalarFunction(
        new string[] { IndependentVariableName }, PowersToCalls(ValueDefinitionString)));
    }

    /// <summary>Real function that evaluates a scalar function of one parameter.</summary>
    private class RealFunction : IRealFunction
    {
      public RealFunction(IScalarFunction function)
      {
        _function = function;
      }

      private IScalarFunction _function;

      public double Value(double x)
      {
        return _function.Value(new Vector(1, x));
      }
    }

    #endregion Creation

    #region Powers

    /// <summary>Returns the formula where each a^b is replaced by pow(a, b); an operand is a number, a
    /// variable, a bracketed expression or a function call, and the power operator associates to the right.
    /// A formula with unmatched brackets is returned as it is.</summary>
    private static string PowersToCalls(string formula)
    {
      int i;
      while (formula != null && (i = formula.LastIndexOf('^')) >= 0)
      {
        int start = i - 1;
        while (start > 0 && formula[start] == ' ')
          --start;
        if (start >= 0 && formula[start] == ')')
          start = MatchingBracket(formula, start, -1);
        if (start < 0)
          return formula;
        while (start > 0 && IsOperandChar(formula[start - 1]))
          --start;
        int end = i + 1;
        while (end < formula.Length && formula[end] == ' ')
          ++end;
        if (end < formula.Length && (formula[end] == '-' || formula[end] == '+'))
          ++end;
        while (end < formula.Length && IsOperandChar(formula[end]))
          ++end;
        if (end < formula.Length && formula[end] == '(')
          end = MatchingBracket(formula, end, 1);
        else
          --end;
        if (end < 0)
          return formula;
        formula = formula.Substring(0, start) + "pow(" + formula.Substring(start, i - start) + ", "
          + formula.Substring(i + 1, end - i) + ")" + formula.Substring(end + 1);
      }
      return formula;
    }

    private static bool IsOperandChar(char c)
    {
      return char.IsLetterOrDigit(c) || c == '_' || c == '.';
    }

    /// <summary>Returns the position of the bracket that matches the one at pos, searching in
    /// direction dir (1 or -1), or -1 if there is none.</summary>
    private static int MatchingBracket(string str, int pos, int dir)
    {
      int depth = 0;
      for (int k = pos; k >= 0 && k < str.Length; k += dir)
      {
        if (str[k] == (dir > 0 ? '(' : ')'))
          ++depth;
        else if (str[k] == (dir > 0 ? ')' : '('))
          --depth;
        if (depth == 0)
          return k;
      }
      return -1;
    }

    #endregion Powers

  }

}
