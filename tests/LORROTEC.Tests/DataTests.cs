/*
 * Tests SampledDataSet and its JSON transfer object, InputOutputDataDefiniton, the JSON saving,
 * resizing and hashing of vectors, and random index lists. xUnit creates a new instance for each
 * test, so every test gets its own temporary directory: the constructor creates it and Dispose
 * deletes it with all its content. All files written by the tests go there.
 */
using System;
using System.IO;
using System.Linq;
using LORROTEC.Lib;
using LORROTEC.Num;
using Xunit;

namespace LORROTEC.Tests
{

  public class DataTests : IDisposable
  {

    /// <summary>
    /// The "N" form of the Guid is 32 hex digits without hyphens, which gives each instance a
    /// directory name of its own.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "lorrotec_data_" + Guid.NewGuid().ToString("N"));

    public DataTests()
    {
      Directory.CreateDirectory(_dir);
    }

    public void Dispose()
    {
      Directory.Delete(_dir, true);
    }

    /// <summary>
    /// Builds a vector of the given length holding the given values in order.
    /// </summary>
    private static IVector V(params double[] values)
    {
      IVector v = new Vector(values.Length);
      for (int i = 0; i < values.Length; ++i)
        v[i] = values[i];
      return v;
    }

    private static SampledDataSet MakeSet()
    {
      // Three elements, each with two inputs and three outputs. Add and AddElement are mixed so
      // that both ways of adding are counted in Length.
      SampledDataSet set = new SampledDataSet();
      set.AddElement(new SampledDataElement(V(0, 1), V(5, -1, 2)));
      set.Add(new SampledDataElement(V(2, 3), V(1.5, 4, 2)));
      set.AddElement(new SampledDataElement(V(-1, 0.25), V(3, 0, 2)));
      return set;
    }

    [Fact]
    public void SampledDataSetGivesElementsLengthsAndOutputRange()
    {
      SampledDataSet set = MakeSet();
      Assert.Equal(3, set.Length);
      Assert.Equal(2, set.InputLength);
      Assert.Equal(3, set.OutputLength);
      Assert.Equal(new double[] { 2, 3 }, set.GetInputParameters(1).ToArray());
      Assert.Equal(new double[] { 3, 0, 2 }, set[2].OutputValues.ToArray());
      IBoundingBox range;
      set.GetOutputRange(out range);
      // The range is taken per output component. Component 0 has the values 5, 1.5 and 3, giving a
      // minimum of 1.5 and a maximum of 5. Component 1 has -1, 4 and 0, giving -1 and 4. Component
      // 2 is 2 everywhere.
      Assert.Equal(new double[] { 1.5, -1, 2 }, Enumerable.Range(0, 3).Select(range.GetMin).ToArray());
      Assert.Equal(new double[] { 5, 4, 2 }, Enumerable.Range(0, 3).Select(range.GetMax).ToArray());
    }

    [Fact]
    public void SampledDataSetSavedAsJsonLoadsBack()
    {
      string path = Path.Combine(_dir, "data.json");
      SampledDataSet set = MakeSet();
      // The extra element holds values with no short decimal form (1/3, 0.1) and a tiny one
      // (1e-300). Assert.Equal on double arrays compares exactly, so the JSON must keep every bit.
      set.AddElement(new SampledDataElement(V(0.1, 1.0 / 3.0), V(1e-300, -7.25, 2)));
      SampledDataSetDto dto = new SampledDataSetDto();
      dto.CopyFrom(set);
      ISerializer serializer = new SerializerJson();
      serializer.Serialize(dto, path);

      SampledDataSet restored = null;
      // restored is null, so CopyTo must create the data set itself.
      serializer.DeserializeFile<SampledDataSetDto>(path).CopyTo(ref restored);
      Assert.Equal(set.Length, restored.Length);
      Assert.Equal(set.InputLength, restored.InputLength);
      Assert.Equal(set.OutputLength, restored.OutputLength);
      for (int i = 0; i < set.Length; ++i)
      {
        Assert.Equal(set.GetInputParameters(i).ToArray(), restored.GetInputParameters(i).ToArray());
        Assert.Equal(set.GetOutputValues(i).ToArray(), restored.GetOutputValues(i).ToArray());
      }

      // A null data set is stored as null and restored as null, even into an existing object.
      dto = new SampledDataSetDto();
      // With a null source the transfer object records that there is no data set.
      dto.CopyFrom(null);
      serializer.Serialize(dto, path);
      // restored still refers to the set loaded above, and CopyTo must set it back to null.
      serializer.DeserializeFile<SampledDataSetDto>(path).CopyTo(ref restored);
      Assert.Null(restored);
    }

