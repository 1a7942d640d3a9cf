using System;

namespace LORROTEC.Num
{

  /// <summary>Rectangle [MinX, MaxX] x [MinY, MaxY] in the plane.</summary>
  public class BoundingBox2d
  {

    public BoundingBox2d(double minX, double maxX, double minY, double maxY)
    {
      MinX = minX; MaxX = maxX;
      MinY = minY; MaxY = maxY;
    }

    #region Bounds

    public double MinX { get; set; }

    public double MaxX { get; set; }

    public double MinY { get; set; }

    public double MaxY { get; set; }

    #endregion Bounds

    private static readonly Random _random = new Random();

    /// <summary>Stores a point drawn uniformly from the rectangle into point (a new 2D vector when point is
    /// null or not of length 2).</summary>
    public void GetRandomPoint(ref IVector point)
    {
      if (point == null || point.Length != 2)
        point = new Vector(2);
      lock (_random)
      {
        point[0] = MinX + _random.NextDouble() * (MaxX - MinX);
        point[1] = MinY + _random.NextDouble() * (MaxY - MinY);
      }
    }

  }

}
