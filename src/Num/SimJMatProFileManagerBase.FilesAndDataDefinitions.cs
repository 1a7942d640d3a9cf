using LORROTEC.Lib;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;


namespace LORROTEC.Num
{
    /// <summary>
    /// Base class for managing data directories of JMatPro in single-threaded applications.
    /// </summary>
    public abstract partial class SimJMatProFileManagerBase : ILockable
    {
        #region Properties

        /// <summary>
        /// Directory where JMatPro is installed (the directory that contains the executable).
        /// If not set explicitly, the default containing directories are searched for the executable.
        /// </summary>
        public virtual String JMatInstallationPath
        {
            // The search runs only while the cached path is null. If no default directory holds
            // the executable, null is returned and the next read searches again.
            get
            {
                lock (Lock)
                {
                    if (_jmatInstallationPath == null)
                    {
                        // The base name and the executable name are checked before the search
                        // because both are used to build every candidate path.
                        if (String.IsNullOrEmpty(NameJMatProBase))
                        {
                            throw new InvalidOperationException("Can not get name of the directory containing executable, base name not specified.");
                        }
                        if (String.IsNullOrEmpty(JMatExecutableFileName))
                        {
                            throw new InvalidOperationException("Can not check the name of the directory containing executable, file name not specified.");
                        }
                        // Default directories are tried in array order, and the first one holding
                        // the executable wins. Reordering the constant array changes which
                        // installation is picked when several exist.
                        for (int i = 0; i < LORROTEC.Lib.SimJMatProConst.DefaultExecutableContainingDirectories.Length; i++)
                        {
                            // Each candidate is the default directory joined with the base name.
                            // With base name "B" and default directory "D", the directory "D\B" is
                            // tested for "D\B\B.exe" when the executable name is derived.
                            String dir = Path.Combine(LORROTEC.Lib.SimJMatProConst.DefaultExecutableContainingDirectories[i], NameJMatProBase);
                            String executablePath = Path.Combine(dir, JMatExecutableFileName);
                            if (File.Exists(executablePath))
                            {
                                // A path found by the search keeps no trailing separator, unlike
                                // one assigned through the setter. Path.Combine gives the same
                                // result either way.
                                _jmatInstallationPath = dir;
                                break;
                            }
                        }
                    }
                    return _jmatInstallationPath;
                }
            }
            set
            {
                lock (Lock)
                {
                    // A trailing separator is appended so later joins and comparisons see a
                    // directory. "C:\J" becomes "C:\J\", while "C:\J/" is kept as is. Null and
                    // empty values are stored unchanged, which lets the next read run the search
                    // again.
                    if (!String.IsNullOrEmpty(value))
                    {
                        Char last = value[value.Length - 1];
                        if (last != Path.DirectorySeparatorChar && last != Path.AltDirectorySeparatorChar)
                        {
                            value = value + Path.DirectorySeparatorChar;
                        }
                    }
                    _jmatInstallationPath = value;
                    // The cached executable, composition, results and completion paths are
                    // cleared so they are rebuilt from the new directory.
                    JMatExecutableFilePath = null;
                    JMatCompositionFilePath = null;
                    JMatResultsFilePath = null;
                    JMatCompletionDetectionFilePath = null;
                }
            }
        }

        /// <summary>
        /// Name of the JMatPro executable file. If not set explicitly, it is composed from
        /// the JMatPro base name.
        /// </summary>
        public virtual String JMatExecutableFileName
        {
            get
            {
                lock (Lock)
                {
                    // The name is derived once and then cached. After the base name changes, the
                    // old name stays until null is assigned.
                    if (_executableFileName == null)
                    {
                        // Only null is rejected here. An empty base name would give just ".exe",
                        // but the installation path getter rejects an empty base name first.
                        if (NameJMatProBase == null)
                        {
                            throw new InvalidOperationException("JMatPro base (directory & executable) name not defined.");
                        }
                        // For example, base name "B" gives "B.exe".
                        _executableFileName = NameJMatProBase + ".exe";
                    }
                    return _executableFileName;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Changing the name clears the cached full path, so the next read combines the
                    // installation directory with the new name.
                    _executableFileName = value;
                    JMatExecutableFilePath = null;
                }
            }
        }


