using System;
using System.IO;

using LORROTEC.Lib;

namespace LORROTEC.Num
{
    /// <summary>
    /// Base class for management of regular files storage type for JMatPro.
    /// </summary>
    public abstract partial class SimJMatProFileManagerBase : ILockable
    {

        /// <summary>
        /// Extracts material parameters and process parameters from the given set of joint parameters.
        /// </summary>
        /// <param name="jointParameters">Joint parameters.</param>
        /// <param name="materialParameters">Material parameters extracted from the joint.</param>
        /// <param name="processParameters">Process parameters extracted from the joint.</param>
        public virtual void ExtractMaterialAndProcessParameters(IVector jointParameters, 
            ref IVector materialParameters, ref IVector processParameters)
        {
            // Material parameters are extracted first, then process parameters. Both results are
            // returned through ref arguments.
            ExtractMaterialParameters(jointParameters, ref materialParameters);
            ExtractProcessParameters(jointParameters, ref processParameters);
        }



        /// <summary>
        /// Length of a set of material parameters.
        /// </summary>
        public int NumMaterialParameters
        {
            get 
            { 
                // Lengths are read under the same lock as every other member, so they are
                // consistent with concurrent definition changes made under that lock.
                lock (Lock) return DataDefinitionJMat.InputLength; 
            }
        }

        /// <summary>
        /// Length of a set of process parameters.
        /// </summary>
        public int NumProcessParameters 
        {
            get 
            {
                lock (Lock) return DataDefinitionProcess.InputLength;
            } 
        }

        /// <summary>
        /// Length of a joint set of material and process parameters.
        /// </summary>
        public int NumParameters 
        {
            get 
            { 
                lock (Lock) return DataDefinitionJoint.InputLength;   
            } 
        }

        /// <summary>
        /// Number of output values of the joint data definition.
        /// </summary>
        public int NumOutputValues
        {
            get 
            { 
                lock (Lock) return DataDefinitionJoint.OutputLength; 
            } 
        }


