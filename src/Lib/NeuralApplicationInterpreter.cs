namespace LORROTEC.Lib
{

  /// <summary>Command-line interpreter of the neural network applications.</summary>
  public class NeuralApplicationInterpreter : CommandLineApplicationInterpreter
  {

    /// <summary>Creates the interpreter; command names are case-insensitive unless caseSensitive.</summary>
    public NeuralApplicationInterpreter(bool caseSensitive) : base(caseSensitive)
    {
    }

  }

}