        /// <summary>
        /// Directory of JMatPro data. If not set, the installation directory is used.
        /// </summary>
        public virtual String JMatDataPath
        {
            get
            {
                lock (Lock)
                {
                    // An empty data path falls back to the installation directory. That value is
                    // then cached, so a later change of the installation directory does not reach
                    // it.
                    if (String.IsNullOrEmpty(_jmatDataPath))
                    {
                        _jmatDataPath = JMatInstallationPath;
                    }
                    return _jmatDataPath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jmatDataPath = value;
                }
            }
        }


        /// <summary>
        /// Path of the file containing JMatPro input composition in the JMatPro directory.
        /// </summary>
        public virtual String JMatCompositionFilePath
        {
            get
            {
                lock (Lock)
                {
                    if (_jmatCompositionFilePath == null)
                    {
                        // The path is joined with the installation directory at the time of the
                        // first read and then cached. It is rebuilt only after the path is set to
                        // null or the file name changes.
                        _jmatCompositionFilePath = Path.Combine(JMatInstallationPath, JMatCompositionFilename);
                    }
                    return _jmatCompositionFilePath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jmatCompositionFilePath = value;
                }
            }
        }

        /// <summary>
        /// Name of the file containing results of JMatPro simulation in the JMatPro directory.
        /// </summary>
        public virtual String JMatResultsFilename
        {
            get
            {
                lock (Lock)
                {
                    return _jmatResultsFilename;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Same rule as the composition name: a change to a non-empty name clears the
                    // cached path, and null or empty leaves it.
                    if (value != _jmatResultsFilename && !String.IsNullOrEmpty(value))
                    {
                        JMatResultsFilePath = null;
                    }
                    _jmatResultsFilename = value;
                }
            }
        }

        /// <summary>
        /// Path of the file containing results of JMatPro simulation in the JMatPro directory.
        /// </summary>
        public virtual String JMatResultsFilePath
        {
            get
            {
                lock (Lock)
                {
                    if (_jmatResultsFilePath == null)
                    {
                        // The path is cached like the composition path and is built from the
                        // installation directory, not from the data directory.
                        _jmatResultsFilePath = Path.Combine(JMatInstallationPath, JMatResultsFilename);
                    }
                    return _jmatResultsFilePath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jmatResultsFilePath = value;
                }
            }
        }

        /// <summary>
        /// Name of the file whose existence indicates that JMatPro simulation completed successfully.
        /// </summary>
        public virtual String JMatCompletionDetectionFilename
        {
            get
            {
                lock (Lock)
                {
                    return _jmatCompletionDetectionFilename;
                }
            }
            set
            {
                lock (Lock)
                {
                    // A change to a non-empty name clears the cached path. Null or empty keeps the
                    // old one.
                    if (value != _jmatCompletionDetectionFilename && !String.IsNullOrEmpty(value))
                    {
                        JMatCompletionDetectionFilePath = null;
                    }
                    _jmatCompletionDetectionFilename = value;
                }
            }
        }

        /// <summary>
        /// Path of the file whose existence indicates that JMatPro simulation completed successfully.
        /// </summary>
        public virtual String JMatCompletionDetectionFilePath
        {
            get
            {
                lock (Lock)
                {
                    if (_jmatCompletionDetectionFilePath == null)
                    {
                        // The path is cached on first read and lives in the installation
                        // directory, alongside the results file.
                        _jmatCompletionDetectionFilePath = Path.Combine(JMatInstallationPath, JMatCompletionDetectionFilename);
                    }
                    return _jmatCompletionDetectionFilePath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jmatCompletionDetectionFilePath = value;
                }
            }
        }

        /// <summary>
        /// Time in seconds to let elapse between checks for completion of simulation.
        /// </summary>
        public virtual Double JMatCompletionDetectionSleepTimeSeconds
        {
            get
            {
                lock (Lock)
                {
                    // This value is a number of seconds, given as a double so fractions are
                    // allowed. Callers convert it themselves when sleeping.
                    return _jmatCompletionDetectionSleepTimeSeconds;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jmatCompletionDetectionSleepTimeSeconds = value;
                }
            }
        }

        /// <summary>
        /// Minimal file size to assume that initial file from JMatPro simulation has data.
        /// </summary>
        public virtual Int32 JMatCompletionDetectionSize
        {
            get
            {
                lock (Lock)
                {
                    // This size is compared against the size of the first result file to decide
                    // whether it already holds data.
                    return _jmatCompletionDetectionSize;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jmatCompletionDetectionSize = value;
                }
            }
        }

