namespace LORROTEC.Num
{
  using System;

  using LORROTEC.Lib;

  /// <include file='IncludeComments.xml' path='comments/comment[@id="LORROTEC.Num.JmbSimulator.SimulationInfo"]/*' />
  public abstract partial class SimJMatProFileManagerBase : ILockable
  {
    #region Copy information from settings DTO object

    /// <summary>Copy common (non-implementatio-specific) members from settings DTO object to file manager object.</summary>
    /// <param name="settings">Settins DTO object to copy from.</param>
    public virtual void CopyFromSettingsPlain<FmType>(SimJMatProSettingsDto<FmType> settings)
      where FmType : SimJMatProFileManagerBase
    {
      // Data location members
      if (settings.WorkingDirectory_RestoreFromSettings && settings.WorkingDirectory != null)
        WorkingDirectory = settings.WorkingDirectory;
      // ...definition file
      if (settings.DataDefinitionJMatFilename != null)
        DataDefinitionJMatFilename = settings.DataDefinitionJMatFilename;
      // String members follow one rule: null in the settings leaves the current value unchanged,
      // while an empty string is copied and overwrites it.
      if (settings.DataDefinitionJMatFilePath != null)
        DataDefinitionJMatFilePath = settings.DataDefinitionJMatFilePath;
      // ...definition file: process order
      if (settings.DataDefinitionProcessFilename != null)
        DataDefinitionProcessFilename = settings.DataDefinitionProcessFilename;
      if (settings.DataDefinitionProcessFilePath != null)
        DataDefinitionProcessFilePath = settings.DataDefinitionProcessFilePath;
      // ...definition file: joint
      if (settings.DataDefinitionJointFilename != null)
        DataDefinitionJointFilename = settings.DataDefinitionJointFilename;
      if (settings.DataDefinitionJointFilePath != null)
        DataDefinitionJointFilePath = settings.DataDefinitionJointFilePath;
      // ...the material parameters paths are derived from the directories and file names (their setters
      // refuse other values), so they are not restored
      // Members related to locations of files's repositories
      if (settings.RootDataDirectoryName != null)
        RootDataDirectoryName = settings.RootDataDirectoryName;
      if (settings.RootDataDirectoryPath != null)
        RootDataDirectoryPath = settings.RootDataDirectoryPath;
      // Members pertaining to logging
      if (settings.LogFileName != null)
        LogFileName = settings.LogFileName;
      if (settings.LogFilePath != null)
        LogFilePath = settings.LogFilePath;
      // Members concern input material parameters
      if (settings.MaterialDataDirectoryPath != null)
        MaterialDataDirectoryPath = settings.MaterialDataDirectoryPath;
      if (settings.MaterialParametersFilename != null)
        MaterialParametersFilename = settings.MaterialParametersFilename;
      if (settings.MaterialCompositionFilename != null)
        MaterialCompositionFilename = settings.MaterialCompositionFilename;
      if (settings.MaterialResultsFilename != null)
        MaterialResultsFilename = settings.MaterialResultsFilename;
      // Information for starting JMatPro
      if (settings.NameJMatProBase != null)
        NameJMatProBase = settings.NameJMatProBase;
      if (settings.JMatInstallationPath != null)
        JMatInstallationPath = settings.JMatInstallationPath;
      if (settings.JMatExecutableFileName != null)
        JMatExecutableFileName = settings.JMatExecutableFileName;
      if (settings.JMatExecutableFilePath != null)
        JMatExecutableFilePath = settings.JMatExecutableFilePath;
      if (settings.JMatDataPath != null)
        JMatDataPath = settings.JMatDataPath;
      // Information about results of calculation: results
      if (settings.JMatCompositionFilename != null)
        JMatCompositionFilename = settings.JMatCompositionFilename;
      if (settings.JMatCompositionFilePath != null)
        JMatCompositionFilePath = settings.JMatCompositionFilePath;
      if (settings.JMatResultsFilename != null)
        JMatResultsFilename = settings.JMatResultsFilename;
      if (settings.JMatResultsFilePath != null)
        JMatResultsFilePath = settings.JMatResultsFilePath;
      // Numeric members are copied only when positive, so zero or negative values in the settings
      // keep the current value; there is no way to reset them to zero from settings.
      if (settings.JMatResultsMinimalSize > 0)
        JMatResultsMinimalSize = settings.JMatResultsMinimalSize;
      if (settings.JMatResultsGoodSize > 0)
        JMatResultsGoodSize = settings.JMatResultsGoodSize;
      // Members for detection of calculation completion (not other stages!)
      if (settings.JMatCompletionDetectionFilename != null)
        JMatCompletionDetectionFilename = settings.JMatCompletionDetectionFilename;
      if (settings.JMatCompletionDetectionFilePath != null)
        JMatCompletionDetectionFilePath = settings.JMatCompletionDetectionFilePath;
      if (settings.JMatCompletionDetectionSleepTimeSeconds > 0.0)
        JMatCompletionDetectionSleepTimeSeconds = settings.JMatCompletionDetectionSleepTimeSeconds;
      if (settings.JMatCompletionDetectionSize > 0)
        JMatCompletionDetectionSize = settings.JMatCompletionDetectionSize;
      // Timing details
      if (settings.JMatBeforeSaveSleepTimeSeconds > 0.0)
        JMatBeforeSaveSleepTimeSeconds = settings.JMatBeforeSaveSleepTimeSeconds;
      if (settings.JMatTimeoutWaitCalculationSeconds > 0.0)
        JMatTimeoutWaitCalculationSeconds = settings.JMatTimeoutWaitCalculationSeconds;
      if (settings.JMatTimeoutWaitResultsSavedSeconds > 0.0)
        JMatTimeoutWaitResultsSavedSeconds = settings.JMatTimeoutWaitResultsSavedSeconds;
      if (settings.JMatResultsSavedDetectionSize > 0)
        JMatResultsSavedDetectionSize = settings.JMatResultsSavedDetectionSize;
      if (settings.JMatBeforeResultsSavedSleepTimeSeconds > 0.0)
        JMatBeforeResultsSavedSleepTimeSeconds = settings.JMatBeforeResultsSavedSleepTimeSeconds;
      // Members concerning user interaction
      if (settings.UserInteractionCommand != null)
        UserInteractionCommand = settings.UserInteractionCommand;
      if (settings.UserInteractionRecordDir != null)
        UserInteractionRecordDir = settings.UserInteractionRecordDir;
      if (settings.UserInteractionRecordExtension != null)
        UserInteractionRecordExtension = settings.UserInteractionRecordExtension;
      if (settings.UserInteractionRecordNameStartJMat != null)
        UserInteractionRecordNameStartJMat = settings.UserInteractionRecordNameStartJMat;
      if (settings.UserInteractionRecordPathStartJMat != null)
        UserInteractionRecordPathStartJMat = settings.UserInteractionRecordPathStartJMat;
      if (settings.UserInteractionRecordNameCloseJMat != null)
        UserInteractionRecordNameCloseJMat = settings.UserInteractionRecordNameCloseJMat;
      if (settings.UserInteractionRecordPathCloseJMat != null)
        UserInteractionRecordPathCloseJMat = settings.UserInteractionRecordPathCloseJMat;
      if (settings.UserInteractionRecordNameRepairJMat != null)
        UserInteractionRecordNameRepairJMat = settings.UserInteractionRecordNameRepairJMat;
      if (settings.UserInteractionRecordPathRepairJMat != null)
        UserInteractionRecordPathRepairJMat = settings.UserInteractionRecordPathRepairJMat;
      if (settings.UserInteractionRecordNameStartCalculation != null)
        UserInteractionRecordNameStartCalculation = settings.UserInteractionRecordNameStartCalculation;
      if (settings.UserInteractionRecordPathStartCalculation != null)
        UserInteractionRecordPathStartCalculation = settings.UserInteractionRecordPathStartCalculation;
      if (settings.UserInteractionRecordNameSaveResults != null)
        UserInteractionRecordNameSaveResults = settings.UserInteractionRecordNameSaveResults;
      if (settings.UserInteractionRecordPathSaveResults != null)
        UserInteractionRecordPathSaveResults = settings.UserInteractionRecordPathSaveResults;
      if (settings.UserInteractionRecordNameChangeTemperatureUnit != null)
        UserInteractionRecordNameChangeTemperatureUnit = settings.UserInteractionRecordNameChangeTemperatureUnit;
      if (settings.UserInteractionRecordPathChangeTemperatureUnit != null)
        UserInteractionRecordPathChangeTemperatureUnit = settings.UserInteractionRecordPathChangeTemperatureUnit;
      if (settings.UserInteractionRecordNameChangeFractionUnit != null)
        UserInteractionRecordNameChangeFractionUnit = settings.UserInteractionRecordNameChangeFractionUnit;
      if (settings.UserInteractionRecordPathChangeFractionUnit != null)
        UserInteractionRecordPathChangeFractionUnit = settings.UserInteractionRecordPathChangeFractionUnit;
    }//CopyFromSettingsPlain()

