namespace LORROTEC.Num
{

  /// <summary>Function that depends on parameters of type T.</summary>
  public interface IFunctionParametric<T>
  {
  }

}
