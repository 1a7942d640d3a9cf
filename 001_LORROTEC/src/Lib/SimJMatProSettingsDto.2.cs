using System;
using LORROTEC.Num;

namespace LORROTEC.Lib
{
  /// <summary>
  /// Base Data Transfer Object class for serializing the J_Mat_Pro file manager base.
  /// </summary>
  public abstract class SimJMatProSettingsDto<FmType> : SerializationDtoBase<FmType, LORROTEC.Num.SimJMatProFileManagerBase>
    where FmType : LORROTEC.Num.SimJMatProFileManagerBase
  {

    /// <summary>
    /// This holds a path to further settings. When it stays null, only the fields stored here are
    /// used.
    /// </summary>
    public string IncludedSettingsPath = null;

    public string WorkingDirectory;
    /// <summary>
    /// This is false by default, so a restored working directory is ignored unless this flag is
    /// also saved as true.
    /// </summary>
    public bool WorkingDirectory_RestoreFromSettings = false;

    //User Interaction Directories
    public string DataDefinitionJMatFilename = null;
    public string DataDefinitionJMatFilePath = null;

    public string DataDefinitionProcessFilename = null;
    public string DataDefinitionProcessFilePath = null;

    public string DataDefinitionJointFilename = null;
    public string DataDefinitionJointFilePath = null;

    public string WorkingMaterialParametersPath = null;

    //Neural Network Directories
    public string RootDataDirectoryName = null;
    public string RootDataDirectoryPath = null;

    public string LogFileName = null;
    public string LogFilePath = null;

    public string MaterialDataDirectoryPath = null;
    public string MaterialParametersFilename = null;
    public string MaterialParametersPath = null;
    public string MaterialCompositionFilename = null;
    public string MaterialCompositionPath = null;
    public string MaterialResultsFilename = null;
    public string MaterialResultsPath = null;

    //NAME JMatPro
    public string NameJMatProBase = null;

    //JMatPro Installation Data
    public string JMatInstallationPath = null;
    public string JMatExecutableFileName = null;
    public string JMatExecutableFilePath = null;
    public string JMatDataPath = null;

    public string JMatCompositionFilename = null;
    public string JMatCompositionFilePath = null;

    //Where the Results Data files are
    public string JMatResultsFilename = null;
    public string JMatResultsFilePath = null;

    /// <summary>
    /// Zero makes the size thresholds impose no lower limit until settings set them.
    /// </summary>
    public int JMatResultsMinimalSize = 0;
    public int JMatResultsGoodSize = 0;

    public string JMatCompletionDetectionFilename = null;
    public string JMatCompletionDetectionFilePath = null;

    /// <summary>
    /// Sleep and timeout values are in seconds as doubles, so fractions such as 0.5 are allowed.
    /// </summary>
    public double JMatCompletionDetectionSleepTimeSeconds;

    public int JMatCompletionDetectionSize;

    public double JMatTimeoutWaitCalculationSeconds;
    public double JMatTimeoutWaitResultsSavedSeconds;

    public int JMatResultsSavedDetectionSize;
    public double JMatBeforeResultsSavedSleepTimeSeconds;
    /// <summary>
    /// This is the only timing field with a default. Settings saved before the field existed
    /// restore with 3.5 seconds instead of zero.
    /// </summary>
    public double JMatBeforeSaveSleepTimeSeconds = 3.5; //For backwards compatibility

    //User Interaction Data
    public string UserInteractionCommand;

    //Directory in which user interaction record files are kept
    public string UserInteractionRecordDir;

    //User Interaction Record Files
    public string UserInteractionRecordExtension;

    /// <summary>
    /// Each recorded script has a name and a path field. The name is kept apart from the folder in
    /// the record directory, and the path is kept too, so either can be restored.
    /// </summary>
    public string UserInteractionRecordNameStartJMat;
    public string UserInteractionRecordPathStartJMat;

    public string UserInteractionRecordNameCloseJMat;
    public string UserInteractionRecordPathCloseJMat;

    public string UserInteractionRecordNameRepairJMat;
    public string UserInteractionRecordPathRepairJMat;

    public string UserInteractionRecordNameStartCalculation;
    public string UserInteractionRecordPathStartCalculation;

    public string UserInteractionRecordNameSaveResults;
    public string UserInteractionRecordPathSaveResults;

    public string UserInteractionRecordNameChangeTemperatureUnit;
    public string UserInteractionRecordPathChangeTemperatureUnit;

    public string UserInteractionRecordNameChangeFractionUnit;
    public string UserInteractionRecordPathChangeFractionUnit;

    protected override void CopyFromPlain(LORROTEC.Num.SimJMatProFileManagerBase fm)
    {
      // A null manager is stored as a null flag rather than as empty fields, so restoring it gives
      // back null instead of a blank manager.
      if(fm == null)
        SetNull(true);
      else
      {
        SetNull(false);
        // Copying goes through the file manager's own method, so every field that must round-trip
        // has to be handled there as well as declared here.
        fm.CopyToSettingsPlain<FmType>(this);
      }
    }

    protected override void CopyToPlain(ref LORROTEC.Num.SimJMatProFileManagerBase fm)
    {
      // When the saved state was null the caller's reference is replaced with null, not cleared.
      // Otherwise the existing instance is updated in place, so the caller must pass a non-null
      // manager.
      if(GetNull())
        fm = null;
      else fm.CopyFromSettingsPlain<FmType>(this);
    }

  } //End class


} //End namespace