    #endregion //Copy information from settings DTO object

    #region Randomness

    /// <summary>Random number generator which should be used by instances of the class.</summary>
    /// <remarks>
    ///   <para>All instances of this class should utilize this common RNG unless it is null. Otherwise a new generator or a
    ///     new seed, which ensures thread safety, should be created.</para>
    ///   <para>Instances should make sure that the generator is thread safe, in case they are accessed from multiple
    ///     threads.</para>
    /// </remarks>
    public virtual IRandomGenerator Random
    {
      get
      {
        lock (Lock)
        {
          // The generator is created lazily on the first read under Lock, so every caller gets the
          // same instance until the setter replaces it.
          if (_randGen == null)
            _randGen = RandomGenerator.CreateThreadSafe();
          return _randGen;
        }//lock
      }//get
      protected set
      {
        lock (Lock)
        {
          // Assigning null makes the next read create a new thread-safe generator.
          _randGen = value;
        }//lock
      }//set
    }//property Random

    #endregion //Randomness

    #region Saving and loading settings


    /// <summary>Saves current settings to the specified JSON-format file, overwriting any existibg content before
    /// writing.</summary>
    public void SaveSettings(string filePath, bool append)
    {
      // Settings are first copied into a fresh DTO, so the serialized content reflects the current
      // state of this object at the moment of the call.
      var settings = new SimJmatProSettingsDto();  settings.CopyFrom(this);
      SaveSettings(settings, filePath, append);
    }//SaveSettings()

