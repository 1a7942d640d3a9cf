/*
 * Maps a root directory, a project name and an eight-character simulation name onto the directory
 * layout and file paths of an external casting simulator, and uses those paths to evaluate a
 * vector response by running the simulator. Each derived path is built lazily in its getter and
 * cached in a backing field. Setters clear those caches in a cascade from root and project, to
 * directories, to files. The constructor sets root, project and simulation name, rewrites the
 * root-path file in the executable directory and removes leftover temporary files.
 * CalculateVectorResponse then deletes the old output JSON, writes the input vector as JSON, runs
 * the executable and reads the output JSON back, all while holding Lock; C# locks are reentrant
 * for their owning thread, so locked getters can call other locked getters.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Compression;

using LORROTEC.Lib;
using LORROTEC.Num;
using System.Runtime.Serialization.Json;

namespace LORROTEC.Num
{
    // class managing input and output files 
    public class SimCastingAltalixFileManager : IResponseEvaluatorVectorSimple, ILockable
    {
        // fields for locking
        private object _mainLock = new object();
        /// <summary>
        /// Second lock object, separate from the one handed out by Lock, exposed to subclasses
        /// through InternalLock.
        /// </summary>
        private object _internalLock = new object();
        // fields

        // level of output that should be printed on the screen
        private int _outputLevel = Util.OutputLevel;

        // project and simulation names
        protected string _projectName;
        protected string _simulationName;

        // use 'DirectoryPath' for full path to directory 
        // use 'Dirname' for a directory name (not full path)
        protected string _rootDirectory = null; // standard format is with '/' dir. separator and ending with '/'

        /// <summary>
        /// Only a folder name. The full executable directory is rebuilt as root + this name +
        /// separator + ProjectName, e.g. root D:/sims/ with project SS gives the root joined with
        /// EXE, separator, SS, then standardized.
        /// </summary>
        protected string _executableDirname = "EXE";
        /// <summary>
        /// Cache for the full path; null means the next read rebuilds it from the current root,
        /// folder name and project.
        /// </summary>
        protected string _executableDirpath = null;

        protected string _inputDirname = "IN_PUT";
        protected string _inputDirpath = null;

        protected string _outputDirname = "OUTPUT";
        protected string _outputDirpath = null;

        protected string _plotoutputDirname = "OUTPLT";
        protected string _plotoutputDirpath = null;

        protected string _materialDirname = "MAT_PROP";
        protected string _materialDirpath = null;


        /// <summary>
        /// Lives in the executable directory; UpdateRootDirectory overwrites it with the root
        /// directory before each use.
        /// </summary>
        protected string _rootDirectoryContainingFilename = "Drive.Txt";
        /// <summary>
        /// Cached full path of the root-path file, built from ExecutableDirpath and reset whenever
        /// the executable directory changes.
        /// </summary>
        protected string _rootDirectoryContainingPath = null;

        /// <summary>
        /// File name of the simulator executable, always resolved inside ExecutableDirpath.
        /// </summary>
        protected string _executableName = "Sim_main.exe";
        protected string _executablePath = null; //  

        #region Properties

        /// <summary>
        /// Controls console output: above 0 CalculateVectorResponse prints inputs, timings and
        /// results; above 1 UpdateRootDirectory prints the old file contents; above 2 each deleted
        /// temporary file is listed.
        /// </summary>
        public int OutputLevel
        {
            get { return _outputLevel; }
            set { _outputLevel = value; }
        }

        /// <summary>
        /// Full, standardized path of the simulator root; every directory and file path is derived
        /// from it.
        /// </summary>
        public string RootDirectory
        {
            get
            {
                lock (Lock)
                {
                    return _rootDirectory;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // Null or empty is rejected up front with a message naming the simulator root.
                    if (String.IsNullOrEmpty(value))
                        throw new ArgumentException("Root directory of the casting simulator is not specified (null or empty string).");

                    // GetFullPath resolves a relative value against the process's current
                    // directory, which is why the error message also prints that directory; the
                    // resolved root must already exist.
                    var fullPath = System.IO.Path.GetFullPath(value); // convert to full path 
                    if (!Directory.Exists(fullPath))
                        throw new InvalidDataException($"The specified root directory of the casting simulator does not exist. {Environment.NewLine}  Spec. path: {value}{Environment.NewLine}Current directory: {Directory.GetCurrentDirectory()}");

                    _rootDirectory = fullPath;
                    // The root is standardized once here, so every derived path that calls
                    // Path.Combine on it starts from the same form.
                    UtilSystem.StandardizeDirectoryPath(ref _rootDirectory);

                    // Assigning null to these setters only clears their caches and keeps the
                    // folder names. Each of them also clears the file paths that depend on it, so
                    // no path built for the old root survives.
                    ExecutableDirpath = null;
                    InputDirpath = null;
                    OutputDirpath = null;
                    PlotOutputDirpath = null;
                    MaterialDirpath = null;
                }
            }
        }

        /// <summary>
        /// Project name; it is the last segment of every derived directory, e.g. the input
        /// directory is root + IN_PUT + separator + project.
        /// </summary>
        public string ProjectName
        {
            get
            {
                lock (Lock)
                {
                    return _projectName;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (String.IsNullOrEmpty(value))
                        throw new ArgumentException("Casting simulator project name is not specified (null or empty string).");

                    // The name is not checked against the file system here; only the getters that
                    // test for existence, or later file access, reveal a wrong project.
                    _projectName = value;

                    // Every directory path ends in the project name, so all five caches are
                    // dropped; the InputDirpath and OutputDirpath setters in turn drop the JSON
                    // paths.
                    ExecutableDirpath = null;
                    InputDirpath = null;
                    OutputDirpath = null;
                    PlotOutputDirpath = null;
                    MaterialDirpath = null;
                }
            }
        }

        /// <summary>
        /// Simulation name; it gives the base name of both JSON files, e.g. DUMMY_01 gives
        /// DUMMY_01.json in the input and in the output directory.
        /// </summary>
        public string SimulationName
        {
            get
            {
                lock (Lock)
                {
                    return _simulationName;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (String.IsNullOrEmpty(value))
                        throw new ArgumentException("Simulation name name is not specified (null or empty string).");
                    // Exactly eight characters are required: "DUMMY_01" passes, while "RUN1" or a
                    // nine-character name throws.
                    if (value.Length != 8)
                        throw new ArgumentException("Simulation name must be a string of length 8.");

                    _simulationName = value;

                    // Only the JSON file names depend on the simulation name, so the directory
                    // caches stay valid and are kept.
                    OptInputJsonPath = null;
                    OptOutputJsonPath = null;
                }
            }
        }
      
        /// <summary>
        /// Lazily built directory of the executable and of the root-path file. Its existence is not
        /// checked here, but UpdateRootDirectory and RemoveTemporaryFilesFromExecutableDirpath fail
        /// if it is missing.
        /// </summary>
        public virtual string ExecutableDirpath
        {
            get
            {
                lock (Lock)
                {
                    // Reading RootDirectory and ProjectName here re-enters Lock, which this thread
                    // already holds.
                    if (_executableDirpath == null)
                    {
                        if (String.IsNullOrEmpty(RootDirectory))
                            throw new InvalidDataException("Can not get name of the directory containing executables, root directory not specified.");

                        // The folder name and project are joined with the platform separator
                        // before Path.Combine, so the result is root, then folder, then project.
                        _executableDirpath = Path.Combine(RootDirectory, _executableDirname + Path.DirectorySeparatorChar + ProjectName);
                        UtilSystem.StandardizeDirectoryPath(ref _executableDirpath);
                    }
                    return _executableDirpath;
                }
            }
            // Only the last folder name of the given path is kept; the full path is always rebuilt
            // from RootDirectory and ProjectName. A null or empty value just clears the cache.
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // make sure the dir.path ends with a dir.separator, for conformance with .Name()
                        var lastChar = value[value.Length - 1];
                        // Appending a separator makes GetDirectoryName return the folder itself:
                        // C:/a/EXE becomes C:/a/EXE/, GetDirectoryName yields the path up to EXE,
                        // and GetFileName gives EXE; without the separator the result would be the
                        // parent name a.
                        if (lastChar != Path.DirectorySeparatorChar && lastChar != Path.AltDirectorySeparatorChar)
                            value = value + Path.DirectorySeparatorChar;

                        _executableDirname = Path.GetFileName(Path.GetDirectoryName(value));
                    }

                    // Clears only the cache; the next read rebuilds it from the possibly new
                    // folder name.
                    _executableDirpath = null;

                    // Both of these files live in the executable directory, so their cached paths
                    // are cleared too.
                    RootDirectoryContainingFilepath = null;
                    ExecutablePath = null;
                }
            }
        }
        
        /// <summary>
        /// Directory holding the simulation-name file and the input JSON; built like
        /// ExecutableDirpath and not checked for existence.
        /// </summary>
        public virtual string InputDirpath
        {
            get
            {
                lock (Lock)
                {
                    if (_inputDirpath == null)
                    {
                        if (String.IsNullOrEmpty(RootDirectory))
                            throw new InvalidDataException("Can not get name of the directory containing executables, root directory not specified.");

                        _inputDirpath = Path.Combine(RootDirectory, _inputDirname + Path.DirectorySeparatorChar + ProjectName);
                        UtilSystem.StandardizeDirectoryPath(ref _inputDirpath);
                    }
                    return _inputDirpath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // make sure the dir.path ends with a dir.separator, for conformance with .Name()
                        var lastChar = value[value.Length - 1];
                        if (lastChar != Path.DirectorySeparatorChar && lastChar != Path.AltDirectorySeparatorChar)
                            value = value + Path.DirectorySeparatorChar;

                        _inputDirname = Path.GetFileName(Path.GetDirectoryName(value));
                    }

                    _inputDirpath = null;

                    // Both files depend on this directory, so their cached paths are cleared.
                    SimulationNamePath = null;
                    OptInputJsonPath = null;
                }
            }
        }
        
        /// <summary>
        /// Directory holding the output JSON; not checked for existence when built.
        /// </summary>
        public virtual string OutputDirpath
        {
            get
            {
                lock (Lock)
                {
                    if (_outputDirpath == null)
                    {
                        if (String.IsNullOrEmpty(RootDirectory))
                            throw new InvalidDataException("Can not get name of the directory containing executables, root directory not specified.");

                        _outputDirpath = Path.Combine(RootDirectory, _outputDirname + Path.DirectorySeparatorChar + ProjectName);
                        UtilSystem.StandardizeDirectoryPath(ref _outputDirpath);
                    }
                    return _outputDirpath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // make sure the dir.path ends with a dir.separator, for conformance with .Name()
                        var lastChar = value[value.Length - 1];
                        if (lastChar != Path.DirectorySeparatorChar && lastChar != Path.AltDirectorySeparatorChar)
                            value = value + Path.DirectorySeparatorChar;

                        _outputDirname = Path.GetFileName(Path.GetDirectoryName(value));
                    }

                    // The output JSON is the only cached path under this directory.
                    _outputDirpath = null;
                    OptOutputJsonPath = null;
                }
            }
        }
        
        /// <summary>
        /// Unlike the executable, input and output directories, this one must exist: if it is
        /// missing, every read throws.
        /// </summary>
        public virtual string PlotOutputDirpath
        {
            get
            {
                lock (Lock)
                {
                    if (_plotoutputDirpath == null)
                    {
                        if (String.IsNullOrEmpty(RootDirectory))
                            throw new InvalidDataException("Can not get name of the directory containing executables, root directory not specified.");

                        _plotoutputDirpath = Path.Combine(RootDirectory, _plotoutputDirname + Path.DirectorySeparatorChar + ProjectName);
                        UtilSystem.StandardizeDirectoryPath(ref _plotoutputDirpath);

                        if (!Directory.Exists(_plotoutputDirpath))
                        {
                            var missingDirpath = _plotoutputDirpath;
                            // The cache is reset before throwing, so a later read checks again
                            // instead of returning a path already found missing.
                            _plotoutputDirpath = null;
                            throw new InvalidDataException($"Directory with executables does not exist.  Directory path: {missingDirpath}");
                        }
                    }
                    return _plotoutputDirpath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // make sure the dir.path ends with a dir.separator, for conformance with .Name()
                        var lastChar = value[value.Length - 1];
                        if (lastChar != Path.DirectorySeparatorChar && lastChar != Path.AltDirectorySeparatorChar)
                            value = value + Path.DirectorySeparatorChar;

                        _plotoutputDirname = Path.GetFileName(Path.GetDirectoryName(value));
                    }

                    _plotoutputDirpath = null;
                }
            }
        }
        
        /// <summary>
        /// Same lazy build and existence check as PlotOutputDirpath, for the material folder.
        /// </summary>
        public virtual string MaterialDirpath
        {
            get
            {
                lock (Lock)
                {
                    if (_materialDirpath == null)
                    {
                        if (String.IsNullOrEmpty(RootDirectory))
                            throw new InvalidDataException("Can not get name of the directory containing executables, root directory not specified.");

                        _materialDirpath = Path.Combine(RootDirectory, _materialDirname + Path.DirectorySeparatorChar + ProjectName);
                        UtilSystem.StandardizeDirectoryPath(ref _materialDirpath);

                        if (!Directory.Exists(_materialDirpath))
                        {
                            var missingDirpath = _materialDirpath;
                            _materialDirpath = null;
                            throw new InvalidDataException($"Directory with executables does not exist.  Directory path: {missingDirpath}");
                        }
                    }
                    return _materialDirpath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // make sure the dir.path ends with a dir.separator, for conformance with .Name()
                        var lastChar = value[value.Length - 1];
                        if (lastChar != Path.DirectorySeparatorChar && lastChar != Path.AltDirectorySeparatorChar)
                            value = value + Path.DirectorySeparatorChar;

                        _materialDirname = Path.GetFileName(Path.GetDirectoryName(value));
                    }

                    _materialDirpath = null;
                }
            }
        }
        
        /// <summary>
        /// Full path of the file that UpdateRootDirectory rewrites with the root path; it always
        /// sits in ExecutableDirpath.
        /// </summary>
        public virtual string RootDirectoryContainingFilepath
        {
            get
            {
                lock (Lock)
                {
                    if (_rootDirectoryContainingPath == null)
                    {
                        _rootDirectoryContainingPath = Path.Combine(ExecutableDirpath, _rootDirectoryContainingFilename);
                    }
                    return _rootDirectoryContainingPath;
                }
            }
            // As with the directory setters, only the file name of the value is kept; the
            // directory always comes from ExecutableDirpath.
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        _rootDirectoryContainingFilename = Path.GetFileName(value);
                    }
                    _rootDirectoryContainingPath = null;
                }
            }
        }
        
        /// <summary>
        /// Executable path is ExecutableDirpath plus _executableName; RunSimulator checks that this
        /// file exists before running it.
        /// </summary>
        public virtual string ExecutablePath
        {
            get
            {
                lock (Lock)
                {
                    if (_executablePath == null)
                    {
                        _executablePath = Path.Combine(ExecutableDirpath, _executableName);
                    }
                    return _executablePath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        _executableName = Path.GetFileName(value);
                    }
                    _executablePath = null;
                }
            }
        }



        protected string _simulationNameFilename = "sim_name.inp";
        protected string _simulationNamePath = null; // contains simulation name
        /// <summary>
        /// Path of the simulation-name file inside InputDirpath; cleared whenever the input
        /// directory changes.
        /// </summary>
        public virtual string SimulationNamePath
        {
            get
            {
                lock (Lock)
                {
                    if (_simulationNamePath == null)
                    {
                        _simulationNamePath = Path.Combine(InputDirpath, _simulationNameFilename);
                    }
                    return _simulationNamePath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        _simulationNameFilename = Path.GetFileName(value);
                    }
                    _simulationNamePath = null;
                }
            }
        }

        /// <summary>
        /// Extension appended to SimulationName for both JSON files.
        /// </summary>
        protected string _simJsonExtension = ".json";
        protected string _optInputJsonFilename = null; // json with parameters
        protected string _optInputJsonPath = null; // json with parameters
        /// <summary>
        /// Input JSON path is InputDirpath plus SimulationName plus .json, e.g. the input folder
        /// followed by DUMMY_01.json.
        /// </summary>
        public virtual string OptInputJsonPath
        {
            get
            {
                lock (Lock)
                {
                    if (_optInputJsonPath == null)
                    {
                        if (String.IsNullOrEmpty(SimulationName))
                            throw new InvalidDataException("Can not establich path of optimization input file, simulation name not specified."); 
                        if (String.IsNullOrEmpty(ProjectName))
                            throw new InvalidDataException("Can not establich path of optimization input file, project name not specified.");

                        // The file name is always recomputed from SimulationName when the cache is
                        // rebuilt.
                        _optInputJsonFilename = SimulationName + _simJsonExtension;
                        _optInputJsonPath = Path.Combine(InputDirpath, _optInputJsonFilename);                        
                    }
                    return _optInputJsonPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        _optInputJsonFilename = Path.GetFileName(value);
                    }
                    _optInputJsonPath = null;
                }
            }
        }

        protected string _optOutputJsonFilename = null; // json with results
        protected string _optOutputJsonPath = null; // json with results
        /// <summary>
        /// Output JSON path has the same file name as the input JSON, but in OutputDirpath, so
        /// input and output are separate files.
        /// </summary>
        public virtual string OptOutputJsonPath
        {
            get
            {
                lock (Lock)
                {
                    if (_optOutputJsonPath == null)
                    {                        
                        if (String.IsNullOrEmpty(SimulationName))
                            throw new InvalidDataException("Can not establich path of optimization output file, simulation name not specified.");
                        if (String.IsNullOrEmpty(ProjectName))
                            throw new InvalidDataException("Can not establich path of optimization output file, project name not specified.");

                        _optOutputJsonFilename = SimulationName + _simJsonExtension;
                        _optOutputJsonPath = Path.Combine(OutputDirpath, _optOutputJsonFilename);
                    }
                    return _optOutputJsonPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        _optOutputJsonFilename = Path.GetFileName(value);
                    }
                    _optOutputJsonPath = null;
                }
            }
        }
        #endregion Properties


        #region Constructors        
        // constructors
        private SimCastingAltalixFileManager()
        {
        }

        /// <summary>
        /// Order matters: RootDirectory and ProjectName must be set before UpdateRootDirectory,
        /// which reaches the root-path file through ExecutableDirpath and needs both. Construction
        /// throws if the root is missing, the name is invalid or the root-path file does not exist.
        /// </summary>
        public SimCastingAltalixFileManager(string rootDirectory, string projectName, string simulationName)
        {

            RootDirectory = rootDirectory;
            ProjectName = projectName;
            SimulationName = simulationName;

            // Writes the current root into the root-path file in the executable directory before
            // any run.
            UpdateRootDirectory();

            RemoveTemporaryFilesFromExecutableDirpath();
        }
        #endregion 

        #region Update root directory and temp-file folders
        // update paths in the root directory containig file        
        public void UpdateRootDirectory()
        {
            // read-in name of the current working directory
            var fileName = RootDirectoryContainingFilepath;
            // A missing file is an error rather than something to create, so the executable
            // directory must already contain it.
            if (File.Exists(fileName))
            {
                // read-in current content of the file
                string previousContents = File.ReadAllText(fileName);

                // update: create path that contains the working directory
                // RootDirectory ends with a separator, so GetDirectoryName returns the root itself
                // without its trailing separator; it is standardized again before writing.
                String rootDirpath = Path.GetDirectoryName(RootDirectory);
                UtilSystem.StandardizeDirectoryPath(ref rootDirpath);

                // write the root directory into the file
                System.IO.File.WriteAllText(fileName, rootDirpath + System.Environment.NewLine);

                // The previous contents are read only for this report; the file itself is
                // overwritten with a single line, the root path plus a newline, whatever it held.
                if (OutputLevel > 1)
                {
                    Console.WriteLine($"Casting simulator's root directory containing file: ");
                    Console.WriteLine($"  {fileName}");
                    Console.WriteLine($"Updated contents: ");
                    Console.WriteLine(previousContents);
                    Console.WriteLine();
                }
            }
            else
                throw new InvalidDataException($"The file that containing simulation root path does not exist: {Environment.NewLine}  {fileName}");
        }
        /// <summary>
        /// Deletes files matching fort*.* and FORT*.* in the executable directory. A failed
        /// deletion is printed and skipped, so one locked file does not stop the rest; GetFiles
        /// itself throws if the directory does not exist.
        /// </summary>
        public void RemoveTemporaryFilesFromExecutableDirpath()
        {
            string[] files = null;
            // remove tmp. files 
            files = Directory.GetFiles(path: ExecutableDirpath, searchPattern: "fort*.*");
            if (files != null)
            {
                foreach (var f in files)
                {
                    try
                    {
                        if (OutputLevel > 2)
                            Console.WriteLine("Deleting temporary file: " + f);
                        // GetFiles returns paths that include the absolute directory, and
                        // Path.Combine returns its second argument when that is rooted, so f is
                        // deleted as returned.
                        File.Delete(path: Path.Combine(ExecutableDirpath, f));
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine();
                        Console.WriteLine($"ERROR occurred when trying to delete temporay file {f} from executable directory:");
                        Console.WriteLine($"  {exc.Message}");
                        Console.WriteLine();
                    }
                }
            }
            // Same pass for names starting with FORT.
            files = Directory.GetFiles(path: ExecutableDirpath, searchPattern: "FORT*.*");
            if (files != null)
            {
                foreach (var f in files)
                {
                    try
                    {
                        if (OutputLevel > 2)
                            Console.WriteLine("Deleting temporary file: " + f);
                        File.Delete(path: Path.Combine(ExecutableDirpath, f));
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine();
                        Console.WriteLine($"ERROR occurred when trying to delete temporay file {f} from executable directory:");
                        Console.WriteLine($"  {exc.Message}");
                        Console.WriteLine();
                    }
                }
            }
        }
        #endregion 

        // object for locking
        public object Lock => _mainLock;
        /// <summary>
        /// Protected accessor for the second lock object; the public Lock is the one the properties
        /// and file methods use.
        /// </summary>
        protected object InternalLock => _internalLock;

        /// <summary>
        /// Expected length of input vectors. A value of 0 or below means no length is fixed yet,
        /// and the first vector read or written sets it.
        /// </summary>
        public virtual int NumInputParameters
        {
            get
            {
                lock (Lock)
                {
                    return m;
                }
            }

            set
            {
                lock (Lock)
                {
                    m = value;
                }
            }
        }
        /// <summary>
        /// Backing field of NumInputParameters; starts at 0, i.e. unconstrained.
        /// </summary>
        protected int m;

        public virtual int NumOutputValues
        {
            get
            {
                lock (Lock)
                {
                    return n;
                }
            }
            set
            {
                lock (Lock)
                {
                    n = value;
                }
            }
        }
        /// <summary>
        /// Backing field of NumOutputValues; starts at 0, i.e. unconstrained.
        /// </summary>
        protected int n;

        /// <summary>
        /// Loads the input vector from OptInputJsonPath and checks its length. Example: with
        /// NumInputParameters 0 and a file of 4 values it becomes 4; a later file of 5 values then
        /// throws ArgumentException.
        /// </summary>
        public virtual void ReadInputParameters(ref IVector inputParameters)
        {
            lock (Lock)
            {
                // read-in values from JSON file
                VectorBase.LoadJson(OptInputJsonPath, ref inputParameters);

                // handle empty vector
                if (inputParameters == null)
                    throw new InvalidDataException("The read-in vector of input parameters is null.");
                // Empty vectors are rejected even when no length is fixed, so a length of 0 is
                // never adopted.
                if (inputParameters.Length < 1)
                    throw new InvalidDataException("The read-in vector of input parameters has dimension less than 1.");
                if (NumInputParameters != inputParameters.Length)
                {
                    // if no constraint on the number of input parameters was specified, update it
                    if (NumInputParameters <= 0)
                        NumInputParameters = inputParameters.Length;
                    else
                        throw new ArgumentException($"Invalid number of read-in input parameters: {inputParameters.Length}, should be {NumInputParameters}.");
                }
            }
        }

        /// <summary>
        /// Writes the input vector to OptInputJsonPath after applying the same null, empty and
        /// length rules as ReadInputParameters.
        /// </summary>
        public virtual void WriteInputParameters(IVector inputParameters)
        {
            // handle empty vector
            if (inputParameters == null)
                throw new ArgumentNullException("Vector of input parameters not specified (null reference).");
            if (inputParameters.Length < 1)
                throw new ArgumentException("Invalid vector of input parameters: dimension is 0.");
            if (NumInputParameters != inputParameters.Length)
            {
                // if no constraint on the number of input parameters was specified, update it
                if (NumInputParameters <= 0)
                    NumInputParameters = inputParameters.Length;
                else
                    throw new ArgumentException($"Invalid number of input parameters to be written: {inputParameters.Length}, should be {NumInputParameters}.");
            }

            VectorBase.SaveJson(inputParameters, OptInputJsonPath);
        }

        /// <summary>
        /// Removes the previous output JSON so that CalculateVectorResponse cannot take an old
        /// result for the outcome of the new run.
        /// </summary>
        public virtual void DeleteOutputFiles()
        {
            lock (Lock)
            {
                if (File.Exists(OptOutputJsonPath))
                    File.Delete(OptOutputJsonPath);
            } 
        }

        /// <summary>
        /// Unlike ReadInputParameters, a missing or unreadable output file is not an error here:
        /// outputValues comes back null and the caller decides. Only a vector that loads but is
        /// null, empty or of the wrong length throws.
        /// </summary>
        public virtual void ReadOutputValues(ref IVector outputValues)
        {
            lock (Lock)
            {
                if (!File.Exists(OptOutputJsonPath))
                {
                    // file not there, just return
                    outputValues = null;
                    return;
                }

                // Any exception from LoadJson is caught, and whatever outputValues held is
                // replaced by null.
                try
                {
                    // read-in values from JSON file
                    VectorBase.LoadJson(OptOutputJsonPath, ref outputValues);
                }
                catch
                {
                    // reading not successful
                    outputValues = null;
                    return;
                }

                // handle empty vector
                if (outputValues == null)
                    throw new InvalidDataException("The read-in vector of output values is null.");
                if (outputValues.Length < 1)
                    throw new InvalidDataException("The read-in vector of output values has dimension less than 1.");
                // Same rule as for inputs: a stored length of 0 or below is replaced by the loaded
                // length, otherwise the lengths must match.
                if (NumOutputValues != outputValues.Length)
                {
                    // if no constraint on the number of output values was specified, update it
                    if (NumOutputValues <= 0)
                        NumOutputValues = outputValues.Length;
                    else
                        throw new ArgumentException($"Invalid number of read-in output values: {outputValues.Length}, should be {NumOutputValues}.");
                }
            }
        }

        /// <summary>
        /// Counterpart of ReadOutputValues with the same length rules, writing to OptOutputJsonPath
        /// under Lock.
        /// </summary>
        public virtual void WriteOutputValues(IVector outputValues)
        {
            lock (Lock)
            {

                // handle empty vector
                if (outputValues == null)
                    throw new ArgumentNullException("Vector of output values to be written is not specified (null reference).");
                if (outputValues.Length < 1)
                    throw new ArgumentException("Invalid vector of output values: dimension is 0.");
                if (NumOutputValues != outputValues.Length)
                {
                    // if no constraint on the number of output values was specified, update it
                    if (NumOutputValues <= 0)
                        NumOutputValues = outputValues.Length;
                    else
                        throw new ArgumentException($"Invalid number of output values to be written: {outputValues.Length}, should be {NumOutputValues}.");
                }

                VectorBase.SaveJson(outputValues, OptOutputJsonPath);
            }
        }

        /// <summary>
        /// Shared empty argument array, so the parameterless overload allocates nothing per call.
        /// </summary>
        protected static string[] emptyCommandArguments = new string[] { };
        public void RunSimulator()
        {
            RunSimulator(emptyCommandArguments);
        }
        /// <summary>
        /// Runs the executable with ExecutableDirpath passed as the working directory; resolving
        /// ExecutablePath requires RootDirectory and ProjectName.
        /// </summary>
        public void RunSimulator(string[] commandlineArguments)
        {
            if (string.IsNullOrEmpty(ExecutablePath))
                throw new InvalidDataException($"Executable path is not specified.");
            // The existence check comes first so that a wrong root, project or executable name
            // fails with the full path in the message.
            if (!File.Exists(ExecutablePath))
                throw new InvalidDataException($"Invalid executable path, executable does not exist. {Environment.NewLine}  Executable path: {ExecutablePath}.");

            // first store the current dir.
            var currentDir = Directory.GetCurrentDirectory();

            try
            {   // execute system process using the specified working dir.
                UtilSystem.ExecuteSystemCommand(ExecutableDirpath, false, ExecutablePath, commandlineArguments);
            }
            finally
            {
            }
        }

        // this can be used as the implementation of a response evaluator 
        // (all input params are of one type, all output params are of another type)
        public virtual void CalculateVectorResponse(IVector inputParameters, ref IVector outputValues)
        {
            // The whole delete–write–run–read sequence holds Lock, so two calls on the same
            // instance cannot interleave their input and output files.
            lock (Lock)
            {
                // print vector of input parameters on the screen
                if (OutputLevel > 0)
                {
                    Console.WriteLine();
                    Console.WriteLine($"Calculating vector response by {GetType().Name}...");
                    Console.WriteLine($"  Input parameters: {(inputParameters == null ? "null" : inputParameters.ToStringMath())}");
                }

                if (inputParameters == null)
                    throw new ArgumentNullException("Input parameters not specified (null or empty string).");

                // 0 means unconstrained and the input length is adopted. A negative value skips
                // this check, and WriteInputParameters then adopts the length: with -1 and 3
                // inputs the value becomes 3 there.
                if (NumInputParameters == 0)
                    NumInputParameters = inputParameters.Length;
                else if (NumInputParameters > 0)
                {
                    if (inputParameters.Length != NumInputParameters)
                        throw new ArgumentException($"Dimension of input parameters ({inputParameters.Length}) does not match number of input parameters for the current case ({NumInputParameters}).");
                }

                // Each phase is bracketed by Start and Stop and its Time is read right after;
                // TotalTime is read once at the end.
                var sw = new StopWatch1();
                double writeInputTime = 0, runTime = 0, readOutputTime = 0, totalTime = 0;

                sw.Start();
                // Deleting first means that a missing output file after the run shows that the
                // simulator produced nothing this time.
                DeleteOutputFiles();
                WriteInputParameters(inputParameters);
                sw.Stop();
                writeInputTime = sw.Time;

                sw.Start();
                // ReadOutputValues runs as soon as this call returns, so results are found only if
                // the simulator has written them by then.
                RunSimulator();
                sw.Stop();
                runTime = sw.Time;

                sw.Start();
                ReadOutputValues(ref outputValues);
                sw.Stop();
                readOutputTime = sw.Time;
                totalTime = sw.TotalTime;

                // ReadOutputValues returns null for a missing or unreadable file; here that
                // becomes an error naming the expected output path.
                if (outputValues == null)
                    throw new InvalidDataException($"Output values are not specified after execution of the simulator (null reference). {Environment.NewLine}  Output path: {OptOutputJsonPath}");

                // ReadOutputValues has already applied the same adoption and matching rule to
                // NumOutputValues.
                if (NumOutputValues == 0)
                    NumOutputValues = outputValues.Length;
                else if (NumOutputValues > 0)
                    if (outputValues.Length != NumOutputValues)
                        throw new ArgumentException($"Dimension of vector of output values ({outputValues.Length}) does not match number of output vlues for the current case ({NumOutputValues}).");

                // print result vector of output values to the screen
                if (OutputLevel > 0)
                {
                    Console.WriteLine("... calculation of response finished.");
                    Console.WriteLine($"Durations: Writing input: {writeInputTime} s, running simulation: {runTime} s, " +
                        $"{Environment.NewLine}  reading output: {readOutputTime} s, total: {totalTime}s.");
                    Console.WriteLine($"Calculated Response:");
                    // Concatenating with "" calls the vector's ToString.
                    Console.WriteLine($"  {"" + outputValues}");
                }
            } // lock
        }

        /// <summary>
        /// Summary of names and derived paths. It reads the lazy getters, so it builds and caches
        /// them and throws if one cannot be built; PlotOutputDirpath and MaterialDirpath are not
        /// listed, so their existence checks are not triggered.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("======");
            sb.AppendLine("Interface with casting simulation code of Alex Example.");
            sb.AppendLine($"  Project name: {ProjectName}");
            sb.AppendLine($"  Simulation name: {SimulationName}");
            sb.AppendLine($"  Root directory: {RootDirectory}");
            sb.AppendLine($"----");
            sb.AppendLine($"  Executable directory: {ExecutableDirpath}");
            sb.AppendLine($"  Input directory: {InputDirpath}");
            sb.AppendLine($"  Output directory: {OutputDirpath}");
            sb.AppendLine($"----");
            sb.AppendLine($"  Executable: {ExecutablePath}");
            sb.AppendLine($"  File containing simulation name: {SimulationNamePath}");
            sb.AppendLine($"  Opt. input file (JSON): {OptInputJsonPath}");
            sb.AppendLine($"  Opt. output file (JSON): {OptOutputJsonPath}");
            sb.AppendLine("------");

            return sb.ToString();
        }
    }
}
