namespace LORROTEC.Lib
{

  /// <summary>Thread of command execution in an interpreter; it is passed to each command that the
  /// interpreter runs.</summary>
  public class CommandThread
  {
  }

}
