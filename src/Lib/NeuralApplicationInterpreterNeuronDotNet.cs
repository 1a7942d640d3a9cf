using LORROTEC.Lib;
using LORROTEC.Num;
using LORROTEC.Neural;

#pragma warning disable 162

namespace LORROTEC.Lib
  {
  /// <summary>
  /// Implements simple command-line intepreter that installs NeuronDotNet commands
  /// related to training of neral network(s).
  /// </summary>

  public class NeuralApplicationInterpreterNeuronDotNet : NeuralApplicationInterpreter
    {

    /// <summary>
    /// Defaults to case-insensitive command names.
    /// </summary>
    public NeuralApplicationInterpreterNeuronDotNet() : this(false)
      {
      // empty
      }

    /// <summary>
    /// Installs the NeuronDotNet commands.
    /// </summary>
    public NeuralApplicationInterpreterNeuronDotNet(bool caseSensitive) : base(caseSensitive)
      {
      NeuralAllpicationCommandsNeuronDotNet.InstallCommands(this);
      }



    } // NeuralApplicationInterpreterNeuronDotNet


  } // LORROTEC.Lib