    /// <summary>Saves content into a JSON-format file.</summary>
    /// <param name="filePath">Path to the file into which to save the settings.</param>
    public static void SaveSettings(SimJmatProSettingsDto settings, string filePath)
      { SaveSettings(settings, filePath, append: false); }  //SaveSettings()

    
    /// <summary>Loads settings from the specified JSON-format file.</summary>
    /// <param name="filePath">Path to the JSON-format file with settings.</param>
    public void LoadSettings(string filePath)
    {
      // Load settings
      var settings = new SimJmatProSettingsDto();
      // The included path is first tried as a bare file name beside this settings file, and only
      // then as given; a missing file at both places throws InvalidDataException.
      LoadSettings(filePath, ref settings);
      // Loas settings from the file included into the file with given settings
      if (!string.IsNullOrEmpty(settings.IncludedSettingsPath))
      {
        // Prepare path to the included file
        string containingDir=System.IO.Path.GetDirectoryName(filePath);
        // A file name with no directory part gives an empty containing directory, so the current
        // directory is used instead of combining with an empty string.
        if (string.IsNullOrEmpty(containingDir))
          containingDir = "."+System.IO.Path.DirectorySeparatorChar;
        string incFile = System.IO.Path.Combine(containingDir, System.IO.Path.GetFileName(settings.IncludedSettingsPath));
        // Check if the file including settings exists
        if (System.IO.File.Exists(incFile))
        {
          // File exists in the directory with the current settings file, load settings from there
          LoadSettings(incFile);
        }//if
        else  // incFile doesn't not exist
        {
          // The fallback uses the included path exactly as written, so a relative path here
          // resolves against the process working directory, not the settings file's directory.
          if (System.IO.File.Exists(settings.IncludedSettingsPath))
            LoadSettings(settings.IncludedSettingsPath);
          else  // If there is no file at the specified location
            throw new System.IO.InvalidDataException("Included settings file does not exist. " +
              Environment.NewLine + "  File path: " + settings.IncludedSettingsPath);
        }//if..else
      }//if
      // Copy data from the settings object to this object (of file manager class)
      SimJMatProFileManagerBase fileManager = this;
      // Included settings are loaded into this object before this copy, so values from the
      // top-level file are applied last and override those from the included file.
      settings.CopyTo(ref fileManager);
    }//LoadSettings()

    /// <summary>Loads settings from the specified JSON-format file into the specified settings object.</summary>
    /// <param name="filePath">Path to the JSON-format file with settings.</param>
    /// <param name="settings">Variable into which the loaded settings are stored.</param>
    public static void LoadSettings(string filePath, ref SimJmatProSettingsDto settings)
    {
      ISerializer jSer = new SerializerJson();
      // Assigns a new deserialized object to the caller's variable, so any object the caller
      // passed in is replaced rather than filled.
      settings = jSer.DeserializeFile<SimJmatProSettingsDto>(filePath);
    }//LoadSettings()

    #endregion //Saving and loading settings

    #region Chemical elements data

    /// <summary>All known chemical elements.</summary>
    protected System.Collections.Generic.List<JMatProElemetData> Elements
    {
      get
      {
        // Double-checked initialization: the unlocked test avoids taking the lock on every read,
        // and the second test inside the lock stops two threads from both initializing.
        if(_elementData == null)  // If elements haven't been initialized
          lock(Lock) {  // Ensure thread safety
            if(_elementData == null) {
              // InitElements sets _elementData only to a filled list, so no reader outside the
              // lock sees it empty; it also fills the composition symbols if they are null.
              InitElements();
            }
          }//lock

        return _elementData;
      }//get
      // The setter takes no lock, unlike the setter of CompositionElementSymbols.
      set { _elementData = value; }
    }//property Elements

    /// <summary>Searches the specified element within the specified collection of data about elements.</summary>
    public static JMatProElemetData FindElementData(System.Collections.Generic.List<JMatProElemetData> elements,
      string elementSymbol)
    {
      // Null entries in the list are skipped; symbol comparison is ordinal and case-sensitive, so
      // "fe" does not match "Fe". Returns null when no element matches.
      foreach (JMatProElemetData elementData in elements)
      {
        if (elementData!=null && elementData.Symbol == elementSymbol)
          return elementData;
      }//foreach

      return null;
    }//FindElementData()

