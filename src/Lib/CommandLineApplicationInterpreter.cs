using System;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Lib
{

  /// <summary>Command-line interpreter: runs command lines whose first word names an installed
  /// command and whose other words are its arguments.</summary>
  public class CommandLineApplicationInterpreter : ICommandLineApplicationInterpreter
  {

    /// <summary>A command: gets the thread that runs it, the command name as typed and the arguments;
    /// returns its result, or null.</summary>
    public delegate string ApplicationCommandDelegate(CommandThread thread, string cmdName, string[] args);

    private Dictionary<string, ApplicationCommandDelegate> _commands;
    private CommandThread _mainThread;

    /// <summary>Creates an interpreter; command names are case-insensitive unless caseSensitive.</summary>
    public CommandLineApplicationInterpreter(bool caseSensitive)
    {
      _commands = new Dictionary<string, ApplicationCommandDelegate>(
        caseSensitive ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
      _mainThread = new CommandThread();
    }

    /// <summary>Installs a command under the given name (replacing one of the same name).</summary>
    public void AddCommand(string commandName, ApplicationCommandDelegate command)
    {
      _commands[commandName] = command;
    }

    /// <summary>Runs a command line: the first word names the command, the rest are its arguments.
    /// The command's result, when not null, is printed; an unknown command is reported.</summary>
    public void ExecuteCommandLine(string commandLine)
    {
      string[] words = (commandLine ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
      if (words.Length == 0)
        return;
      ApplicationCommandDelegate command;
      if (!_commands.TryGetValue(words[0], out command))
      {
        Console.WriteLine("Unknown command: " + words[0]);
        return;
      }
      string result = command(_mainThread, words[0], words.Skip(1).ToArray());
      if (result != null)
        Console.WriteLine(result);
    }

  }

}
