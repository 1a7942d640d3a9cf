using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LORROTEC.Neural.Forms.Old;
using Xunit;
using ZedGraph;

namespace LORROTEC.Tests
{

  /// <summary>Windows are driven one at a time, on the test's thread, and never together with the tests that set
  /// the static NeuralNetworks settings.</summary>
  [CollectionDefinition("Windows", DisableParallelization = true)]
  public class WindowsCollection
  {
  }

  /// <summary>The jobs of the windows of 008 (run under xvfb-run).</summary>
  [Collection("Windows")]
  public class WindowTests
  {

    #region Helpers

    /// <summary>The field of a window's control (or any field) by name.</summary>
    internal static T Get<T>(object o, string name)
    {
      for (Type t = o.GetType(); t != null; t = t.BaseType)
      {
        FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (f != null)
          return (T)f.GetValue(o);
      }
      throw new MissingFieldException(o.GetType().Name, name);
    }

    internal static void Click(object window, string button)
    {
      Get<Button>(window, button).PerformClick();
      Application.DoEvents();
    }

    /// <summary>Processes window messages until done() holds.</summary>
    internal static void Pump(Func<bool> done, int timeoutMs = 60000)
    {
      Stopwatch watch = Stopwatch.StartNew();
      while (!done())
      {
        Assert.True(watch.ElapsedMilliseconds < timeoutMs, "Timed out.");
        Application.DoEvents();
        Thread.Sleep(10);
      }
    }

    private static FormNeural1DOld Form1D(int maxEpoch = 300)
    {
      FormNeural1DOld form = new FormNeural1DOld();
      form.Show();
      Get<NumericUpDown>(form, "numMaxEpoch").Value = maxEpoch;
      Get<NumericUpDown>(form, "numEpochBundle").Value = 100;
      return form;
    }

    private static CurveList Curves1D(FormNeural1DOld form)
    {
      return Get<ZedGraphControl>(form, "functionGraph").GraphPane.CurveList;
    }

    #endregion

    #region FormNeural1DOld

    [Fact]
    public void Form1DGenerateDataDrawsFunctionAndTrainingPoints()
    {
      using (FormNeural1DOld form = Form1D())
      {
        Get<ComboBox>(form, "cbEquation").SelectedIndex = 2;   // Sin(3*x)
        Click(form, "btnGenerateOptData");
        CurveList curves = Curves1D(form);
        Assert.Equal(2, curves.Count);
        Assert.Equal(Math.Sin(3 * -5.0), curves[0].Points[0].Y, 6);
        Assert.Equal(1001, curves[0].Points.Count);
        Assert.Equal(new[] { -5.0, 0.0, 5.0 }, Enumerable.Range(0, 3).Select(i => Math.Round(curves[1].Points[i].X, 6)));
        Assert.True(Get<Button>(form, "btStart").Enabled);
      }
    }

    [Fact]
    public void Form1DStartTrainsAndShowsErrorsAndFittedCurve()
    {
      using (FormNeural1DOld form = Form1D())
      {
        Click(form, "btnGenerateOptData");
        Click(form, "btStart");
        CurveList curves = Curves1D(form);
        Assert.Equal(3, curves.Count);
        Assert.Equal(Color.DarkOrchid, curves[2].Color);
        Assert.Equal(1001, curves[2].Points.Count);
        foreach (string box in new[] { "tbMaxTrainError", "tbAvgTrainError", "tbMaxError", "tbAverageError" })
        {
          TextBox tb = Get<TextBox>(form, box);
          Assert.True(double.Parse(tb.Text) >= 0, box);
          Assert.True(tb.ForeColor == Color.Red || tb.ForeColor == Color.Green, box);
        }
      }
    }

    [Fact]
    public void Form1DMultipleRunsDrawOneCurveEachAndResetRemovesThem()
    {
      using (FormNeural1DOld form = Form1D(100))
      {
        Get<CheckBox>(form, "cbMultipleThread").Checked = true;
        Get<NumericUpDown>(form, "numThreads").Value = 2;
        Click(form, "btnGenerateOptData");
        Click(form, "btStart");
        Assert.Equal(2, Curves1D(form).Count(c => c.Color == Color.DarkOrchid));
        Assert.NotEqual("", Get<TextBox>(form, "tbMaxMinTrainError").Text);

        Click(form, "btnReset");
        Assert.Equal(2, Curves1D(form).Count);
        Assert.DoesNotContain(Curves1D(form), c => c.Color == Color.DarkOrchid);
      }
    }

    [Fact]
    public void Form1DFormulaWithMistakeTurnsBoxOrange()
    {
      using (FormNeural1DOld form = Form1D())
      {
        Get<CheckBox>(form, "cbSelfMade").Checked = true;
        TextBox formula = Get<TextBox>(form, "tbSelfMadeEquation");
        formula.Text = "x*+";
        Click(form, "btnGenerateOptData");
        Assert.Equal(Color.Orange, formula.BackColor);
        Assert.StartsWith("ERROR: ", Get<TextBox>(form, "tbEquationError").Text);
        Assert.Empty(Curves1D(form));
        Assert.False(Get<Button>(form, "btStart").Enabled);
      }
    }

    #endregion

  }

}