    /// <summary>Searches a copy of data about the specified element.</summary>
    public JMatProElemetData GetElementData(string elementSymbol)
    {
      JMatProElemetData element = null;
      // Returns a copy made by Getcopy, so callers cannot alter the shared element table. Unlike
      // FindElementData, null entries are not skipped here.
      foreach (JMatProElemetData elementData in Elements)
        if (elementData.Symbol == elementSymbol)
          return elementData.Getcopy();
      // Reached only when no symbol matched, because a match returns inside the loop; an unknown
      // symbol therefore always throws ArgumentException.
      if (element == null)
        throw new ArgumentException("There is no data about chemical element with symbol " + elementSymbol+".");
      return null;
    }//GetElementData()

    /// <summary>Mass of the element as a weight of one its mole.</summary>
    /// <param name="elementSymbol">Chemical symbol (name) of the element.</param>
    public double GetElementAtomicMass(string elementSymbol)
    {
      double atomicMass = GetElementData(elementSymbol).AtomicWeight;
      // Atomic masses below 0.5 are rejected as invalid; every built-in entry is at least 10.81
      // (boron), so this only fires for data supplied through the Elements setter.
      if (atomicMass < 0.5)
        throw new InvalidOperationException("Invalid atomic mass data (less than 0.5) for the element " +
          elementSymbol + ".");
      return atomicMass;
    }//GetElementAtomicMass()

    /// <summary>Full name (or something descriptive) of the specified chemical element.</summary>
    /// <param name="elementSymbol">One- or two-character symbol of a chemical element..</param>
    public string GetElementName(string elementSymbol)
    {
      string name = GetElementData(elementSymbol).Name;
      // A missing name falls back to the symbol itself, so callers always get a non-empty label
      // for a known element.
      if (String.IsNullOrEmpty(name))
        name = elementSymbol;
      return name;
    }//GetElementName()

    /// <summary>Adds elements to a list of elements.</summary>
    /// <param name="l">The list to which to add elements.</param>
    /// <param name="elements">Elements to be added.</param>
    protected void AddElements<ElType>(System.Collections.Generic.List<ElType> l, params ElType[] elements)
    {
      if (l == null)
        throw new System.ArgumentException("List on which elements should be added is not specified (null reference).");
      // A null params array adds nothing; null individual items are still added.
      if (elements!=null)
        for (int which = 0; which < elements.Length; ++which)
          l.Add(elements[which]);
    }//AddElements()

    #region Chemical elements which are relevant in our case (are included into compositon of alloys)

    /// <summary>All chemical elements which differenciate compositions of samles from each other.</summary>
    /// <remarks>Fractions of all other elements are identical for every sample!</remarks>
    protected string[] CompositionElementSymbols
    {
      get
      {
        if (_compositionElementSymbols == null)  // If element haven't been initialized
          lock (Lock)  // Ensure thread safety
          {  if (_compositionElementSymbols == null)  InitElements();  }  // Initialize all values

        return _compositionElementSymbols;
      }//get
      set
      {
        lock (Lock)
          _compositionElementSymbols = value;
      }//set
    }//property CompositionElementSymbols


    /// <summary>Symbol of the "which"-th chemical element forming aloys partitioned into fractions.</summary>
    public string GetCompositionElementSymbol(int which)
    {
      var symbols = this.CompositionElementSymbols;
      // Valid indices run from 0 to GetNumCompositionElements() - 1; with the built-in list of 20
      // symbols, index 0 gives "Fe" and index 19 gives "S".
      if (which < 0)
        throw new System.ArgumentException("Index of element symbol in chemical composition is less than 0.");
      if (which >= symbols.Length)
        throw new System.ArgumentException(
          "Index of element symbol in chemical composition is out of range.");
      return symbols[which];
    }//GetCompositionElementSymbol()

    /// <summary>One- or two-character chemical symbol of iron as in the program's element input form.</summary>
    /// <remarks>Iron is usually the first element given in the list of element symbols.</remarks>
    public virtual string SymbolIron { get { return "Fe"; } }


    /// <summary>Flag that the set of prrecompiled data about chemical elements is initialized.</summary>
    /// <remarks>Set to <c>true</c> by InitElements() method.</remarks>
    protected static bool _elementsInitialized = false;

    #endregion //Chemical elements which are relevant in our case (are included into composition of alloys)

    #endregion //Chemical elements data


    /// <summary>Information about a bundle of simulations and the material directories that belong to it.</summary>
    /// <remarks>Intentionally inner class.</remarks>
    public class SimulationInfoBase
    {
      /// <summary>Reference to JMatPro file manager which created this instance to supply itself with some data.</summary>
      /// <remarks>Private value enforces that only proper initialization constructor may set the instance to an object.</remarks>
      private readonly SimJMatProFileManagerBase _jMatFm;

      /// <include file='IncludeComments.xml' path='comments/comment[@id="LORROTEC.Num.JmbSimulator.SimulationInfo._simulationBundleName"]/*' />
      /// <remarks>Set by the property setter.</remarks>
      protected string _simulationBundleName;

