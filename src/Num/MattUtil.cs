namespace LORROTEC.Num
{

  /// <summary>Utilities for material calculations; the JMatPro file manager names it by an alias
  /// (SimJMatProFileManagerBase.Calculation.cs) and needs no member of it yet.</summary>
  public static class MattUtil
  {
  }

}
