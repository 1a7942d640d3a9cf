using LORROTEC.Lib;

namespace LORROTEC.Num
{

  /// <summary>Data transfer object for storing a sampled data set (for example as JSON). Element k has
  /// its input parameters in InputParameters[k] and its output values in OutputValues[k]; a missing
  /// vector is stored as null.</summary>
  public class SampledDataSetDto : SerializationDtoBase<SampledDataSet, SampledDataSet>
  {

    public SampledDataSetDto()
    {
    }

    public int InputLength { get; set; }

    public int OutputLength { get; set; }

    public double[][] InputParameters { get; set; }

    public double[][] OutputValues { get; set; }

    public override SampledDataSet CreateObject()
    {
      return new SampledDataSet();
    }

    protected override void CopyFromPlain(SampledDataSet obj)
    {
      SetNull(obj == null);
      if (obj == null)
        return;
      InputLength = obj.InputLength;
      OutputLength = obj.OutputLength;
      InputParameters = new double[obj.Length][];
      OutputValues = new double[obj.Length][];
      for (int i = 0; i < obj.Length; ++i)
      {
        InputParameters[i] = obj.GetInputParameters(i) == null ? null : obj.GetInputParameters(i).ToArray();
        OutputValues[i] = obj.GetOutputValues(i) == null ? null : obj.GetOutputValues(i).ToArray();
      }
    }

    /// <summary>Replaces obj by a new data set that holds the stored elements.</summary>
    protected override void CopyToPlain(ref SampledDataSet obj)
    {
      if (GetNull())
      {
        obj = null;
        return;
      }
      obj = new SampledDataSet(InputLength, OutputLength);
      int length = InputParameters == null ? 0 : InputParameters.Length;
      for (int i = 0; i < length; ++i)
        obj.AddElement(new SampledDataElement(ToVector(InputParameters[i]), ToVector(OutputValues[i])));
    }

    private static IVector ToVector(double[] values)
    {
      if (values == null)
        return null;
      IVector ret = new Vector(values.Length);
      for (int i = 0; i < values.Length; ++i)
        ret[i] = values[i];
      return ret;
    }

  }

}
