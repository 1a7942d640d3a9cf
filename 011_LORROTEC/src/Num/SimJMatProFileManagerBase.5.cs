using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;

namespace LORROTEC.Num
{
  using LORROTEC.Lib;

  public abstract partial class SimJMatProFileManagerBase : ILockable
  {
    #region Material computation - statistics and protection

    public StopWatch MaterialCalculationTimer
    {
      get { lock (Lock) { if (_materialCalculationTimer == null) _materialCalculationTimer = new StopWatch(); return _materialCalculationTimer; } }
    }
    /// <summary>
    /// time of the longest material calculation
    /// </summary>
    public double LongestMaterialCalculationTime
    {
      get { lock (Lock) { lock (Lock) { return _longestMaterialCalculationTime; } } }
      protected set { lock (Lock) { _longestMaterialCalculationTime = value; } }
    }

    /// <summary>
    /// record material calculation time
    /// </summary>
    public double MaterialCalculationTime
    {
      get { lock (Lock) { return _materialCalculationTime; } }
      set
      {
        lock (Lock)
        {
          // Longest time is raised before the new value is stored, so it only ever grows between
          // resets.
          if (value > LongestMaterialCalculationTime) LongestMaterialCalculationTime = value;
          _materialCalculationTime = value;
        }
      }
    }


    /// <summary>
    /// record of how many calculation are planned
    /// </summary>
    public int NumMaterialCalculationsIntended
    {
      get { lock (Lock) { return _numMaterialCalculationsIndended; } }
      protected set { lock (Lock) { _numMaterialCalculationsIndended = value; } }
    }
    /// <summary>
    /// record of how many calculations were already performed
    /// incremented by 1 at each new material calculation
    /// </summary>
    public int NumMaterialCalculationsPerformed { get { lock (Lock) { return _numMaterialCalculationsPerformed; } } protected set { lock (Lock) { _numMaterialCalculationsPerformed = value; } } }
    public int NumMaterialCalculationsSuccessful { get { lock (Lock) { return _numMaterialCalculationsSuccessful; } } protected set { lock (Lock) { _numMaterialCalculationsSuccessful = value; } } }
    public int NumMaterialCalculationsTimedout { get { lock (Lock) { return _numMaterialCalculationsTimedout; } } protected set { lock (Lock) { _numMaterialCalculationsTimedout = value; } } }
    public int NumMaterialCalculationsUnsuccessful { get { lock (Lock) { return _numMaterialCalculationsUnsuccessful; } } protected set { lock (Lock) { _numMaterialCalculationsUnsuccessful = value; } } }
    

    public int NumconsecutiveMaterialCalculationsUnsuccessful { get { lock (Lock) { return _numConsecutiveMaterialcalculationUnsuccessful; } } set { lock (Lock) { _numConsecutiveMaterialcalculationUnsuccessful = value; } } }
    public int NumconsecutiveMaterialCalculationTimedout { get { lock (Lock) { return _numConsecutiveMaterialcalculationTimedout; } } set { lock (Lock) { _numConsecutiveMaterialcalculationTimedout = value; } } }
    public int NumconsecutiveMaterialCalculationsSuccessful { get { lock (Lock) { return _numConsecutiveMaterialcalculationSuccessful; } } set { lock (Lock) { _numConsecutiveMaterialcalculationSuccessful = value; } } }

    /// <summary>
    /// CalculationStatus of the last calculation
    /// </summary>
    public CalculationStatus MaterialCalculationStatus
    {
      get { lock (Lock) { return _materialCalculationStatus; } }
      // A status carrying both Successful and Unsuccessful keeps only Successful, so the stored
      // status never has both flags at once.
      protected set { lock (Lock) { if ((value & CalculationStatus.Successful) != 0 && (value & CalculationStatus.Unsuccessful) != 0) value &= (CalculationStatus)(~(CalculationStatus.Unsuccessful)); _materialCalculationStatus = value; } }
    }
    /// <summary>
    /// input parameters for material calculation
    /// </summary>
    public IVector MaterialParameters
    { 
      get { lock (Lock) { return _materialParameters; } }
      // Clears MaterialDirectoryName so that a directory name set for earlier parameters does not
      // stay attached to the new ones.
      set { lock (Lock) { _materialParameters = value; MaterialDirectoryName = null; } } 
    }

