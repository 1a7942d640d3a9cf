using LORROTEC.Gr;

namespace LORROTEC.Num
{

  /// <summary>Structured NumX by NumY grid of points in 3D, a surface z(x, y) sampled over a rectangle. Point
  /// (i, j), the i-th in x and the j-th in y, has the linear index j * NumX + i (y outer, x inner).</summary>
  public class StructuredMesh2d3d
  {

    /// <summary>Creates an empty mesh.</summary>
    public StructuredMesh2d3d() : this(0, 0)
    {
    }

    /// <summary>Creates a numX by numY mesh with all points at the origin.</summary>
    public StructuredMesh2d3d(int numX, int numY)
    {
      NumX = numX;
      NumY = numY;
      Coordinates = new vec3[numX * numY];
      for (int i = 0; i < Coordinates.Length; ++i)
        Coordinates[i] = new vec3();
    }

    public int NumX { get; private set; }

    public int NumY { get; private set; }

    /// <summary>Points of the mesh, by linear index.</summary>
    public vec3[] Coordinates { get; set; }

    /// <summary>Point with the given linear index.</summary>
    public vec3 GetValue(int which)
    {
      return Coordinates[which];
    }

    /// <summary>Places the points on an equidistant grid over [minX, maxX] x [minY, maxY], with z = 0.</summary>
    public void GenerateCoordinates(double minX, double maxX, double minY, double maxY)
    {
      double stepX = NumX > 1 ? (maxX - minX) / (NumX - 1) : 0.0;
      double stepY = NumY > 1 ? (maxY - minY) / (NumY - 1) : 0.0;
      for (int j = 0; j < NumY; ++j)
        for (int i = 0; i < NumX; ++i)
          Coordinates[j * NumX + i] = new vec3(minX + i * stepX, minY + j * stepY, 0.0);
    }

  }

}
