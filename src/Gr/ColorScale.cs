using System;

using LORROTEC.Lib;

namespace LORROTEC.Gr
{

  /// <summary>Maps values in [MinValue, MaxValue] to colours: the given colours stand at equal distances over
  /// the range (the first at MinValue, the last at MaxValue) and are interpolated linearly between them.
  /// Values outside the range get the end colours.</summary>
  public class ColorScale
  {

    public ColorScale(double minValue, double maxValue, color[] colors)
    {
      if (colors == null || colors.Length < 1)
        throw new ArgumentException("A colour scale needs at least one colour.");
      MinValue = minValue;
      MaxValue = maxValue;
      _colors = (color[])colors.Clone();
    }

    private color[] _colors;

    public double MinValue { get; private set; }

    public double MaxValue { get; private set; }

    /// <summary>Colour that corresponds to the value.</summary>
    public color GetColor(double value)
    {
      int last = _colors.Length - 1;
      if (last == 0 || MaxValue == MinValue)
        return value > MinValue ? _colors[last] : _colors[0];
      // Position on the scale, from 0 at the first colour to last at the last one.
      double position = last * (value - MinValue) / (MaxValue - MinValue);
      if (!(position > 0))
        return _colors[0];
      if (position >= last)
        return _colors[last];
      int i = (int)Math.Floor(position);
      double t = position - i;
      color c1 = _colors[i], c2 = _colors[i + 1];
      return new color(c1.R + t * (c2.R - c1.R), c1.G + t * (c2.G - c1.G), c1.B + t * (c2.B - c1.B));
    }

  }

}