    /// <summary>
		/// rests the statistics relevant to material calculations
		/// </summary>
    public void MaterialCalculationStatisticsReset(int numIntendedCalculations)
    {
      lock (Lock)
      {
        MaterialCalculationStatus = CalculationStatus.None;
        MaterialCalculationTimer.Reset();
        MaterialCalculationTime = 0;
        // The longest time must be zeroed directly, because the MaterialCalculationTime setter can
        // only raise it, never lower it.
        LongestMaterialCalculationTime = 0;
        MaterialCalculationTime = 0;

        NumMaterialCalculationsIntended = numIntendedCalculations;
        NumMaterialCalculationsPerformed = 0;
        NumMaterialCalculationsSuccessful = 0;
        NumMaterialCalculationsTimedout = 0;
        NumMaterialCalculationsUnsuccessful = 0;
        
        NumconsecutiveMaterialCalculationTimedout = 0;
        NumconsecutiveMaterialCalculationsUnsuccessful = 0;
        NumconsecutiveMaterialCalculationsSuccessful = 0;
      }
    }
    /// <summary>
    /// records start of calculation and restarts its timer
    /// </summary>
    public void MaterialCalculationStatisticsStart()
    {
      lock (Lock)
      {
        // Stopping first means Start always begins a fresh measurement, even if the previous
        // calculation never called MaterialCalculationStatisticsStop.
        if (MaterialCalculationTimer.IsRunning) MaterialCalculationTimer.Stop();
        MaterialCalculationTimer.Start();
        MaterialCalculationTime = 0;
        MaterialCalculationStatus = CalculationStatus.None;
      }
    }

    /// <summary>
    /// records ends of calculation and updates corresponding registries
    /// </summary>
    /// <param name="status"> status of finished material calculation</param>
    public void MaterialCalculationStatisticsStop(CalculationStatus status)
    {
      lock (Lock)
      {
        if (MaterialCalculationTimer.IsRunning) MaterialCalculationTimer.Stop();
        // The elapsed time is read after stopping, so it covers only the span since
        // MaterialCalculationStatisticsStart.
        MaterialCalculationTime = MaterialCalculationTimer.Time;
        MaterialCalculationStatus = status;
        // Re-read the status after the setter's correction, so a status flagged both successful
        // and unsuccessful is counted only as successful below.
        status = MaterialCalculationStatus;// because of correction of status that is both successful and unsuccessful
        NumMaterialCalculationsPerformed++;
        // Each flag is tested on its own, so one calculation can raise more than one total; for
        // example, Timedout together with Unsuccessful increments both counters.
        if ((status & CalculationStatus.Successful) != 0)
        {
          NumMaterialCalculationsSuccessful++;
          NumconsecutiveMaterialCalculationsSuccessful++;
        }
        else
        {
          // Any calculation without the Successful flag ends the run, so the consecutive count
          // measures the current streak only.
          NumconsecutiveMaterialCalculationsSuccessful = 0;
        }
        if ((status & CalculationStatus.Timedout) != 0)
        {
          NumMaterialCalculationsTimedout++;
          NumconsecutiveMaterialCalculationTimedout++;
        }
        else
        {
          NumconsecutiveMaterialCalculationTimedout = 0;
        }
        if ((status & CalculationStatus.Unsuccessful) != 0)
        {
          NumMaterialCalculationsUnsuccessful++;
          NumconsecutiveMaterialCalculationsUnsuccessful++;
        }
        else
        {
          NumconsecutiveMaterialCalculationsUnsuccessful = 0;
        }
      }
    }

    public virtual void GetMaterialParametersDefault(ref IVector parameters)
    {
      InputOutputDataDefiniton jmat = DataDefinitionJMat;
      int len = jmat.InputLength;
      // The caller's vector is reused when its length already matches the input length; otherwise
      // it is created or resized to that length.
      if (parameters == null) parameters = new Vector(len);
      else if (parameters.Length != len) VectorBase.Resize(ref parameters, len);
      for (int i = 0; i < jmat.InputLength; ++i)
      {
        InputElementDefinition par = jmat.GetInputElement(i);
        if (!par.DefaultValueDefined)
        {
          if (par.BoundsDefined)
          {
            // Without a default, the midpoint of the bounds is used; bounds 0 and 10 give 5.
            // Without bounds either, the parameter cannot be set and the method throws.
            parameters[i] = 0.5 * (par.MinimalValue + par.MaximalValue);
            Error("Default value is not defined for parameter " + par.Name + ", taking central value.");
          }
          else throw new ArgumentException("Default value is not defined for " + i + "-th material parameter " + par.Name);
        }
        else parameters[i] = par.DefaultValue;
      }
    }



