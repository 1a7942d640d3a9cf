using System;
using System.IO;
using Newtonsoft.Json;

namespace LORROTEC.Lib
{

  /// <summary>Serializer that writes objects as indented JSON (public properties and fields).</summary>
  public class SerializerJson : ISerializer
  {

    public SerializerJson()
    {
    }

    #region ISerializer

    public void Serialize<T>(T obj, string filePath)
    {
      Serialize<T>(obj, filePath, false);
    }

    public void Serialize<T>(T obj, string filePath, bool append)
    {
      string text = JsonConvert.SerializeObject(obj, Formatting.Indented);
      if (append)
        File.AppendAllText(filePath, text);
      else
        File.WriteAllText(filePath, text);
    }

    /// <summary>Reads an object of type T from a JSON file. A missing file or text that is not valid
    /// JSON for T throws an exception that names the file.</summary>
    public T DeserializeFile<T>(string filePath)
    {
      if (!File.Exists(filePath))
        throw new FileNotFoundException("JSON file does not exist: " + filePath + ".", filePath);
      try
      {
        return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
      }
      catch (JsonException ex)
      {
        throw new InvalidDataException("File is not valid JSON for " + typeof(T).Name + ": " + filePath + ". " + ex.Message, ex);
      }
    }

    #endregion ISerializer

  }

}
