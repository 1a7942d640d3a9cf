using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Num
{
    /// <summary>
    /// Adds no behaviour of its own; it inherits all file handling from
    /// ConvectionAltalixFileManager.
    /// </summary>
    public class NafemsTestRoberrFileManager : ConvectionAltalixFileManager, IResponseEvaluatorVectorSimple, ILockable
    {

        public NafemsTestRoberrFileManager(string rootDirectory)
            : base(rootDirectory)
        {
        }

        
    }
}
