using System.IO;
using System.Linq;

namespace LORROTEC.Lib
{

  /// <summary>Reading of CSV files.</summary>
  public static class UtilCsv
  {

    /// <summary>Loads a comma separated file as a table of lines and fields.</summary>
    public static string[][] LoadCsv(string filePath)
    {
      return LoadCsv(filePath, ",");
    }

    /// <summary>Loads a file whose fields are divided by separator as a table of lines and fields;
    /// empty lines are skipped.</summary>
    public static string[][] LoadCsv(string filePath, string separator)
    {
      return File.ReadAllLines(filePath)
        .Where(line => line.Trim().Length > 0)
        .Select(line => line.Split(new string[] { separator }, System.StringSplitOptions.None).Select(field => field.Trim()).ToArray())
        .ToArray();
    }

  }

}
