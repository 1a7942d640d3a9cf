/*
 * Resets the counters of material calculations and copies the file manager's settings into a
 * settings object for saving. MaterialCalculationStatisticsReset sets the status, timer, recorded
 * times and every success, failure and timeout counter back to their start values under one hold
 * of Lock, and records how many calculations are planned. CopyToSettingsPlain reads each property
 * of the file manager and assigns it to the field of the same name in the settings object. Most
 * paths go through ReplacePathSeparator, so "C:\jmat\data" is stored as "C:/jmat/data", and a null
 * path stays null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;

namespace LORROTEC.Num
{
  using LORROTEC.Lib;

  public abstract partial class SimJMatProFileManagerBase : ILockable
  {
    #region Material computation - statistics and protection

    /// <summary>
    /// time of the longest material calculation
    /// </summary>
    public double LongestMaterialCalculationTime
    {
      // Lock is taken twice here. C# locks are reentrant on the same thread, so the inner lock
      // does not block.
      get { lock (Lock) { lock (Lock) { return _longestMaterialCalculationTime; } } }
      protected set { lock (Lock) { _longestMaterialCalculationTime = value; } }
    }


    /// <summary>
    /// record of how many calculation are planned
    /// </summary>
    public int NumMaterialCalculationsIntended
    {
      get { lock (Lock) { return _numMaterialCalculationsIndended; } }
      protected set { lock (Lock) { _numMaterialCalculationsIndended = value; } }
    }
    

    /// <summary>
		/// rests the statistics relevant to material calculations
		/// </summary>
    public void MaterialCalculationStatisticsReset(int numIntendedCalculations)
    {
      // The setters below each take Lock again, which is allowed on the same thread. Holding Lock
      // for the whole reset means a thread that waits for Lock sees either all old values or all
      // new ones.
      lock (Lock)
      {
        MaterialCalculationStatus = CalculationStatus.None;
        MaterialCalculationTimer.Reset();
        MaterialCalculationTime = 0;
        // The longest time must be zeroed directly, because the MaterialCalculationTime setter can
        // only raise it, never lower it.
        LongestMaterialCalculationTime = 0;
        MaterialCalculationTime = 0;

        // The planned count is stored as given, with no range check, so zero or a negative number
        // is kept unchanged.
        NumMaterialCalculationsIntended = numIntendedCalculations;
        NumMaterialCalculationsPerformed = 0;
        NumMaterialCalculationsSuccessful = 0;
        NumMaterialCalculationsTimedout = 0;
        NumMaterialCalculationsUnsuccessful = 0;
        
        // The consecutive counters are zeroed as well, so a run of timeouts, failures or successes
        // from an earlier batch does not carry over into the new one.
        NumconsecutiveMaterialCalculationTimedout = 0;
        NumconsecutiveMaterialCalculationsUnsuccessful = 0;
        NumconsecutiveMaterialCalculationsSuccessful = 0;
      }
    }


    #endregion // Material computation - statistics and protection

    /// <summary>
    /// Copy all settings of FileManager into settings.
    /// This is to be used for saving settings to file.
    /// NOT for LOADING.
    /// </summary>
    /// <typeparam name="FmType"></typeparam>
    /// <param name="settings"></param>
    public virtual void CopyToSettingsPlain<FmType>(SimJMatProSettingsDto<FmType> settings)
      where FmType : SimJMatProFileManagerBase
    {

      // The settings argument is not checked; a null argument throws NullReferenceException at
      // this first assignment, before any field is copied.
      settings.WorkingDirectory = ReplacePathSeparator(WorkingDirectory);
      // Bare filenames and directory names are copied without separator replacement, while the
      // full paths next to them are converted.
      settings.DataDefinitionJMatFilename = DataDefinitionJMatFilename;
      settings.DataDefinitionJMatFilePath = ReplacePathSeparator(DataDefinitionJMatFilePath);
      settings.DataDefinitionProcessFilename = DataDefinitionProcessFilename;
      settings.DataDefinitionProcessFilePath = ReplacePathSeparator(DataDefinitionProcessFilePath);
      settings.DataDefinitionJointFilename = DataDefinitionJointFilename;
      settings.DataDefinitionJointFilePath = ReplacePathSeparator(DataDefinitionJointFilePath);
      settings.WorkingMaterialParametersPath = ReplacePathSeparator(WorkingMaterialParametersPath);
      settings.RootDataDirectoryName = RootDataDirectoryName;
      settings.RootDataDirectoryPath = ReplacePathSeparator(RootDataDirectoryPath);
      settings.LogFileName = LogFileName;
      settings.LogFilePath = ReplacePathSeparator(LogFilePath);
      settings.MaterialDataDirectoryPath = ReplacePathSeparator(MaterialDataDirectoryPath);
      settings.MaterialParametersFilename = MaterialParametersFilename;
      // These derived paths are copied only when the material data directory is set; otherwise the
      // settings keep whatever values they already had.
      if (MaterialDataDirectoryPath != null) settings.MaterialParametersPath = ReplacePathSeparator(MaterialParametersPath);
      settings.MaterialCompositionFilename = MaterialCompositionFilename;
      if (MaterialDataDirectoryPath != null) settings.MaterialCompositionPath = ReplacePathSeparator(MaterialCompositionPath);
      settings.MaterialResultsFilename = MaterialResultsFilename;
      if (MaterialDataDirectoryPath != null) settings.MaterialResultsPath = ReplacePathSeparator(MaterialResultsPath);
      settings.NameJMatProBase = NameJMatProBase;
      settings.JMatInstallationPath = ReplacePathSeparator(JMatInstallationPath);
      // Executable, composition, results and detection filenames also pass through
      // ReplacePathSeparator, which changes a name only if it holds a backslash.
      settings.JMatExecutableFileName = ReplacePathSeparator(JMatExecutableFileName);
      settings.JMatExecutableFilePath = ReplacePathSeparator(JMatExecutableFilePath);
      settings.JMatDataPath = ReplacePathSeparator(JMatDataPath);
      settings.JMatCompositionFilename = ReplacePathSeparator(JMatCompositionFilename);
      settings.JMatCompositionFilePath = ReplacePathSeparator(JMatCompositionFilePath);
      settings.JMatResultsFilename = ReplacePathSeparator(JMatResultsFilename);
      settings.JMatResultsFilePath = ReplacePathSeparator(JMatResultsFilePath);
      // Sizes, sleep times and timeouts are numbers and are copied unchanged.
      settings.JMatResultsMinimalSize = JMatResultsMinimalSize;
      settings.JMatResultsGoodSize = JMatResultsGoodSize;
      settings.JMatCompletionDetectionFilename = ReplacePathSeparator(JMatCompletionDetectionFilename);
      settings.JMatCompletionDetectionFilePath = ReplacePathSeparator(JMatCompletionDetectionFilePath);
      settings.JMatCompletionDetectionSleepTimeSeconds = JMatCompletionDetectionSleepTimeSeconds;
      settings.JMatCompletionDetectionSize = JMatCompletionDetectionSize;
      settings.JMatBeforeSaveSleepTimeSeconds = JMatBeforeSaveSleepTimeSeconds;
      settings.JMatTimeoutWaitCalculationSeconds = JMatTimeoutWaitCalculationSeconds;
      settings.JMatTimeoutWaitResultsSavedSeconds = JMatTimeoutWaitResultsSavedSeconds;
      settings.JMatResultsSavedDetectionSize = JMatResultsSavedDetectionSize;
      settings.JMatBeforeResultsSavedSleepTimeSeconds = JMatBeforeResultsSavedSleepTimeSeconds;
      // The command text is copied unchanged, with no separator replacement.
      settings.UserInteractionCommand = UserInteractionCommand;
      settings.UserInteractionRecordDir = ReplacePathSeparator(UserInteractionRecordDir);
      settings.UserInteractionRecordExtension = UserInteractionRecordExtension;
      settings.UserInteractionRecordNameStartJMat = UserInteractionRecordNameStartJMat;
      // Unlike most other paths here, these record paths are copied without separator replacement.
      settings.UserInteractionRecordPathStartJMat = UserInteractionRecordPathStartJMat;
      settings.UserInteractionRecordNameCloseJMat = UserInteractionRecordNameCloseJMat;
      settings.UserInteractionRecordPathCloseJMat = UserInteractionRecordPathCloseJMat;
      settings.UserInteractionRecordNameRepairJMat = UserInteractionRecordNameRepairJMat;
      settings.UserInteractionRecordPathRepairJMat = UserInteractionRecordPathRepairJMat;
      settings.UserInteractionRecordNameStartCalculation = UserInteractionRecordNameStartCalculation;
      // From the start-calculation record onward, the record paths are converted to forward
      // slashes again.
      settings.UserInteractionRecordPathStartCalculation = ReplacePathSeparator(UserInteractionRecordPathStartCalculation);
      settings.UserInteractionRecordNameSaveResults = UserInteractionRecordNameSaveResults;
      settings.UserInteractionRecordPathSaveResults = ReplacePathSeparator(UserInteractionRecordPathSaveResults);
      settings.UserInteractionRecordNameChangeTemperatureUnit = UserInteractionRecordNameChangeTemperatureUnit;
      settings.UserInteractionRecordPathChangeTemperatureUnit = ReplacePathSeparator(UserInteractionRecordPathChangeTemperatureUnit);
      settings.UserInteractionRecordNameChangeFractionUnit = UserInteractionRecordNameChangeFractionUnit;
      settings.UserInteractionRecordPathChangeFractionUnit = ReplacePathSeparator(UserInteractionRecordPathChangeFractionUnit);

    }
  }
}
