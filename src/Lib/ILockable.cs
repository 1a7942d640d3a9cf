namespace LORROTEC.Lib
{

  /// <summary>Object that offers a lock for thread-safe access to its state.</summary>
  public interface ILockable
  {
    /// <summary>Object used for locking.</summary>
    object Lock { get; }
  }

}
