/*
 * Tests the interpreter by starting its program as a child process, feeding command lines through
 * standard input and comparing the lines it prints. A final test drives a case-sensitive
 * NeuronDotNet interpreter object directly, capturing its console output.
 */
using System;
using System.IO;
using System.Diagnostics;
using LORROTEC.Lib;
using Xunit;

namespace LORROTEC.Tests
{

  [Collection("Console")]
  public class InterpreterTests
  {

    /// <summary>The interpreter's start program (its own place, not the shadow copy).</summary>
    private static readonly string Exe = new Uri(typeof(LORROTEC.Interpreter.Program).Assembly.CodeBase).LocalPath;

    /// <summary>Runs the interpreter's start with the given standard input; returns its output lines.</summary>
    private static string[] Run(string input)
    {
      // UseShellExecute must be false for the standard streams to be redirected.
      ProcessStartInfo info = new ProcessStartInfo(Exe);
      info.UseShellExecute = false;
      info.RedirectStandardInput = true;
      info.RedirectStandardOutput = true;
      using (Process process = Process.Start(info))
      {
        process.StandardInput.Write(input);
        // Closing the input lets the interpreter reach the end of its input and exit.
        process.StandardInput.Close();
        // Output is read to the end before WaitForExit, so a full pipe cannot block the child
        // while the test waits for it.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // Empty entries are dropped, so both "\r\n" and "\n" endings and blank lines leave no
        // empty strings.
        return output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
      }
    }

    [Fact]
    public void ExampleNeuronPrintsItsText()
    {
      // The command name is matched without regard to case here.
      Assert.Equal(new[] { "This is a test comand (application containing NeuronDotNet). It does nothing." },
        Run("ExampleNeuron\n"));
    }

    [Fact]
    public void QuestionMarkPrintsTheUsageWithTheProgramName()
    {
      // "?" after a command prints its usage, starting with the program's file name and the
      // command name as typed.
      Assert.Equal(new[] { "LorrotecInterpreter.exe exampleneuron : Does nothing." }, Run("exampleneuron ?\n"));
    }

    [Fact]
    public void UnknownCommandIsReportedAndTheNextLineRuns()
    {
      // "foo bar" gives one line naming the command and the empty line gives none. The run then
      // goes on to the next command, so exactly two lines come out.
      string[] lines = Run("foo bar\n\nEXAMPLENEURON\n");
      Assert.Equal(2, lines.Length);
      Assert.Contains("foo", lines[0]);
      Assert.Equal("This is a test comand (application containing NeuronDotNet). It does nothing.", lines[1]);
    }

    [Fact]
    public void CaseSensitiveInterpreterNeedsTheExactNameAndPrintsTheResult()
    {
      // With true, names must match exactly, so "echo" is unknown. Arguments are split on spaces,
      // with extra spaces dropped, so " Echo a  b " gives "a" and "b".
      NeuralApplicationInterpreterNeuronDotNet interpreter = new NeuralApplicationInterpreterNeuronDotNet(true);
      interpreter.AddCommand("Echo", (thread, cmdName, args) => string.Join("|", args));
      string output = AppTests.Capture(() => { interpreter.ExecuteCommandLine("echo a"); interpreter.ExecuteCommandLine(" Echo a  b "); });
      Assert.Equal("Unknown command: echo" + Environment.NewLine + "a|b" + Environment.NewLine, output);
      // The interpreter installs its NeuronDotNet commands itself.
      Assert.Contains("It does nothing.", AppTests.Capture(() => interpreter.ExecuteCommandLine("ExampleNeuron")));
    }

  }

}
