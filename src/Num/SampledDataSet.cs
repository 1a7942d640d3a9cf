using System.Collections.Generic;

namespace LORROTEC.Num
{

  /// <summary>Set of sampled input/output pairs. The input and output lengths are given to the
  /// constructor or else taken from the first element added.</summary>
  public class SampledDataSet
  {

    public SampledDataSet()
    {
    }

    public SampledDataSet(int inputLength, int outputLength)
    {
      _inputLength = inputLength;
      _outputLength = outputLength;
    }

    private List<SampledDataElement> _elements = new List<SampledDataElement>();

    private int _inputLength, _outputLength;

    #region Elements

    /// <summary>Number of elements.</summary>
    public int Length
    {
      get { return _elements.Count; }
    }

    public int InputLength
    {
      get { return _inputLength; }
    }

    public int OutputLength
    {
      get { return _outputLength; }
    }

    public SampledDataElement this[int which]
    {
      get { return _elements[which]; }
      set { _elements[which] = value; }
    }

    public void Add(SampledDataElement element)
    {
      AddElement(element);
    }

    public void AddElement(SampledDataElement element)
    {
      if (_elements.Count == 0 && _inputLength == 0 && _outputLength == 0 && element != null)
      {
        _inputLength = element.InputParameters == null ? 0 : element.InputParameters.Length;
        _outputLength = element.OutputValues == null ? 0 : element.OutputValues.Length;
      }
      _elements.Add(element);
    }

    public IVector GetInputParameters(int which)
    {
      return _elements[which].InputParameters;
    }

    public IVector GetOutputValues(int which)
    {
      return _elements[which].OutputValues;
    }

    #endregion Elements

    #region Ranges

    /// <summary>Creates the box of the output values of all elements (per output, the smallest and
    /// the largest value).</summary>
    public void GetOutputRange(out IBoundingBox range)
    {
      BoundingBox box = new BoundingBox(OutputLength);
      foreach (SampledDataElement element in _elements)
        for (int i = 0; i < OutputLength; ++i)
          box.Update(i, element.OutputValues[i]);
      range = box;
    }

    #endregion Ranges

  }

}
