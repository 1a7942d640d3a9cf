using LORROTEC.Num;

namespace LORROTEC.Lib
{
    /// <summary>
    /// Configuration settings and file paths for performing a repeated material simulation using JMatPro software. This is, 
    /// that it needs JMatPro files to define input.
    /// That is a Data transfer object specifically for JMatPro simulation settings used in the computational optimization procedure.
    /// </summary>
    public class SimJmatProSettingsDto : SimJMatProSettingsDto<SimJMatProFileManagerBase>
    {

        #region    Constructors

        /// <summary>
        /// Delegates to the flag constructor, which ignores the flag in both cases, so
        /// WorkingDirectory_RestoreFromSettings keeps its default of false.
        /// </summary>
        public SimJmatProSettingsDto()
            :this(false)
        {
        }

        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="restoreWorkingDirectory">Flag for restoring the working directory.</param>
        public SimJmatProSettingsDto(bool restoreWorkingDirectory)
            : base()
        {
        }


        #endregion

        
        /// <summary>
        /// Create an object.
        /// </summary>
        /// <returns>A newly created object.</returns>
        public override SimJMatProFileManagerBase CreateObject()
        {
            // The manager is created in the working directory of the settings; the other fields
            // are filled later by the copy.
            return new SimJMatProFileManager4_0(WorkingDirectory);
        }
    }
}
