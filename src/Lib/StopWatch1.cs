using System;
using System.Diagnostics;

namespace LORROTEC.Lib
{

  /// <summary>Measures wall-clock time. Time is the duration of the last interval between Start and Stop
  /// (or up to now, while running); TotalTime sums all intervals since the last Reset.</summary>
  public class StopWatch1
  {

    private readonly Stopwatch _interval = new Stopwatch();

    private TimeSpan _total = TimeSpan.Zero;

    public void Start()
    {
      _interval.Restart();
    }

    public void Stop()
    {
      if (_interval.IsRunning)
      {
        _interval.Stop();
        _total += _interval.Elapsed;
      }
    }

    public void Reset()
    {
      _interval.Reset();
      _total = TimeSpan.Zero;
    }

    public bool IsRunning
    {
      get { return _interval.IsRunning; }
    }

    /// <summary>Duration of the last (or current) interval, in seconds.</summary>
    public double Time
    {
      get { return _interval.Elapsed.TotalSeconds; }
    }

    /// <summary>Sum of all intervals since the last Reset, in seconds.</summary>
    public double TotalTime
    {
      get { return TotalTimeSpan.TotalSeconds; }
    }

    public TimeSpan TotalTimeSpan
    {
      get { return _interval.IsRunning ? _total + _interval.Elapsed : _total; }
    }

    public static TimeSpan GetTimeSpan(double seconds)
    {
      return TimeSpan.FromSeconds(seconds);
    }

  }

}
