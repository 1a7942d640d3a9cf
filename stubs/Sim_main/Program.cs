// Stand-in for Sim_main.exe, the outside casting simulator that SimCastingAltalixFileManager
// (src/Num) runs. It is not the simulator: it only keeps its file contract. It is started in
// <root>/EXE/<project>/, where Drive.Txt holds the root directory. For every parameter vector
// <root>/IN_PUT/<project>/<sim>.json (a JSON array of numbers, as VectorBase.SaveJson writes it) it
// writes the output vector <root>/OUTPUT/<project>/<sim>.json, of length 2, computed by the formula
//   y1 = x1 + x2 + ... + xn,   y2 = x1^2 + x2^2 + ... + xn^2
// then exits.
using System;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace SimMain
{
  public static class Program
  {
    public static int Main(string[] args)
    {
      string root = File.ReadAllLines("Drive.Txt")[0].Trim();
      string project = new DirectoryInfo(Directory.GetCurrentDirectory()).Name;
      string inputDirectory = Path.Combine(root, "IN_PUT", project);
      string outputDirectory = Path.Combine(root, "OUTPUT", project);
      Directory.CreateDirectory(outputDirectory);
      var serializer = new JavaScriptSerializer();
      foreach (string inputPath in Directory.GetFiles(inputDirectory, "*.json"))
      {
        double[] x = serializer.Deserialize<double[]>(File.ReadAllText(inputPath));
        double[] y = new double[] { x.Sum(), x.Sum(v => v * v) };
        File.WriteAllText(Path.Combine(outputDirectory, Path.GetFileName(inputPath)), serializer.Serialize(y));
      }
      return 0;
    }
  }
}
