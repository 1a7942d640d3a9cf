// Stand-in for keymouse, the Windows GUI-replay tool that SimJMatProFileManagerBase (src/Num)
// runs as UserInteractionCommand with the path of a record (e.g. records/jmatrun.pam), together with the
// JMatPro program whose window the records drive. Neither can be had here. It is not JMatPro: it keeps the
// file contract of the manager. The folder of keymouse.exe stands for the JMatPro installation folder
// (JMatInstallationPath). It acts by the record's name:
//   jmatstart  starts the "running JMatPro" process, a copy of the system's sleep program named JMatPro-4.0
//              (so that IsJMatProRunning() sees it), under a keymouse --program process that waits for it, and
//              keeps its id in temp/jmatpro.pid;
//   jmatclose  ends that process by its id and returns once it is gone;
//   jmatrun    reads inits/compos.ini and writes the completion file temp/coldfire.out;
//   jmatsave   writes export/data/0000.dat: phase fractions computed from the composition in [Compo Wt];
//   others     (jmatrepair, jmatchtempunit, jmatchfracunit) nothing: the table is always in C and wt%.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace KeyMouse
{
  public static class Program
  {

    static string Installation
    {
      get { return AppDomain.CurrentDomain.BaseDirectory; }
    }

    static string PidFile
    {
      get { return Path.Combine(Installation, "temp", "jmatpro.pid"); }
    }

    public static int Main(string[] args)
    {
      if (args.Length < 1)
      {
        Console.Error.WriteLine("Usage: keymouse <record path>");
        return 1;
      }
      Directory.CreateDirectory(Path.Combine(Installation, "temp"));
      if (args[0] == "--program")
      {
        RunProgram();
        return 0;
      }
      string record = Path.GetFileNameWithoutExtension(args[0].Replace('\\', '/'));
      switch (record.ToLowerInvariant())
      {
        case "jmatstart":
          Start();
          break;
        case "jmatclose":
          Close();
          break;
        case "jmatrun":
          File.WriteAllText(Path.Combine(Installation, "temp", "coldfire.out"), ResultTable(ReadComposition()));
          break;
        case "jmatsave":
          File.WriteAllText(Path.Combine(Installation, "export", "data", "0000.dat"), ResultTable(ReadComposition()));
          break;
      }
      return 0;
    }

    /// <summary>Starts the process that plays the running JMatPro program and returns once it runs.</summary>
    static void Start()
    {
      if (Running() != null)
        return;
      File.Delete(PidFile);
      Process.Start(new ProcessStartInfo(typeof(Program).Assembly.Location, "--program") { UseShellExecute = false });
      for (int i = 0; i < 100 && Running() == null; ++i)
        Thread.Sleep(100);
    }

    /// <summary>Runs the program that plays JMatPro (it ends by itself after 2 minutes) and waits for it, so that
    /// it is cleared from the process table as soon as it ends.</summary>
    static void RunProgram()
    {
      string program = Path.Combine(Installation, "JMatPro-4.0");
      File.Copy("/bin/sleep", program, true);
      Process process = Process.Start(new ProcessStartInfo(program, "120") { UseShellExecute = false });
      File.WriteAllText(PidFile, process.Id.ToString());
      process.WaitForExit();
    }

    /// <summary>Ends the process started by Start, found by the id it left, and waits until it is gone.</summary>
    static void Close()
    {
      Process process = Running();
      if (process != null)
      {
        int id = process.Id;
        process.Kill();
        for (int i = 0; i < 100 && Array.Exists(Process.GetProcesses(), p => p.Id == id); ++i)
          Thread.Sleep(100);
      }
      File.Delete(PidFile);
    }

    static Process Running()
    {
      try
      {
        Process process = Process.GetProcessById(int.Parse(File.ReadAllText(PidFile)));
        return process.ProcessName.Contains("JMatPro") && !process.HasExited ? process : null;
      }
      catch (Exception)
      {
        return null;
      }
    }

    /// <summary>Mass percentages by element symbol from the [Compo Wt] line of inits/compos.ini.</summary>
    static Dictionary<string, double> ReadComposition()
    {
      Dictionary<string, double> wt = new Dictionary<string, double>();
      foreach (string line in File.ReadAllLines(Path.Combine(Installation, "inits", "compos.ini")))
      {
        if (!line.StartsWith("[Compo Wt]"))
          continue;
        string[] tokens = line.Substring("[Compo Wt]".Length).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i + 1 < tokens.Length; i += 2)
          wt[tokens[i]] = double.Parse(tokens[i + 1], CultureInfo.InvariantCulture);
      }
      return wt;
    }

    /// <summary>Liquid and austenite fractions (wt%) from 1600 C down to 25 C in steps of 5 C, tab separated,
    /// with liquidus, solidus, A3 and A1 temperatures from the usual linear formulas in the mass percentages.</summary>
    static string ResultTable(Dictionary<string, double> wt)
    {
      Func<string, double> w = symbol => wt.ContainsKey(symbol) ? wt[symbol] : 0;
      double liquidus = 1537 - 88 * w("C") - 8 * w("Si") - 5 * w("Mn") - 30 * w("P") - 25 * w("S") - 5 * w("Cu")
        - 4 * w("Ni") - 1.5 * w("Cr") - 2 * w("Mo") - 2 * w("V") - 18 * w("Ti");
      double solidus = liquidus - 20 - 175 * w("C");
      double a3 = 910 - 203 * Math.Sqrt(w("C")) - 15.2 * w("Ni") + 44.7 * w("Si") + 104 * w("V") + 31.5 * w("Mo") + 13.1 * w("W");
      double a1 = 723 - 10.7 * w("Mn") - 16.9 * w("Ni") + 29.1 * w("Si") + 16.9 * w("Cr");
      StringBuilder table = new StringBuilder();
      table.Append("Temperature (C)\tLiquid wt%\tAustenite wt%" + Environment.NewLine);
      for (int t = 1600; t >= 25; t -= 5)
      {
        double liquid = 100 * Math.Max(0, Math.Min(1, (t - solidus) / (liquidus - solidus)));
        double austenite = (100 - liquid) * Math.Max(0, Math.Min(1, (t - a1) / Math.Max(1, a3 - a1)));
        table.Append(t + "\t" + Math.Round(liquid, 2) + "\t" + Math.Round(austenite, 2) + Environment.NewLine);
      }
      return table.ToString();
    }

  }
}
