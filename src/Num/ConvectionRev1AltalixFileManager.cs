namespace LORROTEC.Num
{

  /// <summary>
  /// Revision 1 of the convection simulator's file manager; it manages the files as
  /// ConvectionAltalixFileManager does.
  /// </summary>
  public class ConvectionRev1AltalixFileManager : ConvectionAltalixFileManager
  {

    public ConvectionRev1AltalixFileManager(string rootDirectory)
      : base(rootDirectory)
    {
    }

  }

}
