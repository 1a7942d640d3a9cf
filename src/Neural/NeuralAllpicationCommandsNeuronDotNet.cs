/*
 * Registers one console command, ExampleNeuron, with a command-line interpreter and implements it.
 * InstallCommands must run before the interpreter can dispatch that name to
 * CmdExampleNeuronDotNet. The command prints a help line when its first argument is "?" and a
 * fixed message otherwise, and returns null in both cases.
 */
using System;
using System.IO;
using System.Reflection;


using LORROTEC.Lib;
using LORROTEC.Num;

#pragma warning disable 162

namespace LORROTEC.Neural
  {
  /// <summary>
  /// Depositional class that extends NeuralAllpicationCommands
  /// if NeuronDotNet library is used
  /// </summary>

  public class NeuralAllpicationCommandsNeuronDotNet : NeuralAllpicationCommands
    {

    public static new void InstallCommands(ICommandLineApplicationInterpreter app)
      {
      if (app == null) throw new ArgumentNullException("Application command-line interpreter not specified (null reference).");

      app.AddCommand("ExampleNeuron", CmdExampleNeuronDotNet);
      }




    // Commands (built-in procedures)


    /// <summary>
    /// Test / example command that does nothing
    /// </summary>
    public static string CmdExampleNeuronDotNet(CommandThread thread, string cmdName, string[] args)
      {

      if ((args != null) && (args.Length >= 1) && (args[0] == "?"))
        {
        // The help line names the running executable by the file name of the entry assembly's
        // location, followed by the command name as it was invoked.
        string progName = Path.GetFileName(Assembly.GetEntryAssembly().Location);

        Console.WriteLine();
        Console.WriteLine(progName + " " + cmdName + " : Does nothing.");
        Console.WriteLine();
        return null;
        }

      Console.WriteLine();
      Console.WriteLine("This is a test comand (application containing NeuronDotNet). It does nothing.");
      Console.WriteLine();
      return null;

      }


    } // NeuralAllpicationCommandsNeuronDotNet



  }
