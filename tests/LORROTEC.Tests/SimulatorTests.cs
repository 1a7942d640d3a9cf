/*
 * Runs the simulator file managers against executables copied into throwaway folders. Each test
 * builds the folder layout a manager expects, constructs the manager, feeds input vectors through
 * CalculateVectorResponse and compares the returned vectors and files. Construction rewrites
 * Drive.Txt with the root directory, while a missing executable shows up only at the first
 * calculation. The script shell tests check that the managers are found under the optimization
 * directory, and that their absence is both printed and thrown. Each test instance gets its own
 * temporary root, deleted in Dispose.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using LORROTEC.Num;
using LORROTEC.Script;
using Xunit;

namespace LORROTEC.Tests
{

  /// <summary>Simulator file managers driving the stand-ins stubs/Sim_main and stubs/2DNatConvCavity in
  /// simulator folders made in a temporary directory.</summary>
  [Collection("Console")]
  public class SimulatorTests : IDisposable
  {

    /// <summary>
    /// xUnit creates a new instance for each test, so the GUID gives every test a fresh root, and
    /// Dispose removes it afterwards.
    /// </summary>
    private readonly string _temp = Path.Combine(Path.GetTempPath(), "lorrotec_sim_" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
      if (Directory.Exists(_temp))
        Directory.Delete(_temp, true);
    }

    /// <summary>Directory of the built stand-ins (beside the tests' dll).</summary>
    private static string BinDir => AppDomain.CurrentDomain.BaseDirectory;

    private static IVector V(params double[] values)
    {
      IVector v = new Vector(values.Length);
      for (int i = 0; i < values.Length; ++i)
        v[i] = values[i];
      return v;
    }

    /// <summary>Makes a casting simulator folder root/{EXE,IN_PUT,OUTPUT}/project with Drive.Txt and
    /// (optionally) Sim_main.exe.</summary>
    private string MakeCastingFolder(string root, string project, bool driveFile = true, bool executable = true)
    {
      // The project name appears under each of EXE, IN_PUT and OUTPUT; the drive file and the
      // executable go into the EXE branch only.
      string exeDir = Path.Combine(root, "EXE", project);
      Directory.CreateDirectory(exeDir);
      Directory.CreateDirectory(Path.Combine(root, "IN_PUT", project));
      Directory.CreateDirectory(Path.Combine(root, "OUTPUT", project));
      if (driveFile)
        File.WriteAllText(Path.Combine(exeDir, "Drive.Txt"), "old" + Environment.NewLine);
      if (executable)
        File.Copy(Path.Combine(BinDir, "Sim_main.exe"), Path.Combine(exeDir, "Sim_main.exe"));
      return root;
    }

    /// <summary>Makes a convection simulator folder with Drive.Txt and 2DNatConvCavity.exe.</summary>
    private string MakeConvectionFolder(string root)
    {
      Directory.CreateDirectory(root);
      File.WriteAllText(Path.Combine(root, "Drive.Txt"), "old" + Environment.NewLine);
      File.Copy(Path.Combine(BinDir, "2DNatConvCavity.exe"), Path.Combine(root, "2DNatConvCavity.exe"));
      return root;
    }

    [Fact]
    public void CastingManager_RunsSimulator_ForTwoInputs_AndRewritesDriveFile()
    {
      string root = MakeCastingFolder(Path.Combine(_temp, "Sim_main"), "SS");
      var fm = new SimCastingAltalixFileManager(root, "SS", "DUMMY_01");
      // The drive file started as "old", so finding the root path in it shows the constructor
      // rewrote it.
      Assert.Equal(fm.RootDirectory + Environment.NewLine, File.ReadAllText(Path.Combine(root, "EXE", "SS", "Drive.Txt")));

      IVector output = null;
      fm.CalculateVectorResponse(V(1, 2, 3), ref output);
      // The expected pair equals the sum and the sum of squares of the inputs: 1+2+3 = 6 and 1+4+9
      // = 14; for (0.5, -1, 2) it is 1.5 and 0.25+1+4 = 5.25.
      Assert.Equal(new double[] { 6, 14 }, output.ToArray());
      fm.CalculateVectorResponse(V(0.5, -1, 2), ref output);
      Assert.Equal(new double[] { 1.5, 5.25 }, output.ToArray());
      // The simulation name becomes the name of the input file written under IN_PUT/project.
      Assert.True(File.Exists(Path.Combine(root, "IN_PUT", "SS", "DUMMY_01.json")));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ConvectionManagers_RunSimulator_ForTwoInputs_AndRewriteDriveFile(bool nafems)
    {
      string root = MakeConvectionFolder(Path.Combine(_temp, "conv"));
      // Both manager types must give the same results on the same folder.
      ConvectionAltalixFileManager fm = nafems ? new NafemsTestRoberrFileManager(root) : new ConvectionAltalixFileManager(root);
      Assert.Equal(fm.RootDirectory + Environment.NewLine, File.ReadAllText(Path.Combine(root, "Drive.Txt")));

      IVector output = null;
      fm.CalculateVectorResponse(V(2, 3), ref output);
      // The expected triple equals the sum, product and difference of the inputs: (2, 3) gives 5,
      // 6, -1 and (0.5, 10000) gives 10000.5, 5000, -9999.5.
      Assert.Equal(new double[] { 5, 6, -1 }, output.ToArray());
      fm.CalculateVectorResponse(V(0.5, 10000), ref output);
      Assert.Equal(new double[] { 10000.5, 5000, -9999.5 }, output.ToArray());
      // The simulator's numbers have a decimal point also where the culture writes a decimal comma.
      CultureInfo culture = Thread.CurrentThread.CurrentCulture;
      // Only the call inside try runs under the German culture; finally restores the saved culture
      // so later tests keep theirs.
      Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
      try
      {
        fm.CalculateVectorResponse(V(1.5, 0.25), ref output);
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = culture;
      }
      // 1.5 and 0.25 give 1.75, 0.375 and 1.25, so the values were read correctly under the comma
      // culture.
      Assert.Equal(new double[] { 1.75, 0.375, 1.25 }, output.ToArray());
    }

    private class SimulatorScript : ScriptShellNeuralWithSimulatorManagers
    {
    }

    [Fact]
    public void ScriptShell_GivesWorkingManagers_FromSimMainInOptimizationDirectory()
    {
      string root = MakeCastingFolder(Path.Combine(_temp, "Sim_main"), "SS");
      MakeConvectionFolder(root);
      // Both simulators sit in the Sim_main folder under the optimization directory, where the
      // shell finds them.
      var script = new SimulatorScript { OptimizationDirectory = _temp, ProjectName = "SS", SimulationName = "DUMMY_01" };

      IVector output = null;
      script.SimCastingAltalixFM.CalculateVectorResponse(V(1, 2), ref output);
      // Casting gives the sum and sum of squares, 3 and 5; convection gives the sum, product and
      // difference, 3, 2 and -1.
      Assert.Equal(new double[] { 3, 5 }, output.ToArray());
      script.SimConvectionAltalixFM.CalculateVectorResponse(V(1, 2), ref output);
      Assert.Equal(new double[] { 3, 2, -1 }, output.ToArray());
    }

    [Fact]
    public void ScriptShell_WithoutSimMain_WarnsAndThrows()
    {
      // Only the optimization directory exists, with no Sim_main folder inside it.
      Directory.CreateDirectory(_temp);
      var script = new SimulatorScript { OptimizationDirectory = _temp, ProjectName = "SS", SimulationName = "DUMMY_01" };
      // Both properties must throw and also print a warning, which Capture collects from the
      // console.
      string printed = AppTests.Capture(() =>
      {
        Assert.Throws<InvalidDataException>(() => script.SimCastingAltalixFM);
        Assert.Throws<InvalidDataException>(() => script.SimConvectionAltalixFM);
      });
      Assert.Contains("Default casting simulator root directory does not exist", printed);
      Assert.Contains("Default Nafems simulator root directory does not exist", printed);
    }

    [Fact]
    public void SimulatorFolder_WithoutDriveFileOrExecutable_IsRefused()
    {
      string noDrive = MakeCastingFolder(Path.Combine(_temp, "nodrive"), "SS", driveFile: false);
      // Without Drive.Txt the constructor itself refuses the folder.
      var e1 = Assert.Throws<InvalidDataException>(() => new SimCastingAltalixFileManager(noDrive, "SS", "DUMMY_01"));
      Assert.Contains("The file that containing simulation root path does not exist", e1.Message);

      string noExe = MakeCastingFolder(Path.Combine(_temp, "noexe"), "SS", executable: false);
      // A missing executable is not checked at construction; it is reported only when a response
      // is calculated.
      var fm = new SimCastingAltalixFileManager(noExe, "SS", "DUMMY_01");
      IVector output = null;
      var e2 = Assert.Throws<InvalidDataException>(() => fm.CalculateVectorResponse(V(1, 2), ref output));
      Assert.Contains("Invalid executable path, executable does not exist.", e2.Message);
    }

    [Fact]
    public void CastingManager_RefusesInputOfAnotherLength_ThanTheFirst()
    {
      string root = MakeCastingFolder(Path.Combine(_temp, "Sim_main"), "SS");
      var fm = new SimCastingAltalixFileManager(root, "SS", "DUMMY_01");
      IVector output = null;
      fm.CalculateVectorResponse(V(1, 2, 3), ref output);
      // The first call fixes the input length at 3, so a later input of length 2 is rejected.
      Assert.Throws<ArgumentException>(() => fm.CalculateVectorResponse(V(1, 2), ref output));
    }

    /// <summary>Exposes the protected path setters of the convection manager.</summary>
    private class ConvectionPaths : ConvectionAltalixFileManager
    {
      public ConvectionPaths(string root) : base(root) { }
      public void SetPaths(string input, string output)
      {
        OptInputJsonPath = input;
        OptOutputJsonPath = output;
      }
    }

    [Fact]
    public void ConvectionManager_SetPaths_AreTheOnesRead()
    {
      string root = MakeConvectionFolder(Path.Combine(_temp, "conv"));
      var fm = new ConvectionPaths(root);
      // Relative names given to the setters come back joined to the root directory.
      fm.SetPaths("in2.txt", "out2.txt");
      Assert.Equal(Path.Combine(fm.RootDirectory, "in2.txt"), fm.OptInputJsonPath);
      Assert.Equal(Path.Combine(fm.RootDirectory, "out2.txt"), fm.OptOutputJsonPath);
    }

  }

}
