/*
 * Tests the JMatPro file manager against a complete working directory built in the temporary
 * folder. The constructor creates the JMatPro installation folder with its inits and export/data
 * folders and copies keymouse.exe into it. It then rewrites the shipped settings so that their
 * paths point there and the waits are short, and saves them together with a superset and a process
 * data definition. Tests create managers through Manager or OwnManager, which record them, so that
 * Dispose can close any running JMatPro process for each one before the whole directory is
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LORROTEC.Lib;
using LORROTEC.Num;
using Xunit;

namespace LORROTEC.Tests
{

  /// <summary>The JMatPro file manager in a working directory of its own, driving the keymouse stand-in
  /// (copied into the test's JMatPro installation folder) with the shipped settings and short waits.</summary>
  public class JMatProTests : IDisposable
  {

    /// <summary>
    /// The test run's output folder, which holds keymouse.exe and the shipped settingsjmat.json.
    /// </summary>
    private static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;

    private readonly string _wd = Path.Combine(Path.GetTempPath(), "lorrotec_jmat_" + Guid.NewGuid().ToString("N"));

    private readonly string _installation;

    /// <summary>
    /// Every manager a test creates, so that Dispose can close it.
    /// </summary>
    private readonly List<SimJMatProFileManagerBase> _managers = new List<SimJMatProFileManagerBase>();

    public JMatProTests()
    {
      _installation = Path.Combine(_wd, "JMatPro-4.0");
      Directory.CreateDirectory(Path.Combine(_installation, "inits"));
      Directory.CreateDirectory(Path.Combine(_installation, "export", "data"));
      Directory.CreateDirectory(Path.Combine(_wd, "materialdata"));
      // keymouse treats the folder it runs from as the JMatPro installation, so it must be copied
      // into the installation folder rather than run from BinDir.
      File.Copy(Path.Combine(BinDir, "keymouse.exe"), Path.Combine(_installation, "keymouse.exe"));
      SimJmatProSettingsDto settings = null;
      // Sleep times of 0.2 s and a 30 s timeout keep each calculation short. The settings are
      // saved into the working directory, where a manager built from that directory reads them.
      SimJMatProFileManagerBase.LoadSettings(Path.Combine(BinDir, "settingsjmat.json"), ref settings);
      settings.JMatInstallationPath = _installation;
      settings.UserInteractionCommand = Path.Combine(_installation, "keymouse.exe");
      settings.UserInteractionRecordDir = Path.Combine(_installation, "records");
      settings.JMatBeforeSaveSleepTimeSeconds = 0.2;
      settings.JMatBeforeResultsSavedSleepTimeSeconds = 0.2;
      settings.JMatTimeoutWaitCalculationSeconds = 30;
      SimJMatProFileManagerBase.SaveSettings(settings, Path.Combine(_wd, "settingsjmat.json"));

      // The superset mixes composition elements with CastingSpeed. The JMatPro definitions keep
      // only the elements and put Mn first, as DataDefinitionsParametersAndCompositionFile checks.
      InputOutputDataDefiniton superset = new InputOutputDataDefiniton();
      superset.AddInputElement(Input("Si", 0.1, 0.5, 0.3), false);
      superset.AddInputElement(Input("CastingSpeed", 1, 2, 1.5), false);
      superset.AddInputElement(Input("C", 0.05, 0.2, 0.1), false);
      superset.AddInputElement(Input("N", 0, 0.01, 0.005), false);
      // Mn has no defined default. The default the test expects for it, 1.5, equals the middle of
      // its bounds 1 to 2.
      InputElementDefinition mn = Input("Mn", 1, 2, 0);
      mn.DefaultValueDefined = false;
      superset.AddInputElement(mn, false);
      InputOutputDataDefiniton.SaveJson(superset, Path.Combine(_wd, "datadefinitionsuperset.json"));
      // The process definition adds CastingSpeed and the Hardness output, which the joint
      // definition places after the material inputs.
      InputOutputDataDefiniton process = new InputOutputDataDefiniton();
      process.AddInputElement(Input("CastingSpeed", 1, 2, 1.5), false);
      process.AddOutputElement(new OutputElementDefinition { Name = "Hardness" }, false);
      InputOutputDataDefiniton.SaveJson(process, Path.Combine(_wd, "datadefinitionproc.json"));
    }

    public void Dispose()
    {
      foreach (SimJMatProFileManagerBase manager in _managers)
      {
        // JMatClose runs before the recursive delete below, so that any running JMatPro process is
        // ended first.
        manager.JMatClose();  // ends the stand-in's running "JMatPro" process, if any
        manager.LogFileWriter = null;
      }
      Directory.Delete(_wd, true);
    }

    private static InputElementDefinition Input(string name, double min, double max, double def)
    {
      return new InputElementDefinition(name) { MinimalValue = min, MaximalValue = max, DefaultValue = def, DefaultValueDefined = true };
    }

    private SimJMatProFileManagerBase Manager()
    {
      // This constructor takes the settings from settingsjmat.json in the working directory, which
      // the constructor of this class wrote.
      SimJMatProFileManagerBase manager = new SimJMatProFileManager4_0(_wd);
      _managers.Add(manager);
      return manager;
    }

    /// <summary>A manager with a file locking mutex of its own and, if given, its own composition elements.</summary>
    private class OwnManager : SimJMatProFileManager4_0
    {
      public OwnManager(string wd, params string[] symbols) : base(wd)
      {
        // The mutex name is unique to each manager, so these managers do not share the lock with
        // others. The Global\ prefix puts it in the machine-wide namespace.
        LockFileMutexName = @"Global\LORROTEC.Tests.JMatPro." + Guid.NewGuid().ToString("N");
        if (symbols.Length > 0)
          CompositionElementSymbols = symbols;
      }
    }

    private static IVector V(params double[] values)
    {
      IVector v = new Vector(values.Length);
      for (int i = 0; i < values.Length; ++i)
        v[i] = values[i];
      return v;
    }

    [Fact]
    public void SavedSettingsLoadIntoFreshManagerAndTemplateIsWritten()
    {
      SimJMatProFileManagerBase manager = Manager();
      Assert.Equal(Path.Combine(_installation, "keymouse.exe"), manager.UserInteractionCommand);
      Assert.Equal(0.2, manager.JMatBeforeSaveSleepTimeSeconds);
      string saved = Path.Combine(_wd, "saved.json"), savedAgain = Path.Combine(_wd, "savedagain.json");
      manager.SaveSettings(saved);

      // A manager built from an empty settings object differs from the saved one until
      // LoadSettings runs. After that, saving it again must give the same text.
      SimJMatProFileManagerBase fresh = new SimJMatProFileManager4_0(_wd, new SimJmatProSettingsDto());
      Assert.NotEqual(manager.UserInteractionCommand, fresh.UserInteractionCommand);
      fresh.LoadSettings(saved);
      fresh.SaveSettings(savedAgain);
      Assert.Equal(File.ReadAllText(saved), File.ReadAllText(savedAgain));
      // A bare file name is resolved against the working directory.
      Assert.Equal(manager.UserInteractionCommand, new SimJMatProFileManager4_0(_wd, "saved.json").UserInteractionCommand);

      // The template is written as settingsAll.json in the working directory.
      manager.PrepareSettingsTemplate();
      SimJmatProSettingsDto template = null;
      SimJMatProFileManagerBase.LoadSettings(Path.Combine(_wd, "settingsAll.json"), ref template);
      Assert.Equal("temp/coldfire.out", template.JMatCompletionDetectionFilename);
      Assert.Equal(manager.WorkingDirectory, template.WorkingDirectory);
    }

    [Fact]
    public void SettingsObjectCreatesManagerInItsWorkingDirectory()
    {
      Manager().SaveSettings(Path.Combine(_wd, "saved.json"));
      SimJmatProSettingsDto settings = null;
      SimJMatProFileManagerBase.LoadSettings(Path.Combine(_wd, "saved.json"), ref settings);
      SimJMatProFileManagerBase created = null;
      // CopyTo creates the manager. Its WorkingDirectory is the full path with a trailing
      // separator.
      settings.CopyTo(ref created);
      Assert.Equal(Path.GetFullPath(_wd) + Path.DirectorySeparatorChar, created.WorkingDirectory);
      Assert.Equal(settings.UserInteractionCommand, created.UserInteractionCommand);
    }

    [Fact]
    public void DataDefinitionsParametersAndCompositionFile()
    {
      SimJMatProFileManagerBase manager = Manager();
      // Writes the jmat, jmatnonitrogen and joint definition files into the working directory.
      manager.PrepareDataDefinitionsFromSuperset();
      InputOutputDataDefiniton jmat = null, noNitrogen = null, joint = null;
      InputOutputDataDefiniton.LoadJson(Path.Combine(_wd, "datadefinitionjmat.json"), ref jmat);
      InputOutputDataDefiniton.LoadJson(Path.Combine(_wd, "datadefinitionjmatnonitrogen.json"), ref noNitrogen);
      InputOutputDataDefiniton.LoadJson(Path.Combine(_wd, "datadefinitionjoint.json"), ref joint);
      Assert.Equal(new[] { "Mn", "Si", "C", "N" }, jmat.InputElements.Select(e => e.Name));
      Assert.Equal(new[] { "Mn", "Si", "C" }, noNitrogen.InputElements.Select(e => e.Name));
      Assert.Equal(new[] { "Mn", "Si", "C", "N", "CastingSpeed" }, joint.InputElements.Select(e => e.Name));
      Assert.Equal("Hardness", joint.GetOutputElement(0).Name);

      IVector parameters = null;
      manager.GetMaterialParametersDefault(ref parameters);
      Assert.Equal(new double[] { 1.5, 0.3, 0.1, 0.005 }, parameters.ToArray());
      IVector random = null;
      manager.GetRandomMaterialParameters(ref random);
      for (int i = 0; i < 4; ++i)
        Assert.InRange(random[i], jmat.GetInputElement(i).MinimalValue, jmat.GetInputElement(i).MaximalValue);

      string compos = Path.Combine(_wd, "compos.ini");
      // The parameters are in the order Mn, Si, C, N. They sum to 1.9 wt%, so Fe gets 100 * (1 -
      // 0.019) = 98.1, and all other listed elements are 0.
      manager.PrepareJMatInput(V(1.5, 0.3, 0.1, 0), compos);
      string[] lines = File.ReadAllLines(compos);
      Assert.Equal("[MATERIAL]General Steel[BEGIN]", lines[0]);
      Assert.Equal("[Compo Wt] Fe " + (100 * (1 - 0.019)).ToString(CultureInfo.InvariantCulture) + " Al 0 Cr 0 Cu 0 Co 0 Mn 1.5 Mo 0 Nb 0 Ni 0 O 0 Si 0.3 Ta 0 Ti 0 V 0 W 0 B 0 C 0.1 N 0 P 0 S 0",
        lines[3]);
      // Skipping the two header tokens leaves symbol and value pairs, and the odd positions hold
      // the values. This assumes the atomic line lists the same elements in the same order as the
      // weight line, so index 16 is C.
      double[] atomic = lines[2].Split(' ').Skip(2).Where((token, i) => i % 2 == 1).Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
      Assert.Equal(100, atomic.Sum(), 6);
      // Atomic percent of C is its mass divided by its atomic mass, over the same ratio summed for
      // Fe, Mn, Si and C, times 100.
      Assert.Equal(100 * 0.1 / 12.01 / (98.1 / 55.84 + 1.5 / 54.94 + 0.3 / 28.09 + 0.1 / 12.01), atomic[16], 6);  // C

      // JMatPro reads '.' decimals, also where the culture writes ','
      CultureInfo culture = Thread.CurrentThread.CurrentCulture;
      try
      {
        // de-DE writes decimals with a comma, so an identical file shows that the culture does not
        // change the numbers written.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        manager.PrepareJMatInput(V(1.5, 0.3, 0.1, 0), compos);
      }
      finally
      {
        // The thread's culture is restored even if writing fails, so other tests on this thread
        // keep theirs.
        Thread.CurrentThread.CurrentCulture = culture;
      }
      Assert.Equal(lines, File.ReadAllLines(compos));
    }

    [Fact]
    public void CachedPathsFollowANewInstallationAndRecordDirectory()
    {
      SimJMatProFileManagerBase manager = Manager();
      Assert.StartsWith(_installation, manager.JMatCompositionFilePath);
      Assert.StartsWith(_installation, manager.UserInteractionRecordPathStartJMat);
      string other = Path.Combine(_wd, "other") + Path.DirectorySeparatorChar;
      // The file paths are rebuilt from the new installation path by appending parts with forward
      // slashes. That is why the path set here ends with a separator.
      manager.JMatInstallationPath = other;
      Assert.Equal(other + "inits/compos.ini", manager.JMatCompositionFilePath);
      Assert.Equal(other + "export/data/0000.dat", manager.JMatResultsFilePath);
      Assert.Equal(other + "temp/coldfire.out", manager.JMatCompletionDetectionFilePath);
      // The record paths follow the record directory in the same way.
      manager.UserInteractionRecordDir = other;
      Assert.Equal(other + "jmatstart.pam", manager.UserInteractionRecordPathStartJMat);
      Assert.Equal(other + "jmatclose.pam", manager.UserInteractionRecordPathCloseJMat);
    }

    [Fact]
    public void CastingSimulatorManagerIsMadeInTheRootGiven()
    {
      string root = Path.Combine(_wd, "casting");
      // The casting manager expects EXE/SS/Drive.Txt under its root. An empty file is enough for
      // the manager to be created.
      Directory.CreateDirectory(Path.Combine(root, "EXE", "SS"));
      File.WriteAllText(Path.Combine(root, "EXE", "SS", "Drive.Txt"), "");
      SimJMatProFileManagerBase manager = Manager();
      manager.InitSimCastingAltalix(root, "SS", "DUMMY_01");
      // The root comes back with a trailing separator.
      Assert.Equal(root + Path.DirectorySeparatorChar, manager.SimCastingAltalixFM.RootDirectory);
    }

    [Fact]
    public void WaitsForCalculationAndSavedResultsEndOnlyOnceTheFileStopsGrowing()
    {
      SimJMatProFileManagerBase manager = Manager();
      // Both waits treat a file as finished only once it has stopped changing for these 0.3 s.
      manager.JMatBeforeSaveSleepTimeSeconds = 0.3;
      manager.JMatBeforeResultsSavedSleepTimeSeconds = 0.3;
      string[] files = { manager.JMatCompletionDetectionFilePath, manager.JMatResultsFilePath };
      Directory.CreateDirectory(Path.GetDirectoryName(files[0]));
      // Both waits start before either file exists.
      Task<bool> calculation = Task.Run(() => manager.JMatWaitCalculation());
      Task<bool> saved = Task.Run(() => manager.JMatWaitResultsSaved());
      Thread.Sleep(500);  // longer than the settle times, before the files appear
      // Each file grows by 3000 characters every 50 ms for about a second, so its size never stays
      // the same for 0.3 s.
      for (int i = 0; i < 20; ++i)
      {
        foreach (string file in files)
          File.AppendAllText(file, new string('x', 3000));
        Thread.Sleep(50);
      }
      // Neither wait may have ended while the files were still growing. Both must then return true
      // once the writing stops.
      Assert.False(calculation.IsCompleted || saved.IsCompleted);
      Assert.True(calculation.Result);
      Assert.True(saved.Result);
    }

    [Fact]
    public void ElementDataIsThereWhenCompositionElementsWereSetFirst()
    {
      // The symbols are set in the derived constructor, after the base constructor has run. The
      // element data must still cover them, giving C with mass 12.01 and two elements in all.
      SimJMatProFileManagerBase manager = new OwnManager(_wd, "Fe", "C");
      _managers.Add(manager);
      Assert.Equal(12.01, manager.GetElementAtomicMass("C"));
      Assert.Equal(2, manager.GetNumCompositionElements());
    }

    [Fact]
    public void TwoCompositionsAreCalculatedThroughTheStandIn()
    {
      SimJMatProFileManagerBase manager = Manager();
      manager.PrepareDataDefinitionsFromSuperset();
      IVector first = null, second = null;
      manager.GetMaterialParametersDefault(ref first);
      manager.GetRandomMaterialParameters(ref second);
      // Resets the counters. The three-way check at the end shows the consecutive-success count
      // also starts from zero.
      manager.MaterialCalculationStatisticsReset(2);
      List<string> tables = new List<string>();
      foreach (IVector parameters in new[] { first, second })
      {
        // Each run writes the composition, runs keymouse's start, run, save and close steps, and
        // copies the results into material_ followed by the parameter hash.
        manager.CalculateMaterialProperties(parameters);
        string dir = Path.Combine(_wd, "materialdata", "material_" + VectorBase.GetHashFunctionString(parameters));
        Assert.True(File.Exists(Path.Combine(dir, "materialcalculated.msg")));
        // busy.msg marks a calculation in progress and must be gone once it ends.
        Assert.False(File.Exists(Path.Combine(dir, "busy.msg")));
        Assert.True(File.Exists(Path.Combine(dir, "compos.ini")));
        SimJMatProFileManagerBase.JMatResultInfo results = new SimJMatProFileManagerBase.JMatResultInfo(Path.Combine(dir, "0000.dat"));
        Assert.True(results.IsDataCorrect, results.DataErrorDescriptions);
        // keymouse's table runs from 1600 C down to 25 C. The test expects the liquid fraction to
        // be 100 in row 1 and 0 in the last row.
        Assert.Equal(100, results.GetDoubleElement(1, results.LiquidPhaseColumn));
        Assert.Equal(0, results.GetDoubleElement(results.NumRowsContainingData - 1, results.LiquidPhaseColumn));
        tables.Add(File.ReadAllText(results.ResultFilePath));
      }
      // The random composition changes the liquidus, solidus, A3 and A1 temperatures, so the two
      // tables differ.
      Assert.NotEqual(tables[0], tables[1]);
      // the stand-in's JMatPro opened and closed as asked, so the manager never had to kill by process name
      Assert.DoesNotContain("JMatPro was unsuccessful", File.ReadAllText(Path.Combine(_wd, "materialdata", "log.txt")));
      Assert.Equal(2, manager.NumMaterialCalculationsPerformed);
      Assert.Equal(2, manager.NumMaterialCalculationsSuccessful);
      Assert.Equal(2, manager.NumconsecutiveMaterialCalculationsSuccessful);
      Assert.Equal(0, manager.NumMaterialCalculationsUnsuccessful);
      manager.MaterialCalculationStatisticsReset(1);
      // Resetting the statistics clears the consecutive-success count.
      Assert.Equal(0, manager.NumconsecutiveMaterialCalculationsSuccessful);
    }

    [Fact]
    public void FileLockingMutexLeftByAnEndedThreadIsTakenOverAndReleased()
    {
      SimJMatProFileManagerBase manager = new OwnManager(_wd);
      _managers.Add(manager);
      manager.PrepareDataDefinitionsFromSuperset();
      string name = manager.LockFileMutexName;
      Action abandon = () =>
      {
        // This thread takes the named mutex and ends without releasing it, which leaves the mutex
        // abandoned.
        Thread owner = new Thread(() => new Mutex(false, name).WaitOne());
        owner.Start();
        owner.Join();
      };
      Func<bool> free = () =>
      {
        bool taken = false;
        Thread other = new Thread(() =>
        {
          Mutex mutex = new Mutex(false, name);
          // If the mutex were still abandoned, WaitOne would throw in this thread instead of
          // returning, so taken is true only when the manager has released it. The 1 s timeout
          // stops a held mutex from blocking the test.
          if (taken = mutex.WaitOne(1000))
            mutex.ReleaseMutex();
        });
        other.Start();
        other.Join();
        return taken;
      };
      abandon();
      // The manager must take over the abandoned mutex and still finish the calculation.
      manager.CalculateMaterialProperties(V(1.5, 0.3, 0.1, 0));
      Assert.True(manager.IsMaterialCalculationFinished());
      Assert.True(free());
      abandon();
      // ClearMaterialCalculationFinished also has to take the abandoned mutex and release it.
      manager.ClearMaterialCalculationFinished();
      Assert.True(free());
      Assert.False(manager.IsMaterialCalculationFinished());
    }

    [Fact]
    public void InstallationWithoutInitsEndsInFailedCalculation()
    {
      // Without inits, compos.ini cannot be written into the installation, so the calculation
      // fails.
      Directory.Delete(Path.Combine(_installation, "inits"));
      SimJMatProFileManagerBase manager = Manager();
      manager.PrepareDataDefinitionsFromSuperset();
      manager.MaterialCalculationStatisticsReset(1);
      IVector parameters = V(1.5, 0.3, 0.1, 0);
      // ThrowsAny also accepts exceptions derived from IOException, such as a missing directory.
      Assert.ThrowsAny<IOException>(() => manager.CalculateMaterialProperties(parameters));
      string dir = Path.Combine(_wd, "materialdata", "material_" + VectorBase.GetHashFunctionString(parameters));
      Assert.False(File.Exists(Path.Combine(dir, "busy.msg")));
      Assert.False(File.Exists(Path.Combine(dir, "materialcalculated.msg")));
      // The parameters file stays behind after the failure, which is what
      // RetryCalculateMaterialProperties works from.
      Assert.True(File.Exists(Path.Combine(dir, "materialparameters.json")));
      Assert.Equal(1, manager.NumMaterialCalculationsUnsuccessful);
      Assert.True((manager.MaterialCalculationStatus & SimJMatProFileManagerBase.CalculationStatus.Failed) != 0);
      Assert.Contains("ERROR in calculation of material properties", File.ReadAllText(Path.Combine(_wd, "materialdata", "log.txt")));
    }

    [Fact]
    public void FailedDirectoriesAreRetriedAndDirectoriesMovedToStorage()
    {
      SimJMatProFileManagerBase manager = Manager();
      manager.PrepareDataDefinitionsFromSuperset();
      string data = Path.Combine(_wd, "materialdata");
      Func<IVector, string> makeDir = p =>
      {
        // A material directory named by the parameter hash, holding only the parameters file, as a
        // failed calculation leaves it.
        string dir = Path.Combine(data, "material_" + VectorBase.GetHashFunctionString(p));
        Directory.CreateDirectory(dir);
        VectorBase.SaveJson(p, Path.Combine(dir, "materialparameters.json"));
        return dir;
      };
      string failed = makeDir(V(1.2, 0.2, 0.08, 0));
      string timedout = makeDir(V(1.8, 0.4, 0.15, 0));
      // The timeout marker keeps this directory from being retried, so the retry below counts 1.
      File.WriteAllText(Path.Combine(timedout, "materialcalculationtimeout.msg"), "timeout");
      // A directory without a parameters file.
      string corrupted = Path.Combine(data, "material_0000");
      Directory.CreateDirectory(corrupted);

      Assert.Equal(1, manager.RetryCalculateMaterialProperties());
      Assert.True(File.Exists(Path.Combine(failed, "materialcalculated.msg")));
      Assert.True(File.Exists(Path.Combine(failed, "0000.dat")));

      // All three directories are moved, each into the storage folder that matches its state:
      // calculated, timed out or corrupted.
      Assert.Equal(3, manager.MoveMaterialDirectoriesToStorageAll(false, true));
      Assert.True(Directory.Exists(Path.Combine(data, "00storage_materialcalculated", Path.GetFileName(failed))));
      Assert.True(Directory.Exists(Path.Combine(data, "00storage_timedout", Path.GetFileName(timedout))));
      Assert.True(Directory.Exists(Path.Combine(data, "00storage_materialdatacorrupted", "material_0000")));
      Assert.Empty(Directory.GetDirectories(data, "material_*"));
    }

  }

}