      /// <include file='IncludeComments.xml' path='comments/comment[@id="LORROTEC.Num.JmbSimulator.SimulationInfo._numSimulationsPerMaterial"]/*' />
      /// <remarks>Set by the property setter.</remarks>
      protected int _numSimulationsPerMaterial = 1;

      protected System.Collections.Generic.List<SimJMatProFileManagerBase.MaterialDirectoryInfoBase> _materialDirectories =
        new System.Collections.Generic.List<SimJMatProFileManagerBase.MaterialDirectoryInfoBase>();

      private SimulationInfoBase() { }//ctor()

      /// <summary>Initialization constructor prohibinting atribitrary creation of object instances.</summary>
      private SimulationInfoBase(SimJMatProFileManagerBase jmatFmArg)
      {
        if (jmatFmArg == null)
          throw new ArgumentException("JMatPro file manager is not specified (null reference).");
        _jMatFm = jmatFmArg;
      }//ctor()

      /// <include file='IncludeComments.xml' path='comments/comment[@id="LORROTEC.Num.JmbSimulator.SimulationInfo.ctor(name, nSIM)"]/*' />
      public SimulationInfoBase(SimJMatProFileManagerBase jmatFmArg, string argSimulationBundleName)
        : this(jmatFmArg)
      {
        if (string.IsNullOrEmpty(argSimulationBundleName))
          throw new ArgumentException("Simulation bundle name is not specified (null or empty string).");
        _simulationBundleName = argSimulationBundleName;
      }//ctor()

      /// <include file='IncludeComments.xml' path='comments/comment[@id="LORROTEC.Num.JmbSimulator.SimulationInfo.ctor(name, nSIM, nCPM)"]/*' />
      public SimulationInfoBase(SimJMatProFileManagerBase jmatFmArg, string argSimulationBundleName,
        int numSimulationsPerMaterial) : this(jmatFmArg, argSimulationBundleName)
      {
        _numSimulationsPerMaterial = numSimulationsPerMaterial;
      }//ctor()

      /// <summary>Reference to JMatPro file manager which created this instance to supply itself with some data.</summary>
      public SimJMatProFileManagerBase JMatFm { get { return _jMatFm; } }

      /// <summary>Name of the directory into which material data calculation directories for the bundle should be saved.
      /// </summary>
      public virtual string SimulationBundleName
      {
        get { return _simulationBundleName; }
        protected set
        {
          // The name can be set only while the current value is null, or be reset to null;
          // replacing one non-null name with another throws.
          if ((_simulationBundleName == null || value == null) == false)
            throw new ArgumentException("Name of the simulation bundle can not be modified!");
          _simulationBundleName = value;
        }//setter
      }//property SimulationBundleName

      /// <summary>Number of simulations, i.e., directories with calculation results, for each material.</summary>
      public virtual int NumSimulationsPerMaterial
      {
        get { return _numSimulationsPerMaterial; }
        set
        {
          if (value <= 0) throw new ArgumentException(
            "Number of simulations per each material can not be less than 1.");
          // A value greater than 1 is fixed once set. Moving between 1 and another value is
          // allowed, but changing from 3 to 4, for example, throws.
          if (_numSimulationsPerMaterial > 1 && value > 1 && value != _numSimulationsPerMaterial)
            throw new ArgumentException(
              "Number of simulations per material can not be changed if greater than 1.");
          _numSimulationsPerMaterial = value;
        }//setter
      }//property NumSimulationsPerMaterial

      public System.Collections.Generic.List<SimJMatProFileManagerBase.MaterialDirectoryInfoBase> MaterialDirectories
      { get { return _materialDirectories; } }

      /// <summary>Creates information object about a specified material calculation directory.</summary>
      public SimJMatProFileManagerBase.MaterialDirectoryInfoBase CreateMaterialdirectoryInfo(
        string approximateDirectoryPath)
      {
        return CreateMaterialdirectoryInfo(
          new System.IO.DirectoryInfo(JMatFm.GetMaterialDirectoryPath(approximateDirectoryPath)));
      }//CreateMaterialdirectoryInfo()

      /// <summary>Creates information object about a specified material calculation directory.</summary>
      public virtual SimJMatProFileManagerBase.MaterialDirectoryInfoBase CreateMaterialdirectoryInfo(
        System.IO.DirectoryInfo dirInfo)
      {
        return new SimJMatProFileManagerBase.MaterialDirectoryInfoBase(JMatFm, dirInfo);
      }//CreateMaterialdirectoryInfo()

      /// <summary>Updates an internal pool of material directories.</summary>
      public virtual void UpdateMaterialDirectories()
      {
        var matDirs = MaterialDirectories;
        // The pool is cleared before the scan, so directories that no longer qualify disappear
        // from the list.
        matDirs.Clear();

        // Find directories where calculations have probably completed
        System.Collections.Generic.List<System.IO.DirectoryInfo> calcDirs =
          null;  JMatFm.GetMaterialDirectoriesWhereMaterialCalculated(ref calcDirs);
        // The call is expected to fill calcDirs; if it leaves calcDirs null, Count throws
        // NullReferenceException.
        for (int which = 0; which < calcDirs.Count; ++which)
        {
          matDirs.Add(CreateMaterialdirectoryInfo(calcDirs[which]));
        }//for material directory
      }//UpdateMaterialDirectories()
    }//class SimulationInfoBase

