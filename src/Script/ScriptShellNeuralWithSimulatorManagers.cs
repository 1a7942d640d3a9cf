/*
 * Resolves, caches and hands out the simulator folders, names and file manager objects that
 * derived neural training scripts use for the casting, convection and Veltero simulators. Each
 * directory or name getter returns the explicitly set value or, when that is null or empty, falls
 * back to a script-wide setting (OptimizationDirectory, ProjectName or SimulationName). Except for
 * a missing default directory, it stores the fallback in its field. Each file manager getter
 * builds its manager lazily from those resolved values on first access and keeps it until the
 * setter replaces it. The casting and convection members take Lock, while the Veltero members do
 * not.
 */
using System;
using System.IO;

namespace LORROTEC.Script
{
  /// <summary>
  /// Base class for all concrete scripts that implement (or plan to implement) training of neural approximator.
  /// Note that this class is derived from LoadableScriptShellNeural, which in turn is based on LoadableScriptShellBase.
  /// </summary>
  public abstract class ScriptShellNeuralWithSimulatorManagers : LoadableScriptShellNeural
  {

    #region Properties

    #region Dispatching to our unique simulator layout

    #region RectangularCastingAltalix
    /// <summary>
    /// A null or empty field means "not yet resolved", so the getters below derive a default on the
    /// next read.
    /// </summary>
    protected string _simCastingAltalixRootDirectory = null;
    protected string _simCastingAltalixProjectName = null;
    private string _simCastingAltalixSimulationName = null;

    public virtual string SimCastingAltalixRootDirectory
    {
      get
      {
        lock (Lock)
        {
          // An empty string is treated like null, so setting "" through the protected setter lets
          // the default folder be tried again.
          if (string.IsNullOrEmpty(_simCastingAltalixRootDirectory))
          {
            if (!string.IsNullOrEmpty(OptimizationDirectory))
            {
              // This uses the same default folder as SimConvectionAltalixRootDirectory, so both
              // simulators resolve to one location unless set explicitly.
              _simCastingAltalixRootDirectory = Path.Combine(OptimizationDirectory, "Sim_main");
              if (!Directory.Exists(_simCastingAltalixRootDirectory))
              {
                Console.WriteLine();
                Console.WriteLine("WARNING:");
                Console.WriteLine("Default casting simulator root directory does not exist within the working directory. " +
                    Environment.NewLine +
                    "  Default path: " + _simCastingAltalixRootDirectory + ".");
                Console.WriteLine();
                // Clearing the field makes the getter return null here, which SimCastingAltalixFM
                // reports as an undefined root. It also means every later read retries the default
                // and prints this warning again.
                _simCastingAltalixRootDirectory = null;
              }
            }
          }
          return _simCastingAltalixRootDirectory;
        }
      }
      protected set
      {
        lock (Lock)
        {
          _simCastingAltalixRootDirectory = value;
        }
      }
    }

    public virtual string SimCastingAltalixProjectName
    {
      get
      {
        lock (Lock)
        {
          // Falls back to the script's ProjectName and caches it through the protected setter; the
          // nested lock is re-entered by the same thread. Once cached, later changes to
          // ProjectName are not seen: a cached "A" stays "A" even if ProjectName becomes "B".
          if (string.IsNullOrEmpty(_simCastingAltalixProjectName))
          {
            if (!string.IsNullOrEmpty(ProjectName))
              SimCastingAltalixProjectName = ProjectName;
          }
          return _simCastingAltalixProjectName;
        }
      }
      protected set
      {
        lock (Lock)
        {
          _simCastingAltalixProjectName = value;
        }
      }
    }

    public virtual string SimCastingAltalixSimulationName
    {
      get
      {
        lock (Lock)
        {
          // Same fallback and caching as the project name, using SimulationName as the source.
          if (string.IsNullOrEmpty(_simCastingAltalixSimulationName))
          {
            if (!string.IsNullOrEmpty(SimulationName))
              SimCastingAltalixSimulationName = SimulationName;
          }
          return _simCastingAltalixSimulationName;
        }
      }
      protected set
      {
        lock (Lock)
        {
          _simCastingAltalixSimulationName = value;
        }
      }
    }

    /// <summary>
    /// Passing null or empty for any argument leaves that value to its fallback on the next read.
    /// For example, InitSimCastingAltalix(null, "P", "S") still resolves the root to
    /// OptimizationDirectory\Sim_main when that folder exists. An already cached
    /// SimCastingAltalixFM is not rebuilt by this call.
    /// </summary>
    public virtual void InitSimCastingAltalix(string rootDirectory, string projectName, string simulationName)
    {
      SimCastingAltalixRootDirectory = rootDirectory;
      SimCastingAltalixProjectName = projectName;
      SimCastingAltalixSimulationName = simulationName;
    }

