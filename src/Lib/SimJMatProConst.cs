using System.Threading;
using System.IO;
using System.Timers;
using System.Security.Cryptography;

namespace LORROTEC.Lib
{
    public class SimJMatProConst
    {
        // Mutex name - enables interprocess communication 
        public const string LockFileMutexName = @"Global\LORROTEC.Lib.SimJMatProInterface.LockFileMutex";

        // version
        public const string BaseNameVersion4_0 = @"JMatPro-4.0";

        // to start the program
        public const string DefaultExecutableName = @"JMatPro-4.0.exe";
        /// <summary>
        /// Directories searched for the default executable.
        /// </summary>
        public static string[] DefaultExecutableContainingDirectories = new string[] {
            @"C:/", @"C:/Program Files", @"C:/Program Files (x86)"};

        // to detect running processes
        public const string ProcessNameSubstringJava = "javaw";
        /// <summary>
        /// Substrings used to find running processes by name.
        /// </summary>
        public const string ProcessNameSubstringJMatMain = "JMatPro";
        public const string ProcessNameSubstringJMatSolver = "solver";

        #region Constants specifying relative directories of fiels
        #region Definition file
        // settings file contains definition of locations where all other files are located
        // example: Path.Combine(DataBaseDirectory, "materialdata");
        #endregion File containing program settings

        #region Standard JMatPro input files
        // user-input compositions
        public const string JmatCompositionRelativepath = @"inits/compos.ini";
        public const string JMatCompositionFilename = @"compos.ini";
        #endregion Standard JMatPro input files

        #region Standard JMatPro output files
        // results of calculations (lot of data, but possibly not all of them)
        public const string JMatResultsRelativePath = @"export/data/0000.dat";
        public const string JMatResultsFilename = @"0000.dat";

        // size of ".dat" file need to be larger than this when exists
        public const int JMatResultsMinimalSize = 1000;
        public const int JMatResultsGoodSize = 150_000;

        // location of updated mat-data file when calculation has been completed
        public const string JMatCompletionDetectionRelativePath = @"temp\coldfire.out";
        public const double JMatCompletionDetectionSleepTimeSeconds = 0.1;

        // minimal number of bytes that need to be written
        public const int JmatCompletionDetectionSize = 2000;

        // sleep time after the calculation is completed but before saving file to de desired location
        public const double JMatBeforeSaveSleepTimeSeconds = 3.5;

        // wait for calculation - may take up to this long for the completion detecion file to appear
        public const double JMatTimeoutWaitCalculationSeconds = 2400; // # of seconds


        // location of updated ".dat" results file when the corrsponding task is completed
        public const int JMatResultsSavedDetectionSize = 2000;
        /// <summary>
        /// Waits of 1.5 s before checking for saved results, giving up after 10 s.
        /// </summary>
        public const double JMatBeforeResultsSavedSleepTimeSeconds = 1.5;
        public const double JMatTimeoutWaitResultsSavedSeconds = 10; // # of seconds
        #endregion Standard JMatPro output files

        #region Additional JMatPro-access program files
        // storage for program-based info (for more rapid loading when needed)
        public const string SettingsFileName = "settingsjmat.json";
        public const string SettingsTemplateFilename = "settingsAll.json";
        #endregion JMatPro material data files
        #endregion Constants specifying relative directories of fiels

        #region Other constants
        #region Materials
        /// <summary>
        /// Nitrogen is handled separately; the "NoNitrogen" definition files below serve
        /// compositions without it.
        /// </summary>
        public const string NitrogenSymbol = "N";
        public const string DataDefinitionSupersetFilename = "datadefinitionsuperset.json";            
        public const string DataDefinitionJMatFilename = "datadefinitionjmat.json";
        public const string DataDefinitionProcessFilename = "datadefinitionproc.json";
        public const string DataDefinitionJointFilename = "datadefinitionjoint.json";
        public const string DataDefinitionJMatFilenameNoNitrogen = "datadefinitionjmatnonitrogen.json";
        public const string DataDefinitionJointFilenameNoNitrogen = "datadefinitionjointnonitrogen.json";
        #endregion Materials