    public class MaterialDirectoryInfoBase
    {
      #region Fields, ctors and access members

      /// <summary>Reference to JMatPro file manager which created this instance to supply itself with some data.</summary>
      /// <remarks>Private value enforces that only proper initialization constructor may set the instance to an object.</remarks>
      private readonly SimJMatProFileManagerBase _jMatFm;

      /// <summary>Directory info of the directory with simulation (calculation) results.</summary>
      private readonly System.IO.DirectoryInfo _materialDirectoryInfo;

      /// <summary>Name of the directory with simulation (calculation) results.</summary>
      private string _materialDirectoryName;

      /// <summary>Full path to the directory with simulation (calculation) results.</summary>
      private string _materialDirectoryPath;

      private MaterialDirectoryInfoBase() {}//ctor()

      /// <summary>Initialization constructor prohibinting atribitrary creation of object instances.</summary>
      private MaterialDirectoryInfoBase(SimJMatProFileManagerBase jmatFmArg)
      {
        if (jmatFmArg == null)
          throw new ArgumentException("JMatPro file manager is not specified (null reference).");
        _jMatFm = jmatFmArg;
      }//ctor()

      /// <summary>Directory analyzing constructor.</summary>
      /// <param name="dirApproximatePath">Possibly approximate path fragment to the directory with simulation results.
      /// </param>
      public MaterialDirectoryInfoBase(SimJMatProFileManagerBase jmatFmArg, string dirApproximatePath) : this(jmatFmArg)
      {
        if (string.IsNullOrEmpty(dirApproximatePath))
          throw new ArgumentException("Material directory's approximate path not specified (null or empty string).");

        // The approximate path is resolved once here to check that the directory exists, and
        // resolved again after GetFullPath to build the stored DirectoryInfo.
        var fullPath = jmatFmArg.GetMaterialDirectoryPath(dirApproximatePath);
        if (string.IsNullOrEmpty(fullPath))
          throw new ArgumentException("Invalid approximate material directory path: " + Environment.NewLine +
            "  " + dirApproximatePath);

        // An existing directory is required at construction, so a MaterialDirectoryInfoBase built
        // from a path always refers to a directory that existed at that moment.
        if (!System.IO.Directory.Exists(fullPath))
          throw new ArgumentException("Material directory does not exist. " + Environment.NewLine + "  approximate path: "+
            dirApproximatePath + Environment.NewLine + "  calculated full path: "+ fullPath);

        fullPath = System.IO.Path.GetFullPath(fullPath);
        _materialDirectoryInfo = new System.IO.DirectoryInfo(jmatFmArg.GetMaterialDirectoryPath(fullPath));
      }//ctor()

      public MaterialDirectoryInfoBase(SimJMatProFileManagerBase jmatFmArg, System.IO.DirectoryInfo materialDirectory)
        : this(jmatFmArg)
      {
        if (materialDirectory == null)
          throw new ArgumentException("Material directory info not specified (null object).");
        // Unlike the path constructor, this one does not check that the directory exists.
        _materialDirectoryInfo = materialDirectory;
      }//ctor()

      /// <summary>Reference to JMatPro file manager which created this instance to supply itself with some data.</summary>
      public SimJMatProFileManagerBase JMatFm { get { return _jMatFm; } }

      /// <summary>Directory info of the directory with results of one calculation.</summary>
      public System.IO.DirectoryInfo DirInfo { get { return _materialDirectoryInfo; } }

      /// <summary>Only name of the directory with results of one calculation.</summary>
      public string DirName
      {
        get
        {
          // Name and full path are cached on first read; later renames of the directory are not
          // reflected.
          if (_materialDirectoryName == null)
            _materialDirectoryName = DirInfo.Name;
          return _materialDirectoryName;
        }//get
      }//property DirName

      /// <summary>Path to the directory with         results of one calculation.</summary>
      public string DirPath
      {
        get
        {
          if (_materialDirectoryPath == null)
            _materialDirectoryPath = DirInfo.FullName;
          return _materialDirectoryPath;
        }//get
      }//property DirPath

      #endregion //Fields, ctors and access members
    }//class MaterialDirectoryInfoBase


    /// <summary>Basic information about materials simulation results obtained from external program JMatPro.</summary>
    /// <remarks>Intentionally inner class.</remarks>
    public partial class JMatResultInfo
    {
      #region Fields, properties, ctors

      /// <summary>File info to the file with simulation (calculation) results.</summary>
      protected System.IO.FileInfo _resultFileInfo;

      /// <summary>Parsed simulation results.</summary>
      protected string[][] _csvTable;