    public virtual List<JMatProElemetData> CalculateJMatInput(IVector materialParameters)
    {
      lock (Lock)
      {
        bool doChecks = true;

        #region create _compositionData in LigatureDataName order
        // The list is built only once, in the order of the composition elements, and the same
        // instance is returned on every call. Each call overwrites the fractions, so a caller
        // holding an earlier result sees them change.
        if (_compositionData == null)
        {
          _compositionData = new List<JMatProElemetData>();
          for (int i = 0; i != GetNumCompositionElements(); ++i)
          {
            string symbol = GetCompositionElementSymbol(i);
            JMatProElemetData data = GetElementData(symbol).Getcopy();
            _compositionData.Add(data);
          }
        }
        // initialization
        for (int i = 0; i < _compositionData.Count; ++i)
        {
          // All fractions start at zero, so an element that is not among the input parameters ends
          // with mass fraction 0 unless it is iron.
          JMatProElemetData data = _compositionData[i];
          data.MassFraction = 0.0;
          data.MoleFraction = 0.0;
        }
        #endregion

        // set mass fractions - copy values to first data structures
        double massLigant = 0;
        for (int i = 0; i < DataDefinitionJMat.InputLength; ++i) // these are the ligants
        {
          InputElementDefinition element = DataDefinitionJMat.GetInputElement(i);
          var data = FindElementData(_compositionData, element.Name);
          if (data == null) throw new ArgumentException("List of elements in material composition does not contain element " + element.Name + ".");
          // Iron must not be an input parameter, because its mass fraction is always derived as
          // the remainder.
          if (element.Name == SymbolIron) throw new InvalidOperationException(
            "Material input parameters contain mass fraction of iron. " +
            "This should be calculated from other mass fractions.");
          // Input parameters are in mass percent; 0.8 becomes a mass fraction of 0.008.
          data.MassFraction = materialParameters[i] / 100;
          massLigant += data.MassFraction;
        }
        // this is important, so it is always checked
        if (massLigant > 1.000000000) throw new InvalidOperationException(
            "Sum of mass fractions of ligants " + massLigant + " is greater than 1.");

        // Iron mass fraction
        JMatProElemetData dataIron = FindElementData(_compositionData, SymbolIron);
        if (dataIron == null) throw new InvalidOperationException(
            "List of elements in material composition does not contain iron - symbol " + SymbolIron + ".");
        // Iron takes the remainder; alloying elements summing to 0.05 leave iron at 0.95.
        dataIron.MassFraction = 1.0 - massLigant;


        // weighting mass fractions to mole fractions
        double sumMoleFractions = 0;
        for (int i = 0; i < _compositionData.Count; ++i)
        {
          JMatProElemetData data = _compositionData[i];
          // variable is used for better readibility
          double moleFractionTmp = data.MassFraction / data.AtomicWeight;
          data.MoleFraction = moleFractionTmp;
          sumMoleFractions += moleFractionTmp;
        }

        //then weight the mass fractions with the sum
        for (int i = 0; i < _compositionData.Count; ++i)
        {
          JMatProElemetData data = _compositionData[i];
          // Normalising by the sum makes the mole fractions add up to 1. In the example, Fe is
          // 0.8034 and C is 0.1966. Every atomic weight, and the sum itself, must be nonzero.
          data.MoleFraction /= sumMoleFractions;
        }


        if (doChecks)
        {
          sumMoleFractions = 0;
          double sumMassFractions = 0;
          for (int i = 0; i < _compositionData.Count; ++i)
          {
            JMatProElemetData data = _compositionData[i];
            sumMassFractions += data.MassFraction;
            sumMoleFractions += data.MoleFraction;

            if (data.Name == SymbolIron)
            {
              // Iron dominates steel, so its mole and mass fractions should stay close; a gap of
              // more than 0.4 is treated as corrupt composition data.
              if (Math.Abs(data.MoleFraction - data.MassFraction) > 0.4) throw new InvalidOperationException(
                "Mass fraction of iron " + data.MassFraction + " differs too much from its mole fraction " + data.MoleFraction + " .");
            }
          }
          // Both sums are checked against 1 with a tolerance of 1e-6, which allows for
          // floating-point rounding.
          if (Math.Abs(sumMassFractions - 1) > 0.000001)
            throw new InvalidOperationException("Sum of mass fractions " + sumMassFractions + " is different than 1.");
          if (Math.Abs(sumMoleFractions - 1) > 0.000001)
            throw new InvalidOperationException("Sum of mole fractions " + sumMoleFractions + " is different than 1.");
        }

        return _compositionData;
      }
    }

