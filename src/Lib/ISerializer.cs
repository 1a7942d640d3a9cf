namespace LORROTEC.Lib
{

  /// <summary>Writes objects to files and reads them back.</summary>
  public interface ISerializer
  {

    /// <summary>Writes the object to the file, replacing its contents.</summary>
    void Serialize<T>(T obj, string filePath);

    /// <summary>Writes the object to the file; with append set the text is added at the end of an existing file.</summary>
    void Serialize<T>(T obj, string filePath, bool append);

    /// <summary>Reads an object of type T from the file.</summary>
    T DeserializeFile<T>(string filePath);

  }

}
