using System.IO;
using LORROTEC.Num;

namespace LORROTEC.Lib
{
    /// <summary>
    /// Configuration settings and file paths for performing a repeated material simulation using JMatPro software. This is, 
    /// that it needs JMatPro files to define input.
    /// </summary>
    public abstract class SimJMatProSettingsDto<FmType> : SerializationDtoBase<FmType, SimJMatProFileManagerBase>
        where FmType: SimJMatProFileManagerBase
    {

        #region Variables and properties

        /// <summary>
        /// Directory of settings from which the working directory is created.
        /// Main directory of files from which other settings are constructed.
        /// </summary>
        public string IncludedSettingsPath;

        /// <summary>
        /// Directory of files from which the data for JMatPro is constructed.
        /// </summary>
        public string WorkingDirectory;


        /// <summary>
        /// Name of the JMatPro file containing contents from which the input for JMatPro is constructed.
        /// </summary>
        public string DataDefinitionJMatFilename;

        /// <summary>
        /// Path of the JMatPro file containing contents from which the input for JMatPro is constructed.
        /// </summary>
        public string DataDefinitionJMatFilePath;



        /// <summary>
        /// Name of the file containing definition of the process in JMatPro.
        /// </summary>
        public string DataDefinitionProcessFilename;

        /// <summary>
        /// Path of the file containing definition of the process in JMatPro.
        /// </summary>
        public string DataDefinitionProcessFilePath;



        /// <summary>
        /// Name of the file containing definition of the material joints in JMatPro.
        /// </summary>
        public string DataDefinitionJointFilename;

        /// <summary>
        /// Path of the file containing definition of the material joints in JMatPro.
        /// </summary>
        public string DataDefinitionJointFilePath;



        /// <summary>
        /// Indicator to restore working directory from Settings via GetDataFromSettings procedures.
        /// </summary>
        public bool WorkingDirectory_RestoreFromSettings = false;


        /// <summary>
        /// Path of the file containing material parameters, produced by the MaterialDecomposer.
        /// </summary>
        public string WorkingMaterialParametersPath;




        /// <summary>
        /// Name of the root directory containing material data for simulations.
        /// </summary>
        public string RootDataDirectoryName;

        /// <summary>
        /// Root path of the directory containing material data for simulations.
        /// </summary>
        public string RootDataDirectoryPath;


        /// <summary>
        /// Name of the log from the material calculations.
        /// </summary>
        public string LogFileName;

        /// <summary>
        /// Path of the log from the material calculations.
        /// </summary>
        public string LogFilePath;


        /// <summary>
        /// Material root data directory. It is inside a root data directory and it contains separate material simulation information.
        /// </summary>
        public string MaterialDataDirectoryPath;




        /// <summary>
        /// Name of the parameter file.
        /// </summary>
        public string MaterialParametersFilename;


        /// <summary>
        /// Path of the parameter file. It is copied from the working directory.
        /// </summary>
        public string MaterialParametersPath;




        /// <summary>
        /// Name fo the material's cast composition file.
        /// </summary>
        public string MaterialCompositionFilename;

        /// <summary>
        /// Path  of the material's cast composition file.
        /// </summary>
        public string MaterialCompositionPath;



        /// <summary>
        /// Material's results filename.
        /// </summary>
        public string MaterialResultsFilename;

        /// <summary>
        /// Path of the material's results file.
        /// </summary>
        public string MaterialResultsPath;


        /// <summary>
        /// Basic name of JMatPro xx.plt and xx.exe.
        /// </summary>
        public string NameJMatProBase;

        /// <summary>
        /// JMatPro installation directory.
        /// </summary>
        public string JMatInstallationPath;




        /// <summary>
        /// Name of the JMatPro executable file name.
        /// </summary>
        public string JMatExecutableFileName;


        /// <summary>
        /// JMatPro executable file: in calculation directory.
        /// </summary>
        public string JMatExecutableFilePath;

        /// <summary>
        /// Directory of JMatPro installation in which data is stored (plt file is created here).
        /// </summary>
        public string JMatDataPath;



        /// <summary>
        /// JMatPro cast composition file filename (placed in JMatPro directory, not the calc directory).
        /// </summary>
        public string JMatCompositionFilename;


        /// <summary>
        /// JMatPro cast composition file (placed in JMatPro directory).
        /// </summary>
        public string JMatCompositionFilePath;




        /// <summary>
        /// JMatPro result file filename (placed in JMatPro directory, not the calculation directory).
        /// </summary>
        public string JMatResultsFilename;

        /// <summary>
        /// JMatPro composition result file (placed in JMatPro directory).
        /// </summary>
        public string JMatResultsFilePath;




        /// <summary>
        /// File which signifies that the JMatPro calculation is finished.
        /// </summary>
        public string JMatCompletionDetectionFilename;


        /// <summary>
        /// Path of the file which signifies that the JMatPro calculation is finished.
        /// </summary>
        public string JMatCompletionDetectionFilePath;

        /// <summary>
        /// Number of seconds to sleep between two checks whether the computation is completed.
        /// </summary>
        public double JMatCompletionDetectionSleepTimeSeconds;

        /// <summary>
        /// About how long is the result data for JMatPro which is considered to be complete.
        /// </summary>
        public int JMatCompletionDetectionSize;


        /// <summary>
        /// Time to wait for the JMatPro calculation for the particular composition.
        /// </summary>
        public double JMatTimeoutWaitCalculationSeconds;


        /// <summary>
        /// Time to wait for the results after the JMatPro calculation is completed.
        /// </summary>
        public double JMatTimeoutWaitResultsSavedSeconds;


        /// <summary>
        /// Size of the results file at which the results are considered to be saved.
        /// </summary>
        public int JMatResultsSavedDetectionSize;


        /// <summary>
        /// Number of seconds to wait before the file size is checked after it is created.
        /// </summary>
        public double JMatBeforeSaveSleepTimeSeconds = SimJMatProConst.JMatBeforeSaveSleepTimeSeconds;


        /// <summary>
        /// Results require a minimal size (e.g. a corrupted calculation, otherwise just wait (or repeat) a bit).
        /// </summary>
        public int JMatResultsMinimalSize = 0;


        /// <summary>
        /// Results of this size are considered good if they are OK.
        /// </summary>
        public int JMatResultsGoodSize = 0;


        /// <summary>
        /// Time to wait before checking the file size again in order to check if JMatPro is saving the file.
        /// </summary>
        public double JMatBeforeResultsSavedSleepTimeSeconds;





        /// <summary>
        /// JMatPro user interaction command. These are key strokes sent to the JMatPro to start, modify end close the JMatPro
        /// software calculation for the cast.
        /// </summary>
        public string UserInteractionCommand;



        /// <summary>
        /// Directory containing user interaction commands.
        /// </summary>
        public string UserInteractionRecordDir;

        /// <summary>
        /// Extension for user interaction records (for JMatPro computation control).
        /// </summary>
        public string UserInteractionRecordExtension;



        /// <summary>
        /// Name of the user interaction record for starting JMatPro.
        /// </summary>
        public string UserInteractionRecordNameStartJMat;

        /// <summary>
        /// Path of the user interaction record for starting JMatPro.
        /// </summary>
        public string UserInteractionRecordPathStartJMat;



        /// <summary>
        /// Name of the user interaction record for closing JMatPro.
        /// </summary>
        public string UserInteractionRecordNameCloseJMat;

        /// <summary>
        /// Path of the user interaction record for closing JMatPro.
        /// </summary>
        public string UserInteractionRecordPathCloseJMat;




        /// <summary>
        /// Name of the user interaction record for repairing data in JMatPro.
        /// </summary>
        public string UserInteractionRecordNameRepairJMat;


        /// <summary>
        /// Path of thename of the user interaction record for repairing data in JMatPro.
        /// </summary>
        public string UserInteractionRecordPathRepairJMat;





        /// <summary>
        /// Name of the user interaction record for starting calculation in JMatPro.
        /// </summary>
        public string UserInteractionRecordNameStartCalculation;


        /// <summary>
        /// Path of the user interaction record for starting calculation in JMatPro.
        /// </summary>
        public string UserInteractionRecordPathStartCalculation;





        /// <summary>
        /// Name of the user interaction record for saving results of JMatPro.
        /// </summary>
        public string UserInteractionRecordNameSaveResults;


        /// <summary>
        /// Path of the user interaction record for saving results of JMatPro.
        /// </summary>
        public string UserInteractionRecordPathSaveResults;





        /// <summary>
        /// Name of the user interaction record for changing the temperature unit in which the JMatPro result is calculated.
        /// </summary>
        public string UserInteractionRecordNameChangeTemperatureUnit;


        /// <summary>
        /// Path of the JMatPro user interaction for changing the temperature unit in which the JMatPro result is calculated.
        /// </summary>
        public string UserInteractionRecordPathChangeTemperatureUnit;





        /// <summary>
        /// Name of the JMatPro user interaction for changing the fraction unit in which the JMatPro result is calculated.
        /// </summary>
        public string UserInteractionRecordNameChangeFractionUnit;


        /// <summary>
        /// Path of the JMatPro user interaction for changing the fraction unit in which the JMatPro result is calculated.
        /// </summary>
        public string UserInteractionRecordPathChangeFractionUnit;

        #endregion


        #region Copying


        /// <summary>
        /// Copy (basic information only) from another object to this one.
        /// </summary>
        /// <param name="fm">Source object of the copy.</param>
        protected override void CopyFromPlain(SimJMatProFileManagerBase fm)
        {
            // A null source marks this DTO as null instead of throwing, so that null can be
            // round-tripped through serialization.
            if (fm == null)
            {
                this.SetNull(true);
                return;
            }

            this.SetNull(false);
            // The field-by-field copy is done by the file manager, so new settings fields need to
            // be handled there.
            fm.CopyToSettingsPlain<FmType>(this);
        }


        /// <summary>
        /// Copy (basic information only) from this object to another one.
        /// </summary>
        /// <param name="fm">Target object of the copy.</param>
        protected override void CopyToPlain(ref SimJMatProFileManagerBase fm)
        {
            // A null DTO sets the target reference to null, which discards any object the caller
            // passed in.
            if (this.GetNull()) { fm = null; return; }


            // Assumes fm is not null when the DTO is not null; a null fm throws here.
            fm.CopyFromSettingsPlain<FmType>(this);
        }


        #endregion


        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        protected SimJMatProSettingsDto()
        {
        }

        #endregion
    }
}
