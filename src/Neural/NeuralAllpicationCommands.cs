using System;
using LORROTEC.Lib;

namespace LORROTEC.Neural
{

  /// <summary>Commands of the neural network applications; classes for particular network libraries
  /// (NeuralAllpicationCommandsNeuronDotNet) install their own.</summary>
  public class NeuralAllpicationCommands
  {

    /// <summary>Installs the commands common to all network libraries in the interpreter; there are none
    /// yet.</summary>
    public static void InstallCommands(ICommandLineApplicationInterpreter app)
    {
      if (app == null)
        throw new ArgumentNullException("Application command-line interpreter not specified (null reference).");
    }

  }

}
