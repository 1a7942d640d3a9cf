using System;
using System.CodeDom.Compiler;
using System.Text;
using Microsoft.CSharp;
using LORROTEC.Lib;

namespace LORROTEC.Num
{

  /// <summary>Creates scalar functions from formulas given as text. The formula is written into the source
  /// of a loadable script (a class derived from LoadableScriptScalarFunctionBase whose nested Container
  /// derives from M, so that sin, cos, zero etc. can be used unqualified), the source is compiled at run
  /// time against this assembly, and the function created by the script is returned.</summary>
  public static class Func2dFromScalarScript
  {

    #region Creation

    /// <summary>Creates the scalar function of the given variables defined by the formula.</summary>
    /// <param name="variableNames">Names of the independent variables, in the order of the function's parameters.</param>
    /// <param name="functionDefinition">Formula for the function value (C# expression).</param>
    public static IScalarFunction CreateScalarFunction(string[] variableNames, string functionDefinition)
    {
      return CreateScalarFunction(variableNames, functionDefinition, null, null);
    }

    /// <summary>Creates the scalar function of the given variables defined by the formula, where the
    /// auxiliary variables are first defined by their own expressions (in order) and may be used in the
    /// formula and in the definitions that follow them.</summary>
    /// <param name="variableNames">Names of the independent variables, in the order of the function's parameters.</param>
    /// <param name="functionDefinition">Formula for the function value (C# expression).</param>
    /// <param name="auxVariables">Names of auxiliary variables, or null.</param>
    /// <param name="auxDefinitions">Expressions that define the auxiliary variables, or null.</param>
    /// <exception cref="ArgumentException">when the formula does not compile; the message contains the compiler's errors.</exception>
    public static IScalarFunction CreateScalarFunction(string[] variableNames, string functionDefinition,
      string[] auxVariables, string[] auxDefinitions)
    {
      string source = CreateScriptSource(variableNames, functionDefinition, auxVariables, auxDefinitions);
      CompilerParameters parameters = new CompilerParameters();
      parameters.GenerateInMemory = true;
      parameters.GenerateExecutable = false;
      parameters.ReferencedAssemblies.Add("System.dll");
      parameters.ReferencedAssemblies.Add(typeof(M).Assembly.Location);
      CompilerResults results;
      using (CSharpCodeProvider provider = new CSharpCodeProvider())
      {
        results = provider.CompileAssemblyFromSource(parameters, source);
      }
      if (results.Errors.HasErrors)
      {
        StringBuilder sb = new StringBuilder();
        sb.Append("Function definition \"" + functionDefinition + "\" could not be compiled:");
        foreach (CompilerError error in results.Errors)
        {
          if (!error.IsWarning)
            sb.Append(" " + error.ErrorNumber + ": " + error.ErrorText);
        }
        throw new ArgumentException(sb.ToString());
      }
      LoadableScriptScalarFunctionBase script = (LoadableScriptScalarFunctionBase)
        results.CompiledAssembly.CreateInstance(ScriptNamespace + "." + ScriptClassName);
      return script.CreateScalarFunction();
    }

    #endregion Creation

    #region Script

    /// <summary>Namespace of the generated script class.</summary>
    private const string ScriptNamespace = "LORROTEC.Script";

    /// <summary>Name of the generated script class.</summary>
    private const string ScriptClassName = "ScalarFunctionScript";

    /// <summary>Returns the source of a loadable script whose function is defined by the given formula.</summary>
    private static string CreateScriptSource(string[] variableNames, string functionDefinition,
      string[] auxVariables, string[] auxDefinitions)
    {
      int numParam = variableNames.Length;
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("using LORROTEC.Lib;");
      sb.AppendLine("using LORROTEC.Num;");
      sb.AppendLine("namespace " + ScriptNamespace);
      sb.AppendLine("{");
      sb.AppendLine("  public class " + ScriptClassName + " : LoadableScriptScalarFunctionBase, ILoadableScript");
      sb.AppendLine("  {");
      sb.AppendLine("    public override LoadableScalarFunctionBase CreateScalarFunction()");
      sb.AppendLine("    { return new Container.Function(); }");
      sb.AppendLine("    public override LoadableScalarFunctionBase CreateScalarFunction(IAffineTransformation transf)");
      sb.AppendLine("    { return new Container.Function(transf); }");
      sb.AppendLine("    public class Container : M");
      sb.AppendLine("    {");
      sb.AppendLine("      public class Function : LoadableScalarFunctionBase");
      sb.AppendLine("      {");
      sb.AppendLine("        public Function() { }");
      sb.AppendLine("        public Function(IAffineTransformation transf) : base(transf) { }");
      sb.AppendLine("        protected override void InitDynamic()");
      sb.AppendLine("        {");
      sb.AppendLine("          _numParam = " + numParam + ";");
      string[] quotedNames = new string[numParam];
      for (int i = 0; i < numParam; ++i)
        quotedNames[i] = Quoted(variableNames[i]);
      sb.AppendLine("          _independentVariableNames = new string[] { " + string.Join(", ", quotedNames) + " };");
      sb.AppendLine("          _returnedValueName = \"ret\";");
      sb.AppendLine("          _functionArgumentParametersName = \"parameters\";");
      sb.AppendLine("          _functionArgumentGradientName = \"gradient\";");
      sb.AppendLine("          _functionArgumentHessianName = \"hessian\";");
      sb.AppendLine("          _valueDefinitionString = " + Quoted(functionDefinition) + ";");
      sb.AppendLine("          _gradientDefinitionStrings = null;");
      sb.AppendLine("          _hessianDefinitionStrings = null;");
      sb.AppendLine("          _valueDefined = true;");
      sb.AppendLine("          _gradientDefined = false;");
      sb.AppendLine("          _hessianDefined = false;");
      sb.AppendLine("        }");
      sb.AppendLine("        public override double ReferenceValue(IVector parameters)");
      sb.AppendLine("        {");
      for (int i = 0; i < numParam; ++i)
        sb.AppendLine("          double " + variableNames[i] + " = parameters[" + i + "];");
      if (auxVariables != null)
        for (int i = 0; i < auxVariables.Length; ++i)
          sb.AppendLine("          double " + auxVariables[i] + " = zero + (" + auxDefinitions[i] + ");");
      sb.AppendLine("          double ret;");
      sb.AppendLine("          ret = zero + (" + functionDefinition + ");");
      sb.AppendLine("          return ret;");
      sb.AppendLine("        }");
      sb.AppendLine("      }");
      sb.AppendLine("    }");
      sb.AppendLine("  }");
      sb.AppendLine("}");
      return sb.ToString();
    }

    /// <summary>Returns the string as a C# string literal.</summary>
    private static string Quoted(string str)
    {
      if (str == null)
        return "null";
      return "\"" + str.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }

    #endregion Script

  }

}
