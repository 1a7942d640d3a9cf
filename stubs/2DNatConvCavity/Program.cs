// Stand-in for 2DNatConvCavity.exe, the outside 2D natural-convection-in-a-cavity simulator that
// ConvectionAltalixFileManager (src/Num) runs. It is not the simulator: it only keeps its file
// contract. Started with the simulator root as working directory, it reads input.txt (parameters
// p1 and p2, then the number of processors, one value per line) and writes output.txt with three
// values, one per line, computed by the formula
//   y1 = p1 + p2,   y2 = p1 * p2,   y3 = p1 - p2
// then exits. Numbers are read and written with a decimal point, whatever the culture.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NatConvCavity
{
  public static class Program
  {
    public static int Main(string[] args)
    {
      string[] lines = File.ReadAllLines("input.txt").Where(l => l.Trim().Length > 0).ToArray();
      double p1 = double.Parse(lines[0].Trim(), CultureInfo.InvariantCulture);
      double p2 = double.Parse(lines[1].Trim(), CultureInfo.InvariantCulture);
      File.WriteAllLines("output.txt", new string[] {
        (p1 + p2).ToString("R", CultureInfo.InvariantCulture), (p1 * p2).ToString("R", CultureInfo.InvariantCulture),
        (p1 - p2).ToString("R", CultureInfo.InvariantCulture) });
      return 0;
    }
  }
}
