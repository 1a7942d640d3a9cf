namespace LORROTEC.Num
{

  /// <summary>
  /// File manager for the convection variant (Conv2) of Veltero's simulation code.
  /// </summary>
  public class SimVelteroFileManagerConv2 : SimVelteroFileManagerBase
  {

    public SimVelteroFileManagerConv2(string directory)
      : base(directory)
    {
    }

  }

}
