using System;
using System.Collections.Generic;
using LORROTEC.Lib;
using Newtonsoft.Json;

namespace LORROTEC.Num
{

  /// <summary>Definition of the inputs and outputs of a data set (names, titles, bounds, defaults),
  /// stored as JSON.</summary>
  public class InputOutputDataDefiniton
  {

    public InputOutputDataDefiniton()
    {
    }

    public List<InputElementDefinition> InputElements { get; set; } = new List<InputElementDefinition>();

    public List<OutputElementDefinition> OutputElements { get; set; } = new List<OutputElementDefinition>();

    #region Elements

    [JsonIgnore]
    public int InputLength
    {
      get { return InputElements.Count; }
    }

    [JsonIgnore]
    public int OutputLength
    {
      get { return OutputElements.Count; }
    }

    public InputElementDefinition GetInputElement(int which)
    {
      return InputElements[which];
    }

    public OutputElementDefinition GetOutputElement(int which)
    {
      return OutputElements[which];
    }

    /// <summary>Index of the input with the given name, or -1 if there is none.</summary>
    public int GetInputIndex(string name)
    {
      return InputElements.FindIndex(el => el.Name == name);
    }

    /// <summary>Index of the output with the given name, or -1 if there is none.</summary>
    private int GetOutputIndex(string name)
    {
      return OutputElements.FindIndex(el => el.Name == name);
    }

    /// <summary>Adds the input element at the end and sets its index. If an input of the same name is
    /// already there, the element is not added when ignoreIfExists is set and an exception is thrown
    /// otherwise.</summary>
    public void AddInputElement(InputElementDefinition element, bool ignoreIfExists)
    {
      if (GetInputIndex(element.Name) >= 0)
      {
        if (ignoreIfExists)
          return;
        throw new ArgumentException("Input element " + element.Name + " is already defined.");
      }
      element.ElementIndex = InputElements.Count;
      InputElements.Add(element);
    }

    /// <summary>Adds the output element at the end and sets its index; a repeated name is treated as in
    /// AddInputElement.</summary>
    public void AddOutputElement(OutputElementDefinition element, bool ignoreIfExists)
    {
      if (GetOutputIndex(element.Name) >= 0)
      {
        if (ignoreIfExists)
          return;
        throw new ArgumentException("Output element " + element.Name + " is already defined.");
      }
      element.ElementIndex = OutputElements.Count;
      OutputElements.Add(element);
    }

    #endregion Elements

    #region Vectors and bounds

    /// <summary>Puts the default values of the inputs into input (created or resized when its length
    /// differs from InputLength).</summary>
    public void CopyDefaultInputTo(ref IVector input)
    {
      if (input == null)
        input = new Vector(InputLength);
      else if (input.Length != InputLength)
        VectorBase.Resize(ref input, InputLength);
      for (int i = 0; i < InputLength; ++i)
        input[i] = InputElements[i].DefaultValue;
    }

    /// <summary>Creates the box given by the bounds of the inputs.</summary>
    public void GetInputBounds(ref IBoundingBox bounds)
    {
      BoundingBox box = new BoundingBox(InputLength);
      for (int i = 0; i < InputLength; ++i)
      {
        box.Update(i, InputElements[i].MinimalValue);
        box.Update(i, InputElements[i].MaximalValue);
      }
      bounds = box;
    }

    #endregion Vectors and bounds

    #region JSON

    public static void SaveJson(InputOutputDataDefiniton dataDef, string filePath)
    {
      ISerializer serializer = new SerializerJson();
      serializer.Serialize<InputOutputDataDefiniton>(dataDef, filePath);
    }

    /// <summary>Reads a definition from a JSON file written by SaveJson; throws, naming the file, when it
    /// is missing or not such JSON.</summary>
    public static void LoadJson(string filePath, ref InputOutputDataDefiniton dataDefRestored)
    {
      ISerializer serializer = new SerializerJson();
      dataDefRestored = serializer.DeserializeFile<InputOutputDataDefiniton>(filePath);
    }

    #endregion JSON

  }

}