        /// <summary>
        /// Time in seconds after elapsed sleep time waiting for file saves to complete.
        /// </summary>
        public virtual Double JMatBeforeSaveSleepTimeSeconds
        {
            get
            {
                lock (Lock)
                {
                    return _jmatBeforeSaveSleepTimeSeconds;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jmatBeforeSaveSleepTimeSeconds = value;
                }
            }
        }

        /// <summary>
        /// Whether to check that working directory exists upon setting working directory.
        /// </summary>
        public Boolean CheckWorkingDirectoryExistence
        {
            get
            {
                lock (Lock)
                {
                    return _checkWorkingDirectoryExistence;
                }
            }
            set
            {
                lock (Lock)
                {
                    _checkWorkingDirectoryExistence = value;
                }
            }
        }


        /// <summary>
        /// Working directory where names of required files reside. This directory itself is an
        /// input/output of the command.
        /// </summary>
        public String WorkingDirectory
        {
            get
            {
                lock (Lock)
                {
                    return _workingDirectory;
                }
            }
            set
            {
                lock (Lock)
                {
                    // The existence check uses the value as passed and comes before the value is
                    // stored, so a rejected directory is not kept.
                    if (!String.IsNullOrEmpty(value) && _checkWorkingDirectoryExistence && !Directory.Exists(value))
                    {
                        throw new ArgumentException(
                            "Working directory does not exist." + Environment.NewLine
                            + "  directory: " + value + Environment.NewLine
                            + "  full path: " + Path.GetFullPath(value));
                    }
                    // The raw value is stored first and then standardized in place, so a null or
                    // empty value is stored unchanged without standardization.
                    _workingDirectory = value;
                    if (!String.IsNullOrEmpty(value))
                    {
                        UtilSystem.StandardizeDirectoryPath(ref _workingDirectory);
                    }
                }
            }
        }


        /// <summary>
        /// Common (base) part of filenames of all data definition files.
        /// Parameter, process, joint, and superset data definition filenames are generated
        /// using this string as a prefix.
        /// </summary>
        public virtual String DataDefinitionSupersetFilename
        {
            get
            {
                lock (Lock)
                {
                    return _dataDefinitionSupersetFilename;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Unlike the composition and results names, any change here clears the cached
                    // path, including a change to null or empty.
                    if (value != _dataDefinitionSupersetFilename)
                    {
                        DataDefinitionSupersetFilePath = null;
                    }
                    _dataDefinitionSupersetFilename = value;
                }
            }
        }


        /// <summary>
        /// File path of the superset of all agent inputs, i.e. union of problem and algorithm parameters.
        /// </summary>
        public virtual String DataDefinitionSupersetFilePath
        {
            get
            {
                lock (Lock)
                {
                    // The path is rebuilt only when it is empty and a file name exists. It is
                    // joined with the working directory current at that moment, so the working
                    // directory must be set before the first read. Changing the working directory
                    // later does not refresh a cached path.
                    if (String.IsNullOrEmpty(_dataDefinitionSupersetFilePath)
                        && !String.IsNullOrEmpty(_dataDefinitionSupersetFilename))
                    {
                        _dataDefinitionSupersetFilePath
                            = Path.Combine(WorkingDirectory, _dataDefinitionSupersetFilename);
                    }
                    return _dataDefinitionSupersetFilePath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _dataDefinitionSupersetFilePath = value;
                }
            }
        }


        /// <summary>
        /// Name of file containing data definition of bounded problem parameters space
        /// (at least one bounded dimension).
        /// </summary>
        public virtual String DataDefinitionJMatFilename
        {
            get
            {
                lock (Lock)
                {
                    return _dataDefinitionJMatFilename;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Any change, including to null, clears the cached path.
                    if (value != _dataDefinitionJMatFilename)
                    {
                        DataDefinitionJMatFilePath = null;
                    }
                    _dataDefinitionJMatFilename = value;
                }
            }
        }


        /// <summary>
        /// File path to file containing data definition of bounded problem parameters space
        /// (at least one bounded dimension).
        /// </summary>
        public virtual String DataDefinitionJMatFilePath
        {
            get
            {
                lock (Lock)
                {
                    // The path is joined with the working directory on first read and then cached.
                    // It stays empty while no file name is set.
                    if (String.IsNullOrEmpty(_dataDefinitionJMatFilePath)
                        && !String.IsNullOrEmpty(_dataDefinitionJMatFilename))
                    {
                        _dataDefinitionJMatFilePath
                            = Path.Combine(WorkingDirectory, _dataDefinitionJMatFilename);
                    }
                    return _dataDefinitionJMatFilePath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _dataDefinitionJMatFilePath = value;
                }
            }
        }


