namespace LORROTEC.Num
{

  /// <summary>Definition of one output value of a data set: its name, title, description and index.</summary>
  public class OutputElementDefinition
  {

    public OutputElementDefinition()
    {
    }

    public string Name { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    /// <summary>Position of the element among the outputs of its definition.</summary>
    public int ElementIndex { get; set; }

    public OutputElementDefinition GetCopy()
    {
      return (OutputElementDefinition)MemberwiseClone();
    }

  }

}
