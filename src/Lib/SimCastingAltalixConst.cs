using System;
using System.Linq;

namespace LORROTEC.Lib
{
    /// <summary>
    /// Class for naming conventions and some other conventions in the external casting simulation software.
    /// </summary>
    public static class SimCastingAltalixConst
    {
        #region Configuration-independent constants
        
        /// <summary>
        /// Mutex for getting single access to running the casting simulation software.
        /// </summary>
        public const string LockFileMutex = "IG.Lib.SimCastingInterface.LockFileMutex";
        
        #endregion



        #region Constant relative paths and names related to the casting simulation software



        #region Directories



        /// <summary>
        /// Constant directory name under which the casting simulation software resides.
        /// </summary>
        public const string RootDirname                     = "Sim_main";



        /// <summary>
        /// Directory containing executables.
        /// </summary>
        public const string ExecutableDirname               = "EXE";



        /// <summary>
        /// Subdirectory containing the input for the casting simulation software.
        /// </summary>
        public const string InputDirname                    = "IN_PUT";



        /// <summary>
        /// Subdirectory containing the output for the casting simulation software.
        /// </summary>
        public const string OutputDirname                   = "OUTPUT";



        /// <summary>
        /// Subdirectory containing the plot (output) for the casting simulation software.
        /// </summary>
        public const string PlotoutputDirname               = "OUTPLT";



        /// <summary>
        /// Subdirectory containing material properties for the casting simulation software.
        /// </summary>
        public const string MaterialDirname                 = "MAT_PROP";



        #endregion



        #region Config file names



        /// <summary>
        /// Config file name for the casting simulation software where the root directory of the simulation is placed.
        /// </summary>
        public const string RootDirectoryContainingFilename = "Drive.Txt";



        /// <summary>
        /// File name of the executable of the casting simulation software.
        /// </summary>
        public const string ExecutableFilename              = "Sim_main.exe";



        /// <summary>
        /// File name where the simulation name is staged/written for the casting simulation software.
        /// </summary>
        public const string SimulationNameFilename          = "sim_name.inp";



        /// <summary>
        /// This is the extension of the file with optimization input to the casting simulation software, containing e.g. PV-diagrams.
        /// </summary>
        public const string SimJsonExtension                = ".json";



        #endregion


        #endregion




        #region Functions


        /// <summary>
        /// Calculate the file path containing the root directory where the casting simulation software is installed.
        /// </summary>
        /// <param name="rootDirectoryPath">Root directory path where the casting simulation software is installed.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <returns>Datafile path</returns>
        public static String CalculateRootContainingPath(String rootDirectoryPath, String projectName)
        {
            // Produces root/EXE/project/Drive.Txt. The project name is concatenated, so it must be
            // a single path segment. If rootDirectoryPath is null, Path.Combine throws.
            return System.IO.Path.Combine(rootDirectoryPath,
                                          ExecutableDirname + System.IO.Path.DirectorySeparatorChar
                                          + projectName + System.IO.Path.DirectorySeparatorChar
                                          + RootDirectoryContainingFilename);
        }


        /// <summary>
        /// Calculate the executable of the casting simulation software.
        /// </summary>
        /// <param name="rootDirectoryPath">Root directory path where the casting simulation software is installed.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <returns>Executable</returns>
        public static String CalculateExecutablePath(String rootDirectoryPath, String projectName)
        {
            // Produces root/EXE/project/Sim_main.exe; the executable sits next to Drive.Txt in the
            // per-project folder.
            return System.IO.Path.Combine(rootDirectoryPath,
                                          ExecutableDirname + System.IO.Path.DirectorySeparatorChar
                                          + projectName + System.IO.Path.DirectorySeparatorChar
                                          + ExecutableFilename);
        }



        /// <summary>
        /// Calculate the simulation name path of the casting simulation software.
        /// </summary>
        /// <param name="rootDirectoryPath">Root directory path where the casting simulation software is installed.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <returns>Path of the file in which the simulation name for Sim_main is stored.</returns>
        public static String CalculateSimulationNamePath(String rootDirectoryPath, String projectName)
        {
            // Produces root/IN_PUT/project/sim_name.inp.
            return System.IO.Path.Combine(rootDirectoryPath,
                                          InputDirname + System.IO.Path.DirectorySeparatorChar
                                          + projectName + System.IO.Path.DirectorySeparatorChar
                                          + SimulationNameFilename);
        }




        /// <summary>
        /// Calculate the input file for simulation aiming to alter the input to the Sim_main executable.
        /// </summary>
        /// <param name="rootDirectoryPath">Root directory path where the casting simulation software is installed.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="simulationName">Name of the simulation.</param>
        /// <returns>Input file to the Sim_main executable <seealso cref="Casting.Ctrl.SimulationData.SimCastingMeasure"/>.</returns>
        public static String CalculateOptInputJsonFilePath(String rootDirectoryPath, String projectName, String simulationName)
        {
            // The simulation name is used as the file name without its extension. For example,
            // "run1" gives root/IN_PUT/project/run1.json.
            return System.IO.Path.Combine(rootDirectoryPath,
                                                InputDirname + System.IO.Path.DirectorySeparatorChar 
                                              + projectName  + System.IO.Path.DirectorySeparatorChar
                                              + simulationName + SimJsonExtension);
        }




        /// <summary>
        /// Calculate the input file for simulation aiming to alter the output of the Sim_main executable.
        /// </summary>
        /// <param name="rootDirectoryPath">Root directory path where the casting simulation software is installed.</param>
        /// <param name="projectName">Name of the project.</param>
        /// <param name="simulationName">Name of the simulation.</param>
        /// <returns>Output file from the Sim_main executable <seealso cref="Casting.Ctrl.SimulationData.SimCastingMeasure"/>.</returns>
        public static String CalculateOptOutputJsonFilePath(String rootDirectoryPath, String projectName, String simulationName)
        {
            // This mirrors the input path under OUTPUT, so input and output for one simulation
            // share the same file name.
            return System.IO.Path.Combine(rootDirectoryPath,
                                                OutputDirname + System.IO.Path.DirectorySeparatorChar 
                                              + projectName  + System.IO.Path.DirectorySeparatorChar
                                              + simulationName + SimJsonExtension);
        }

        #endregion
    }

}
