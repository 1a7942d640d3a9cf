namespace LORROTEC.Num
{

  /// <summary>Affine transformation of a vector space, y = A x + b.</summary>
  public interface IAffineTransformation
  {
    /// <summary>Maps the original coordinates to transformed coordinates.</summary>
    void MapToTransformed(IVector original, ref IVector transformed);
  }

}
