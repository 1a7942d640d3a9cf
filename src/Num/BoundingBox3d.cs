using System;

namespace LORROTEC.Num
{

  /// <summary>Box in 3D space whose sides are parallel to the coordinate axes.</summary>
  public class BoundingBox3d
  {

    public BoundingBox3d(double minX, double maxX, double minY, double maxY, double minZ, double maxZ)
    {
      MinX = minX; MaxX = maxX;
      MinY = minY; MaxY = maxY;
      MinZ = minZ; MaxZ = maxZ;
    }

    #region Bounds

    public double MinX { get; set; }

    public double MaxX { get; set; }

    public double MinY { get; set; }

    public double MaxY { get; set; }

    public double MinZ { get; set; }

    public double MaxZ { get; set; }

    #endregion Bounds

    /// <summary>Makes the box empty, so that the next Update sets it to the box it is given.</summary>
    public void Reset()
    {
      MinX = MinY = MinZ = double.PositiveInfinity;
      MaxX = MaxY = MaxZ = double.NegativeInfinity;
    }

    /// <summary>Extends the box so that it also contains other.</summary>
    public void Update(BoundingBox3d other)
    {
      MinX = Math.Min(MinX, other.MinX); MaxX = Math.Max(MaxX, other.MaxX);
      MinY = Math.Min(MinY, other.MinY); MaxY = Math.Max(MaxY, other.MaxY);
      MinZ = Math.Min(MinZ, other.MinZ); MaxZ = Math.Max(MaxZ, other.MaxZ);
    }

  }

}