        /// <summary>
        /// Path (absolute or relative) pointing to the working file with current material parameters.
        /// Absolute path is calculated only when <see cref="WorkingDirectory"/> is defined. 
        /// </summary>
        public virtual string WorkingMaterialParametersPath
        {
            get 
            {
                lock (Lock)
                {
                    // The throw happens before any combination, so an undefined WorkingDirectory
                    // never produces a relative path from the file name alone.
                    if (string.IsNullOrEmpty(WorkingDirectory))
                        throw new InvalidOperationException("Working data directory is not defined.");
            
                    if (_workingmaterialParametersPath == null)
                        _workingmaterialParametersPath = Path.Combine(WorkingDirectory, MaterialParametersFilename);

                    return _workingmaterialParametersPath; 
                }
            }
            // This setter only resets the cache. Null or empty clears the cached path so the next
            // get recombines WorkingDirectory and MaterialParametersFilename, and any non-empty
            // value throws.
            protected set 
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Path of the file for storing working material parameters can not be modified.");
                    }
                    else _workingmaterialParametersPath = null;
                }
            }
        }

        /// <summary>
        /// Name of the file with the definition of material parameters and their format for exchange.
        /// When set, data definition file is updated automatically.
        /// </summary>
        public virtual string MaterialParametersDefFilename
        {
            get { lock (Lock) return _materialParametersDefFilename; }
            set
            {
                lock (Lock)
                {
                    // The cached definition path is cleared before the new name is stored, so the
                    // next get combines WorkingDirectory with the new name instead of returning
                    // the stale path.
                    WorkingMaterialParametersDefPath = null;
                    _materialParametersDefFilename = value;
                }
            }
        }

        /// <summary>
        /// Path (absolute or relative) pointing to the file with the definition of material parameters
        /// and their format for the exchange with COMSOL. Absolute path is calculated only when <see cref="WorkingDirectory"/> is defined. 
        /// </summary>
        public virtual string WorkingMaterialParametersDefPath
        {
            get 
            {
                lock (Lock)
                {
                    // The throw happens before any combination, so no path is cached while
                    // WorkingDirectory is undefined.
                    if (string.IsNullOrEmpty(WorkingDirectory))
                        throw new InvalidOperationException("Working data directory is not defined.");

                    if (_workingmaterialParametersDefPath == null)
                        _workingmaterialParametersDefPath = Path.Combine(WorkingDirectory, MaterialParametersDefFilename);

                    return _workingmaterialParametersDefPath; 
                }
            }
            // Same reset-only rule: null or empty clears the cache, and any other value throws.
            protected set 
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Path of the file for storing working material parameters can not be modified.");
                    }
                    else _workingmaterialParametersDefPath = null;
                }
            }
        }

        /// <summary>
        /// Name of the root directory for all material data created by JMatPro or used by COMSOL.
        /// </summary>
        public string RootDataDirectoryName 
        {
            get
            {
                lock (Lock) return _rootDataDirectoryname;
            }
            set
            {
                lock (Lock)
                {
                    // The root path is invalidated only on an actual change. Reassigning the same
                    // name keeps an explicitly set RootDataDirectoryPath.
                    if (value != _rootDataDirectoryname)
                    {
                        RootDataDirectoryPath = null;
                    }
                    _rootDataDirectoryname = value; 
                }
            }
        }

        /// <summary>
        /// Full path of the directory pointing to the root of the data directory structure.
        /// </summary>
        public virtual string RootDataDirectoryPath
        {
            get 
            {
                lock (Lock)
                {
                    if (_rootDataDirectoryPath == null)
                    {
                        // This getter does not check WorkingDirectory the way the working-file
                        // paths do. Path.Combine returns the second part unchanged when it is
                        // rooted, so an absolute RootDataDirectoryName ignores WorkingDirectory.
                        _rootDataDirectoryPath =
                            Path.Combine(WorkingDirectory, RootDataDirectoryName);
                    }

                    return _rootDataDirectoryPath; 
                }
            }
            set 
            {
                lock (Lock)
                {
                    // Resetting the root cascades. Clearing MaterialDataDirectoryPath clears every
                    // per-material file path, and the log and storage directory paths are
                    // cleared too.
                    MaterialDataDirectoryPath = null;
                    LogFilePath = null;
                    StorageMaterialCalculatedDirectoryPath = null;
                    StorageBusyFlagSetDirectoryPath = null;
                    StorageTimedoutDirectoryPath = null;
                    StorageMaterialCalculationFailedDirectoryPath = null;
                    StorageMaterialMaterialDataCorruptedDirectoryPath = null;
                    _rootDataDirectoryPath = value;
                }
            }
        }

        /// <summary>
        /// Name of the file for logging labeling info.
        /// </summary>
        public virtual string LogFileName 
        {
            get 
            {
                lock (Lock)
                    return _logFileName;
            }
            set
            {
                lock (Lock)
                {
                    _logFileName = value;
                }
            }
        }

        /// <summary>
        /// Absolute path to the file for logging.
        /// </summary>
        public virtual string LogFilePath
        {
            get
            {
                lock (Lock)
                {
                    // The check uses IsNullOrEmpty rather than null, so assigning an empty string
                    // also forces recomputation from RootDataDirectoryPath and LogFileName.
                    if (string.IsNullOrEmpty(_logFilePath))
                    {
                        _logFilePath = Path.Combine(RootDataDirectoryPath, LogFileName);
                    }

                    return _logFilePath;
                }
            }
            set
            {
                lock (Lock)
                {
                    _logFilePath = value;
                }
            }
        }

        /// <summary>
        /// Object to use for writing log info.
        /// </summary>
        public TextWriter LogFileWriter 
        {
            get
            {
                lock (Lock)
                {
                    if (_logFileWriter == null)
                    {
                        // The writer is created lazily in append mode, so existing log content is
                        // kept and a missing file is created. It stays cached until replaced
                        // through the setter, so later changes to LogFilePath do not redirect it.
                        _logFileWriter = new StreamWriter(LogFilePath, append: true);
                    }

                    return _logFileWriter;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Assigning a writer closes the previous one first. Close errors are ignored
                    // so the replacement always takes effect. Assigning null closes the file and
                    // lets the next get reopen it at the current LogFilePath.
                    if (_logFileWriter != null)
                    {
                        try
                        {
                            _logFileWriter.Close();
                        }
                        catch
                        { }
                        _logFileWriter = null;
                    }

                    _logFileWriter = value;
                }
            }
        }
        
        /// <summary>
        /// Calculates the name of the directory where to store the material data.
        /// </summary>
        /// <param name="parameters">Material parameters based on which to compute directory name.</param>
        /// <returns>Calculated name of the directory.</returns>
        public virtual string GetMaterialDirectoryName(IVector parameters)
        {
            // The name depends only on the hash string of the parameters. Parameter sets with the
            // same hash share one directory, which is what allows stored results to be found
            // again.
            return "material_" + VectorBase.GetHashFunctionString(parameters);
        } 

        /// <summary>
        /// Name of the directory where to store the material data.
        /// </summary>
        public string MaterialDirectoryName
        {
            get
            {
                lock (Lock)
                {
                    if (_materialDirectoryName == null)
                    {
                        // The name is computed once from MaterialParameters and cached. It does
                        // not follow later changes to MaterialParameters until it is reset through
                        // the protected setter.
                        _materialDirectoryName = GetMaterialDirectoryName(MaterialParameters);
                    }

                    return _materialDirectoryName;
                }
            }
            protected set
            {
                // Resetting the name also clears MaterialDataDirectoryPath, and with it all
                // dependent file paths. Unlike the other setters, this one takes no lock.
                MaterialDataDirectoryPath = null;
                _materialDirectoryName = value;
            }
        }

        /// <summary>
        /// Path pointing to the directory where to specifically store material data 
        /// calculated with current parameters and properties.
        /// </summary>
        public virtual string MaterialDataDirectoryPath
        {
            get
            {
                lock (Lock)
                {
                    if (_materialDataDirectoryPath == null)
                    {
                        // While MaterialParameters is null the path stays null and nothing is
                        // cached. Every per-material file path getter then throws
                        // InvalidOperationException.
                        if (MaterialParameters != null)   //ovisnost vrijednosti MaterialDataDirectoryPath 
                                                          //od implementacije metode GetMaterialDirectoryName
                        {
                            _materialDataDirectoryPath = Path.Combine(RootDataDirectoryPath, MaterialDirectoryName);
                        }
                    }

                    return _materialDataDirectoryPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // A manual directory may be set only while no material parameters are defined.
                    // Null is always accepted and acts as a reset.
                    if (value != null && MaterialParameters != null)
                    {
                        throw new ArgumentException(
                            "Can not set data directory manually when material parameters are defined.");
                    }
                    
                    // Dependent cached paths are cleared before the new directory is stored, so
                    // none of them keeps pointing into the previous directory. Each of these
                    // setters accepts null.
                    MaterialParametersPath = null;
                    MaterialCompositionPath = null;
                    MaterialResultsPath = null;
                    MsgMaterialCalculationBusyPath = null;
                    MsgMaterialCalculationFinishedPath = null;
                    MsgMaterialCalculationTimedoutPath = null;
                    MsgMaterialResultsWrongPath = null;
                    _materialDataDirectoryPath = value;
                }
            }
        }

        /// <summary>
        /// Method creates directory for the current set of material parameters if it does not exist.
        /// </summary>
        /// <returns>True if directory is created, false otherwise.</returns>
        public virtual bool CreateMaterialDataDirectory()
        {
            // The result is true only when this call created the directory. It is false if the
            // directory already existed.
            bool result = false;
            bool lockAcquired = false;

            try
            {
                // The wait has no timeout. The mutex serializes the existence check
                // and the creation, so two holders of the same mutex cannot both report that they
                // created the directory.
                lockAcquired = LockFileMutexWait();

                if (!Directory.Exists(MaterialDataDirectoryPath))
                {
                    Directory.CreateDirectory(MaterialDataDirectoryPath);
                    result = true;
                }
            }
            finally
            {
                // Release only what this call acquired, because releasing a mutex the thread does
                // not own throws.
                if (lockAcquired)
                    LockFileMutex.ReleaseMutex();
            }

            return result;
        }

        /// <summary>
        /// Name of the file for storing material parameters.
        /// </summary>
        public virtual string MaterialParametersFilename
        {
            get { lock (Lock) return _materialParametersFilename; }
            set
            {
                lock (Lock)
                {
                    // The file name feeds both the per-material path and the working path, so both
                    // caches are cleared before the name changes.
                    MaterialParametersPath = null;
                    WorkingMaterialParametersPath = null;
                    _materialParametersFilename = value;
                }
            }
        }

        /// <summary>
        /// Path (absolute or relative) pointing to the material specific parameters file.
        /// </summary>
        public virtual string MaterialParametersPath
        {
            get
            {
                lock (Lock)
                {
                    // The directory is checked before the cache. Once the directory becomes
                    // undefined the getter throws, even if a path was cached earlier.
                    if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    {
                        throw new InvalidOperationException(
                            "Material data directory is not defined.");
                    }
                    
                    if (_materialParametersPath == null)
                        _materialParametersPath = Path.Combine(MaterialDataDirectoryPath, MaterialParametersFilename);

                    return _materialParametersPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // This setter only resets the cache: non-empty values throw and null or empty
                    // clears the path.
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Name of the file for storing material parameters can not be modified.");
                    }

                    _materialParametersPath = null;
                }
            }
        }

        /// <summary>
        /// Name of the file for storing material composition.
        /// </summary>
        public virtual string MaterialCompositionFilename
        {
            get { lock (Lock) return _materialCompositionFilename; }
            set
            {
                lock (Lock)
                {
                    // The backing field is cleared directly, which has the same effect as
                    // assigning null through the protected setter.
                    _materialCompositionPath = null;
                    _materialCompositionFilename = value;
                }
            }
        }

        /// <summary>
        /// Path (absolute or relative) pointing to the material specific composition file.
        /// </summary>
        public virtual string MaterialCompositionPath
        {
            get
            {
                lock (Lock)
                {
                    if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    {
                        throw new InvalidOperationException(
                            "Material data directory is not defined.");
                    }

                    if (_materialCompositionPath == null)
                        _materialCompositionPath = Path.Combine(MaterialDataDirectoryPath, MaterialCompositionFilename);

                    return _materialCompositionPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Name of the file for storing material composition can not be modified.");
                    }

                    _materialCompositionPath = null;
                }
            }
        }

        /// <summary>
        /// Name of the file for storing material results.
        /// </summary>
        public virtual string MaterialResultsFilename 
        {
            get { lock (Lock) return _materialResultsFilename; }
            set
            {
                lock (Lock)
                {
                    // The cached results path is cleared so the next get combines the current
                    // material directory with the new file name.
                    _materialResultsPath = null;

                    _materialResultsFilename = value;
                }
            }
        }

        /// <summary>
        /// Path (absolute or relative) pointing to the material specific results file.
        /// </summary>
        public virtual string MaterialResultsPath
        {
            get
            {
                lock (Lock)
                {
                    if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    {
                        throw new InvalidOperationException(
                            "Material data directory is not defined.");
                    }

                    if (_materialResultsPath == null)
                        _materialResultsPath = Path.Combine(MaterialDataDirectoryPath, MaterialResultsFilename);

                    return _materialResultsPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Name of the file for storing material Results can not be modified.");
                    }

                    _materialResultsPath = null;
                }
            }
        }


        /// <summary>
        /// Estimated minimal size in number of characters that JMatPro results 
        /// file needs to have to be deemed to have all the results.
        /// </summary>
        public virtual int JMatResultsMinimalSize
        {
            // This is a count of characters in the results file, compared against the file's size
            // elsewhere. Only derived classes may set it.
            get { lock (Lock) return _jMatResultsMinimalSize; }
            protected set { lock (Lock) _jMatResultsMinimalSize = value; }
        }

        /// <summary>
        /// Estimated expected size in number of characters that JMatPro's (full) results 
        /// file needs to have if everything went succesfull.
        /// </summary>
        public virtual int JMatResultsGoodSize
        {
            // This is the expected character count of a complete results file, alongside
            // JMatResultsMinimalSize. Only derived classes may set it.
            get { lock (Lock) return _jMatResultsGoodSize; }
            protected set { lock (Lock) _jMatResultsGoodSize = value; }
        }


        /// <summary>
        /// Path (absolute or relative) pointing to the file for work in progress status message.
        /// </summary>
        public virtual string MsgMaterialCalculationBusyPath
        {
            get
            {
                lock (Lock)
                {
                    if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    {
                        throw new InvalidOperationException(
                            "Material data directory is not defined.");
                    }
                    
                    // The status file name comes from the backing field, not from a public
                    // property. It can only change through the protected setter.
                    if (_msgMaterialCalculationBusyPath == null)
                        _msgMaterialCalculationBusyPath = 
                            Path.Combine(MaterialDataDirectoryPath, _msgMaterialCalculationBusyFilename);

                    return _msgMaterialCalculationBusyPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // Unlike the other path setters, a non-empty value is accepted here. Only its
                    // file-name part is kept and the directory part is discarded, so the path is
                    // always rebuilt inside MaterialDataDirectoryPath. For example, "x/y/busy.txt"
                    // stores "busy.txt".
                    if (!string.IsNullOrEmpty(value))
                    {
                        _msgMaterialCalculationBusyFilename = Path.GetFileName(value);
                    }

                    _msgMaterialCalculationBusyPath = null;
                }
            }
        }

        /// <summary>
        /// Path (absolute or relative) pointing to the file for work complete status message.
        /// </summary>
        public virtual string MsgMaterialCalculationFinishedPath
        {
            get
            {
                lock (Lock)
                {
                    if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    {
                        throw new InvalidOperationException(
                            "Material data directory is not defined.");
                    }
                    
                    if (_msgMaterialCalculationFinishedPath == null)
                        _msgMaterialCalculationFinishedPath = 
                            Path.Combine(MaterialDataDirectoryPath, _msgMaterialCalculationFinishedFilename);

                    return _msgMaterialCalculationFinishedPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // Only the file-name part of a non-empty value is kept, and the path is
                    // recomputed under the material directory on the next get.
                    if (!string.IsNullOrEmpty(value))
                    {
                        _msgMaterialCalculationFinishedFilename = Path.GetFileName(value);
                    }

                    _msgMaterialCalculationFinishedPath = null;
                }
            }
        }

        /// <summary>
        /// Path (absolute or relative) pointing to the file for timeout status message.
        /// </summary>
        public virtual string MsgMaterialCalculationTimedoutPath
        {
            get
            {
                lock (Lock)
                {
                    if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    {
                        throw new InvalidOperationException(
                            "Material data directory is not defined.");
                    }
                    
                    if (_msgMaterialCalculationTimedoutPath == null)
                        _msgMaterialCalculationTimedoutPath = 
                                Path.Combine(MaterialDataDirectoryPath, _msgMaterialCalculationTimedoutFilename);

                    return _msgMaterialCalculationTimedoutPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // Only the file-name part of a non-empty value is kept, and the cache is
                    // cleared either way.
                    if (!string.IsNullOrEmpty(value))
                    {
                        _msgMaterialCalculationTimedoutFilename = Path.GetFileName(value);
                    }

                    _msgMaterialCalculationTimedoutPath = null;
                }
            }
        }

        /// <summary>
        /// Path (absolute or relative) pointing to the file for results wrong status message.
        /// </summary>
        public virtual string MsgMaterialResultsWrongPath
        {
            get
            {
                lock (Lock)
                {
                    if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    {
                        throw new InvalidOperationException(
                            "Material data directory is not defined.");
                    }
                    
                    if (_msgMaterialResultsWrongPath == null)
                        _msgMaterialResultsWrongPath = 
                                Path.Combine(MaterialDataDirectoryPath, _msgMaterialResultsWrongFilename);

                    return _msgMaterialResultsWrongPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // Only the file-name part of a non-empty value is kept, and the cache is
                    // cleared either way.
                    if (!string.IsNullOrEmpty(value))
                    {
                        _msgMaterialResultsWrongFilename = Path.GetFileName(value);
                    }

                    _msgMaterialResultsWrongPath = null;
                }
            }
        }


        /// <summary>
        /// Name of the storage directory for calculated material data.
        /// </summary>
        public virtual string StorageMaterialCalculatedDirectoryname
        {
            get {  lock (Lock) return _storageMaterialCalculatedDirectoryname; }
            set 
            {
                lock (Lock)
                {
                    // The path cache is cleared before the new name is stored, so the next get
                    // recombines RootDataDirectoryPath with the new name.
                    StorageMaterialCalculatedDirectoryPath = null;
                    _storageMaterialCalculatedDirectoryname = value;
                }
            }
        }

        /// <summary>
        /// Full path of the directory pointing to the storage of material data that has been calculated.
        /// </summary>
        public virtual string StorageMaterialCalculatedDirectoryPath
        {
            get
            {
                lock (Lock)
                {
                    // The root is validated only when the path is not cached. A change of root
                    // clears this cache.
                    if (_storageMaterialCalculatedDirectoryPath == null)
                    {
                        if (string.IsNullOrEmpty(RootDataDirectoryPath))
                        {
                            throw new InvalidOperationException(
                                "Root data directory path is not defined (null or empty string).");
                        }

                        _storageMaterialCalculatedDirectoryPath =
                                Path.Combine(RootDataDirectoryPath, StorageMaterialCalculatedDirectoryname);
                    }

                    return _storageMaterialCalculatedDirectoryPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // This setter only resets the cache: any non-empty value throws.
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Name of the storage directory can not be modified.");
                    }

                    _storageMaterialCalculatedDirectoryPath = null;
                }
            }
        }

        /// <summary>
        /// Name of the storage directory for files with "busy" flag set (i.e., where JMatPro is working).
        /// </summary>
        public virtual string StorageBusyFlagSetDirectoryname
        {
            get { lock (Lock) return _storageBusyFlagSetDirectoryname; }
            set
            {
                lock (Lock)
                {
                    // The cached busy-storage path is cleared first, so it is rebuilt from the new
                    // name.
                    StorageBusyFlagSetDirectoryPath = null;
                    _storageBusyFlagSetDirectoryname = value;
                }
            }
        }

        /// <summary>
        /// Full path to the storage directory pointing to the files where JMatPro is working.
        /// </summary>
        public virtual string StorageBusyFlagSetDirectoryPath
        {
            get
            {
                lock (Lock)
                {
                    if (_storageBusyFlagSetDirectoryPath == null)
                    {
                        if (string.IsNullOrEmpty(RootDataDirectoryPath))
                        {
                            throw new InvalidOperationException(
                                "Root data directory path is not defined (null or empty string).");
                        }

                        _storageBusyFlagSetDirectoryPath =
                                Path.Combine(RootDataDirectoryPath, StorageBusyFlagSetDirectoryname);
                    }

                    return _storageBusyFlagSetDirectoryPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // Reset-only: null or empty clears the cache and any other value throws.
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Name of the storage directory can not be modified.");
                    }

                    _storageBusyFlagSetDirectoryPath = null;
                }
            }
        }


        /// <summary>
        /// Name of the storage directory for timed out materials.
        /// </summary>
        public virtual string StorageTimedoutDirectoryname
        {
            get
            {
                lock (Lock) return _storageTimedoutDirectoryname;
            }
            set
            {
                lock (Lock)
                {
                    // The cached timed-out storage path is cleared first, so it is rebuilt from
                    // the new name.
                    StorageTimedoutDirectoryPath = null;
                    _storageTimedoutDirectoryname = value;
                }
            }
        }

        /// <summary>
        /// Full path to the storage directory for timed out materials.
        /// </summary>
        public virtual string StorageTimedoutDirectoryPath
        {
            get
            {
                lock (Lock)
                {
                    if (_storageTimedoutDirectoryPath == null)
                    {
                        if (string.IsNullOrEmpty(RootDataDirectoryPath))
                        {
                            throw new InvalidOperationException(
                                "Root data directory path is not defined (null or empty string).");
                        }

                        _storageTimedoutDirectoryPath =
                                Path.Combine(RootDataDirectoryPath, StorageTimedoutDirectoryname);
                    }

                    return _storageTimedoutDirectoryPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // Reset-only: null or empty clears the cache and any other value throws.
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Name of the storage directory can not be modified.");
                    }

                    _storageTimedoutDirectoryPath = null;
                }
            }
        }

        /// <summary>
        /// Name of the storage directory for materials for which calculation failed.
        /// </summary>
        public virtual string StorageMaterialCalculationFailedDirectoryname
        {
            get
            {
                lock (Lock) return _storageMaterialCalculationFailedDirectoryname;
            }
            set
            {
                lock (Lock)
                {
                    // The cached failed-calculation storage path is cleared first, so it is
                    // rebuilt from the new name.
                    StorageMaterialCalculationFailedDirectoryPath = null;
                    _storageMaterialCalculationFailedDirectoryname = value;
                }
            }
        }

        /// <summary>
        /// Full path to the storage directory for materials for which calculation failed.
        /// </summary>
        public virtual string StorageMaterialCalculationFailedDirectoryPath
        {
            get
            {
                lock (Lock)
                {
                    if (_storageMaterialCalculationFailedDirectoryPath == null)
                    {
                        if (string.IsNullOrEmpty(RootDataDirectoryPath))
                        {
                            throw new InvalidOperationException(
                                "Root data directory path is not defined (null or empty string).");
                        }

                        _storageMaterialCalculationFailedDirectoryPath =
                                Path.Combine(RootDataDirectoryPath, StorageMaterialCalculationFailedDirectoryname);
                    }

                    return _storageMaterialCalculationFailedDirectoryPath;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // Reset-only: null or empty clears the cache and any other value throws.
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException(
                            "Name of the storage directory can not be modified.");
                    }

                    _storageMaterialCalculationFailedDirectoryPath = null;
                }
            }
        }

        /// <summary>
        /// Name of the storage directory for materials for which the download of the material data failed.
        /// </summary>
        public virtual string StorageMaterialMaterialDataCorruptedDirectoryname
        {
            get
            {
                lock (Lock) return _storageMaterialMaterialDataCorruptedDirectoryname;
            }
            set
            {
                lock (Lock)
                {
                    // The dependent path is cleared before the new name is stored, following the
                    // same pattern as the other storage directories.
                    StorageMaterialMaterialDataCorruptedDirectoryPath = null;
                    _storageMaterialMaterialDataCorruptedDirectoryname = value;
                }
            }
        }

    }

}
