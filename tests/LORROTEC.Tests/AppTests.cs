/*
 * Tests NeurApp's parsing of switches and directories and the notice that Init prints. Console
 * output is captured through Capture, which the other test classes also use. The class is in the
 * xUnit "Console" collection, so it does not run in parallel with the other classes of that
 * collection, which also redirect the process-wide Console.Out.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using LORROTEC.Lib;
using LORROTEC.Neural.Applications;
using Xunit;

namespace LORROTEC.Tests
{

  [Collection("Console")]
  public class AppTests
  {

    /// <summary>Runs action with Console.Out captured; returns what it printed.</summary>
    internal static string Capture(Action action)
    {
      TextWriter saved = Console.Out;
      StringWriter writer = new StringWriter();
      // Console.SetOut replaces the writer for the whole process, so the finally restores it even
      // when action throws.
      Console.SetOut(writer);
      try { action(); }
      finally { Console.SetOut(saved); }
      return writer.ToString();
    }

    private static NeurApp Parse(params string[] args)
    {
      NeurApp app = null;
      // The constructor's output is thrown away. app is assigned inside the lambda, which Capture
      // runs before it returns.
      Capture(() => app = new NeurApp());
      app.ParseCommandlineArguments(args);
      return app;
    }

    [Fact]
    public void ModeSwitchesSetTheirFlagsAndClearNormalMode()
    {
      NeurApp app = Parse();
      Assert.True(app.IsNormalMode);
      Assert.False(app.IsVerbose || app.IsDevelopMode || app.IsOldMode || app.IsOld1dMode || app.IsOld2dMode);

      // Switches match in any letter case. Verbose leaves normal mode on, while develop and each
      // old mode turn it off.
      app = Parse("-Verbose");
      Assert.True(app.IsVerbose);
      Assert.True(app.IsNormalMode);

      app = Parse("-DEVELOP");
      Assert.True(app.IsDevelopMode);
      Assert.False(app.IsNormalMode);

      app = Parse("-old", "-Old1d", "-old2D");
      Assert.True(app.IsOldMode && app.IsOld1dMode && app.IsOld2dMode);
      Assert.False(app.IsNormalMode || app.IsDevelopMode);
    }

    [Fact]
    public void FirstExistingDirectoryBecomesWorkingDirectory()
    {
      string existing = Path.GetTempPath();
      string missing = Path.Combine(existing, Guid.NewGuid().ToString());
      string other = Directory.GetCurrentDirectory();

      // The missing path is skipped and the existing one wins. The later existing directory is
      // ignored, and the switch between the paths still takes effect.
      NeurApp app = Parse(missing, "-develop", existing, other);
      Assert.Equal(existing, app.WorkingDirectory);
      Assert.True(app.IsDevelopMode);

      Assert.Null(Parse(missing).WorkingDirectory);
    }

    [Fact]
    public void InitPrintsTheFramedNoticeOnce()
    {
      // InitializedGlobal is static, so if any earlier test in this process already ran Init, no
      // notice is expected. The second Init call never prints one.
      bool initializedBefore = ApplicationBase.InitializedGlobal;
      string output = Capture(() => { NeurApp.Init(new string[0]); NeurApp.Init(); });
      Assert.IsType<NeurApp>(ApplicationBase.Global);

      int expected = initializedBefore ? 0 : 1;
      Assert.Equal(expected, Regex.Matches(output, "NeurApp 1.3 Release").Count);
      if (expected == 1)
      {
        // Splitting drops empty lines, so the notice must be exactly four lines: a dash rule of at
        // least 23 characters, two text lines and the same rule again.
        string[] lines = output.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(4, lines.Length);
        Assert.Matches("^-{23,}$", lines[0]);
        Assert.Equal("  NeurApp 1.3 Release", lines[1]);
        Assert.Equal("  by John Doe, Jane Roe", lines[2]);
        Assert.Equal(lines[0], lines[3]);
      }
    }

  }

}
