namespace LORROTEC.Num
{

  /// <summary>Box in a space of some dimension, given by the minimum and maximum of each component.</summary>
  public interface IBoundingBox
  {

    /// <summary>Number of components.</summary>
    int Dimension { get; }

    double GetMin(int which);

    double GetMax(int which);

    /// <summary>Makes the box empty, so that the next updates alone define it.</summary>
    void Reset();

    /// <summary>Widens every component of the box so that it contains each of the values.</summary>
    void UpdateAll(params double[] values);

    /// <summary>Puts into point a point drawn uniformly from the box.</summary>
    void GetRandomPoint(ref IVector point, IRandomGenerator rand);

  }

}
