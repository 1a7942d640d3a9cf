using System;

namespace LORROTEC.Num
{

  /// <summary>Mathematical constants and functions under short names, so that formulas in scripts
  /// (whose classes derive from M) can use them unqualified.</summary>
  public class M
  {

    public static double zero = 0.0;

    public static double pi = Math.PI;

    public static double e = Math.E;

    public static double sin(double x) { return Math.Sin(x); }

    public static double cos(double x) { return Math.Cos(x); }

    public static double tan(double x) { return Math.Tan(x); }

    public static double asin(double x) { return Math.Asin(x); }

    public static double acos(double x) { return Math.Acos(x); }

    public static double atan(double x) { return Math.Atan(x); }

    public static double sinh(double x) { return Math.Sinh(x); }

    public static double cosh(double x) { return Math.Cosh(x); }

    public static double tanh(double x) { return Math.Tanh(x); }

    public static double exp(double x) { return Math.Exp(x); }

    public static double log(double x) { return Math.Log(x); }

    public static double log10(double x) { return Math.Log10(x); }

    public static double sqrt(double x) { return Math.Sqrt(x); }

    public static double abs(double x) { return Math.Abs(x); }

    public static double pow(double x, double y) { return Math.Pow(x, y); }

    public static double Sin(double x) { return Math.Sin(x); }

    public static double Cos(double x) { return Math.Cos(x); }

    public static double Exp(double x) { return Math.Exp(x); }

    public static double Sqrt(double x) { return Math.Sqrt(x); }

  }

}
