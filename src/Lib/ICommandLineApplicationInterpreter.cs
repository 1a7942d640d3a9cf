namespace LORROTEC.Lib
{

  /// <summary>Command-line interpreter of an application, into which commands are installed.</summary>
  public interface ICommandLineApplicationInterpreter
  {

    /// <summary>Installs a command under the given name.</summary>
    void AddCommand(string commandName, CommandLineApplicationInterpreter.ApplicationCommandDelegate command);

  }

}
