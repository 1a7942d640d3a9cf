using LORROTEC.Lib;

namespace LORROTEC.Script
{

  /// <summary>
  /// Base class of loadable scripts that train neural approximators on results of a simulator.
  /// Holds the directory in which the optimization (and its simulators) reside and the names of the
  /// project and simulation.
  /// </summary>
  public abstract class LoadableScriptShellNeural : ILoadableScript, ILockable
  {

    private readonly object _mainLock = new object();

    /// <summary>Object used for locking.</summary>
    public object Lock
    {
      get { return _mainLock; }
    }

    private string _optimizationDirectory;

    /// <summary>Directory in which the optimization and its simulators reside.</summary>
    public virtual string OptimizationDirectory
    {
      get { lock (Lock) { return _optimizationDirectory; } }
      set { lock (Lock) { _optimizationDirectory = value; } }
    }

    private string _projectName;

    /// <summary>Name of the project.</summary>
    public virtual string ProjectName
    {
      get { lock (Lock) { return _projectName; } }
      set { lock (Lock) { _projectName = value; } }
    }

    private string _simulationName;

    /// <summary>Name of the simulation.</summary>
    public virtual string SimulationName
    {
      get { lock (Lock) { return _simulationName; } }
      set { lock (Lock) { _simulationName = value; } }
    }

  }

}
