/*
 * Runs one external JMatPro material-property calculation per call for a vector of material
 * parameters, and keeps running statistics over many such runs.
 * CalculateMaterialPropertiesRandomSet and CalculateMaterialPropertiesDef only obtain parameter
 * vectors and pass them to CalculateMaterialProperties. That method stores the vector in
 * MaterialParameters and drives a file-based exchange: it writes parameters and composition,
 * removes old JMatPro files, launches JMatPro, waits for and saves results, then copies and
 * validates them. CalculateJMatInput turns percentage mass fractions into normalized mass and mole
 * fractions, with iron as the balance. Each run is bracketed by MaterialCalculationStatisticsStart
 * and MaterialCalculationStatisticsStop, and their counters and times are printed by
 * MaterialCalculationsStatisticsPrint, all guarded by the instance's Lock.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.IO;

using LORROTEC.Lib;
using System.Management;
using System.Threading;
using MattUtil = LORROTEC.Num.MattUtil;

namespace LORROTEC.Num
{
    public abstract partial class SimJMatProFileManagerBase : ILockable
    {

        #region JMaPro calculation                  ////////////////////////

        /// <summary>
        /// Calculates material data for numParameterSets of parameters of
        /// low carbon bainitic steels, which are randomly generated.
        /// </summary>
        /// <param name="numParameterSets"></param>
        public void CalculateMaterialPropertiesRandomSet(int numParameterSets)
        {
            // The statistics reset runs before the argument check, so a call with numParameterSets
            // below 1 still resets the counters before it throws.
            MaterialCalculationStatisticsReset(numParameterSets);
            if (numParameterSets < 1)
                throw new ArgumentException("Number of random material parametr sets for calculation with JMatPro is less than 1.");

            Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "###########################################" + Environment.NewLine
                + Environment.NewLine + DateTime.Now + ":" + Environment.NewLine + "Calculating material properties for " + numParameterSets + " sets of parameters." + Environment.NewLine + Environment.NewLine);
            LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "###########################################" + Environment.NewLine
                + Environment.NewLine + DateTime.Now + ":" + Environment.NewLine + "Calculating material properties for " + numParameterSets + " sets of parameters." + Environment.NewLine + Environment.NewLine);

            // Starts as null and is passed by ref on every pass, so GetRandomMaterialParameters
            // decides whether to create or refill it.
            IVector parameters = null;
            for (int row = 0; row < numParameterSets; row++)
            {
                // Each pass draws a set, runs one full calculation and prints the running report,
                // so the report shows runs performed so far against the numParameterSets given to
                // the reset. An exception from a calculation leaves the loop and ends the whole
                // batch.
                GetRandomMaterialParameters(ref parameters);
                CalculateMaterialProperties(parameters);
                MaterialCalculationsStatisticsPrint("Calculation of material properties for random parameters");
            }
        }


        /// <summary>
        /// Calculates material properties simulated by SimJMatProFileManager 
        /// for parameters loaded from file with given path (line number) 
        /// containing parameters in proper format from DataDefinition directory.
        /// </summary>
        /// <param name="parametersPath"></param>
        public void CalculateMaterialPropertiesDef(string parametersPath)
        {
            // Resolution order: a null or empty argument falls back to
            // WorkingMaterialParametersDefPath. A path that does not exist as given is retried
            // relative to WorkingDirectory. The result is standardized and must exist, otherwise
            // an ArgumentException is thrown.
            if (string.IsNullOrEmpty(parametersPath))
            {
                parametersPath = WorkingMaterialParametersDefPath;
            }
            else
            {
                if (!File.Exists(parametersPath))
                    parametersPath = Path.Combine(WorkingDirectory, parametersPath);
            }
            UtilSystem.StandardizeDirectoryPath(ref parametersPath);
            if (!File.Exists(parametersPath))
                throw new ArgumentException("File containing parameters in data definition format does not exist: " + parametersPath + ".");

            IVector parameters = null;
            InputOutputDataDefiniton data = null;
            // LoadJson fills data through ref, and the default input values of that definition
            // become the parameter vector that is then calculated.
            InputOutputDataDefiniton.LoadJson(parametersPath, ref data);
            data.CopyDefaultInputTo(ref parameters);
            CalculateMaterialProperties(parameters);
        }

        /// <summary>
        /// Holding Lock across both the assignment and the calculation stops another thread from
        /// replacing MaterialParameters between them. The inner method takes the same lock again,
        /// which a C# lock (Monitor) allows on the thread that already owns it.
        /// </summary>
        public void CalculateMaterialProperties(IVector parameters)
        {
            lock (Lock)
            {
                MaterialParameters = parameters;
                CalculateMaterialProperties();
            }
        }

        /// <summary>
        /// Calcualtes material properties of low carbon bainitic steel given by material parameters
        /// represented by the sime JMatPro file.
        /// </summary>
        public void CalculateMaterialProperties()
        {
            // Starts the per-run timer and clears the status before any file work, so the time
            // recorded by MaterialCalculationStatisticsStop covers the whole run, including failed
            // runs.
            MaterialCalculationStatisticsStart();

            // methodTimer is local and only feeds the log and console messages; the statistics use
            // MaterialCalculationTimer instead.
            StopWatch1 methodTimer = new StopWatch1();
            bool calculationSuccessful = false;
            methodTimer.Start();
            // status MUST be handled properly before proceeding
            // to no result returns below
            // it is finished properly at the end of the method
            CalculationStatus calculationStatus = CalculationStatus.None;
            // The outer try/finally makes MaterialCalculationStatisticsStop run with whatever
            // status has been gathered, even when an exception escapes. Each call that gets past
            // MaterialCalculationStatisticsStart therefore adds one to
            // NumMaterialCalculationsPerformed.
            lock (Lock)
            {
                try
                {
                    LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine +
                        DateTime.Now + Environment.NewLine +
                        "*********************************************************************" + Environment.NewLine +
                        "Starting new material properties calculation with JMatPro." + Environment.NewLine);
                    // MaterialParameters must be set before this method is called. An exception
                    // here happens before the inner catch, so the run is counted with status None
                    // rather than Failed.
                    LogFileWriter.WriteLine("Material parameters:" + Environment.NewLine + MaterialParameters.ToString("G4"));
                    LogFileWriter.WriteLine("Material data directory " + GetMaterialDirectoryName(MaterialParameters) + ":");

                    // CreateMaterialDataDirectory reports whether it had to create the directory;
                    // the run continues in both cases and only the log message differs.
                    bool dirCreated = CreateMaterialDataDirectory();
                    if (dirCreated)
                        LogFileWriter.WriteLine("  created.");
                    else
                        LogFileWriter.WriteLine("  already exists.");
                    LogFileWriter.Flush();

                    // busyFlagSet records whether this run actually set the flag, so the inner
                    // finally clears only a flag set here. If SetMaterialCalculationBusy throws,
                    // the flag stays false and nothing is cleared.
                    bool busyFlagSet = false;
                    try
                    {
                        Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "======" + Environment.NewLine +
                            "Setting the busy flag..." + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                        // Stop followed by Start begins a new interval on methodTimer, whose Time
                        // is logged once the busy flag is set. The same pattern before
                        // JMatStartCalculation times the calculation wait.
                        methodTimer.Stop();
                        methodTimer.Start();
                        LogFileWriter.WriteLine("Setting busy flag...");
                        busyFlagSet = SetMaterialCalculationBusy();
                        LogFileWriter.WriteLine("  ... busy flag set in " + methodTimer.Time + " s.");
                        LogFileWriter.Flush();

                        // Clearing the finished, timed-out and wrong-results markers first keeps
                        // markers left by an earlier run from describing this one. Only this run's
                        // outcome sets one of them again.
                        ClearMaterialCalculationFinished();
                        ClearMaterialCalculationTimedout();
                        ClearMaterialResultsWrong();

                        LogFileWriter.WriteLine("Writing parameters to " + MaterialParametersPath + "...");
                        LogFileWriter.Flush();
                        // Parameters are saved as JSON before the composition is computed, so the
                        // material directory holds the inputs even if later steps fail.
                        VectorBase.SaveJson(MaterialParameters, MaterialParametersPath);

                        LogFileWriter.WriteLine("Writing material compositon to " + MaterialCompositionPath + "...");
                        LogFileWriter.Flush();
                        // PrepareJMatInput writes the composition into the material directory;
                        // that file is later copied to JMatCompositionFilePath, where JMatPro
                        // reads it.
                        PrepareJMatInput(MaterialParameters, MaterialCompositionPath);
                        // A running JMatPro is closed before its files are replaced. If closing
                        // fails, the run still goes on and relies on the launch below.
                        if (IsJMatProRunning())
                        {
                            Console.WriteLine("JMatPro is currently running, closing ...");
                            LogFileWriter.WriteLine("JMatPro is currently running, closing ...");
                            LogFileWriter.Flush();
                            JMatClose();
                            if (IsJMatProRunning())
                            {
                                Console.WriteLine("Closing  JMatPro was unsuccessful, proceeding towards launch...");
                                LogFileWriter.WriteLine("Closing  JMatPro was unsuccessful, proceeding towards launch...");
                            }
                        }

                        // delete JMatCompositionFile
                        try
                        {
                            // Deletion errors are only logged here. The File.Exists check below is
                            // the real gate: a file still present aborts the run through the inner
                            // catch with status Failed.
                            if (File.Exists(JMatCompositionFilePath))
                                File.Delete(JMatCompositionFilePath);
                        }
                        catch (Exception ex)
                        {
                            LogFileWriter.WriteLine("Deleting JMatPro material composition file was unsuccessful, error: " +
                                Environment.NewLine + ex.Message);
                        }
                        if (File.Exists(JMatCompositionFilePath))
                        {
                            throw new InvalidOperationException(
                                "JMatPro material composition file still exists, deletion unsuccessful. " + Environment.NewLine +
                                "  File path: " + JMatCompositionFilePath + " .");
                        }

                        LogFileWriter.WriteLine("Writing material compositoin to the JMatPro directory ... ");
                        LogFileWriter.WriteLine("JMatPro composition file: " + JMatCompositionFilePath);
                        LogFileWriter.Flush();
                        // The target was just removed, so after this copy JMatPro sees exactly the
                        // composition computed for this run.
                        File.Copy(MaterialCompositionPath, JMatCompositionFilePath, true);

                        LogFileWriter.WriteLine("Deleting JMatPro result files...");
                        LogFileWriter.Flush();
                        try
                        {
                            // File.Delete does not throw for an absent file, so this catch only
                            // sees real failures such as a file held open. As above, the Exists
                            // check that follows decides whether to abort.
                            File.Delete(JMatResultsFilePath);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(Environment.NewLine + "WARNING: JMatPro result file could not be deleted. " + Environment.NewLine +
                            "  File path: " + JMatResultsFilePath + Environment.NewLine + Environment.NewLine +
                            "  Error: " + ex.GetType().Name + ": " + ex.Message);
                            LogFileWriter.WriteLine(Environment.NewLine + "WARNING: JMatPro result file could not be deleted. " + Environment.NewLine +
                            "  File path: " + JMatResultsFilePath + Environment.NewLine + Environment.NewLine +
                            "  Error: " + ex.GetType().Name + ": " + ex.Message);
                        }
                        if (File.Exists(JMatResultsFilePath))
                        {
                            throw new InvalidOperationException("JMatPro result file still exists (could not be deleted).");
                        }

                        // The results file is recreated with a fixed placeholder line. If JMatPro
                        // never writes results, the file copied later holds this text rather than
                        // results for a previous material.
                        using (TextWriter errorOut = new StreamWriter(JMatResultsFilePath, false))
                        {
                            errorOut.WriteLine("Materal data not calculated.");
                        }

                        // delete material result path
                        File.Delete(MaterialResultsPath);
                        // The File.Delete just above is not wrapped in its own try, so an error
                        // there goes straight to the inner catch. After deletion, only the copy in
                        // the save branch recreates this file.
                        if (File.Exists(MaterialResultsPath))
                        {
                            throw new InvalidOperationException("Material result file in the material directory still exists (could not be deleted)." + Environment.NewLine +
                                "  File path: " + MaterialResultsPath + " .");
                        }

                        // delete completion detection file
                        try
                        {
                            // One retry after 0.2 s covers a file that is briefly held open. If
                            // the second attempt also fails, only a warning is written and the run
                            // proceeds, because this method does not check the file's existence
                            // afterwards.
                            File.Delete(JMatCompletionDetectionFilePath);
                        }
                        catch (Exception)
                        {
                            Util.SleepSeconds(0.2);
                            try
                            {
                                File.Delete(JMatCompletionDetectionFilePath);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(Environment.NewLine + "WARNING: completion detection file could not be deleted. " + Environment.NewLine +
                                "  File path: " + JMatCompletionDetectionFilePath + Environment.NewLine + Environment.NewLine +
                                "  Error: " + ex.GetType().Name + ": " + ex.Message);
                                LogFileWriter.WriteLine(Environment.NewLine + "WARNING: completion detection file could not be deleted. " + Environment.NewLine +
                                "  File path: " + JMatCompletionDetectionFilePath + Environment.NewLine + Environment.NewLine +
                                "  Error: " + ex.GetType().Name + ": " + ex.Message);
                            }
                        }

                        LogFileWriter.WriteLine("Starting JMatPro software...");
                        LogFileWriter.Flush();
                        // Launch, start and wait are separate calls in this fixed order. The
                        // wait's result chooses between the timeout branch and the save branch.
                        JMatLaunch();

                        methodTimer.Stop();
                        methodTimer.Start();
                        LogFileWriter.WriteLine("Starting JMatPro material properties calculation...");
                        LogFileWriter.Flush();
                        JMatStartCalculation();

                        LogFileWriter.WriteLine("Waiting JMatPro calculation...");
                        LogFileWriter.Flush();
                        // JMatWaitCalculation returns false on a timeout. The logged time is
                        // methodTimer's interval since the restart just before
                        // JMatStartCalculation.
                        bool waitForCalculationSuccessful = JMatWaitCalculation();
                        LogFileWriter.WriteLine("  ... calculation done in " + methodTimer.Time + " s.");
                        LogFileWriter.Flush();

                        // if wait for calculation was unsuccessful
                        if (!waitForCalculationSuccessful)
                        {
                            // A calculation timeout adds Timedout and sets the timed-out marker
                            // with the timeout length. Nothing is saved or copied, and
                            // calculationSuccessful stays false.
                            calculationStatus |= CalculationStatus.Timedout;
                            SetMaterialCalculationTimedout(JMatTimeoutWaitCalculationSeconds);
                            Console.WriteLine(Environment.NewLine + Environment.NewLine +
                                "TIMEOUT occurred when waiting for results of JMatPro calculation." + Environment.NewLine
                                + "Timeout: " + JMatTimeoutWaitCalculationSeconds + " s. " +
                                Environment.NewLine + Environment.NewLine);
                            LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine +
                                "TIMEOUT occurred when waiting for results of JMatPro calculation." + Environment.NewLine
                                + "Timeout: " + JMatTimeoutWaitCalculationSeconds + " s. " +
                                Environment.NewLine + Environment.NewLine);
                            // calculationSuccessful remains false
                        }
                        else
                        {
                            Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "________________" + Environment.NewLine +
                          "Calculation finished, saving results..." + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                            LogFileWriter.WriteLine("Saving JMatPro results...");
                            LogFileWriter.Flush();
                            // Saving is requested and then awaited separately. A save timeout adds
                            // Failed rather than Timedout, so it is not counted in
                            // NumMaterialCalculationsTimedout.
                            JMatSaveResults();

                            LogFileWriter.WriteLine("Waiting until JMatPro results are saved...");
                            LogFileWriter.Flush();
                            bool waitForSaveSuccessful = JMatWaitResultsSaved();
                            LogFileWriter.WriteLine("  ... saving results done.");
                            LogFileWriter.Flush();
                            if (!waitForSaveSuccessful)
                            {
                                calculationStatus |= CalculationStatus.Failed;
                                Console.WriteLine(Environment.NewLine + Environment.NewLine +
                                    "TIMEDOUT when SAVING results of JMatPro calculation." + Environment.NewLine
                                    + "Timeout: " + JMatTimeoutWaitResultsSavedSeconds + " s. " +
                                    Environment.NewLine + Environment.NewLine);
                                LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine +
                                    "TIMEDOUT when SAVING results of JMatPro calculation." + Environment.NewLine
                                    + "Timeout: " + JMatTimeoutWaitResultsSavedSeconds + " s. " +
                                    Environment.NewLine + Environment.NewLine);
                                // calculationSuccessful remains false
                            }
                            else
                            {
                                LogFileWriter.WriteLine("Copying JMatPro results to material data directory...");
                                LogFileWriter.Flush();
                                // The copy overwrites into the material directory, where this file
                                // was deleted earlier. An exception from the copy goes to the
                                // inner catch, while a missing file afterwards marks Failed
                                // without an exception.
                                File.Copy(JMatResultsFilePath, MaterialResultsPath, true);
                                if (!File.Exists(MaterialResultsPath))
                                {
                                    calculationStatus |= CalculationStatus.Failed;
                                    // calculationSuccessful remains false
                                }
                                else
                                {
                                    // JMatResultInfo reads the copied file, and its IsDataCorrect
                                    // decides the outcome. Only the correct-data branch sets
                                    // Successful and the finished marker.
                                    JMatResultInfo resultInfo = new JMatResultInfo(MaterialResultsPath);
                                    if (!resultInfo.IsDataCorrect)
                                    {
                                        // some results are incorrect
                                        calculationStatus |= CalculationStatus.Failed;
                                        // Wrong results are recorded with the error descriptions
                                        // from JMatResultInfo, and the file summary is logged. The
                                        // run stays failed even if units are repaired below.
                                        SetMaterialResultsWrong(resultInfo.DataErrorDescriptions);
                                        LogFileWriter.WriteLine("The calculated results are INCORRECT!" + Environment.NewLine +
                                        "Results file information: " + Environment.NewLine + resultInfo.ToString() + Environment.NewLine);
                                        LogFileWriter.Flush();
                                        // Unit repair relaunches JMatPro and changes its unit
                                        // settings only. This run's results are not recalculated,
                                        // so any effect of the repair shows only in later calls.
                                        // When the results were in Kelvin, the temperature unit
                                        // change is applied twice instead of once.
                                        if (!resultInfo.IsTemperatureUnitCorrect || !resultInfo.IsFractionUnitCorrect)
                                        {
                                            Console.WriteLine("Some units are wrong, trying to repair...");
                                            LogFileWriter.WriteLine("Some units are wrong, trying to repair...");
                                            LogFileWriter.Flush();
                                            JMatLaunch();
                                            if (IsJMatProRunning())
                                            {
                                                if (!resultInfo.IsTemperatureUnitCorrect)
                                                {
                                                    Console.WriteLine("Switching temperature unit...");
                                                    LogFileWriter.WriteLine("Switching temperature unit...");
                                                    LogFileWriter.Flush();
                                                    JMatChangeTemperatureUnit();
                                                    if (resultInfo.IsTemperatureUnitKelvin)
                                                    {
                                                        Console.WriteLine("Switching temperature unit once more...");
                                                        LogFileWriter.WriteLine("Switching temperature unit once more...");
                                                        LogFileWriter.Flush();
                                                        JMatChangeTemperatureUnit();
                                                    }
                                                }
                                                if (!resultInfo.IsFractionUnitCorrect)
                                                {
                                                    Console.WriteLine("Switching fraction unit...");
                                                    LogFileWriter.WriteLine("Switching fraction unit...");
                                                    LogFileWriter.Flush();
                                                    JMatChangeFractionUnit();
                                                }
                                            }
                                            Console.WriteLine("Switching units done.");
                                            LogFileWriter.WriteLine("Switching units done.");
                                            LogFileWriter.Flush();
                                        }
                                        // calculaitonSuccessful remains false
                                    }
                                    else
                                    {
                                        // The status flag, the finished marker and the local flag
                                        // are set together; the local flag only chooses the
                                        // closing message.
                                        calculationStatus |= CalculationStatus.Successful;
                                        SetMaterialCalculationFinished();
                                        calculationSuccessful = true;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the inner block adds Failed. The log write has its own
                        // empty catch, so a failing log writer cannot replace the original
                        // exception, which `throw;` rethrows with its stack trace.
                        calculationStatus |= CalculationStatus.Failed;
                        try
                        {
                            LogFileWriter.WriteLine(Environment.NewLine + "ERROR in calculation of material properties: " + ex.Message + Environment.NewLine);
                        }
                        catch { }
                        throw;
                    }
                    finally
                    {
                        // Runs on success, failure and rethrow alike, so a busy flag set by this
                        // run is cleared on every exit from the inner block.
                        if (busyFlagSet)
                            ClearMaterialCalculationBusy();
                    }

                    // Reached only when no exception escaped the inner block; on a rethrow these
                    // closing lines are skipped and only the outer finally runs.
                    methodTimer.Stop();
                    if (!calculationSuccessful)
                    {
                        Console.WriteLine("Calculaion of material properties was NOT successful.");
                        LogFileWriter.WriteLine("Calculaion of material properties was NOT successful.");
                    }
                    else
                    {
                        Console.WriteLine("Calculaion of material properties successfully completed.");
                        LogFileWriter.WriteLine("Calculaion of material properties successfully completed.");
                    }
                    Console.WriteLine("Completed." + Environment.NewLine + "Total time: " + methodTimer.TotalTime +
                        Environment.NewLine + "********" + Environment.NewLine);
                    LogFileWriter.WriteLine("Completed." + Environment.NewLine + "Total time: " + methodTimer.TotalTime +
                        Environment.NewLine + "********" + Environment.NewLine);
                    LogFileWriter.Flush();
                }
                finally
                {
                    // Feeds this run's gathered flags into the counters. On an early exception the
                    // flags are still None, and on an inner exception they include Failed.
                    MaterialCalculationStatisticsStop(calculationStatus);
                    // LogFileWriter is set to null after every run, whether it succeeded or threw;
                    // MaterialCalculationsStatisticsPrint does the same after writing.
                    LogFileWriter = null;
                }
            }
        }


        #endregion
        #region report                              ////////////////////////
        
        /// <summary>
        /// Writes the same report to both the console and the log: runs performed against runs
        /// intended, last and longest run times, total timer time, success rate and speed.
        /// </summary>
        public void MaterialCalculationsStatisticsPrint(string introductionString)
        {
            // 24 * 3600 = 86400 scales counts per TotalTime into counts per day. For example, 10
            // runs with TotalTime 43200 give 10 * 86400 / 43200 = 20 per day.
            const double secondsPerDay = 24 * 3600;
            Console.WriteLine(Environment.NewLine + Environment.NewLine + "**********" + Environment.NewLine + introductionString + " No. " + NumMaterialCalculationsPerformed
                + " / " + NumMaterialCalculationsIntended + " finished.");
            LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + "**********" + Environment.NewLine + introductionString + " No. " + NumMaterialCalculationsPerformed
                + " / " + NumMaterialCalculationsIntended + " finished.");
            Console.WriteLine("Calculation time: " + MaterialCalculationTime + " s (" + StopWatch1.GetTimeSpan(MaterialCalculationTime) + "). " +
                Environment.NewLine + "Longest calculation time by now: " + LongestMaterialCalculationTime + " s (" + StopWatch1.GetTimeSpan(LongestMaterialCalculationTime) + "). " +
                Environment.NewLine + "Total time: " + MaterialCalculationTimer.TotalTimeSpan + ". ");
            LogFileWriter.WriteLine("Calculation time: " + MaterialCalculationTime + " s (" + StopWatch1.GetTimeSpan(MaterialCalculationTime) + "). " +
                Environment.NewLine + "Longest calculation time by now: " + LongestMaterialCalculationTime + " s (" + StopWatch1.GetTimeSpan(LongestMaterialCalculationTime) + "). " +
                Environment.NewLine + "Total time: " + MaterialCalculationTimer.TotalTimeSpan + ". ");
            // The cast to double makes the rate fractional: 7 successful of 10 performed prints
            // 0.7. With 0 performed, 0.0 / 0 prints NaN instead of throwing.
            Console.WriteLine(NumMaterialCalculationsSuccessful + " / " + NumMaterialCalculationsPerformed + " calculations successful, " +
                NumMaterialCalculationsTimedout + " timed out, " +
                "success rate: " + (double)NumMaterialCalculationsSuccessful / NumMaterialCalculationsPerformed + ". ");
            LogFileWriter.WriteLine(NumMaterialCalculationsSuccessful + " / " + NumMaterialCalculationsPerformed + " calculations successful, " +
                NumMaterialCalculationsTimedout + " timed out, " +
                "success rate: " + (double)NumMaterialCalculationsSuccessful / NumMaterialCalculationsPerformed + ". ");
            Console.WriteLine("Speed: " + NumMaterialCalculationsPerformed * secondsPerDay / MaterialCalculationTimer.TotalTime + " calculations per day, " +
                Environment.NewLine + "  " + NumMaterialCalculationsSuccessful * secondsPerDay /
                MaterialCalculationTimer.TotalTime + " successful per day. ");
            LogFileWriter.WriteLine("Speed: " + NumMaterialCalculationsPerformed * secondsPerDay / MaterialCalculationTimer.TotalTime + " calculations per day, " +
                Environment.NewLine + "  " + NumMaterialCalculationsSuccessful * secondsPerDay /
                MaterialCalculationTimer.TotalTime + " successful per day. ");
            Console.WriteLine(Environment.NewLine);
            LogFileWriter.WriteLine(Environment.NewLine);
            LogFileWriter = null;
        }


        /// <summary>
        /// Starts timer for measurement of time necessary for one complete 
        /// material properties calculations.
        /// This method has to be called just at the beginning 
        /// of a complete simulation.
        /// If another timer is running when this method is called, it is stopped.
        /// </summary>
        public void MaterialCalculationStatisticsStart()
        {
            // A timer left running is stopped before it is started again. Setting the time to 0
            // does not lower LongestMaterialCalculationTime, because that setter only ever raises
            // it.
            lock (Lock)
            {
                if (MaterialCalculationTimer.IsRunning)
                    MaterialCalculationTimer.Stop();
                MaterialCalculationTimer.Start();
                MaterialCalculationTime = 0;
                MaterialCalculationStatus = CalculationStatus.None;
            }
        }

        /// <summary>
        /// Stops the timer for measuring calculation duration.
        /// Stores total calculation time into 
        /// <see cref="MaterialCalculationTime"/> .
        /// Increase numbers of calculations performed and subcategories
        /// according to returned calculation status.
        /// </summary>
        /// <param name="status"></param>
        public void MaterialCalculationStatisticsStop(CalculationStatus status)
        {
            // The timer is stopped only if it is running, and its Time becomes this run's length.
            // Assigning MaterialCalculationTime also updates the longest time.
            lock (Lock)
            {
                if (MaterialCalculationTimer.IsRunning)
                    MaterialCalculationTimer.Stop();

                MaterialCalculationTime = MaterialCalculationTimer.Time;
                MaterialCalculationStatus = status;

                // Reading the property back picks up the setter's normalization: a status with
                // both Successful and an Unsuccessful bit is stored without Successful, so such a
                // run is not counted as successful below.
                status = MaterialCalculationStatus;
                NumMaterialCalculationsPerformed += 1;
                // The successful, timed-out and unsuccessful groups are handled independently: a
                // set bit raises the group's total and its consecutive counter, and a clear bit
                // resets the consecutive counter to 0. For example, successful, successful, timed
                // out gives consecutive successes 1, 2, 0 and consecutive timeouts 0, 0, 1. A
                // status of None only raises NumMaterialCalculationsPerformed and resets all three
                // streaks.
                if ((status & CalculationStatus.Successful) != 0)
                {
                    NumMaterialCalculationsSuccessful += 1;
                    NumconsecutiveMaterialCalculationsSuccessful += 1;
                }
                else
                {
                    NumconsecutiveMaterialCalculationsSuccessful = 0;
                }
                if ((status & CalculationStatus.Timedout) != 0)
                {
                    NumMaterialCalculationsTimedout += 1;
                    NumconsecutiveMaterialCalculationTimedout += 1;
                }                
                else
                {
                    NumconsecutiveMaterialCalculationTimedout = 0;
                }
                if ((status & CalculationStatus.Unsuccessful) != 0)
                {
                    NumMaterialCalculationsUnsuccessful += 1;
                    NumconsecutiveMaterialCalculationsUnsuccessful += 1;
                }
                else
                {
                    NumconsecutiveMaterialCalculationsUnsuccessful = 0;
                }
            }
        }
        #endregion
        #region calculationStatus                   ////////////////////////

        /// <summary>
        /// Status of calculation
        /// </summary>
        public CalculationStatus MaterialCalculationStatus
        {
            get
            {
                lock (Lock)
                {
                    return _materialCalculationStatus;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    // If Successful is combined with any bit of Unsuccessful, Successful is
                    // dropped, so the stored status never claims both at once.
                    if ((value & CalculationStatus.Successful) != 0 &&
                        (value & CalculationStatus.Unsuccessful) != 0)
                        value &= ~CalculationStatus.Successful;
                    _materialCalculationStatus = value;
                }
            }
        }

        /// <summary>
        /// Time, which has elapsed since the material properties 
        /// was calculated for the last time.
        /// </summary>
        public StopWatch1 MaterialCalculationTimer
        {
            // Created lazily under Lock, so concurrent first accesses all receive the same
            // StopWatch1 instance.
            get
            {
                lock (Lock)
                {
                    if (_materialCalculationTimer == null)
                        _materialCalculationTimer = new StopWatch1();
                    return _materialCalculationTimer;
                }
            }
        }
        /// <summary>
        /// Holds the last run's duration as stored by MaterialCalculationStatisticsStop. The setter
        /// keeps LongestMaterialCalculationTime as a running maximum: times 12, 30, 20 leave it at
        /// 30.
        /// </summary>
        public double MaterialCalculationTime
        {
            get 
            {
                lock (Lock)
                {
                    return _materialCalculationTime;
                }
            }
            set
            {
                lock (Lock)
                {
                    if (value > LongestMaterialCalculationTime)
                        LongestMaterialCalculationTime = value;
                    _materialCalculationTime = value;
                }
            }
        }
        /// <summary>
        /// Total counters are changed only through protected setters, mainly by
        /// MaterialCalculationStatisticsStop, and every read and write takes Lock.
        /// </summary>
        public int NumMaterialCalculationsPerformed
        {
            get 
            {
                lock (Lock)
                {
                    return _numMaterialCalculationsPerformed;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _numMaterialCalculationsPerformed = value;
                }
            }
        }
        public int NumMaterialCalculationsSuccessful
        {
            get 
            {
                lock (Lock)
                {
                    return _numMaterialCalculationsSuccessful;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _numMaterialCalculationsSuccessful = value;
                }
            }
        }
        public int NumMaterialCalculationsTimedout
        {
            get 
            {
                lock (Lock)
                {
                    return _numMaterialCalculationsTimedout;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _numMaterialCalculationsTimedout = value;
                }
            }
        }        
        public int NumMaterialCalculationsUnsuccessful
        {
            get 
            {
                lock (Lock)
                {
                    return _numMaterialCalculationsUnsuccessful;
                }
            }
            protected set
            {
                lock (Lock)
                {
                    _numMaterialCalculationsUnsuccessful = value;
                }
            }
        }
        /// <summary>
        /// Unlike the totals, the streak counters have public setters, so code outside the class
        /// can reset a streak. MaterialCalculationStatisticsStop sets each one to 0 after any run
        /// without its flag.
        /// </summary>
        public int NumconsecutiveMaterialCalculationsUnsuccessful
        {
            get
            {
                lock (Lock)
                {
                    return _numConsecutiveMaterialcalculationUnsuccessful;
                }
            }
            set
            {
                lock (Lock)
                {
                    _numConsecutiveMaterialcalculationUnsuccessful = value;
                }
            }
        }
        public int NumconsecutiveMaterialCalculationTimedout
        {
            get
            {
                lock (Lock)
                {
                    return _numConsecutiveMaterialcalculationTimedout;
                }
            }
            set
            {
                lock (Lock)
                {
                    _numConsecutiveMaterialcalculationTimedout = value;
                }
            }
        }
        public int NumconsecutiveMaterialCalculationsSuccessful
        {
            get
            {
                lock (Lock)
                {
                    return _numConsecutiveMaterialcalculationSuccessful;
                }
            }
            set
            {
                lock (Lock)
                {
                    _numConsecutiveMaterialcalculationSuccessful = value;
                }
            }
        }

        #endregion
        #region materialParameters                  ////////////////////////

        /// <summary>
        /// Actual parameters of material produced by production process.
        /// </summary>
        public IVector MaterialParameters
        {
            get
            {
                lock (Lock)
                {
                    return _materialParameters;
                }
            }
            set
            {
                lock (Lock)
                {
                    // Clearing MaterialDirectoryName keeps a directory name tied to the previous
                    // parameters from staying attached to the new vector.
                    _materialParameters = value;
                    MaterialDirectoryName = null;
                }
            }
        }

        /// <summary>
        /// Makes parameters match DataDefinitionJMat's input length, allocating it when null and
        /// resizing it when the length differs, and then fills each element from its input
        /// definition.
        /// </summary>
        public virtual void GetMaterialParametersDefault(ref IVector parameters)
        {
            InputOutputDataDefiniton dataJmat = DataDefinitionJMat;
            int lengthInput = dataJmat.InputLength;
            if (parameters == null)
                parameters = new Vector(lengthInput);
            else if (parameters.Length != lengthInput)
                VectorBase.Resize(ref parameters, lengthInput);
            for (int row = 0; row < dataJmat.InputLength; row++)
            {
                InputElementDefinition elementDef = dataJmat.GetInputElement(row);
                // When no default is defined, a bounded element takes the midpoint of its bounds,
                // so bounds 0.1 and 0.3 give 0.2, and an error is reported through this.Error. An
                // unbounded element throws, naming its index and name.
                if (!elementDef.DefaultValueDefined)
                {
                    if (elementDef.BoundsDefined)
                    {
                        parameters[row] = 0.5 * (elementDef.MinimalValue + elementDef.MaximalValue);
                        this.Error("Default value is not defined for parameter " + elementDef.Name
                            + ", taking central value.");
                    }
                    else
                        throw new ArgumentException("Default value is not defined for "
                            + row + "-th material parameter " + elementDef.Name);
                }
                else
                {
                    parameters[row] = elementDef.DefaultValue;
                }
            }
        }
        
        #endregion
        #region JMatPro input                       ////////////////////////

        /// <summary>
        /// Calculates composition for JMatPro input file from given
        /// material parameters.
        /// </summary>
        /// <param name="materialParameters"></param>
        /// <returns></returns>
        public virtual List<JMatProElemetData> CalculateJMatInput(IVector materialParameters)
        {
            // A local that is always true, so the sum checks at the end of the method always run.
            bool checkSumsOfFractions = true;
            lock (Lock)
            {
                // The composition list is built on the first call from the composition element
                // symbols, each entry being what Getcopy returns for that element. Later calls
                // reuse the same list.
                if (_compositionData == null)
                {
                    _compositionData = new List<JMatProElemetData>();
                    for (int row = 0; row < this.GetNumCompositionElements(); row++)
                    {
                        string symbol = GetCompositionElementSymbol(row);
                        _compositionData.Add(GetElementData(symbol).Getcopy());
                    }
                }

                // initialize mass and mole fractions in composition data
                for (int row = 0; row < _compositionData.Count; row++)
                {
                    // All fractions are zeroed first, so composition elements that are not input
                    // parameters end with zero fractions and nothing from a previous call carries
                    // over.
                    JMatProElemetData data = _compositionData[row];
                    data.MassFraction = 0.0;
                    data.MoleFraction = 0.0;
                }

                double alloyingFractionSum = 0;
                for (int row = 0; row < DataDefinitionJMat.InputLength; row++)
                {
                    InputElementDefinition elementDef = DataDefinitionJMat.GetInputElement(row);
                    // Each input definition must name an element in the composition, and it must
                    // not be iron. materialParameters is read by the same row index as the
                    // definition, so its order must follow DataDefinitionJMat.
                    var elementData = FindElementData(_compositionData, elementDef.Name);
                    if (elementData == null)
                        throw new ArgumentException("List of elements in material composition does not contain element " + elementDef.Name + ".");
                    if (elementDef.Name == SymbolIron)
                        throw new InvalidOperationException("Material input parameters contain mass fraction of iron. This should be calculated from other mass fractions.");
                    // mass fractions are given in percentage units in material parameters
                    elementData.MassFraction = materialParameters[row] / 100.0;
                    // Inputs are percentages: 0.05 for carbon and 1.5 for manganese become 0.0005
                    // and 0.015, for an alloying sum of 0.0155.
                    alloyingFractionSum += elementData.MassFraction;
                }
                // A sum above 1 means more than 100 percent of alloying elements. A sum of exactly
                // 1 passes and leaves iron at 0.
                if (alloyingFractionSum > 1)
                    throw new InvalidOperationException("Sum of mass fractions of ligants " + alloyingFractionSum + " is greater than 1.");

                var ironData = FindElementData(_compositionData, SymbolIron);
                if (ironData == null)
                    throw new InvalidOperationException("List of elements in material composition does not contain iron - symbol " + SymbolIron + ".");

                // Iron is the balance: with an alloying sum of 0.0155, iron gets 0.9845.
                ironData.MassFraction = 1.0 - alloyingFractionSum;

                double moleFractionTotal = 0.0;
                for (int row = 0; row < _compositionData.Count; row++)
                {
                    JMatProElemetData compositionElementData = _compositionData[row];
                    // Mass fraction divided by atomic weight gives relative moles, and the loop
                    // below normalizes them. With weights 12, 55 and 56, the values 0.0005, 0.015
                    // and 0.9845 give about 4.17e-5, 2.73e-4 and 0.01758, which total 0.01789 and
                    // normalize to about 0.0023, 0.0152 and 0.9824.
                    double moleFraction = compositionElementData.MassFraction / compositionElementData.AtomicWeight;
                    compositionElementData.MoleFraction = moleFraction;
                    moleFractionTotal += moleFraction;
                }

                for (int row = 0; row < _compositionData.Count; row++)
                {
                    JMatProElemetData compositionElementData = _compositionData[row];
                    compositionElementData.MoleFraction /= moleFractionTotal;
                }

                if (checkSumsOfFractions)
                {
                    moleFractionTotal = 0.0;
                    double massFractionTotal = 0.0;
                    for (int row = 0; row < _compositionData.Count; row++)
                    {
                        JMatProElemetData compositionElementData = _compositionData[row];
                        massFractionTotal += compositionElementData.MassFraction;
                        moleFractionTotal += compositionElementData.MoleFraction;
                        // For iron, the mole and mass fractions may differ by at most 0.4, or an
                        // exception is thrown. In the example above they differ by about 0.002.
                        if (compositionElementData.Symbol == SymbolIron)
                        {
                            // since there is not many non-iron atoms in low carbon, alloyed steel, 
                            // the number of moles of iron is very similar to the number of moles 
                            // of alloying elements.
                            if (Math.Abs(compositionElementData.MoleFraction - compositionElementData.MassFraction) > 0.4)
                                throw new InvalidOperationException("Mass fraction of iron " + compositionElementData.MassFraction +
                                    " differs too much from its mole fraction " + compositionElementData.MoleFraction + " .");
                        }
                    }
                    // Both totals must be within 1e-6 of 1. Normalization and the iron balance
                    // make this hold unless some value is NaN or infinite.
                    if (Math.Abs(massFractionTotal - 1.0) > 1e-6)
                        throw new InvalidOperationException("Sum of mass fractions " + massFractionTotal + " is different than 1.");
                    if (Math.Abs(moleFractionTotal - 1.0) > 1e-6)
                        throw new InvalidOperationException("Sum of mole fractions " + moleFractionTotal + " is different than 1.");
                }
                // Returns the cached list itself. The next call overwrites the same entries, so a
                // caller that keeps this result sees it change.
                return _compositionData;
            }
        }

        #endregion
    }
}
