using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace LORROTEC.Lib
{

  /// <summary>Utilities for files, directories and processes.</summary>
  public static class UtilSystem
  {

    #region Paths

    /// <summary>Converts a directory path to its full form that ends with a directory separator (the path of
    /// an existing file gets none).</summary>
    public static void StandardizeDirectoryPath(ref string path)
    {
      if (string.IsNullOrEmpty(path))
        return;
      path = Path.GetFullPath(path);
      if (!File.Exists(path) && !path.EndsWith(Path.DirectorySeparatorChar.ToString()))
        path += Path.DirectorySeparatorChar;
    }

    /// <summary>Returns path relative to baseDirectory.</summary>
    public static string GetRelativePath(string baseDirectory, string path)
    {
      // An empty base directory (that of a bare file name) is the current one.
      string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
      StandardizeDirectoryPath(ref basePath);
      Uri relative = new Uri(basePath).MakeRelativeUri(new Uri(Path.GetFullPath(path)));
      return Uri.UnescapeDataString(relative.ToString()).Replace('/', Path.DirectorySeparatorChar);
    }

    /// <summary>Copies the contents of source into target, with all subdirectories.</summary>
    public static void CopyRecursive(DirectoryInfo source, DirectoryInfo target)
    {
      Directory.CreateDirectory(target.FullName);
      foreach (FileInfo file in source.GetFiles())
        file.CopyTo(Path.Combine(target.FullName, file.Name), true);
      foreach (DirectoryInfo dir in source.GetDirectories())
        CopyRecursive(dir, target.CreateSubdirectory(dir.Name));
    }

    #endregion Paths

    #region Processes

    /// <summary>Runs a command with arguments and waits until it ends.</summary>
    public static void ExecuteSystemCommand(string command, string[] args)
    {
      ExecuteSystemCommand(null, false, command, args);
    }

    /// <summary>Runs a command with arguments in the given working directory; unless asynchronous,
    /// waits until it ends.</summary>
    public static void ExecuteSystemCommand(string workingDirectory, bool asynchronous, string command, params string[] args)
    {
      // A command given by a relative path to a file is taken from the current directory (Mono looks
      // for such a name only on PATH).
      if (File.Exists(command))
        command = Path.GetFullPath(command);
      ProcessStartInfo info = new ProcessStartInfo(command, string.Join(" ", (args ?? new string[0]).Select(QuoteArgument)));
      info.UseShellExecute = false;
      if (!string.IsNullOrEmpty(workingDirectory))
        info.WorkingDirectory = workingDirectory;
      Process process = Process.Start(info);
      if (!asynchronous)
        process.WaitForExit();
    }

    private static string QuoteArgument(string arg)
    {
      if (string.IsNullOrEmpty(arg))
        return "\"\"";
      return arg.IndexOfAny(new char[] { ' ', '\t', '"' }) < 0 ? arg : "\"" + arg.Replace("\"", "\\\"") + "\"";
    }

    private static bool ProcessNameMatches(Process process, string nameSubstring, bool caseSensitive, bool exactMatch)
    {
      string name;
      try { name = process.ProcessName; }
      catch (Exception) { return false; }
      StringComparison comparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
      if (exactMatch)
        return string.Equals(name, nameSubstring, comparison);
      return name.IndexOf(nameSubstring, comparison) >= 0;
    }

    /// <summary>Returns true if a process runs whose name contains (or, with exactMatch, equals) nameSubstring.</summary>
    public static bool IsProcessRunning(string nameSubstring, bool caseSensitive, bool exactMatch)
    {
      return Process.GetProcesses().Any(p => ProcessNameMatches(p, nameSubstring, caseSensitive, exactMatch));
    }

    /// <summary>Kills all processes whose name contains (or, with exactMatch, equals) nameSubstring.</summary>
    public static void KillAllProcesses(string nameSubstring, bool caseSensitive, bool exactMatch)
    {
      foreach (Process process in Process.GetProcesses().Where(p => ProcessNameMatches(p, nameSubstring, caseSensitive, exactMatch)))
      {
        try { process.Kill(); }
        catch (Exception) { }
      }
    }

    #endregion Processes

  }

}
