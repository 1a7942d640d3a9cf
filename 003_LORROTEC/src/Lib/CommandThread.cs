namespace LORROTEC.Lib
{

  /// <summary>Thread of command execution in an interpreter; it is passed to each command that the
  /// interpreter runs.</summary>
  public class CommandThread
  {

    /// <summary>Creates a command thread of the given interpreter.</summary>
    public CommandThread(CommandLineApplicationInterpreter interpreter)
    {
      Interpreter = interpreter;
    }

    /// <summary>Interpreter that runs the commands of this thread.</summary>
    public CommandLineApplicationInterpreter Interpreter { get; private set; }

  }

}