    protected LORROTEC.Num.SimCastingAltalixFileManager _simCastingAltalixFM = null;
    public virtual LORROTEC.Num.SimCastingAltalixFileManager SimCastingAltalixFM
    {
      get
      {
        lock (Lock)
        {
          // The checks and construction run only when nothing is cached, so a manager assigned
          // through the public setter is returned as is. Assigning null forces a rebuild from the
          // current directory and names on the next read.
          if (_simCastingAltalixFM == null)
          {
            // Reading SimCastingAltalixRootDirectory may itself resolve the default folder, so a
            // null result here means both the explicit value and the Sim_main default were
            // unavailable.
            if (string.IsNullOrEmpty(SimCastingAltalixRootDirectory))
              throw new InvalidDataException("Can not create casting simulator file manager: simulator root directory not defined " +
                  Environment.NewLine +
                  "  and the default location could not be used.");
            if (!Directory.Exists(SimCastingAltalixRootDirectory))
              throw new InvalidDataException("Can not create casting simulator file manager: simulator root directory does not exist. " +
                  Environment.NewLine +
                  "  Directory path: " + SimCastingAltalixRootDirectory + ".");
            if (string.IsNullOrEmpty(SimCastingAltalixProjectName))
              throw new InvalidDataException("Can not create casting simulator file manager: project name is not specified.");
            if (string.IsNullOrEmpty(SimCastingAltalixSimulationName))
              throw new InvalidDataException("Can not create casting simulator file manager: simulation name is not specified.");
            // Assigned through the public setter, which re-enters Lock, so the value returned
            // below is this same new instance.
            SimCastingAltalixFM = new LORROTEC.Num.SimCastingAltalixFileManager(SimCastingAltalixRootDirectory,
                SimCastingAltalixProjectName, SimCastingAltalixSimulationName);
          }
          return _simCastingAltalixFM;
        }
      }
      set
      {
        lock (Lock)
        {
          _simCastingAltalixFM = value;
        }
      }
    }
    #endregion

    #region NafemsTeltetraAltalix
    protected string _simConvectionAltalixRootDirectory = null;
    protected string _simConvectionAltalixProjectName = null;
    private string _simConvectionAltalixSimulationName = null;

    /// <summary>
    /// Same fallback and retry-with-warning rules as SimCastingAltalixRootDirectory.
    /// </summary>
    public virtual string SimConvectionAltalixRootDirectory
    {
      get
      {
        lock (Lock)
        {
          // Resolved independently from the casting root, but with the same Sim_main default, so
          // an explicit casting root does not move this one.
          if (string.IsNullOrEmpty(_simConvectionAltalixRootDirectory))
          {
            if (!string.IsNullOrEmpty(OptimizationDirectory))
            {
              _simConvectionAltalixRootDirectory = Path.Combine(OptimizationDirectory, "Sim_main");
              if (!Directory.Exists(_simConvectionAltalixRootDirectory))
              {
                Console.WriteLine();
                Console.WriteLine("WARNING:");
                Console.WriteLine("Default Nafems simulator root directory does not exist within the working directory. " +
                    Environment.NewLine +
                    "  Default path: " + _simConvectionAltalixRootDirectory + ".");
                Console.WriteLine();
                _simConvectionAltalixRootDirectory = null;
              }
            }
          }
          return _simConvectionAltalixRootDirectory;
        }
      }
      protected set
      {
        lock (Lock)
        {
          _simConvectionAltalixRootDirectory = value;
        }
      }
    }

    public virtual string SimConvectionAltalixProjectName
    {
      get
      {
        lock (Lock)
        {
          if (string.IsNullOrEmpty(_simConvectionAltalixProjectName))
          {
            if (!string.IsNullOrEmpty(ProjectName))
              SimConvectionAltalixProjectName = ProjectName;
          }
          return _simConvectionAltalixProjectName;
        }
      }
      protected set
      {
        lock (Lock)
        {
          _simConvectionAltalixProjectName = value;
        }
      }
    }

    public virtual string SimConvectionAltalixSimulationName
    {
      get
      {
        lock (Lock)
        {
          if (string.IsNullOrEmpty(_simConvectionAltalixSimulationName))
          {
            if (!string.IsNullOrEmpty(SimulationName))
              SimConvectionAltalixSimulationName = SimulationName;
          }
          return _simConvectionAltalixSimulationName;
        }
      }
      protected set
      {
        lock (Lock)
        {
          _simConvectionAltalixSimulationName = value;
        }
      }
    }

    public virtual void InitSimConvectionAltalix(string rootDirectory, string projectName, string simulationName)
    {
      SimConvectionAltalixRootDirectory = rootDirectory;
      SimConvectionAltalixProjectName = projectName;
      SimConvectionAltalixSimulationName = simulationName;
    }

