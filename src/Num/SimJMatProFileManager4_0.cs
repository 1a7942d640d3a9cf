/*
 * Specializes the shared SimJMatPro file manager for version 4.0 by passing every constructor
 * through to the base class and adding a lock-guarded base name that defaults to JMatPro-4.0.
 */
using LORROTEC.Lib;

//----------------------Classes for SimJMatPro 4.0 Files---------------------------------
namespace LORROTEC.Num
{
    //---------------------------------------------------------------------------------------
    public class SimJMatProFileManager4_0 : SimJMatProFileManagerBase, ILockable
    {

        public SimJMatProFileManager4_0(string workingDirectoryPath) : base(workingDirectoryPath)
        {
        }

        public SimJMatProFileManager4_0(string workingDirectoryPath, string settingsFilePath)
            : base(workingDirectoryPath, settingsFilePath)
        {
        }

        public SimJMatProFileManager4_0(string workingDirectoryPath,
            SimJmatProSettingsDto settings) : base(workingDirectoryPath, settings)
        {
        }

        public override string NameJMatProBase
        {
            get
            {
                lock (Lock)
                {
                    // A null value, whether never set or set to null, is replaced by the default
                    // on the next read, so the getter never returns null.
                    if (_nameJMatProBase == null) _nameJMatProBase = "JMatPro-4.0";
                    return _nameJMatProBase;
                }
            }
            set
            {
                // Uses the getter's lock so a write cannot interleave with its null check and
                // default assignment.
                lock (Lock)
                {
                    _nameJMatProBase = value;
                }
            }
        }
    }
}
