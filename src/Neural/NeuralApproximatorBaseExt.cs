using System;
using System.Collections.Generic;
using System.IO;
using LORROTEC.Lib;
using LORROTEC.Num;

namespace LORROTEC.Neural
{

  /// <summary>
  /// Base neural approximator which is extended for serialization (commonly used neural approximator dtos can be added).
  /// </summary>

  public abstract class NeuralApproximatorBaseExt : NeuralApproximatorBase
  {
    #region constructors

    public NeuralApproximatorBaseExt ()
    {
    }

    #endregion constructors



    #region serialization

    public static void SaveJson (INeuralApproximator approximator, string filePath)
    {
      SaveJson (approximator, filePath, true);

    } // SaveJson ()



    public static void SaveJson (INeuralApproximator approximator, string filePath, bool saveInternalState)
    {
      // Parameter 'saveInternalState':
      // If it is true, network part of the class instance, the state of the network, is optionally saved as well.

      if (string.IsNullOrEmpty (filePath))
        throw new ArgumentException ("File path for saving neural network is not specified (null or empty string).");

      // Cleared first so that an untrained network, or saving with saveInternalState false, never
      // leaves a stale state path in the DTO.
      approximator.NetworkStateRelativePath = null;

      if (saveInternalState)
      {
        if (approximator.NetworkTrained)
        {
          // Append actual neural network (internal) state ...

          // Obtain directory name ...
          string neuralApproximatorDirectory  = Path.GetDirectoryName (filePath);

          // Create file name ...
          // For filePath dir\net.json the network state goes to dir\net_internal.dat.
          string statePath = Path.GetFileNameWithoutExtension (filePath);
            statePath      += "_internal.dat";

          // Create full file path ...
            statePath       = Path.Combine (neuralApproximatorDirectory, statePath);

          // Save network state ...
          approximator.SaveNetwork (statePath);

          if (! string.IsNullOrEmpty (approximator.NetworkStateFilePath))
          {
            // I. Store result (state) file path ...
            approximator.NetworkStateRelativePath = UtilSystem.GetRelativePath (neuralApproximatorDirectory, approximator.NetworkStateFilePath);
          } // if
        } // if trained
      } // if save internal state

      // II. Store this object ...

      NeuralApproximatorDtoBaseExt dto = new NeuralApproximatorDtoBaseExt ();
      dto.CopyFrom (approximator);

      ISerializer jsonSerializer = new SerializerJson ();
      jsonSerializer.Serialize (dto, filePath);
    } // SaveJson ()



    public static void LoadJson (string filePath, ref INeuralApproximator approximatorRestored)
    {
      if (string.IsNullOrEmpty (filePath))
        throw new ArgumentException ("File path for restoring neural network is not specified (null or empty string).");

      ISerializer jsonSerializer = new SerializerJson ();

      NeuralApproximatorDtoBaseExt dto = jsonSerializer.DeserializeFile <NeuralApproximatorDtoBaseExt> (filePath);

      // The result is always a NeuralApproximatorAforge, whatever type was saved.
      approximatorRestored = new NeuralApproximatorAforge ();
      dto.CopyTo (ref approximatorRestored);

      if (! string.IsNullOrEmpty (approximatorRestored.NetworkStateRelativePath))
      {
        // A failure to load the state is only reported to the console. The approximator is still
        // returned, but without its internal network state.
        try
        {
          string statePath = Path.Combine (Path.GetDirectoryName (filePath), approximatorRestored.NetworkStateRelativePath);

          // Restore internal state/network ...
          approximatorRestored.LoadNetwork (statePath);
        }
        catch (Exception ex)
        {
          Console.WriteLine ();
          Console.WriteLine ("ERROR when loading internal network state (relative path): ");
          Console.WriteLine ("  " + ex.Message);
          Console.WriteLine ();
        } // catch
      } // if non-empty string

      // Remove relative file path ... (so that it does not interfere) ...
      approximatorRestored.NetworkStateRelativePath = null;

    } // LoadJson ()



    public void SaveTrainingDataJson_To_delete (string filePath)
    {
      lock (Lock)
      {
        SampledDataSetDto sampledDataSetDto = new SampledDataSetDto ();
          sampledDataSetDto.CopyFrom (TrainingData);

        // Finally, create serializer and save a JSON file.
        ISerializer jsonSerializer = new SerializerJson ();
        jsonSerializer.Serialize <SampledDataSetDto> (sampledDataSetDto, filePath);
      } // lock
    } // SaveTrainingDataJson_To_Delete ()



    public void LoadTrainingDataJson_To_Delete (string filePath)
    {
      lock (Lock)
      {
        ISerializer jsonSerializer = new SerializerJson ();

        SampledDataSetDto sampledDataSetDto = 
          jsonSerializer.DeserializeFile <SampledDataSetDto> (filePath);

        SampledDataSet dataSet = TrainingData;
        // The current TrainingData is passed by ref, so CopyTo may fill that object or replace it.
        // The result is assigned back either way.
          sampledDataSetDto.CopyTo (ref dataSet);
        TrainingData = dataSet;
      } // lock
    } // LoadTrainingDataJson_To_Delete ()


    #endregion serialization

  } // class NeuralApproximatorBaseExt

}
