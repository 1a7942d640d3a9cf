using System;
using System.Threading;

namespace LORROTEC.Lib
{

  /// <summary>General utilities.</summary>
  public static class Util
  {

    private static readonly object _lockGlobal = new object();

    /// <summary>Global lock, shared by the whole application.</summary>
    public static object LockGlobal
    {
      get { return _lockGlobal; }
    }

    /// <summary>Default output level for new objects that print reports.</summary>
    public static int OutputLevel { get; set; } = 1;

    /// <summary>Returns true if the mutex was abandoned by a thread or process that held it;
    /// the mutex is released again before returning.</summary>
    public static bool MutexCheckAbandoned(Mutex mutex)
    {
      try
      {
        if (mutex.WaitOne(0))
          mutex.ReleaseMutex();
        return false;
      }
      catch (AbandonedMutexException)
      {
        mutex.ReleaseMutex();
        return true;
      }
    }

    /// <summary>Suspends the current thread for the given number of seconds.</summary>
    public static void SleepSeconds(double seconds)
    {
      Thread.Sleep(TimeSpan.FromSeconds(seconds));
    }

    /// <summary>Parses an integer; returns false if the string does not represent one.</summary>
    public static bool TryParse(string str, out int value)
    {
      return int.TryParse(str, out value);
    }

  }

}