        #region Constants used in calculations
        /// <summary>
        /// Recorded user-interaction files are named record name + ".pam" inside the record
        /// directory, e.g. "jmatstart.pam".
        /// </summary>
        public const string UserInteractionCommand = "keymouse";

        // default directory for recorded actions
        public const string DefaultUserInteractionRecordDir = @"d:\users\workspaceprojects\12_09_jmatpro\records\";
        public const string UserInteractionRecordExtension = @".pam";

        // names of recorded actions
        public const string UserInteractionRecordNameStartJMat = @"jmatstart";
        public const string UserInteractionRecordNameCloseJMat = @"jmatclose";
        public const string UserInteractionRecordNameRepairJMat = @"jmatrepair";
        public const string UserInteractionRecordNameStartCalculation = @"jmatrun";
        public const string UserInteractionRecordNameSaveResults = @"jmatsave"; // save data and maybe select file name in "Save dialog window"
        public const string UserInteractionRecordNameChangeTemperatureUnit = @"jmatchtempunit";
        public const string UserInteractionRecordNameChangeFractionUnit = @"jmatchfracunit";
        #endregion Constants used in calculations

        #region Constants used in waiting 
        public const double WaitSleepTime = 0.1; // number of seconds
        #endregion Constants used in waiting        

        #region Other        
        // base database directory 
        //   default location 
        public const string RootDataDirectoryName = @"materialdata";

        // default name of the file containing information about the current state 
        // (not used here, only as an example of logging)
        public const string LogfileName = @"log.txt";

        // parameters and results are stored in json files, each material in separate directory        
        //   directory prefix
        public const string DataDirectoryPrefix = @"material_";        
        //   filename of the file containing input material parameters
        public const string MaterialParametersFilename = @"materialparameters.json";
        //   filename of the file containing the material parameters definition
        public const string MaterialParametersDefFilename = @"materialparametersdef.json";

        // name of the directory containing other directories that are available for use
        // (in other words: distribution directory)
        public const string StorageMaterialCalculatedDirectoryname = @"00storage_materialcalculated"; // material calculation finished
        /// <summary>
        /// Material directories are moved into one of these storage directories according to how
        /// their calculation ended.
        /// </summary>
        public const string StorageBusyFlagSetDirectoryname = @"00storage_busyset"; // a busy flag was set during calculation is notice
        public const string StorageMaterialCalculationFailedDirectoryname = @"00storage_materialcalculationfailed"; // calculation failed
        public const string StorageTimedoutDirectoryname = @"00storage_timedout";
        public const string StorageMaterialDataCorruptedDirectoryname = @"00storage_materialdatacorrupted";

        // message files are used to detect calculations with foreknown invalid status
        public const string MsgMaterialCalculationBusyFilename = @"busy.msg";
        public const string MsgMaterialCalculationTimedoutFilename = @"materialcalculationtimeout.msg";
        public const string MsgMaterialResultsWrongFilename = @"materialresultswrong.msg";
        public const string MsgMaterialCalculationFinishedFilename = @"materialcalculated.msg";

        // database with simulators        
        //   default location 
        public const string RootSimulationDirectoryName = @"simulators";
        //   directory specific prefixes and/or names        
        public const string SimulatorDirectoryPrefix = @"sim_";
        public const string SimulatorBaseTemplateDirectoryName = @"sim";
        public const string SimulatorCastingAltalixDirectoryname = @"Sim_main";
        //      project and simulation names
        public const string SimulatorCastingAltalixProjectName = @"SS";
        /// <summary>
        /// Eight characters, matching the length required by SimulationName.
        /// </summary>
        public const string SimulatorCastingAltalixSimulationName = @"DUMMY_01";        
        #endregion Other
        #endregion Other constants
    }
}
