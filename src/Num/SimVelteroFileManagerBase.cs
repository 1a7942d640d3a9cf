namespace LORROTEC.Num
{

  /// <summary>
  /// Base class of file managers for Veltero's simulation code, which resides in its own directory.
  /// </summary>
  public abstract class SimVelteroFileManagerBase
  {

    /// <summary>Directory of the simulation code.</summary>
    protected string _directory;

    protected SimVelteroFileManagerBase(string directory)
    {
      _directory = directory;
    }

  }

}