    [Fact]
    public void DataDefinitionSavedAsJsonLoadsBack()
    {
      // C gets a title, a description, bounds and a default value. Mn gets no description, and the
      // output HV gets none of the numeric fields.
      InputOutputDataDefiniton def = new InputOutputDataDefiniton();
      def.AddInputElement(new InputElementDefinition("C") { Title = "Carbon", Description = "mass %", MinimalValue = 0.1, MaximalValue = 0.6, DefaultValue = 0.35, DefaultValueDefined = true }, false);
      def.AddInputElement(new InputElementDefinition("Mn") { Title = "Manganese", MinimalValue = 0.5, MaximalValue = 1.5, DefaultValue = 1.2, DefaultValueDefined = true }, false);
      def.AddOutputElement(new OutputElementDefinition { Name = "HV", Title = "Hardness", Description = "Vickers" }, false);
      // A repeated name is skipped when asked to ignore it, refused otherwise.
      def.AddInputElement(new InputElementDefinition("C"), true);
      Assert.Throws<ArgumentException>(() => def.AddInputElement(new InputElementDefinition("C"), false));

      string path = Path.Combine(_dir, "def.json");
      InputOutputDataDefiniton.SaveJson(def, path);
      InputOutputDataDefiniton loaded = new InputOutputDataDefiniton();
      // Loads into an existing, empty definition passed by reference.
      InputOutputDataDefiniton.LoadJson(path, ref loaded);

      // An input length of 2 shows that the repeated "C" added with the ignore flag was not
      // stored.
      Assert.Equal(2, loaded.InputLength);
      Assert.Equal(1, loaded.OutputLength);
      Assert.Equal(1, loaded.GetInputIndex("Mn"));
      // A name that is not defined gives -1 rather than an exception.
      Assert.Equal(-1, loaded.GetInputIndex("N"));
      InputElementDefinition c = loaded.GetInputElement(0), mn = loaded.GetInputElement(1);
      // ElementIndex is the position in the input list. BoundsDefined is expected to be true
      // although only MinimalValue and MaximalValue were set.
      Assert.Equal(new object[] { "C", "Carbon", "mass %", 0, 0.1, 0.6, 0.35, true, true },
        new object[] { c.Name, c.Title, c.Description, c.ElementIndex, c.MinimalValue, c.MaximalValue, c.DefaultValue, c.DefaultValueDefined, c.BoundsDefined });
      Assert.Equal(new object[] { "Mn", "Manganese", 1, 1.2 }, new object[] { mn.Name, mn.Title, mn.ElementIndex, mn.DefaultValue });
      OutputElementDefinition hv = loaded.GetOutputElement(0);
      Assert.Equal(new object[] { "HV", "Hardness", "Vickers", 0 }, new object[] { hv.Name, hv.Title, hv.Description, hv.ElementIndex });

      // The vector starts with five components, and the expected array of two values shows it is
      // cut to InputLength.
      IVector defaults = new Vector(5);
      loaded.CopyDefaultInputTo(ref defaults);
      Assert.Equal(new double[] { 0.35, 1.2 }, defaults.ToArray());
      // bounds is null, so GetInputBounds has to create the box.
      IBoundingBox bounds = null;
      loaded.GetInputBounds(ref bounds);
      Assert.Equal(new double[] { 0.1, 0.6, 0.5, 1.5 }, new double[] { bounds.GetMin(0), bounds.GetMax(0), bounds.GetMin(1), bounds.GetMax(1) });
      IVector point = null;
      // Twenty random points must each fall inside the bounds of every input; a new generator is
      // made for every draw.
      for (int k = 0; k < 20; ++k)
      {
        bounds.GetRandomPoint(ref point, RandomGenerator.CreateThreadSafe());
        Assert.InRange(point[0], 0.1, 0.6);
        Assert.InRange(point[1], 0.5, 1.5);
      }
    }

    [Fact]
    public void LoadingMissingOrNonJsonFileThrowsNamingTheFile()
    {
      string missing = Path.Combine(_dir, "missing.json");
      string text = Path.Combine(_dir, "notjson.json");
      File.WriteAllText(text, "this is not { json");
      InputOutputDataDefiniton def = null;
      IVector vec = null;
      // Each failing load must name its file in the message, whether the file is missing or holds
      // text that is not JSON. ThrowsAny accepts any exception type.
      Assert.Contains(missing, Assert.ThrowsAny<Exception>(() => InputOutputDataDefiniton.LoadJson(missing, ref def)).Message);
      Assert.Contains(text, Assert.ThrowsAny<Exception>(() => InputOutputDataDefiniton.LoadJson(text, ref def)).Message);
      Assert.Contains(missing, Assert.ThrowsAny<Exception>(() => VectorBase.LoadJson(missing, ref vec)).Message);
      Assert.Contains(text, Assert.ThrowsAny<Exception>(() => new SerializerJson().DeserializeFile<SampledDataSetDto>(text)).Message);
    }

    [Fact]
    public void VectorJsonResizeAndHash()
    {
      string path = Path.Combine(_dir, "vec.json");
      // These values round-trip exactly, as the exact array comparison below requires.
      IVector v = V(1.0 / 3.0, -2.5, 1e10);
      VectorBase.SaveJson(v, path);
      IVector restored = new Vector(1);
      VectorBase.LoadJson(path, ref restored);
      Assert.Equal(v.ToArray(), restored.ToArray());

      // Shrinking keeps the leading components.
      VectorBase.Resize(ref restored, 2);
      Assert.Equal(new double[] { 1.0 / 3.0, -2.5 }, restored.ToArray());

      // The hash depends only on the values, so an equal vector built separately gives the same
      // string, and changing the last component by 1 changes it.
      string hash = VectorBase.GetHashFunctionString(v);
      Assert.Equal(hash, VectorBase.GetHashFunctionString(V(1.0 / 3.0, -2.5, 1e10)));
      Assert.NotEqual(hash, VectorBase.GetHashFunctionString(V(1.0 / 3.0, -2.5, 1e10 + 1)));
      // The string has no directory part, so it can be used as a file or directory name; the
      // JMatPro tests use it in material directory names.
      Assert.Equal(hash, Path.GetFileName(hash));
    }

    [Fact]
    public void RandomIndexListHoldsDistinctIndicesInRange()
    {
      // The test expects 10 indices drawn from 5 to 14, which must then be all of them.
      IndexList all = IndexList.CreateRandom(10, 5, 14);
      Assert.Equal(Enumerable.Range(5, 10), all.OrderBy(i => i));
      // Zero indices over the range 0 to -1 gives an empty list.
      Assert.Empty(IndexList.CreateRandom(0, 0, -1));
      // Asking for 4 distinct indices from the three values 0 to 2 throws.
      Assert.Throws<ArgumentException>(() => IndexList.CreateRandom(4, 0, 2));
    }

  }

}
