using Newtonsoft.Json;

namespace LORROTEC.Num
{

  /// <summary>Definition of one input parameter of a data set: its name, title, description, index,
  /// bounds and default value.</summary>
  public class InputElementDefinition
  {

    public InputElementDefinition()
    {
    }

    public InputElementDefinition(string name)
    {
      Name = name;
    }

    public string Name { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    /// <summary>Position of the element among the inputs of its definition.</summary>
    public int ElementIndex { get; set; }

    public double MinimalValue { get; set; }

    public double MaximalValue { get; set; }

    /// <summary>True when the bounds make an interval (maximal value greater than minimal value).</summary>
    [JsonIgnore]
    public bool BoundsDefined
    {
      get { return MaximalValue > MinimalValue; }
    }

    public double DefaultValue { get; set; }

    public bool DefaultValueDefined { get; set; }

    public InputElementDefinition GetCopy()
    {
      return (InputElementDefinition)MemberwiseClone();
    }

  }

}
