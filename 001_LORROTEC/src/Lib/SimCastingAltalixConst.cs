using System.IO;

namespace LORROTEC.Lib
{
  /// <summary>
  /// This class holds constants that need to be shared between the NN IT and runtime,
  /// and between the NN runtime and Casting Rigorous-code (if used).
  /// </summary>
  public static class SimCastingAltalixConst
  {

    /// <summary>
    /// For the Sim_main.exe case, where there are instances of the code running in multiple directories,
    /// This is a global lock file so there is not an issue of different instances of SimCasting IG Lib
    ///</summary>
    public const string LockFileMutex = "IG.Lib.SimCastingInterface.LockFileMutex";


    //Directories and file paths of Lib_Interface Build Directory
    public const string RootDirname = "Sim_main";

    public const string ExecutableDirname = "EXE";
    public const string InputDirname = "IN_PUT";
    public const string OutputDirname = "OUTPUT";
    public const string PlotoutputDirname = "OUTPLT";
    public const string MaterialDirname = "MAT_PROP";

    public const string RootDirectoryContainingFilename = "Drive.Txt";
    public const string ExecutableFilename = "Sim_main.exe";
    public const string SimulationNameFilename = "sim_name.inp";
    /// <summary>
    /// The extension includes its dot because it is appended directly to the simulation name.
    /// </summary>
    public const string SimJsonExtension = ".json";


    /// <summary>
    /// The root path is built as root/EXE/project/Drive.Txt. For example, root "C:\R" and project
    /// "P" give "C:\R\EXE\P\Drive.Txt". Path.Combine discards the root if the joined part is itself
    /// rooted, so the project name must be relative.
    /// </summary>
    public static string CalculateRootContainingPath(string rootDirectoryPath, string projectName)
    {
      //Path = <rootpath>/<dirname>/<project>/<filename>
      string containingPath = Path.Combine(rootDirectoryPath, ExecutableDirname + Path.DirectorySeparatorChar + projectName + Path.DirectorySeparatorChar + RootDirectoryContainingFilename);
      return containingPath;
    }

    public static string CalculateExecutablePath(string rootDirectoryPath, string projectName)
    {
      //Path = <rootpath>/<dirname>/<project>/<filename>
      string containingPath = Path.Combine(rootDirectoryPath, ExecutableDirname + Path.DirectorySeparatorChar + projectName + Path.DirectorySeparatorChar + ExecutableFilename);
      return containingPath;
    }

    public static string CalculateSimulationNamePath(string rootDirectoryPath, string projectName)
    {
      //Path = <rootpath>/<dirname>/<project>/<filename>
      string simulationNamePath = Path.Combine(rootDirectoryPath, InputDirname + Path.DirectorySeparatorChar + projectName + Path.DirectorySeparatorChar + SimulationNameFilename);
      return simulationNamePath;
    }

    /// <summary>
    /// The input and output JSON paths differ only in the IN_PUT or OUTPUT folder. For simulation
    /// "s1" both end in "P\s1.json", so the two files never clash.
    /// </summary>
    public static string CalculateOptInputJsonFilePath(string rootDirectoryPath, string projectName, string simulationName)
    {
      //Path = <rootpath>/<dirname>/<project>/<simulationName>.json
      string optInputJsonFilePath = Path.Combine(rootDirectoryPath, InputDirname + Path.DirectorySeparatorChar + projectName + Path.DirectorySeparatorChar + simulationName + SimJsonExtension);
      return optInputJsonFilePath;
    }

    public static string CalculateOptOutputJsonFilePath(string rootDirectoryPath, string projectName, string simulationName)
    {
      //Path = <rootpath>/<dirname>/<project>/<simulationName>.json
      string optOutputJsonFilePath = Path.Combine(rootDirectoryPath, OutputDirname + Path.DirectorySeparatorChar + projectName + Path.DirectorySeparatorChar + simulationName + SimJsonExtension);
      return optOutputJsonFilePath;
    }


  } //EOF class

} //EOF Namespace