      /// <summary>Description of errors in loaded file, which maybe the result of file corruption.</summary>
      /// <remarks>
      ///   <para>The value is inherently loaded with the JMatPro results table.</para>
      ///   <para>Set by property DataErrorDescriptions.</para>
      /// </remarks>
      protected string _dataErrors;

      /// <summary>Temperature unit used in JMatPro results table.</summary>
      protected string _temperatureUnit;

      /// <summary>Concentration unit used in JMatPro results table.</summary>
      /// <remarks>JMatPro seems to use weight percent all the time, event if MultiMat is set to '3'.</remarks>
      protected string _fractionUnit;

      /// <summary>Highest temperature for which the results contain data.</summary>
      /// <remarks>Set when the results table is loaded.</remarks>
      protected double _highestTemperature;

      /// <summary>Lowest temperature for which the results contain data.</summary>
      /// <remarks>Set when the results table is loaded.</remarks>
      protected double _lowestTemperature;

      /// <summary>Number of rows in data </summary>
      /// <remarks>Values for the fraction property can be obtained as
      /// <c>NumRowsContainingData = DataNumRows - RowsBeforeData - RowsAfterData</c>.</remarks>
      protected int _numRowsContainingData = -1;

      /// <summary>Number of columns in the whole CSV results table.</summary>
      protected int _numColumns = -1;

      /// <summary>Number of columns in the last row of the CSV results table.</summary>
      protected int _numColumnsInLastRow = -1;

      #endregion //Fields, properties, ctors

      #region Chema of the results table recorded by JMatPro

      private JMatResultInfo() {}  //ctor()


      /// <summary>Initialization constructor prohibinting atribitrary creation of object instances.</summary>
      public JMatResultInfo(string jMatResultFilePath)
      {
        if (string.IsNullOrEmpty(jMatResultFilePath))
          throw new ArgumentException("Path to the JMatPro result file not specified (null or empty string).");
        ResultFileInfo = new System.IO.FileInfo(jMatResultFilePath);
      }//ctor()

      /// <summary>Separator used in the JMatPro results table.</summary>
      public virtual string CsvSeparator { get { return "\t"; } }

      /// <summary>Index of the first column containing data in the JMatPro results table.</summary>
      public virtual int TemperatureColumn { get { return 0; } }

      /// <summary>Index of the second column containing data in the JMatPro results table.</summary>
      public virtual int LiquidPhaseColumn { get { return 1; } }

      /// <summary>Index of the third column containing data in the JMatPro results table.</summary>
      public virtual int AustenitePhaseColumn { get { return 2; } }

      /// <summary>Symbol of temperature unit measured in Kelvins.</summary>
      public virtual string TemperatureUnitKelvin { get { return "K"; } }

      /// <summary>Symbol of temperature unit measured in Celsius scale.</summary>
      public virtual string TemperatureUnitCelsius { get { return "C"; } }

      /// <summary>Symbol of temperature unit measured in Fahrenheit scale.</summary>
      public virtual string TemperatureUnitFahrenheit { get { return "F"; } }

      /// <summary>Temperature unit which should be used in JMatPro results.</summary>
      public virtual string CorrectTemperatureUnit { get { return TemperatureUnitCelsius; } }

      /// <summary>Symbol of concentration unit given in weight percents.</summary>
      public virtual string FractionUnitWeightPercent { get { return "wt%"; } }

      /// <summary>Symbol of concentration unit given in atomic percents.</summary>
      public virtual string FractionUnitAtomicPercent { get { return "at%"; } }

      /// <summary>Concentration unit which should be used in JMatPro results.</summary>
      public virtual string CorrectFractionUnit { get { return FractionUnitWeightPercent; } }

      /// <summary>Maximal temperature which should be used in JMatPro results.</summary>
      public virtual double CorrectHighestTemperature { get{ return 1600.0; } }

      /// <summary>Minimal temperature which should be used in JMatPro results.</summary>
      public virtual double CorrectLowestTemperature { get{ return 25.0; } }

      #endregion //Chema of the results table recorded by JMatPro

      #region Info about input data

      /// <summary>File info to the file with simulation (calculation) results.</summary>
      public System.IO.FileInfo ResultFileInfo { get { return _resultFileInfo; } private set { _resultFileInfo = value; } }

      /// <summary>Path to the file with simulation (calculation) results.</summary>
      public string ResultFilePath { get { return ResultFileInfo.FullName; } }

      /// <summary>Simulation results.</summary>
      public virtual string[][] CsvTable
      {
        get
        {
          if (_csvTable == null)
          {
            // The table is read from disk on first access and then cached; changes to the file
            // after that are not seen unless _csvTable is reset to null.
            _csvTable = UtilCsv.LoadCsv(ResultFilePath, CsvSeparator);
          }//class initialization
          return _csvTable;
        }//get
      }//property CsvTable

