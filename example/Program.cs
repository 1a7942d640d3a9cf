using System;
using System.Globalization;
using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Example
{

  /// <summary>Does the host's part for a loadable script: creates the script object named on the
  /// command line, asks it for its function and prints the value at the given point.
  /// Usage: Example.exe ScriptClass x y ...   (for instance: Example.exe TestClass1 3 4)</summary>
  public static class Program
  {

    public static int Main(string[] args)
    {
      if (args.Length < 2)
      {
        Console.WriteLine("Usage: Example.exe ScriptClass x1 x2 ...");
        return 1;
      }
      Type scriptType = typeof(ILoadableScript).Assembly.GetType("LORROTEC.Script." + args[0], true, true);
      LoadableScriptScalarFunctionBase script = (LoadableScriptScalarFunctionBase)Activator.CreateInstance(scriptType);
      IScalarFunction function = script.CreateScalarFunction();
      IVector point = new Vector(args.Length - 1);
      for (int i = 1; i < args.Length; ++i)
        point[i - 1] = double.Parse(args[i], CultureInfo.InvariantCulture);
      Console.WriteLine(scriptType.Name + " at " + point.ToString() + " = " + function.Value(point).ToString(CultureInfo.InvariantCulture));
      return 0;
    }

  }

}