        /// <summary>
        /// Name of file containing data definition of JMatPro output parameters which we
        /// do not optimize (independent var outputs - they have no junctor).
        /// </summary>
        public virtual String DataDefinitionProcessFilename
        {
            get
            {
                lock (Lock)
                {
                    return _dataDefinitionProcessFilename;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Any change, including to null, clears the cached path.
                    if (value != _dataDefinitionProcessFilename)
                    {
                        DataDefinitionProcessFilePath = null;
                    }
                    _dataDefinitionProcessFilename = value;
                }
            }
        }


        /// <summary>
        /// File path to file containing data definition of JMatPro output parameters which we
        /// do not optimize (independent var outputs - they have no junctor).
        /// </summary>
        public virtual String DataDefinitionProcessFilePath
        {
            get
            {
                lock (Lock)
                {
                    // The path is built lazily from the working directory, like the other data
                    // definition paths.
                    if (String.IsNullOrEmpty(_dataDefinitionProcessFilePath)
                        && !String.IsNullOrEmpty(_dataDefinitionProcessFilename))
                    {
                        _dataDefinitionProcessFilePath
                            = Path.Combine(WorkingDirectory, _dataDefinitionProcessFilename);
                    }
                    return _dataDefinitionProcessFilePath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _dataDefinitionProcessFilePath = value;
                }
            }
        }


        /// <summary>
        /// Name of file containing data definition of all JMatPro outputs, i.e. union of
        /// JMatPro input parameters and output parameters.
        /// </summary>
        public virtual String DataDefinitionJointFilename
        {
            get
            {
                lock (Lock)
                {
                    return _dataDefinitionJointFilename;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Any change, including to null, clears the cached path.
                    if (value != _dataDefinitionJointFilename)
                    {
                        DataDefinitionJointFilePath = null;
                    }
                    _dataDefinitionJointFilename = value;
                }
            }
        }


        /// <summary>
        /// File path to file containing data definition of all JMatPro outputs, i.e. union of
        /// JMatPro input parameters and output parameters.
        /// </summary>
        public virtual String DataDefinitionJointFilePath
        {
            get
            {
                lock (Lock)
                {
                    // The path is built lazily from the working directory, like the other data
                    // definition paths.
                    if (String.IsNullOrEmpty(_dataDefinitionJointFilePath)
                        && !String.IsNullOrEmpty(_dataDefinitionJointFilename))
                    {
                        _dataDefinitionJointFilePath
                            = Path.Combine(WorkingDirectory, _dataDefinitionJointFilename);
                    }
                    return _dataDefinitionJointFilePath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _dataDefinitionJointFilePath = value;
                }
            }
        }


        /// <summary>
        /// Name of file containing JMatPro data definition of internal JMatPro parameters
        /// which we want to optimize but which do not depend on nitrogen.
        /// </summary>
        public virtual String DataDefinitionJMatFilenameNoNitrogen
        {
            get
            {
                lock (Lock)
                {
                    return _dataDefinitionJMatFilenameNoNitrogen;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Any change, including to null, clears the cached path.
                    if (value != _dataDefinitionJMatFilenameNoNitrogen)
                    {
                        DataDefinitionJMatFilePathNoNitrogen = null;
                    }
                    _dataDefinitionJMatFilenameNoNitrogen = value;
                }
            }
        }


        /// <summary>
        /// File path to file containing JMatPro data definition of internal JMatPro parameters
        /// which we want to optimize but do not depend on nitrogen.
        /// </summary>
        public virtual String DataDefinitionJMatFilePathNoNitrogen
        {
            get
            {
                lock (Lock)
                {
                    // The path is built lazily from the working directory, like the other data
                    // definition paths.
                    if (String.IsNullOrEmpty(_dataDefinitionJMatFilePathNoNitrogen)
                        && !String.IsNullOrEmpty(_dataDefinitionJMatFilenameNoNitrogen))
                    {
                        _dataDefinitionJMatFilePathNoNitrogen
                            = Path.Combine(WorkingDirectory, _dataDefinitionJMatFilenameNoNitrogen);
                    }
                    return _dataDefinitionJMatFilePathNoNitrogen;
                }
            }
            set
            {
                lock (Lock)
                {
                    _dataDefinitionJMatFilePathNoNitrogen = value;
                }
            }
        }


