using System;
using LORROTEC.Lib;

namespace LORROTEC.Interpreter
{

  /// <summary>Start of the command interpreter with the NeuronDotNet commands: runs the commands typed
  /// on standard input, one a line, until the input ends.</summary>
  public static class Program
  {

    public static void Main(string[] args)
    {
      NeuralApplicationInterpreterNeuronDotNet interpreter = new NeuralApplicationInterpreterNeuronDotNet();
      string line;
      while ((line = Console.ReadLine()) != null)
        interpreter.ExecuteCommandLine(line);
    }

  }

}
