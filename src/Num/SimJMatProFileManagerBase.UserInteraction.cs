/*
 * Drives the JMatPro program by running recorded user-interaction scripts through an external
 * command, and prepares the parameter files, definition files and material directories used around
 * those runs. Each script path is built lazily from the record directory, a record name and the
 * record extension, then cached under the shared Lock; setting a record name clears its cached
 * path so the next read rebuilds it. JMatLaunch chains the close, repair and open scripts with
 * IsJMatProRunning checks to reach one running instance. JMatWaitCalculation and
 * JMatWaitResultsSaved then poll a file until its size stops changing, which is how the end of a
 * calculation or a save is detected.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;

using LORROTEC.Lib;
using LORROTEC.Num;


namespace LORROTEC.Num
{
    public abstract partial class SimJMatProFileManagerBase : ILockable
    {

        #region Properties


        /// <summary>
        /// Path of the script that starts JMatPro. The first read combines directory, name and
        /// extension and caches the result, so later changes to UserInteractionRecordDir or
        /// UserInteractionRecordExtension do not affect it until null is assigned through the
        /// setter.
        /// </summary>
        public virtual string UserInteractionRecordPathStartJMat
        {
            get
            {
                lock (Lock)
                {
                    // A null cache means "rebuild on next read". Assigning null through the setter
                    // is therefore how callers force a recomputation.
                    if (_userInteractionRecordPathStartJMat == null)
                    {
                        _userInteractionRecordPathStartJMat = Path.Combine(UserInteractionRecordDir,
                            UserInteractionRecordNameStartJMat +
                            UserInteractionRecordExtension);
                    }
                    return _userInteractionRecordPathStartJMat;
                }
            }
            set
            {
                lock (Lock)
                {
                    _userInteractionRecordPathStartJMat = value;
                }
            }
        }

        /// <summary>
        /// Record name for the close script; its full path is derived by
        /// UserInteractionRecordPathCloseJMat.
        /// </summary>
        public virtual string UserInteractionRecordNameCloseJMat
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordNameCloseJMat;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Clears the cached path so the next read picks up the new name. The nested
                    // setter takes Lock again, which works because C# lock is re-entrant for the
                    // thread that already holds it.
                    UserInteractionRecordPathCloseJMat = null;
                    _userInteractionRecordNameCloseJMat = value;
                }
            }
        }

        /// <summary>
        /// Path of the close script, run by JMatClose. It is cached on first read and rebuilt only
        /// after null is assigned, either directly or through the name setter.
        /// </summary>
        public virtual string UserInteractionRecordPathCloseJMat
        {
            get
            {
                lock (Lock)
                {
                    if (_userInteractionRecordPathCloseJMat == null)
                    {
                        _userInteractionRecordPathCloseJMat = Path.Combine(UserInteractionRecordDir,
                            UserInteractionRecordNameCloseJMat +
                            UserInteractionRecordExtension);
                    }
                    return _userInteractionRecordPathCloseJMat;
                }
            }
            set
            {
                lock (Lock)
                {
                    _userInteractionRecordPathCloseJMat = value;
                }
            }
        }

        /// <summary>
        /// Record name for the repair script used by JMatRepair when JMatPro fails to close or
        /// start.
        /// </summary>
        public virtual string UserInteractionRecordNameRepairJMat
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordNameRepairJMat;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Invalidates the cached repair path under the same lock, so no reader sees
                    // the new name paired with the old path.
                    UserInteractionRecordPathRepairJMat = null;
                    _userInteractionRecordNameRepairJMat = value;
                }
            }
        }

        /// <summary>
        /// Cached path of the repair script. Reading it with a null name still builds a path made
        /// of the directory and the extension alone.
        /// </summary>
        public virtual string UserInteractionRecordPathRepairJMat
        {
            get
            {
                lock (Lock)
                {
                    if (_userInteractionRecordPathRepairJMat == null)
                    {
                        _userInteractionRecordPathRepairJMat = Path.Combine(UserInteractionRecordDir,
                            UserInteractionRecordNameRepairJMat +
                            UserInteractionRecordExtension);
                    }
                    return _userInteractionRecordPathRepairJMat;
                }
            }
            set
            {
                lock (Lock)
                {
                    _userInteractionRecordPathRepairJMat = value;
                }
            }
        }

        /// <summary>
        /// Record name of the script that starts a calculation inside an already running JMatPro.
        /// </summary>
        public virtual string UserInteractionRecordNameStartCalculation
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordNameStartCalculation;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Resets the derived path so JMatStartCalculation runs the newly named script.
                    UserInteractionRecordPathStartCalculation = null;
                    _userInteractionRecordNameStartCalculation = value;
                }
            }
        }

        /// <summary>
        /// Lazily built path of the start-calculation script, run by JMatStartCalculation.
        /// </summary>
        public virtual string UserInteractionRecordPathStartCalculation
        {
            get
            {
                lock (Lock)
                {
                    if (_userInteractionRecordPathStartCalculation == null)
                    {
                        _userInteractionRecordPathStartCalculation = Path.Combine(UserInteractionRecordDir,
                            UserInteractionRecordNameStartCalculation +
                            UserInteractionRecordExtension);
                    }
                    return _userInteractionRecordPathStartCalculation;
                }
            }
            set
            {
                lock (Lock)
                {
                    _userInteractionRecordPathStartCalculation = value;
                }
            }
        }

        /// <summary>
        /// Record name of the script that makes JMatPro save its results. JMatWaitResultsSaved then
        /// watches for those results.
        /// </summary>
        public virtual string UserInteractionRecordNameSaveResults
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordNameSaveResults;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Drops the cached save-results path so it is recomputed from the new name.
                    UserInteractionRecordPathSaveResults = null;
                    _userInteractionRecordNameSaveResults = value;
                }
            }
        }

        /// <summary>
        /// Cached path of the save-results script, run by JMatSaveResults.
        /// </summary>
        public virtual string UserInteractionRecordPathSaveResults
        {
            get
            {
                lock (Lock)
                {
                    if (_userInteractionRecordPathSaveResults == null)
                    {
                        _userInteractionRecordPathSaveResults = Path.Combine(UserInteractionRecordDir,
                            UserInteractionRecordNameSaveResults +
                            UserInteractionRecordExtension);
                    }
                    return _userInteractionRecordPathSaveResults;
                }
            }
            set
            {
                lock (Lock)
                {
                    _userInteractionRecordPathSaveResults = value;
                }
            }
        }

        /// <summary>
        /// Record name of the script that switches the temperature unit in JMatPro.
        /// </summary>
        public virtual string UserInteractionRecordNameChangeTemperatureUnit
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordNameChangeTemperatureUnit;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Invalidates the derived temperature-unit script path before storing the new
                    // name.
                    UserInteractionRecordPathChangeTemperatureUnit = null;
                    _userInteractionRecordNameChangeTemperatureUnit = value;
                }
            }
        }

        /// <summary>
        /// Lazily combined path of the temperature-unit script, run by JMatChangeTemperatureUnit.
        /// </summary>
        public virtual string UserInteractionRecordPathChangeTemperatureUnit
        {
            get
            {
                lock (Lock)
                {
                    if (_userInteractionRecordPathChangeTemperatureUnit == null)
                    {
                        _userInteractionRecordPathChangeTemperatureUnit = Path.Combine(UserInteractionRecordDir,
                            UserInteractionRecordNameChangeTemperatureUnit +
                            UserInteractionRecordExtension);
                    }
                    return _userInteractionRecordPathChangeTemperatureUnit;
                }
            }
            set
            {
                lock (Lock)
                {
                    _userInteractionRecordPathChangeTemperatureUnit = value;
                }
            }
        }

        /// <summary>
        /// Record name of the script that switches the fraction unit in JMatPro.
        /// </summary>
        public virtual string UserInteractionRecordNameChangeFractionUnit
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordNameChangeFractionUnit;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Invalidates the derived fraction-unit script path before storing the new
                    // name.
                    UserInteractionRecordPathChangeFractionUnit = null;
                    _userInteractionRecordNameChangeFractionUnit = value;
                }
            }
        }

        /// <summary>
        /// Lazily combined path of the fraction-unit script, run by JMatChangeFractionUnit.
        /// </summary>
        public virtual string UserInteractionRecordPathChangeFractionUnit
        {
            get
            {
                lock (Lock)
                {
                    if (_userInteractionRecordPathChangeFractionUnit == null)
                    {
                        _userInteractionRecordPathChangeFractionUnit = Path.Combine(UserInteractionRecordDir,
                            UserInteractionRecordNameChangeFractionUnit +
                            UserInteractionRecordExtension);
                    }
                    return _userInteractionRecordPathChangeFractionUnit;
                }
            }
            set
            {
                lock (Lock)
                {
                    _userInteractionRecordPathChangeFractionUnit = value;
                }
            }
        }
        #endregion Properties


        #region Methods

        #region User Inteactions

        /// <summary>
        /// Writes two files: the default material parameter vector as JSON, and a copy of the JMat
        /// input definition in which each element's default value is taken from that vector.
        /// Progress goes to both the console and the log.
        /// </summary>
        public void PrapareDefaultMaterialParameters()
        {

            Console.WriteLine("\r\nSaving vector of default material parameters..."); ;
            LogFileWriter.WriteLine("\r\nSaving vector of default material parameters...");


            string path = WorkingMaterialParametersPath;
            Console.WriteLine("Path: " + path);
            LogFileWriter.WriteLine("Path: " + path);


            IVector parameters = null;
            // The vector is filled through the ref argument. The loop below indexes it by input
            // position, so it must hold at least DataDefinitionJMat.InputLength values, in the
            // same order as the definition's inputs.
            GetMaterialParametersDefault(ref parameters);
            VectorBase.SaveJson(parameters, path);

            Console.WriteLine("\r\nSaving vector of default material parameters as definition data...\r\n" +
                    "Path: " + WorkingMaterialParametersDefPath);
            LogFileWriter.WriteLine("\r\nSaving vector of default material parameters as definition data...\r\n" +
                    "Path: " + WorkingMaterialParametersDefPath);


            // A new definition is built rather than editing DataDefinitionJMat, so the shared
            // definition keeps its original defaults.
            InputOutputDataDefiniton idef = new InputOutputDataDefiniton();
            for (int k = 0; k < DataDefinitionJMat.InputLength; k++)
            {
                InputElementDefinition el = DataDefinitionJMat.GetInputElement(k);

                InputElementDefinition elNew = new InputElementDefinition(el.Name);
                elNew.MinimalValue = el.MinimalValue;
                elNew.MaximalValue = el.MaximalValue;
                // Ranges are copied unchanged and only the default is replaced. For example, if
                // input 2 of DataDefinitionJMat is an element with range [0, 20] and parameters[2]
                // is 1.5, the saved element keeps [0, 20] and has default 1.5, marked as defined.
                elNew.DefaultValue = parameters[k];
                elNew.DefaultValueDefined = true;

                idef.AddInputElement(elNew, false);
            }
            InputOutputDataDefiniton.SaveJson(idef, WorkingMaterialParametersDefPath);


            Console.WriteLine("Preparation of default material parameters done.\r\n");
            LogFileWriter.WriteLine("Preparation of default material parameters done.\r\n");
        }

        /// <summary>
        /// Saves the current settings to the working directory, to be used as template.
        /// </summary>
        public void PrepareSettingsTemplate()
        {
            // The file name is fixed, so each call writes to the same settingsAll.json in
            // WorkingDirectory. Unlike the other preparation methods, this one reports only to the
            // console.
            string path = Path.Combine(WorkingDirectory, "settingsAll.json");
            Console.WriteLine(Environment.NewLine + "Save current settings (to be used as template)...");
            this.SaveSettings(path);
            Console.WriteLine("  ... settings saved to " + path + Environment.NewLine);
        }


        /// <summary>
        /// Prepares files with input and output data definition, as needed by JMat Gui,
        /// and when doing joint prediction of JMatPro and Neural Networks.
        /// Calculates derived data definitions (that are a subset of easily available
        /// superset data definition).
        /// Performs work that is independent of any particular calculation,
        /// so it could be called only once.
        /// </summary>
        public void PrepareDataDefinitionsFromSuperset()
        {

            // A negative OutputLevel suppresses all progress messages in this method. The file
            // writing is not affected.
            if (OutputLevel >= 0)
            {
                Console.WriteLine();
                Console.WriteLine("Preparing data definitions from the superset definition:");
                Console.WriteLine();
                Console.WriteLine("Obtaining superset definitions...");
            }
            InputOutputDataDefiniton supersetDef = DataDefinitionSuperset;
            InputOutputDataDefiniton processDef = DataDefinitionProcess;
            // Composition symbols come from GetCompositionElementSymbol, and their order decides
            // the input order of every definition saved below.
            int numCompElements = GetNumCompositionElements();

            if (OutputLevel >= 0)
            {
                Console.WriteLine("\r\nPrepairing JMat input parameter definitions...");
                LogFileWriter.WriteLine("\r\nPrepairing JMat input parameter definitions...");
            }


            InputOutputDataDefiniton jmatDef = new InputOutputDataDefiniton();
            InputOutputDataDefiniton jmatDefNoN = new InputOutputDataDefiniton();
            int compElem, index;
            // Composition elements missing from the superset are skipped, so jmatDef can be shorter
            // than the composition list, and its order follows composition order, not superset order.
            for (compElem = 0; compElem < numCompElements; compElem++)
            {
                string symbol = GetCompositionElementSymbol(compElem);
                index = supersetDef.GetInputIndex(symbol);
                if (index >= 0)
                {
                    InputElementDefinition elem = supersetDef.GetInputElement(index);
                    // GetCopy keeps the saved definitions from sharing element objects with the
                    // superset, so later edits to one do not affect the other. As a trace, for
                    // composition C, N, Cr with all three present in the superset, jmatDef is C,
                    // N, Cr and jmatDefNoN is C, Cr.
                    jmatDef.AddInputElement(elem.GetCopy(), false);
                    if (symbol != "N") // nitrogen is excluded from the reduced definition
                    {
                        jmatDefNoN.AddInputElement(elem.GetCopy(), false);
                    }
                }
            }


            // Both JMat-only definitions are written before the joint ones are built, so these two
            // files exist even if the later steps throw.
            InputOutputDataDefiniton.SaveJson(jmatDef, DataDefinitionJMatFilePath);
            InputOutputDataDefiniton.SaveJson(jmatDefNoN, DataDefinitionJMatFilePathNoNitrogen);


            if (OutputLevel >= 0)
            {
                Console.WriteLine("Prepairing joint input/output definitions...");
                LogFileWriter.WriteLine("Prepairing joint input/output definitions...");
            }
            // The joint layout is composition inputs first, then process inputs, then process
            // outputs. For instance, 10 composition inputs and 3 process inputs give process input
            // 0 the joint index 10.
            InputOutputDataDefiniton jointDef, jointDefNoN;
            jointDef = new InputOutputDataDefiniton();
            for (int i = 0; i < jmatDef.InputLength; i++)
            {
                jointDef.AddInputElement(jmatDef.GetInputElement(i).GetCopy(), false);
            }
            for (int i = 0; i < processDef.InputLength; i++)
            {
                jointDef.AddInputElement(processDef.GetInputElement(i).GetCopy(), false);
            }
            for (int i = 0; i < processDef.OutputLength; i++)
            {
                jointDef.AddOutputElement(processDef.GetOutputElement(i).GetCopy(), false);
            }

            InputOutputDataDefiniton.SaveJson(jointDef, DataDefinitionJointFilePath);
            if (OutputLevel >= 0)
            {
                Console.WriteLine("Data definitions prepared.\r\n");
                LogFileWriter.WriteLine("Data definitions prepared.\r\n");
            }
            
            
            // No nitrogen
            
            if (OutputLevel >= 0)
            {
                Console.WriteLine("Prepairing joint input/output definitions without nitrogen...");
                LogFileWriter.WriteLine("Prepairing joint input/output definitions without nitrogen...");
            }
            // Built the same way as jointDef, but from jmatDefNoN. When the superset has no "N"
            // input, the two joint files end up with the same elements.
            jointDefNoN = new InputOutputDataDefiniton();
            for (int i = 0; i < jmatDefNoN.InputLength; i++)
            {
               jointDefNoN.AddInputElement(jmatDefNoN.GetInputElement(i).GetCopy(), false);
            }
            for (int i = 0; i < processDef.InputLength; i++)
            {
               jointDefNoN.AddInputElement(processDef.GetInputElement(i).GetCopy(), false);
            }
            for (int i = 0; i < processDef.OutputLength; i++)
            {
               jointDefNoN.AddOutputElement(processDef.GetOutputElement(i).GetCopy(), false);
            }

            InputOutputDataDefiniton.SaveJson(jointDefNoN, DataDefinitionJointFilePathNoNitrogen);
            if (OutputLevel >= 0)
            {
                Console.WriteLine("Data definitions without nitrogen prepared.\r\n");
                LogFileWriter.WriteLine("Data definitions without nitrogen prepared.\r\n");
            }
        }

        #endregion User Interactions


        /// <summary>
        /// Brings JMatPro to a freshly started state. Any running instance is closed first, with
        /// escalation to kill and repair if closing fails, and then the program is opened with one
        /// repair retry. The method returns normally even when JMatPro could not be started, so
        /// callers that need it running must check IsJMatProRunning themselves.
        /// </summary>
        public virtual void JMatLaunch()
        {
            // Always restarts rather than reusing a running instance, so each launch starts from
            // the state recorded in the start script.
            if (IsJMatProRunning())
                JMatClose();

            if (IsJMatProRunning())
            {
                Console.WriteLine(Environment.NewLine + "Closing JMatPro was unsuccessful, trying to repair..." +
                    Environment.NewLine);
                LogFileWriter.WriteLine("Closing JMatPro was unsuccessful, trying to repair...");
                // The process is killed before repair, and the close script is run again
                // afterwards. The same sequence is repeated once more below if the instance still
                // runs.
                KillJMatPro();
                JMatRepair();
                JMatClose();

                if (IsJMatProRunning())
                {
                    Console.WriteLine(Environment.NewLine + "Again, closing JMatPro was unsuccessful, trying to kill..." +
                        Environment.NewLine);
                    LogFileWriter.WriteLine("Again, closing JMatPro was unsuccessful, trying to kill...");
                    KillJMatPro();
                    JMatRepair();
                    JMatClose();
                }
            }

            // Opening is attempted whether or not the close steps succeeded.
            JMatOpen();

            if (!IsJMatProRunning())
            {
                Console.WriteLine(Environment.NewLine + "Starting JMatPro was unsuccessful, trying to repair..." +
                    Environment.NewLine);
                LogFileWriter.WriteLine("Starting JMatPro was unsuccessful, trying to repair...");
                // Only one repair-and-reopen retry is made for a failed start.
                KillJMatPro();
                JMatRepair();
                JMatOpen();
            }

            if (!IsJMatProRunning())
            {
                // Any exception from writing this report to the console or log is discarded, so a
                // failed launch never throws from here.
                try
                {
                    Console.WriteLine("ERROR: " + Environment.NewLine + "  JMatpro could not be launched." +
                        Environment.NewLine);
                    LogFileWriter.WriteLine("ERROR: " + Environment.NewLine + "  JMatpro could not be launched.");
                }
                catch { }
            }
        }


        /// <summary>
        /// Case-insensitive prefix test on the directory's own name, not its full path.
        /// "Material_12" matches, while "old_material_12" does not, because the prefix must start
        /// at index 0. A null argument gives false.
        /// </summary>
        protected bool IsMaterialDirectory(DirectoryInfo dir)
        {
            bool ret = false;
            if (dir != null)
            {
                if (dir.Name.ToLower().IndexOf("material_".ToLower()) == 0)
                    ret = true;
            }
            return ret;
        }


        #region Directory handling

        /// <summary>
        /// Convenience overload that throws when the directory cannot be resolved.
        /// </summary>
        public string GetMaterialDirectoryPath(string specifiedMaterialDirectoryPath)
        {
            return GetMaterialDirectoryPath(specifiedMaterialDirectoryPath, true);
        }

        /// <summary>
        /// Resolves a material directory by trying the given path as it is, then under
        /// RootDataDirectoryPath, then under WorkingDirectory, and returns the first that exists.
        /// For "material_5" that is "material_5" relative to the process's current directory, then
        /// the root data path combined with it, then the working path combined with it. With an
        /// absolute argument, Path.Combine returns that argument unchanged. When nothing is found,
        /// or the argument is null or empty, it returns null if throwExceptions is false.
        /// </summary>
        public virtual string GetMaterialDirectoryPath(string specifiedMaterialDirectoryPath,
            bool throwExceptions)
        {
            string materialDirectoryPath = null;
            if (string.IsNullOrEmpty(specifiedMaterialDirectoryPath))
            {
                if (throwExceptions)
                    throw new ArgumentException("Material directory is not specified!");
            }
            else
            {
                string test = specifiedMaterialDirectoryPath;
                if (Directory.Exists(test))
                {
                    materialDirectoryPath = test;
                }
                else
                {
                    test = Path.Combine(RootDataDirectoryPath, specifiedMaterialDirectoryPath);
                    if (Directory.Exists(test))
                    {
                        materialDirectoryPath = test;
                    }
                    else
                    {
                        test = Path.Combine(WorkingDirectory, specifiedMaterialDirectoryPath);
                        if (Directory.Exists(test))
                        {
                            materialDirectoryPath = test;
                        }
                        else
                        {
                            if (throwExceptions)
                            {
                                throw new ArgumentException(
                                    "Material data (calculation) directory does not exist. " +
                                    Environment.NewLine + "  directory path: " + specifiedMaterialDirectoryPath);
                            }
                        }
                    }
                }
            }


            return materialDirectoryPath;
        }
        #endregion Directory handling


        #region File handling

        /// <summary>
        /// Moves material directories from their category locations into storage and returns how
        /// many were moved in total, summing the counts returned by each category method.
        /// Timed-out, data-corrupted and calculation-failed directories are always handled.
        /// Successfully calculated and busy-flagged ones are handled only when the matching flag is
        /// true.
        /// </summary>
        public int MoveMaterialDirectoriesToStorageAll(bool moveBusy, bool moveMaterialCalculated)
        {

            int movedDirCount = 0;

            Console.WriteLine("\r\nMoving material directories to storage...");
            LogFileWriter.WriteLine("\r\nMoving material directories to storage...");
            if (!moveBusy)
            {
                Console.WriteLine("  Directories with busy flag set will be excluded.");
                LogFileWriter.WriteLine("  Directories with busy flag set will be excluded.");
            }
            if (!moveMaterialCalculated)
            {
                Console.WriteLine("  Directories where material properties were successfully calculated " +
                    "will be excluded.");
                LogFileWriter.WriteLine("  Directories where material properties were successfully " +
                    "calculated will be excluded.");
            }
            // The log is flushed so the announced exclusions are on disk before the moves start.
            LogFileWriter.Flush();

            if (moveMaterialCalculated)
                movedDirCount += MoveMaterialDirectoryToStorageMaterialCalculated();

            // Successfully timed out are not moved from the exclusion directory to
            // be retried, because repetition with the same settings would again
            // result in a timeout.

            movedDirCount += MoveMaterialDirectoryToStorageTimedout();
            movedDirCount += MoveMaterialDirectoryToStorageDataCorrupted();

            if (moveBusy)
                movedDirCount += MoveMaterialDirectoryToStorageBusyFlagSet();

            movedDirCount += MoveMaterialDirectoryToStorageCalculationFailed();


            Console.WriteLine("Moving material directories to storage done, total moved: "
                + movedDirCount + "."+ Environment.NewLine);
            LogFileWriter.WriteLine("Moving material directories to storage done, total moved: "
                + movedDirCount + "." + Environment.NewLine);

            return movedDirCount;

        }
        #endregion File handling

        
        /// <summary>
        /// Records that a material's results are wrong by writing a timestamp and the error text to
        /// MsgMaterialResultsWrongPath, then clears the calculation-finished marker. Both steps run
        /// while the lock-file mutex is held. new StreamWriter(path) overwrites any earlier message
        /// file.
        /// </summary>
        public virtual void SetMaterialResultsWrong(string errorsString)
        {
            bool lockTaken = false;
            try
            {
                // lockTaken decides only whether the finally block releases the mutex. Releasing a
                // mutex the thread does not own would throw.
                lockTaken = LockFileMutexWait();
                using (TextWriter w = new StreamWriter(MsgMaterialResultsWrongPath))
                {
                    w.WriteLine(DateTime.Now.ToString() + Environment.NewLine +
                        "Errors in result file: " + Environment.NewLine + errorsString);
                }
                ClearMaterialCalculationFinished();
            }
            finally
            {
                if (lockTaken)
                    LockFileMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Each JMat* action runs UserInteractionCommand with a single argument: the path of the
        /// matching recorded script. Which action is performed depends only on that script's
        /// content.
        /// </summary>
        public virtual void JMatOpen()
        {
            UtilSystem.ExecuteSystemCommand(UserInteractionCommand, new string[] { UserInteractionRecordPathStartJMat });
        }

        /// <summary>
        /// Runs the repair script. JMatLaunch calls it after KillJMatPro when a close or start has
        /// failed.
        /// </summary>
        public virtual void JMatRepair()
        {
            UtilSystem.ExecuteSystemCommand(UserInteractionCommand, new string[] { UserInteractionRecordPathRepairJMat });
        }

        /// <summary>
        /// Runs the close script. JMatLaunch checks IsJMatProRunning afterwards to see whether it
        /// worked.
        /// </summary>
        public virtual void JMatClose()
        {
            UtilSystem.ExecuteSystemCommand(UserInteractionCommand, new string[] { UserInteractionRecordPathCloseJMat });
        }

        /// <summary>
        /// Starts a calculation in the running JMatPro. JMatWaitCalculation is the matching wait.
        /// </summary>
        public virtual void JMatStartCalculation()
        {
            UtilSystem.ExecuteSystemCommand(UserInteractionCommand, new string[] { UserInteractionRecordPathStartCalculation });
        }

        /// <summary>
        /// Triggers saving of results. JMatWaitResultsSaved detects when the save has finished.
        /// </summary>
        public virtual void JMatSaveResults()
        {
            UtilSystem.ExecuteSystemCommand(UserInteractionCommand, new string[] { UserInteractionRecordPathSaveResults });
        }

        /// <summary>
        /// Runs the temperature-unit script; the result depends only on the recorded steps.
        /// </summary>
        public virtual void JMatChangeTemperatureUnit()
        {
            UtilSystem.ExecuteSystemCommand(UserInteractionCommand, new string[] { UserInteractionRecordPathChangeTemperatureUnit });
        }

        /// <summary>
        /// Runs the fraction-unit script; the result depends only on the recorded steps.
        /// </summary>
        public virtual void JMatChangeFractionUnit()
        {
            UtilSystem.ExecuteSystemCommand(UserInteractionCommand, new string[] { UserInteractionRecordPathChangeFractionUnit });
        }


        /// <summary>
        /// Overall limit for JMatWaitCalculation. Values of zero or less disable the timeout,
        /// because the check runs only when the value is positive. Only this class and derived
        /// classes can set it.
        /// </summary>
        public double JMatTimeoutWaitCalculationSeconds
        {
            get
            {
                lock (Lock)
                {
                    return _jMatTimeoutWaitCalculationSeconds;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _jMatTimeoutWaitCalculationSeconds = value;
                }
            }
        }

        /// <summary>
        /// The ".swp" file size is detected to be unchanged.
        /// This means that JMatPro finished making calculations and the swap file
        /// will be deleted soon.
        /// jMatTimeoutWaitCalculationSeconds time
        /// in seconds the program waits before returning
        /// if swap file is not detected to be deleted.
        /// This means that JMatPro has crashed and needs to be recovered.
        /// if 0, wait infinitely if needed.
        /// Returns true if the calculation was detected to be finished, false on timeout.
        /// </summary>
        /// <returns></returns>
        public virtual bool JMatWaitCalculation()
        {

            // Size of swap file changes during saving of results.
            // User has to specify size of resulted ".xml" file,
            // that JMatPro can write at different stages of calculation.

            long oldCalcFileSize = 0;
            // ret turns true only when the completion rule below is met. A timeout leaves it
            // false.
            bool ret = false;
            bool jMatCalculationTimedout = false;

            // Seconds since the size of the detection file last changed. It is recomputed on every
            // poll that finds the file.
            double calcChangeElapsed = 0;

            StopWatch1 sw = new StopWatch1();
            sw.Start();

            Console.WriteLine("\r\n" + "Waiting JMatPro calculation to finish...");

            do
            {
                lock (Lock)
                {
                    // While the file does not exist, only the timeout check runs. A missing file
                    // therefore never counts as finished.
                    if (File.Exists(JMatCompletionDetectionFilePath))
                    {
                        FileInfo fi = new FileInfo(JMatCompletionDetectionFilePath);
                        long swplength = fi.Length;
                        calcChangeElapsed = sw.Time;
                        // oldCalcFileSize starts at 0, so a file that is still empty on the first
                        // poll counts as unchanged from the start.
                        if (swplength == oldCalcFileSize)
                            Console.Write(".");
                        else
                        {
                            // Stop followed by Start marks the moment of the size change. Later
                            // reads of sw.Time are measured against it, while the timeout uses
                            // sw.TotalTime.
                            sw.Stop();
                            sw.Start();
                            Console.WriteLine("\r\nNew file size: " + swplength +
                                " B, change time: " + calcChangeElapsed + " s.");
                            oldCalcFileSize = swplength;
                            // The size changed on this poll, so the file has not settled yet.
                            calcChangeElapsed = 0;
                        }

                        // Both conditions must hold: the file is larger than
                        // JMatCompletionDetectionSize, and its size has been stable for longer
                        // than JMatBeforeSaveSleepTimeSeconds. For example, with a limit of 1000
                        // B, 10 s of stability and 2 s polls, a file that reaches 5000 B is
                        // accepted on the first poll where more than 10 s have passed without a
                        // further change.
                        if (swplength > JMatCompletionDetectionSize
                            && calcChangeElapsed > JMatBeforeSaveSleepTimeSeconds)
                        {
                            Console.WriteLine("Time since last increase > " +
                                JMatBeforeSaveSleepTimeSeconds + ".");
                            ret = true;
                        }
                    }
                    if (!ret)
                    {
                        if (JMatTimeoutWaitCalculationSeconds > 0)
                        {
                            if (sw.TotalTime > JMatTimeoutWaitCalculationSeconds)
                                jMatCalculationTimedout = true;
                        }
                    }
                }
                // The sleep happens outside the lock, so other threads can use the locked
                // properties during the wait.
                if (!ret && !jMatCalculationTimedout)
                    Util.SleepSeconds(JMatCompletionDetectionSleepTimeSeconds);

            } while (!ret && !jMatCalculationTimedout);

            sw.Stop();

            // This message is printed for both outcomes; only the return value tells a finished
            // calculation from a timeout.
            Console.WriteLine("    ... calculation finished in " + sw.TotalTime + " s." +
                Environment.NewLine);

            return ret;
        }

        /// <summary>
        /// Overall limit for JMatWaitResultsSaved. A value of zero or less waits without limit.
        /// </summary>
        public virtual double JMatTimeoutWaitResultsSavedSeconds
        {
            get
            {
                lock (Lock)
                {
                    return _jMatTimeoutWaitResultsSavedSeconds;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _jMatTimeoutWaitResultsSavedSeconds = value;
                }
            }
        }

        /// <summary>
        /// The results file must grow strictly beyond this many bytes before it can be accepted as
        /// saved.
        /// </summary>
        public virtual int JMatResultsSavedDetectionSize
        {
            get
            {
                lock (Lock)
                {
                    return _jMatResultsSavedDetectionSize;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jMatResultsSavedDetectionSize = value;
                }
            }
        }

        /// <summary>
        /// Plays two roles in JMatWaitResultsSaved: it is the stability time the results file must
        /// exceed, and the sleep between polls.
        /// </summary>
        public virtual double JMatBeforeResultsSavedSleepTimeSeconds
        {
            get
            {
                lock (Lock)
                {
                    return _jMatBeforeResultsSavedSleepTimeSeconds;
                }
            }
            set
            {
                lock (Lock)
                {
                    _jMatBeforeResultsSavedSleepTimeSeconds = value;
                }
            }
        }

        /// <summary>
        /// Waits until JMatResultsFilePath exists, is larger than JMatResultsSavedDetectionSize,
        /// and its size has not changed for longer than JMatBeforeResultsSavedSleepTimeSeconds.
        /// Returns false when JMatTimeoutWaitResultsSavedSeconds is positive and is exceeded first.
        /// It follows the same polling scheme as JMatWaitCalculation, with the results file and its
        /// own limits.
        /// </summary>
        public virtual bool JMatWaitResultsSaved()
        {

            long oldResultsFileSize = 0;
            bool ret = false;
            bool waitResultsSavedTimedout = false;

            double resultsChangeElapsed = 0;

            StopWatch1 sw = new StopWatch1();
            sw.Start();

            Console.WriteLine("\r\n" + "Waiting JMatPro results to be saved...");

            do
            {
                lock (Lock)
                {
                    if (File.Exists(JMatResultsFilePath))
                    {
                        FileInfo fi = new FileInfo(JMatResultsFilePath);
                        long fileLength = fi.Length;
                        // Time since the last observed size change. It is reset to 0 on a poll
                        // where the size differs, so acceptance needs at least one further poll.
                        resultsChangeElapsed = sw.Time;
                        if (fileLength == oldResultsFileSize)
                            Console.Write(".");
                        else
                        {
                            sw.Stop();
                            sw.Start();
                            Console.WriteLine("\r\nNew file size: " + fileLength +
                                " B, change time: " + resultsChangeElapsed + " s.");
                            oldResultsFileSize = fileLength;
                            // The size changed on this poll, so the file has not settled yet.
                            resultsChangeElapsed = 0;
                        }
                        // A file larger than the limit is still rejected while it keeps changing,
                        // because a growing file means the save is still in progress.
                        if (fileLength > JMatResultsSavedDetectionSize
                            && resultsChangeElapsed > JMatBeforeResultsSavedSleepTimeSeconds)
                        {
                            Console.WriteLine("Time since last increase > " +
                                JMatBeforeResultsSavedSleepTimeSeconds + ".");
                            ret = true;
                        }
                    }

                    if (!ret)
                    {
                        if (JMatTimeoutWaitResultsSavedSeconds > 0)
                        {
                            if (sw.TotalTime > JMatTimeoutWaitResultsSavedSeconds)
                                waitResultsSavedTimedout = true;
                        }
                    }
                }
                // The poll interval equals the stability threshold here, whereas
                // JMatWaitCalculation polls with JMatCompletionDetectionSleepTimeSeconds instead.
                if (!ret && !waitResultsSavedTimedout)
                    Util.SleepSeconds(JMatBeforeResultsSavedSleepTimeSeconds);

            } while (!ret && !waitResultsSavedTimedout);

            sw.Stop();

            Console.WriteLine("    ... saving results finished in " + sw.TotalTime + " s." +
                Environment.NewLine);

            return ret;
        }


        #endregion Methods

    }
}
