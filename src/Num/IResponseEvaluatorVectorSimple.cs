namespace LORROTEC.Num
{

  /// <summary>Evaluates a vector response (output values) for a vector of input parameters, e.g. by
  /// running an outside simulator.</summary>
  public interface IResponseEvaluatorVectorSimple
  {
    /// <summary>Number of input parameters; 0 means not fixed yet (set by the first input).</summary>
    int NumInputParameters { get; set; }

    /// <summary>Number of output values; 0 means not fixed yet (set by the first output).</summary>
    int NumOutputValues { get; set; }

    /// <summary>Calculates the output values for the given input parameters.</summary>
    void CalculateVectorResponse(IVector inputParameters, ref IVector outputValues);
  }

}