    public virtual void PrepareJMatInput(IVector materialParameters, string filePath)
    {
      // The file is created or truncated before the fractions are calculated, so it stays empty if
      // the calculation throws.
      using (TextWriter f = new StreamWriter(filePath))
      {
        lock (Lock)
        {
          // _compositionData has length of number of elements(with their non-zero fractions)
          // the first parameters serve for calculating correct fractions
          // this data set is then stored in _compositionData
          List<JMatProElemetData> dat = CalculateJMatInput(materialParameters);
          // The header uses explicit \r\n line endings, while WriteLine below uses the platform's
          // newline.
          f.Write("[MATERIAL]General Steel[BEGIN]\r\n[NAME] 0000\r\n[Compo At]");
          for (int i = 0; i < dat.Count; ++i)
          {
            JMatProElemetData data = dat[i];
            // Fractions are written as percentages and formatted with the writer's culture, which
            // may use a decimal comma.
            f.Write(" {0} {1}", data.Symbol, data.MoleFraction * 100);
          }
          f.WriteLine();
          // The mass line lists the same elements in the same order as the mole line.
          f.Write("[Compo Wt]");
          for (int i = 0; i < dat.Count; ++i)
          {
            JMatProElemetData data = dat[i];
            f.Write(" {0} {1}", data.Symbol, data.MassFraction * 100);
          }
          f.WriteLine();
          f.WriteLine("[MATERIAL]General Steel[END]");
        }
      }
    }

    #endregion // Material computation - statistics and protection

