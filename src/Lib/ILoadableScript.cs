namespace LORROTEC.Lib
{

  /// <summary>Marks a class that is compiled from script source and loaded at run time.</summary>
  public interface ILoadableScript
  {
  }

}
