using System;

namespace LORROTEC.Num
{

  /// <summary>Mathematical constants and functions under short names, so that formulas in scripts
  /// (whose classes derive from M) can use them unqualified.</summary>
  public class M
  {

    public static double zero = 0.0;

    public static double sin(double x) { return Math.Sin(x); }

    public static double cos(double x) { return Math.Cos(x); }

    public static double exp(double x) { return Math.Exp(x); }

    public static double sqrt(double x) { return Math.Sqrt(x); }

    public static double pow(double x, double y) { return Math.Pow(x, y); }

    public static double Sin(double x) { return Math.Sin(x); }

    public static double Cos(double x) { return Math.Cos(x); }

    public static double Exp(double x) { return Math.Exp(x); }

    public static double Sqrt(double x) { return Math.Sqrt(x); }

  }

}
