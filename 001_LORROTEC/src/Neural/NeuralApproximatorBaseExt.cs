using System;
using System.Collections.Generic;
using System.IO;
using LORROTEC.Lib;
using LORROTEC.Num;
using IG.Gfx;
using NeuronDotNet.Core;
using NeuronDotNet.Core.Backpropagation;
using NeuronDotNet.Core.Initializers;
using DataPair = LORROTEC.Lib.Pair<double[], double[]>;

namespace LORROTEC.Neural
{
  /// <summary>
  /// Implements standard functionality of a learning process. Arbitrary concrete teacher
  /// can be used which just needs to satisfy the interface.
  /// This is an improved version oof the base class.
  /// </summary>
  public abstract class NeuralApproximatorBaseExt : NeuralApproximatorBase
  {
    public NeuralApproximatorBaseExt()
    {
    }

    #region Serialization support

    public static void SaveJson(INeuralApproximator approximator, string filePath)
    {
      SaveJson(approximator, filePath, true);
    }

    public static void SaveJson(INeuralApproximator approximator, string filePath, bool saveInternalState)
    {
      if (string.IsNullOrEmpty(filePath))
        throw new ArgumentException("File path for saving neural network is not specified (null or empty string).");
      // Cleared first so that an untrained network, or saving with saveInternalState false, never
      // leaves a stale state path in the DTO.
      approximator.NetworkStateRelativePath = null;
      if (saveInternalState && approximator.NetworkTrained)
      {
        string directory = Path.GetDirectoryName(filePath);
        string nameInternal = Path.GetFileNameWithoutExtension(filePath);
        // For filePath dir\net.json the network state goes to dir\net_internal.dat.
        nameInternal += "_internal.dat";
        string internalStatePath = Path.Combine(directory, nameInternal);
        approximator.SaveNetwork(internalStatePath);
        if (!string.IsNullOrEmpty(approximator.NetworkStateFilePath))
          approximator.NetworkStateRelativePath = UtilSystem.GetRelativePath(directory, approximator.NetworkStateFilePath);
      }
      NeuralApproximatorDtoBaseExt dto = new NeuralApproximatorDtoBaseExt();
      dto.CopyFrom(approximator);
      ISerializer serializer = new SerializerJson();
      serializer.Serialize(dto, filePath);
    }

    public static void LoadJson(string filePath, ref INeuralApproximator approximatorRestored)
    {
      if (string.IsNullOrEmpty(filePath))
        throw new ArgumentException("File path for restoring neural network is not specified (null or empty string).");
      ISerializer serializer = new SerializerJson();
      NeuralApproximatorDtoBaseExt dto = serializer.DeserializeFile<NeuralApproximatorDtoBaseExt>(filePath);
      // The result is always a NeuralApproximatorAforge, whatever type was saved.
      approximatorRestored = new NeuralApproximatorAforge();
      dto.CopyTo(ref approximatorRestored);

      if (!string.IsNullOrEmpty(approximatorRestored.NetworkStateRelativePath))
      { // Network state exists: load it
        // A failure to load the state is only reported to the console. The approximator is still
        // returned, but without its internal network state.
        try
        {
          string networkStatePath = Path.Combine(Path.GetDirectoryName(filePath), approximatorRestored.NetworkStateRelativePath);
          approximatorRestored.LoadNetwork(networkStatePath);
        }
        catch (Exception exc)
        {
          Console.WriteLine();
          Console.WriteLine("ERROR when loading internal network state (relative path): ");
          Console.WriteLine("  " + exc.Message);
          Console.WriteLine();
        }
      }
      approximatorRestored.NetworkStateRelativePath = null; // just to avoid any confusion later on
    }

    public void SaveTrainingDataJson_To_delete(string filePath)
    {
      lock (Lock)
      {
        SampledDataSetDto dto = new SampledDataSetDto();
        dto.CopyFrom(TrainingData);
        ISerializer serializer = new SerializerJson();
        serializer.Serialize(dto, filePath);
      }
    }

    public void LoadTrainingDataJson_To_Delete(string filePath)
    {
      lock (Lock)
      {
        ISerializer serializer = new SerializerJson();
        SampledDataSetDto dto = serializer.DeserializeFile<SampledDataSetDto>(filePath);
        SampledDataSet dsRestored = this.TrainingData;
        // The current TrainingData is passed by ref, so CopyTo may fill that object or replace it.
        // The result is assigned back either way.
        dto.CopyTo(ref dsRestored);
        this.TrainingData = dsRestored;
      }
    }

    #endregion Serialization support
  }

}