        /// <summary>
        /// Name of file containing data definition of all JMatPro inputs and outputs except
        /// those depending on nitrogen, i.e. inputs and outputs which we can either set or optimize
        /// which do not depend on nitrogen.
        /// </summary>
        public virtual String DataDefinitionJointFilenameNoNitrogen
        {
            get
            {
                lock (Lock)
                {
                    return _dataDefinitionJointFilenameNoNitrogen;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Any change, including to null, clears the cached path.
                    if (value != _dataDefinitionJointFilenameNoNitrogen)
                    {
                        DataDefinitionJointFilePathNoNitrogen = null;
                    }
                    _dataDefinitionJointFilenameNoNitrogen = value;
                }
            }
        }


        /// <summary>
        /// File path to file containing data definition of all JMatPro outputs except
        /// those dependent on nitrogen, i.e. inputs and outputs which we can either set or optimize
        /// and which do not depend on nitrogen.
        /// </summary>
        public virtual String DataDefinitionJointFilePathNoNitrogen
        {
            get
            {
                lock (Lock)
                {
                    // The path is built lazily from the working directory, like the other data
                    // definition paths.
                    if (String.IsNullOrEmpty(_dataDefinitionJointFilePathNoNitrogen)
                        && !String.IsNullOrEmpty(_dataDefinitionJointFilenameNoNitrogen))
                    {
                        _dataDefinitionJointFilePathNoNitrogen
                            = Path.Combine(WorkingDirectory, _dataDefinitionJointFilenameNoNitrogen);
                    }
                    return _dataDefinitionJointFilePathNoNitrogen;
                }
            }
            set
            {
                lock (Lock)
                {
                    _dataDefinitionJointFilePathNoNitrogen = value;
                }
            }
        }


        /// <summary>
        /// Superset of all agent inputs: union of problem and algorithm parameters.
        /// </summary>
        public InputOutputDataDefiniton DataDefinitionSuperset
        {
            get
            {
                lock (Lock)
                {
                    // The definition is loaded from JSON once and reused. Changing the file name
                    // or path later does not reload it unless the protected setter resets it to
                    // null.
                    if (_dataDefinitionSuperset == null)
                    {
                        InputOutputDataDefiniton.LoadJson(DataDefinitionSupersetFilePath, ref _dataDefinitionSuperset);
                    }
                    return _dataDefinitionSuperset;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _dataDefinitionSuperset = value;
                }
            }
        }


        /// <summary>
        /// Data definition of bounded problem parameters space (at least one dimension bounded).
        /// </summary>
        public InputOutputDataDefiniton DataDefinitionJMat
        {
            get
            {
                lock (Lock)
                {
                    if (_dataDefinitionJMat == null)
                    {
                        // The definition is loaded once from the bounded problem definition file.
                        // The material parameter bounds below are taken from it.
                        InputOutputDataDefiniton.LoadJson(DataDefinitionJMatFilePath, ref _dataDefinitionJMat);
                    }
                    return _dataDefinitionJMat;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _dataDefinitionJMat = value;
                }
            }
        }
        /// <summary>
        /// Returns sample uniformly distributed points within feasible space of material parameters.
        /// Uses current default random generator.
        /// </summary>
        public virtual void GetRandomMaterialParameters(ref IVector result)
        {
            // The generator used is the instance's own Random member.
            GetRandomMaterialParameters(Random, ref result);
        }
        /// <summary>
        /// Returns sample uniformly distributed points within feasible space of material parameters.
        /// Argument random generator which is used for the purpose.
        /// </summary>
        public virtual void GetRandomMaterialParameters(IRandomGenerator rand, ref IVector result)
        {
            // The point is drawn inside the material parameter bounding box. The first call may
            // therefore trigger loading of the JMat data definition from the working directory.
            MaterialParameterBounds.GetRandomPoint(ref result, rand);
        }


        /// <summary>
        /// Data definition of JMatPro output parameters which we do not optimize
        /// (independent var outputs - they have no junctor).
        /// </summary>
        public InputOutputDataDefiniton DataDefinitionProcess
        {
            get
            {
                lock (Lock)
                {
                    if (_dataDefinitionProcess == null)
                    {
                        // The definition is loaded once and then cached until the protected setter
                        // resets it.
                        InputOutputDataDefiniton.LoadJson(DataDefinitionProcessFilePath, ref _dataDefinitionProcess);
                    }
                    return _dataDefinitionProcess;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _dataDefinitionProcess = value;
                }
            }
        }


