using LORROTEC.Lib;
using LORROTEC.Num;


namespace LORROTEC.Lib
{
    // contains class definitions of data transfer objects (DTO), for exchange of the object
    // between client application and the server application of the optimizer (for 
    //  running calculations in the background)

    /// <summary>
    /// This dto class contains a full description of the simulator.
    /// </summary>
    public class SimJmatProSettingsDto : SimJMatProSettingsDto<LORROTEC.Num.SimJMatProFileManagerBase>
    {        
        /// <summary>
        /// The parameterless constructor is needed for deserialization of the DTO.
        /// </summary>
        public SimJmatProSettingsDto() : this(false) { }
        public SimJmatProSettingsDto(bool restoreWorkingDirectory)
        {
            // not needed currently
        }
        
        // specific methods for this file manager

        public override LORROTEC.Num.SimJMatProFileManagerBase CreateObject()
        {
            // A null settings path is passed to SimJMatProFileManager4_0 as is.
            string settingsPath = null;
            var obj = new SimJMatProFileManager4_0(settingsPath);
            return obj;
        }
    }
}