    protected LORROTEC.Num.ConvectionAltalixFileManager _simConvectionAltalixFM = null;
    public virtual LORROTEC.Num.ConvectionAltalixFileManager SimConvectionAltalixFM
    {
      get
      {
        lock (Lock)
        {
          if (_simConvectionAltalixFM == null)
          {
            // For this manager only the root directory is checked, because project and simulation
            // names are not passed to its constructor.
            if (string.IsNullOrEmpty(SimConvectionAltalixRootDirectory))
              throw new InvalidDataException("Can not create Convection simulator file manager: simulator root directory not defined " +
                  Environment.NewLine +
                  "  and the default location could not be used.");
            SimConvectionAltalixFM = new LORROTEC.Num.ConvectionAltalixFileManager(SimConvectionAltalixRootDirectory);
          }
          return _simConvectionAltalixFM;
        }
      }
      set
      {
        lock (Lock)
        {
          _simConvectionAltalixFM = value;
        }
      }
    }

    protected LORROTEC.Num.ConvectionRev1AltalixFileManager _simConvectionRev1AltalixFM = null;
    /// <summary>
    /// Shares SimConvectionAltalixRootDirectory with SimConvectionAltalixFM. The two managers are
    /// cached independently.
    /// </summary>
    public virtual LORROTEC.Num.ConvectionRev1AltalixFileManager SimConvectionRev1AltalixFM
    {
      get
      {
        lock (Lock)
        {
          // Built only while its own field is null. Changing SimConvectionAltalixRootDirectory
          // afterwards does not refresh an already cached instance unless this property is set to
          // null first.
          if (_simConvectionRev1AltalixFM == null)
          {
            if (string.IsNullOrEmpty(SimConvectionAltalixRootDirectory))
              throw new InvalidDataException("Can not create Convection simulator file manager: simulator root directory not defined " +
                  Environment.NewLine +
                  "  and the default location could not be used.");
            SimConvectionRev1AltalixFM = new LORROTEC.Num.ConvectionRev1AltalixFileManager(SimConvectionAltalixRootDirectory);
          }
          return _simConvectionRev1AltalixFM;
        }
      }
      set
      {
        lock (Lock)
        {
          _simConvectionRev1AltalixFM = value;
        }
      }
    }
    #endregion

    #region SimVelteroRelative
    /// <summary>
    /// Relative folder name combined with OptimizationDirectory by SimVelteroDirectory, "Code"
    /// unless replaced.
    /// </summary>
    protected string _simVelteroDirectoryRelativePath = "Code";
    /// <summary>
    /// Null is rejected, but an empty string is accepted here. It makes SimVelteroDirectory throw
    /// instead.
    /// </summary>
    public virtual string SimVelteroDirectoryRelativePath
    {
      get
      {
        return _simVelteroDirectoryRelativePath;
      }
      set
      {
        if (value == null)
          throw new InvalidOperationException("Name of the directory fo Veltero's simulation code may not be null.");
        _simVelteroDirectoryRelativePath = value;
      }
    }

    protected string _simVelteroDirectory = null;
    /// <summary>
    /// Unlike the properties above, this takes no lock. The combined path is cached on the first
    /// get, so changing SimVelteroDirectoryRelativePath afterwards has no effect unless this is
    /// reset to null. For example, "Code" under OptimizationDirectory becomes
    /// OptimizationDirectory\Code.
    /// </summary>
    public string SimVelteroDirectory
    {
      get
      {
        // This check runs before the cache is consulted, so an empty relative path throws even
        // when _simVelteroDirectory already holds a value.
        if (string.IsNullOrEmpty(SimVelteroDirectoryRelativePath))
          throw new InvalidDataException("Name of the Veltero simulation directory is not specified.");
        if (_simVelteroDirectory == null)
          _simVelteroDirectory = Path.Combine(OptimizationDirectory, SimVelteroDirectoryRelativePath);
        return _simVelteroDirectory;
      }
      set
      {
        _simVelteroDirectory = value;
      }
    }

    protected LORROTEC.Num.SimVelteroFileManagerBase _simVelteroFM = null;
    public virtual LORROTEC.Num.SimVelteroFileManagerBase SimVelteroFM
    {
      get
      {
        // No lock is taken here. A derived class can install any SimVelteroFileManagerBase through
        // the protected setter before the first read to avoid the default construction.
        if (_simVelteroFM == null)
        {
          // The default manager is the Conv2 variant, created from SimVelteroDirectory, so a
          // missing or empty relative path surfaces here as that property's exception.
          _simVelteroFM = new LORROTEC.Num.SimVelteroFileManagerConv2(SimVelteroDirectory);
        }
        return _simVelteroFM;
      }
      protected set
      {
        _simVelteroFM = value;
      }
    }
    #endregion

    #endregion Dispatching to our unique simulator layout
    #endregion Properties
  }
}