        /// <summary>
        /// Data definition of all JMatPro inputs and outputs, i.e. union of JMatPro input parameters
        /// and output parameters.
        /// </summary>
        public InputOutputDataDefiniton DataDefinitionJoint
        {
            get
            {
                lock (Lock)
                {
                    if (_dataDefinitionJoint == null)
                    {
                        // The definition is loaded once and then cached until the protected setter
                        // resets it.
                        InputOutputDataDefiniton.LoadJson(DataDefinitionJointFilePath, ref _dataDefinitionJoint);
                    }
                    return _dataDefinitionJoint;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _dataDefinitionJoint = value;
                }
            }
        }

        /// <summary>
        /// Composes a joint parameter vector from a vector of material parameters and a vector
        /// of process parameters. Material parameters come first, followed by process parameters.
        /// </summary>
        public virtual void CreateJointParameters(
            IVector materialParameters,
            IVector processParameters,
            ref IVector jointParameters)
        {
            // The joint layout is all material parameters followed by all process parameters. With
            // 3 material and 2 process parameters, indices 0..2 hold material values and 3..4 hold
            // process values.
            Boolean resizeNeeded;
            Int32 i;

            // Check that parameter values are non-null and of proper dimension
            if (materialParameters == null) { throw new ArgumentException("Material parameters not specified (null reference)."); }
            // Both inputs must match their expected dimensions exactly. Null and wrong lengths are
            // reported as ArgumentException.
            if (materialParameters.Length != NumMaterialParameters)
            {
                throw new ArgumentException(
                    "Vector of material parameters is of incorrect dimension, "
                    + materialParameters.Length + " instead of " + NumMaterialParameters + ".");
            }
            if (processParameters == null) { throw new ArgumentException("Process parameters not specified (null reference)."); }
            if (processParameters.Length != NumProcessParameters)
            {
                throw new ArgumentException(
                    "Vector of process parameters is of incorrect dimension, "
                    + processParameters.Length + " instead of " + NumProcessParameters + ".");
            }

            // Resize if needed
            resizeNeeded = false;
            // The caller's vector is reused when its length already equals NumParameters. It is
            // reallocated only when it is null or has a different length, so repeated calls avoid
            // allocation.
            if (jointParameters == null) { resizeNeeded = true; }
            else if (jointParameters.Length != NumParameters)
            {
                resizeNeeded = true;
            }
            if (resizeNeeded) { LORROTEC.Num.VectorBase.Resize(ref jointParameters, NumParameters); }

            // Fill in by material parameters
            for (i = 0; i < NumMaterialParameters; i++)
            {
                jointParameters[i] = materialParameters[i];
            }
            // Fill in by process parameters
            for (i = 0; i < NumProcessParameters; i++)
            {
                // Process values are shifted by NumMaterialParameters. With 3 material parameters,
                // process value 0 goes to joint index 3.
                jointParameters[NumMaterialParameters + i] = processParameters[i];
            }
        }
        /// <summary>
        /// Extracts material parameters from vector of joint parameters.
        /// </summary>
        /// <param name="jointParameters">
        /// Vector of material and process variables for which we want to compute JMatPro responses.
        /// </param>
        /// <param name="materialParameters">
        /// Vector of material parameters connected with outcomes of individual JMatPro simulations.
        /// </param>
        public virtual void ExtractMaterialParameters(
            IVector jointParameters,
            ref IVector materialParameters)
        {
            // Only null is rejected for the joint vector. Its length is not checked, and it must
            // hold at least NumMaterialParameters elements.
            Boolean resizeNeeded;
            Int32 i;

            // Check that problem parameter values are non-null
            if (jointParameters == null) { throw new ArgumentException("Vector of problem parameters not specified (null reference)."); }

            // Resize if needed
            resizeNeeded = false;
            // The output vector is reused when it already has NumMaterialParameters elements, and
            // is otherwise resized.
            if (materialParameters == null) { resizeNeeded = true; }
            else if (materialParameters.Length != NumMaterialParameters)
            {
                resizeNeeded = true;
            }
            if (resizeNeeded) { LORROTEC.Num.VectorBase.Resize(ref materialParameters, NumMaterialParameters); }

            // Fill in by material parameters
            for (i = 0; i < NumMaterialParameters; i++)
            {
                // Material values are read from the start of the joint vector, matching the layout
                // written by CreateJointParameters.
                materialParameters[i] = jointParameters[i];
            }
        }


        #endregion
    }
}