    public override string ToString()
    {
      StringBuilder s = new StringBuilder();
      s.AppendLine("JMatPro interface' file manager:");
      s.AppendLine("Base name: " + NameJMatProBase);
      s.AppendLine("Executable dir.: " + JMatInstallationPath);
      s.AppendLine("");
      s.AppendLine("User interaction: ");
      s.AppendLine("Record directory: " + UserInteractionRecordDir);
      s.AppendLine("Record extension: " + UserInteractionRecordExtension);
      s.AppendLine("Record name for starting JMatPro: " + UserInteractionRecordNameStartCalculation);
      s.AppendLine("  complete path: " + UserInteractionRecordPathStartCalculation);
      s.AppendLine("Record name for starting saving results: " + UserInteractionRecordNameSaveResults);
      s.AppendLine("  complete path: " + UserInteractionRecordPathSaveResults);
      return s.ToString();
    }
    protected string ReplacePathSeparator(string path)
    {
      if (path == null) return null;
      // Backslashes are turned into forward slashes so stored paths use one separator; null is
      // passed through unchanged.
      return path.Replace('\\', '/');
    }
    /// <summary>
    /// Copy all settings of FileManager into settings.
    /// This is to be used for saving settings to file.
    /// NOT for LOADING.
    /// </summary>
    /// <typeparam name="FmType"></typeparam>
    /// <param name="settings"></param>
    public virtual void CopyToSettingsPlain<FmType>(SimJMatProSettingsDto<FmType> settings)
      where FmType : SimJMatProFileManagerBase
    {

      settings.WorkingDirectory = ReplacePathSeparator(WorkingDirectory);
      settings.DataDefinitionJMatFilename = DataDefinitionJMatFilename;
      settings.DataDefinitionJMatFilePath = ReplacePathSeparator(DataDefinitionJMatFilePath);
      settings.DataDefinitionProcessFilename = DataDefinitionProcessFilename;
      settings.DataDefinitionProcessFilePath = ReplacePathSeparator(DataDefinitionProcessFilePath);
      settings.DataDefinitionJointFilename = DataDefinitionJointFilename;
      settings.DataDefinitionJointFilePath = ReplacePathSeparator(DataDefinitionJointFilePath);
      settings.WorkingMaterialParametersPath = ReplacePathSeparator(WorkingMaterialParametersPath);
      settings.RootDataDirectoryName = RootDataDirectoryName;
      settings.RootDataDirectoryPath = ReplacePathSeparator(RootDataDirectoryPath);
      settings.LogFileName = LogFileName;
      settings.LogFilePath = ReplacePathSeparator(LogFilePath);
      settings.MaterialDataDirectoryPath = ReplacePathSeparator(MaterialDataDirectoryPath);
      settings.MaterialParametersFilename = MaterialParametersFilename;
      // These derived paths are copied only when the material data directory is set; otherwise the
      // settings keep whatever values they already had.
      if (MaterialDataDirectoryPath != null) settings.MaterialParametersPath = ReplacePathSeparator(MaterialParametersPath);
      settings.MaterialCompositionFilename = MaterialCompositionFilename;
      if (MaterialDataDirectoryPath != null) settings.MaterialCompositionPath = ReplacePathSeparator(MaterialCompositionPath);
      settings.MaterialResultsFilename = MaterialResultsFilename;
      if (MaterialDataDirectoryPath != null) settings.MaterialResultsPath = ReplacePathSeparator(MaterialResultsPath);
      settings.NameJMatProBase = NameJMatProBase;
      settings.JMatInstallationPath = ReplacePathSeparator(JMatInstallationPath);
      settings.JMatExecutableFileName = ReplacePathSeparator(JMatExecutableFileName);
      settings.JMatExecutableFilePath = ReplacePathSeparator(JMatExecutableFilePath);
      settings.JMatDataPath = ReplacePathSeparator(JMatDataPath);
      settings.JMatCompositionFilename = ReplacePathSeparator(JMatCompositionFilename);
      settings.JMatCompositionFilePath = ReplacePathSeparator(JMatCompositionFilePath);
      settings.JMatResultsFilename = ReplacePathSeparator(JMatResultsFilename);
      settings.JMatResultsFilePath = ReplacePathSeparator(JMatResultsFilePath);
      settings.JMatResultsMinimalSize = JMatResultsMinimalSize;
      settings.JMatResultsGoodSize = JMatResultsGoodSize;
      settings.JMatCompletionDetectionFilename = ReplacePathSeparator(JMatCompletionDetectionFilename);
      settings.JMatCompletionDetectionFilePath = ReplacePathSeparator(JMatCompletionDetectionFilePath);
      settings.JMatCompletionDetectionSleepTimeSeconds = JMatCompletionDetectionSleepTimeSeconds;
      settings.JMatCompletionDetectionSize = JMatCompletionDetectionSize;
      settings.JMatBeforeSaveSleepTimeSeconds = JMatBeforeSaveSleepTimeSeconds;
      settings.JMatTimeoutWaitCalculationSeconds = JMatTimeoutWaitCalculationSeconds;
      settings.JMatTimeoutWaitResultsSavedSeconds = JMatTimeoutWaitResultsSavedSeconds;
      settings.JMatResultsSavedDetectionSize = JMatResultsSavedDetectionSize;
      settings.JMatBeforeResultsSavedSleepTimeSeconds = JMatBeforeResultsSavedSleepTimeSeconds;
      settings.UserInteractionCommand = UserInteractionCommand;
      settings.UserInteractionRecordDir = ReplacePathSeparator(UserInteractionRecordDir);
      settings.UserInteractionRecordExtension = UserInteractionRecordExtension;
      settings.UserInteractionRecordNameStartJMat = UserInteractionRecordNameStartJMat;
      // Unlike most other paths here, these record paths are copied without separator replacement.
      settings.UserInteractionRecordPathStartJMat = UserInteractionRecordPathStartJMat;
      settings.UserInteractionRecordNameCloseJMat = UserInteractionRecordNameCloseJMat;
      settings.UserInteractionRecordPathCloseJMat = UserInteractionRecordPathCloseJMat;
      settings.UserInteractionRecordNameRepairJMat = UserInteractionRecordNameRepairJMat;
      settings.UserInteractionRecordPathRepairJMat = UserInteractionRecordPathRepairJMat;
      settings.UserInteractionRecordNameStartCalculation = UserInteractionRecordNameStartCalculation;
      settings.UserInteractionRecordPathStartCalculation = ReplacePathSeparator(UserInteractionRecordPathStartCalculation);
      settings.UserInteractionRecordNameSaveResults = UserInteractionRecordNameSaveResults;
      settings.UserInteractionRecordPathSaveResults = ReplacePathSeparator(UserInteractionRecordPathSaveResults);
      settings.UserInteractionRecordNameChangeTemperatureUnit = UserInteractionRecordNameChangeTemperatureUnit;
      settings.UserInteractionRecordPathChangeTemperatureUnit = ReplacePathSeparator(UserInteractionRecordPathChangeTemperatureUnit);
      settings.UserInteractionRecordNameChangeFractionUnit = UserInteractionRecordNameChangeFractionUnit;
      settings.UserInteractionRecordPathChangeFractionUnit = ReplacePathSeparator(UserInteractionRecordPathChangeFractionUnit);

    }
  }
}
