using System;

namespace LORROTEC.Num
{

  /// <summary>Bounding box of arbitrary dimension. A new or reset box is empty (each minimum is
  /// +infinity and each maximum -infinity) until values are added by the update methods.</summary>
  public class BoundingBox : IBoundingBox
  {

    public BoundingBox(int dimension)
    {
      _min = new double[dimension];
      _max = new double[dimension];
      Reset();
    }

    private double[] _min, _max;

    public int Dimension
    {
      get { return _min.Length; }
    }

    public double GetMin(int which)
    {
      return _min[which];
    }

    public double GetMax(int which)
    {
      return _max[which];
    }

    public void Reset()
    {
      for (int i = 0; i < Dimension; ++i)
      {
        _min[i] = double.PositiveInfinity;
        _max[i] = double.NegativeInfinity;
      }
    }

    /// <summary>Widens component which so that it contains value.</summary>
    public void Update(int which, double value)
    {
      if (value < _min[which])
        _min[which] = value;
      if (value > _max[which])
        _max[which] = value;
    }

    public void UpdateAll(params double[] values)
    {
      foreach (double value in values)
        for (int i = 0; i < Dimension; ++i)
          Update(i, value);
    }

    public void GetRandomPoint(ref IVector point, IRandomGenerator rand)
    {
      if (point == null || point.Length != Dimension)
        point = new Vector(Dimension);
      for (int i = 0; i < Dimension; ++i)
        point[i] = _min[i] + rand.NextDouble() * (_max[i] - _min[i]);
    }

  }

}
