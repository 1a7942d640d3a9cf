namespace LORROTEC.Num
{

  /// <summary>One sample: a vector of input parameters and the vector of output values at it.</summary>
  public class SampledDataElement
  {

    public SampledDataElement(IVector inputParameters, IVector outputValues)
    {
      InputParameters = inputParameters;
      OutputValues = outputValues;
    }

    public IVector InputParameters { get; set; }

    public IVector OutputValues { get; set; }

  }

}
