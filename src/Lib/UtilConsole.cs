using System;
using System.Runtime.InteropServices;

namespace LORROTEC.Lib
{

  /// <summary>Console utilities.</summary>
  public static class UtilConsole
  {

    [DllImport("kernel32.dll")]
    private static extern IntPtr GetConsoleWindow();

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    private const int SW_HIDE = 0;

    /// <summary>Hides the console window of the program where the platform has one (Windows);
    /// elsewhere (Mono on Linux) does nothing.</summary>
    public static void HideConsoleWindow()
    {
      if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        return;
      IntPtr handle = GetConsoleWindow();
      if (handle != IntPtr.Zero)
        ShowWindow(handle, SW_HIDE);
    }

  }

}