      /// <summary>Checks whether the specified element of the simulation results is in under bounds.</summary>
      public virtual bool ElementExists(int row, int column)
      {
        bool ret = false;
        // Every index is checked, including negative values, missing rows and short or null rows,
        // so jagged tables can be queried without exceptions.
        if (row >= 0 && column >= 0 && CsvTable != null)  // If we asked about existent element
          if (CsvTable.Length > row)  // if the row is not out of bounds
          { var rowdata = CsvTable[row];  // # data in the row
            // Rows may have different lengths; for example, a final row with 2 cells makes column
            // 2 missing in that row only.
            if (rowdata != null && rowdata.Length > column)  // if the column is not out of bounds
            {
              ret = true;
            }//if data is not out of bounds and not null
          }//if row is not out of bounds
        return ret;
      }//ElementExists()

      /// <summary>Returns an element form the simulation results.</summary>
      /// <returns>Value of the search element; Null if error occured.</returns>
      public virtual string GetElement(int row, int column) { return GetElement(row, column, false); }

      /// <summary>Returns an element form the simulation results.</summary>
      /// <param name="row">0-based index of the row which contains the element.</param>
      /// <param name="column">0-based index of the column which contains the element.</param>
      /// <param name="throwExceptions">Instructions how do deal with errors encountered in the process of searching:
      /// throw exceptions (true) or ignore silently (false).</param>
      /// <returns>Value of the search element; Null if element s inaccessible, and exceptions are not thrown.</returns>
      public virtual string GetElement(int row, int column, bool throwExceptions)
      {
        if (ElementExists(row, column))
          return CsvTable[row][column];

        if (throwExceptions)
          throw new IndexOutOfRangeException("There is no element at row " + row + ", column " + column + ".");
        return null;
      }//GetElement()

      /// <summary>Returns an element form the simulation results as a floating-point number.</summary>
      /// <param name="row">0-based index of the row which contains the element.</param>
      /// <param name="column">0-based index of the column which contains the element.</param>
      /// <param name="defaultValue">The value with which to fill the return variable if the data is not accessible or
      /// cannot be converted to a floating point number.</param>
      public virtual double GetDoubleElement(int row, int column, double defaultValue)
      { bool isProperlyDefined;  return GetDoubleElement(row, column, defaultValue, false, out isProperlyDefined); }

      /// <summary>Returns an element form the simulation results as a floating-point number.</summary>
      /// <param name="row">0-based index of the row which contains the element.</param>
      /// <param name="column">0-based index of the column which contains the element.</param>
      public virtual double GetDoubleElement(int row, int column)
      {
        // Variables
        bool isProperlyDefined;
        // Retrieval of the value
        return GetDoubleElement(row, column, double.MinValue, throwExceptions: true, isProperlyDefined: out isProperlyDefined);
      }//GetDoubleElement()

      /// <summary>Returns an element form the simulation results as a floating-point number.</summary>
      /// <param name="row">0-based index of the row which contains the element.</param>
      /// <param name="column">0-based index of the column which contains the element.</param>
      /// <param name="defaultValue">The value with which to fill the return variable if the data is not accessible or
      /// cannot be converted to a floating point number.</param>
      /// <param name="throwExceptions">Instructions how do deal with errors encountered in the process of searching:
      /// throw exceptions (true) or ignore silently (false), also for missing or corrupt data.</param>
      /// <param name="isProperlyDefined">Flag that the function succeeded in obtaining the value explicitly specified in the data file.</param>
      public virtual double GetDoubleElement(int row, int column, double defaultValue, bool throwExceptions,
        out bool isProperlyDefined)
      {
        // Initial values
        var ret = defaultValue;
        isProperlyDefined = false;

        // Retrieval of the value
        if (ElementExists(row, column))
        { var element = CsvTable[row][column];
          if (element != null)
          {
            element = element.Trim();
            try
            {
              // double.Parse uses the current culture, so whether a value such as "1.5" parses
              // depends on the culture's decimal separator.
              ret = double.Parse(element);
              isProperlyDefined = true;
            }//try
            catch { }
          }//if
          // A cell that exists but is null or unparsable leaves ret at defaultValue and
          // isProperlyDefined false, and throws only when throwExceptions is set.
          if (!isProperlyDefined) {
            if (throwExceptions)
              throw new FormatException("Element at row "+row+", column "+column +" is not a number. "+ Environment.NewLine +
                "  element: \"" + element + "\".");
          }//if
        }//if ElementExists
        else  // element does not exist
        {
          if (throwExceptions)
            throw new IndexOutOfRangeException("There is no element at row " + row + ", column " + column + ".");
        }//if..else element does not exist
        return ret;
      }//GetDoubleElement()

      #endregion //Info about input data

      /// <summary>Whether the loaded data contains no errors that may be the result of file corruption.</summary>
      /// <remarks>
      ///   <para>True when there are no error descriptions in DataErrorDescriptions.</para>
      /// </remarks>
      public bool IsDataCorrect { get { return DataErrorDescriptions.Length < 1; } }
    }//class JMatResultInfo
  }//class SimJMatProFileManagerBase
}//LORROTEC.Num NameSpace
