using System;
using System.Collections.Generic;
using System.Text;
using LORROTEC.Lib;
using System.Threading;
using System.IO;

namespace LORROTEC.Num
{
	public abstract partial class SimJMatProFileManagerBase : ILockable
	{

		/// <summary>
		/// Writes one composition file: a "[Compo At]" line with atomic percentages and a "[Compo
		/// Wt]" line with weight percentages, both in the element order that CalculateJMatInput
		/// returns, between BEGIN and END markers.
		/// </summary>
		public virtual void PrepareJMatInput(IVector materialParameters, string filePath)
		{
			IVector inputMatPars = MaterialParameters;

			// The writer is opened before the lock is taken, so the file is created even if the
			// calculation below throws; the finally block then closes it.
			TextWriter w = new StreamWriter(filePath);
			try
			{
				lock (Lock)
				{
					List<JMatProElemetData> compo = CalculateJMatInput(materialParameters);

					w.Write("[MATERIAL]General Steel[BEGIN]\r\n[NAME] 0000\r\n[Compo At]");
					for (int i = 0; i < compo.Count; ++i)
					{
						JMatProElemetData element = compo[i];
						// Fractions are scaled to percent, e.g. a mole fraction of 0.0125 is
						// written as 1.25.
						w.Write(" {0} {1}", element.Symbol, element.MoleFraction * 100);
					}
					w.WriteLine();

					w.Write("[Compo Wt]");
					for (int i = 0; i < compo.Count; ++i)
					{
						JMatProElemetData element = compo[i];
						w.Write(" {0} {1}", element.Symbol, element.MassFraction * 100);
					}
					w.WriteLine();

					w.WriteLine("[MATERIAL]General Steel[END]");
				}
			}
			finally
			{
				// Closing flushes the buffered text; without it the file could stay empty or cut
				// short.
				if (w != null) w.Close();
			}
		}

		public override string ToString()
		{
			StringBuilder s = new StringBuilder();

			s.AppendLine("JMatPro interface' file manager:");
			s.AppendLine("Base name: " + NameJMatProBase);
			s.AppendLine("Executable dir.: " + JMatInstallationPath);

			s.AppendLine();
			s.AppendLine("User interaction: ");
			s.AppendLine("Record directory: " + UserInteractionRecordDir);
			s.AppendLine("Record extension: " + UserInteractionRecordExtension);
			s.AppendLine("Record name for starting JMatPro: " + UserInteractionRecordNameStartCalculation);
			s.AppendLine("  complete path: " + UserInteractionRecordPathStartCalculation);
			s.AppendLine("Record name for starting saving results: " + UserInteractionRecordNameSaveResults);
			s.AppendLine("  complete path: " + UserInteractionRecordPathSaveResults);

			return s.ToString();
		}

		/// <summary>
		/// Turns every backslash into a forward slash, e.g. "C:\data\sim" becomes "C:/data/sim". A
		/// null path stays null.
		/// </summary>
		protected string ReplacePathSeparator(string path)
        {
			if (path == null) return null;
			else return path.Replace('\\', '/');
		}

		/// <summary>
		/// Copies this manager's settings into a plain settings object. Paths go through
		/// ReplacePathSeparator so stored files hold forward slashes only; plain file names are
		/// copied as they are.
		/// </summary>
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
			// The three material file paths are copied only when a material data directory is set;
			// otherwise the settings object keeps whatever values it already had.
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

		/// <summary>
		/// Reverse of CopyToSettingsPlain. A null string or a number that is not positive means
		/// "not given", and the current value is kept, so a partial settings file only overrides
		/// what it names.
		/// </summary>
		public virtual void CopyFromSettingsPlain<FmType>(SimJMatProSettingsDto<FmType> settings)
			where FmType : SimJMatProFileManagerBase
		{
			// The working directory is taken over only when the settings ask for it explicitly,
			// even if a value is present.
			if (settings.WorkingDirectory_RestoreFromSettings &&
				settings.WorkingDirectory != null)
				WorkingDirectory = settings.WorkingDirectory;

			if (settings.DataDefinitionJMatFilename != null)
				DataDefinitionJMatFilename = settings.DataDefinitionJMatFilename;
			if (settings.DataDefinitionJMatFilePath != null)
				DataDefinitionJMatFilePath = settings.DataDefinitionJMatFilePath;

			if (settings.DataDefinitionProcessFilename != null)
				DataDefinitionProcessFilename = settings.DataDefinitionProcessFilename;
			if (settings.DataDefinitionProcessFilePath != null)
				DataDefinitionProcessFilePath = settings.DataDefinitionProcessFilePath;

			if (settings.DataDefinitionJointFilename != null)
				DataDefinitionJointFilename = settings.DataDefinitionJointFilename;
			if (settings.DataDefinitionJointFilePath != null)
				DataDefinitionJointFilePath = settings.DataDefinitionJointFilePath;

			if (settings.WorkingMaterialParametersPath != null)
				WorkingMaterialParametersPath = settings.WorkingMaterialParametersPath;

			if (settings.RootDataDirectoryName != null)
				RootDataDirectoryName = settings.RootDataDirectoryName;
			if (settings.RootDataDirectoryPath != null)
				RootDataDirectoryPath = settings.RootDataDirectoryPath;
			if (settings.LogFileName != null)
				LogFileName = settings.LogFileName;
			if (settings.LogFilePath != null)
				LogFilePath = settings.LogFilePath;
			if (settings.MaterialDataDirectoryPath != null)
				MaterialDataDirectoryPath = settings.MaterialDataDirectoryPath;
			if (settings.MaterialParametersFilename != null)
				MaterialParametersFilename = settings.MaterialParametersFilename;
			if (settings.MaterialParametersPath != null)
				MaterialParametersPath = settings.MaterialParametersPath;
			if (settings.MaterialCompositionFilename != null)
				MaterialCompositionFilename = settings.MaterialCompositionFilename;
			if (settings.MaterialCompositionPath != null)
				MaterialCompositionPath = settings.MaterialCompositionPath;
			if (settings.MaterialResultsFilename != null)
				MaterialResultsFilename = settings.MaterialResultsFilename;
			if (settings.MaterialResultsPath != null)
				MaterialResultsPath = settings.MaterialResultsPath;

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
			if (settings.JMatCompositionFilename != null)
				JMatCompositionFilename = settings.JMatCompositionFilename;
			if (settings.JMatCompositionFilePath != null)
				JMatCompositionFilePath = settings.JMatCompositionFilePath;
			if (settings.JMatResultsFilename != null)
				JMatResultsFilename = settings.JMatResultsFilename;
			if (settings.JMatResultsFilePath != null)
				JMatResultsFilePath = settings.JMatResultsFilePath;
			// Sizes and times of zero or less are treated as not given, so they can never be set
			// to zero through settings.
			if (settings.JMatResultsMinimalSize > 0)
				JMatResultsMinimalSize = settings.JMatResultsMinimalSize;
			if (settings.JMatResultsGoodSize > 0)
				JMatResultsGoodSize = settings.JMatResultsGoodSize;

			if (settings.JMatCompletionDetectionFilename != null)
				JMatCompletionDetectionFilename = settings.JMatCompletionDetectionFilename;
			if (settings.JMatCompletionDetectionFilePath != null)
				JMatCompletionDetectionFilePath = settings.JMatCompletionDetectionFilePath;
			if (settings.JMatCompletionDetectionSleepTimeSeconds > 0.0)
				JMatCompletionDetectionSleepTimeSeconds = settings.JMatCompletionDetectionSleepTimeSeconds;
			if (settings.JMatCompletionDetectionSize > 0)
				JMatCompletionDetectionSize = settings.JMatCompletionDetectionSize;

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
		}

		/// <summary>
		/// Created lazily under the lock, so all callers share one thread-safe generator.
		/// </summary>
		public virtual IRandomGenerator Random
		{
			get
			{
				lock (Lock)
				{
					if (_randGen == null)
						_randGen = RandomGenerator.CreateThreadSafe();
					return _randGen;
				}
			}
			protected set
			{
				lock (Lock)
				{
					_randGen = value;
				}
			}
		}

		public void SaveSettings(string filePath)
		{
			SaveSettings(filePath, false);
		}

		public void SaveSettings(string filePath, bool append)
		{
			SimJmatProSettingsDto settings = new SimJmatProSettingsDto();
			settings.CopyFrom(this);

			SaveSettings(settings, filePath, append);
		}

		/// <summary>
		/// Reads settings from a JSON file. If the file names an included settings file, that file
		/// is loaded first, recursively, and the settings of this file are applied afterwards, so
		/// its non-null values override the included ones.
		/// </summary>
		public void LoadSettings(string filePath)
		{
			SimJmatProSettingsDto settings = new SimJmatProSettingsDto();

			LoadSettings(filePath, ref settings);

			if (!String.IsNullOrEmpty(settings.IncludedSettingsPath))
			{
				// The included file is searched first by its file name alone in the directory of
				// the including file, then by the path exactly as written; if neither exists,
				// loading stops with an exception.
				string fileDir = Path.GetDirectoryName(filePath);
				// A bare file name has no directory part, so the current directory is used
				// instead.
				if (String.IsNullOrEmpty(fileDir))
					fileDir = "." + Path.DirectorySeparatorChar;
				string _filePath = Path.Combine(fileDir, Path.GetFileName(settings.IncludedSettingsPath));
				if (File.Exists(_filePath))
				{
					LoadSettings(_filePath);
				}
				else
				{
					if (File.Exists(settings.IncludedSettingsPath))
						LoadSettings(settings.IncludedSettingsPath);
					else
						throw new InvalidDataException("Included settings file does not exist. "
							+ Environment.NewLine + "  File path: " + settings.IncludedSettingsPath);
				}
			}

			SimJMatProFileManagerBase fileManager = this;
			settings.CopyTo(ref fileManager);
		}

		public static void SaveSettings(SimJmatProSettingsDto settings,
			string filePath)
		{
			SaveSettings(settings, filePath, false);
		}

		/// <summary>
		/// Settings are written as JSON; with append set, the text is added to an existing file
		/// rather than replacing it.
		/// </summary>
		public static void SaveSettings(SimJmatProSettingsDto settings,
			string filePath, bool append)
		{
			// Both the path and the settings object are required; either missing throws before
			// anything is written.
			if (String.IsNullOrEmpty(filePath)) throw
				new ArgumentException("File path not specified properly " +
					"(null or empty string).");
			if (settings == null) throw
				new ArgumentException("Settings object is not specified " +
					"(null reference).");
			ISerializer serializer = new SerializerJson();

			serializer.Serialize<SimJmatProSettingsDto>
				(settings, filePath, append);
		}

		public static void LoadSettings(string filePath,
			ref SimJmatProSettingsDto settings)
		{
			ISerializer serializer = new SerializerJson();

			settings = serializer.DeserializeFile<SimJmatProSettingsDto>(filePath);
		}

		/// <summary>
		/// Element table, built on first access with double-checked locking so that InitElements
		/// runs only once across threads.
		/// </summary>
		protected List<JMatProElemetData> Elements
		{
			get
			{
				if (_elementData == null)
				{
					lock (Lock)
					{
						if (_elementData == null)
						{
							_elementData = new List<JMatProElemetData>();
							InitElements();
						}
					}
				}
				return _elementData;
			}
			set
			{
				_elementData = value;
			}
		}

		/// <summary>
		/// Returns the first non-null entry whose symbol matches exactly, with case counting, or
		/// null when none matches.
		/// </summary>
		public static JMatProElemetData FindElementData(
			List<JMatProElemetData> elements, string elementSymbol)
		{
			foreach (JMatProElemetData element in elements)
			{
				if (element != null)
					if (element.Symbol == elementSymbol)
						return element;
			}
			return null;
		}

		/// <summary>
		/// Returns a copy, so callers may change the result without touching the shared table. An
		/// unknown symbol throws rather than returning null.
		/// </summary>
		public JMatProElemetData GetElementData(string elementSymbol)
		{
			JMatProElemetData element = null;
			List<JMatProElemetData> elements = this.Elements;
			foreach (JMatProElemetData _element in elements)
			{
				if (_element.Symbol == elementSymbol)
				{
					return _element.Getcopy();
				}
			}
			if (element == null) throw
				new ArgumentException("There is no data about chemical element " +
					"with symbol " + elementSymbol + ".");
			return null;
		}

		public double GetElementAtomicMass(string elementSymbol)
		{
			double atomicMass = GetElementData(elementSymbol).AtomicWeight;
			// Any mass below 0.5 is taken as missing or broken data, since every element in the
			// table is heavier than that.
			if (atomicMass < 0.5) throw new
				InvalidOperationException("Invalid atomic mass data (less than 0.5) " +
					"for the element " + elementSymbol + ".");
			return atomicMass;
		}

		public string GetElementName(string elementSymbol)
		{
			string name = GetElementData(elementSymbol).Name;
			// When an element has no name, its symbol is used in its place.
			if (String.IsNullOrEmpty(name))
				name = elementSymbol;
			return name;
		}

		/// <summary>
		/// Appends all given items in order; a null item array adds nothing, while a null list
		/// throws.
		/// </summary>
		protected void AddElements<ElType>(List<ElType> l, params ElType[] elements)
		{
			if (l == null)
				throw new ArgumentException("List on which elements should " +
					"be added is not specified (null reference).");

			if (elements != null)
			{
				for (int i = 0; i < elements.Length; ++i)
				{
					l.Add(elements[i]);
				}
			}
		}

		/// <summary>
		/// Symbols used in compositions, filled by InitElements on first access.
		/// </summary>
		protected string[] CompositionElementSymbols
		{
			get
			{
				if (_compositionElementSymbols == null)
					lock (Lock)
					{
						if (_compositionElementSymbols == null) InitElements();
					}
				return _compositionElementSymbols;
			}
			set
			{
				lock (Lock) _compositionElementSymbols = value;
			}
		}

		public int GetNumCompositionElements()
		{
			return CompositionElementSymbols.Length;
		}

		/// <summary>
		/// Index must lie in the range 0 to count minus 1; anything outside throws.
		/// </summary>
		public string GetCompositionElementSymbol(int which)
		{
			string[] compositionElementSymbols = CompositionElementSymbols;
			if (which < 0) throw
				new ArgumentException("Index of element symbol in chemical " +
					"composition is less than 0.");
			if (which >= compositionElementSymbols.Length) throw
				new ArgumentException("Index of element symbol in chemical " +
					"composition is out of range.");
			return compositionElementSymbols[which];
		}

		public virtual string SymbolIron
		{
			get
			{
				return "Fe";
			}
		}

		/// <summary>
		/// Fills both the element table and the symbol list together; either one being null
		/// rebuilds both.
		/// </summary>
		protected void InitElements()
		{
			lock (Lock)
			{
				if (_elementData == null || _compositionElementSymbols == null)
				{
					_elementData = new List<JMatProElemetData>();

					// Atomic masses are in grams per mole.
					AddElements<JMatProElemetData>(_elementData,
						new JMatProElemetData("Fe", 55.84, "iron"),
						new JMatProElemetData("Al", 26.98, "aluminium"),
						new JMatProElemetData("Cr", 52.0, "chromium"),
						new JMatProElemetData("Cu", 63.55, "copper"),
						new JMatProElemetData("Co", 58.93, "cobalt"),
						new JMatProElemetData("Mn", 54.94, "manganese"),
						new JMatProElemetData("Mo", 95.94, "molybdenum"),
						new JMatProElemetData("Nb", 92.91, "niobium"),
						new JMatProElemetData("Ni", 58.69, "nickel"),
						new JMatProElemetData("O", 16.0, "oxygen"),
						new JMatProElemetData("Si", 28.09, "silicon"),
						new JMatProElemetData("Ta", 180.95, "tantalum"),
						new JMatProElemetData("Ti", 47.87, "titanium"),
						new JMatProElemetData("V", 50.94, "vanadium"),
						new JMatProElemetData("W", 183.84, "tungsten"),
						new JMatProElemetData("B", 10.81, "boron"),
						new JMatProElemetData("C", 12.01, "carbon"),
						new JMatProElemetData("N", 14.01, "nitrogen"),
						new JMatProElemetData("P", 30.97, "phosphorus"),
						new JMatProElemetData("S", 32.07, "sulfur"));

					// Keep this order the same as the table above, since callers look up elements
					// by index into this list.
					_compositionElementSymbols = new string[]{
						"Fe","Al","Cr","Cu","Co","Mn","Mo","Nb","Ni","O","Si","Ta",
						"Ti","V","W","B","C","N","P","S"};

					_elementsInitialized = true;
				}
			}
		}

		public virtual string ProjectName
		{
			get
			{
				lock (Lock)
				{
					return _projectName;
				}
			}
			protected set
			{
				lock (Lock)
				{
					_projectName = value;
				}
			}
		}

		public virtual string SimulationName
		{
			get
			{
				lock (Lock)
				{
					return _simulationName;
				}
			}
			protected set
			{
				lock (Lock)
				{
					_simulationName = value;
				}
			}
		}

		public string RootSimulationDirectoryName
		{
			get
			{
				lock (Lock)
				{
					return _rootSimulationDirectoryname;
				}
			}
			// Changing the name clears the cached path so it is rebuilt from the working directory
			// on next read.
			set
			{
				lock (Lock)
				{
					if (value != _rootSimulationDirectoryname)
					{
						RootSimulationDirectoryPath = null;
					}
					_rootSimulationDirectoryname = value;
				}
			}
		}

		public virtual string RootSimulationDirectoryPath
		{
			get
			{
				lock (Lock)
				{
					if (_rootSimulationDirectoryPath == null)
					{
						_rootSimulationDirectoryPath
							= Path.Combine(WorkingDirectory, RootSimulationDirectoryName);
					}
					return _rootSimulationDirectoryPath;
				}
			}
			set
			{
				lock (Lock)
				{
					// Changing the root path clears the paths derived from it; each is rebuilt on
					// next read.
					if (value != _rootSimulationDirectoryPath)
					{
						LogFilePath = null;
						SimulatorBaseTemplateDirectoryPath = null;
						SimulatorBaseDirectoryPath = null;
					}
					_rootSimulationDirectoryPath = value;
				}
			}
		}

		/// <summary>
		/// Defaults to "sim" when never set.
		/// </summary>
		public string SimulatorBaseTemplateDirectoryname
		{
			get
			{
				lock (Lock)
				{
					if (_simulatorBaseTemplateDirectoryname == null)
					{
						_simulatorBaseTemplateDirectoryname
							= "sim";
					}
					return _simulatorBaseTemplateDirectoryname;
				}
			}
			set
			{
				lock (Lock)
				{
					// A new template name clears the cached template path.
					if (value != _simulatorBaseTemplateDirectoryname)
					{
						SimulatorBaseTemplateDirectoryPath = null;
					}
					_simulatorBaseTemplateDirectoryname = value;
				}
			}
		}

		public virtual string SimulatorBaseTemplateDirectoryPath
		{
			get
			{
				lock (Lock)
				{
					if (_simulatorBaseTemplateDirectoryPath == null)
					{
						_simulatorBaseTemplateDirectoryPath
							= Path.Combine(RootSimulationDirectoryPath, SimulatorBaseTemplateDirectoryname);
					}
					return _simulatorBaseTemplateDirectoryPath;
				}
			}
			protected set
			{
				lock (Lock)
				{
					_simulatorBaseTemplateDirectoryPath = value;
				}
			}
		}

		/// <summary>
		/// The index is padded to four digits, e.g. 7 gives "sim_0007"; indices of five digits or
		/// more are not cut, e.g. 12345 gives "sim_12345".
		/// </summary>
		public string GetSimulatorBaseDirectoryName(int whichSimulator)
		{
			return "sim_" + String.Format("{0:0000}", whichSimulator);
		}

		public string GetSimulatorBaseDirectoryPath(int whichSimulator)
		{
			return Path.Combine(RootSimulationDirectoryPath,
				GetSimulatorBaseDirectoryName(whichSimulator));
		}

		public string SimulatorCastingAltalixDirectoryname
		{
			get
			{
				lock (Lock)
				{
					return _simulatorCastingAltalixDirectoryname;
				}
			}
			set
			{
				lock (Lock)
				{
					_simulatorCastingAltalixDirectoryname = value;
				}
			}
		}

		public virtual string GetSimulatorCastingAltalixDirectoryPath(int whichsimulator)
		{
			return Path.Combine(GetSimulatorBaseDirectoryPath(whichsimulator),
				SimulatorCastingAltalixDirectoryname);
		}

		/// <summary>
		/// Falls back to "SS" when no project name has been set, and stores that default.
		/// </summary>
		protected virtual string SimCastingAltalixProjectName
		{
			get
			{
				lock (Lock)
				{
					if (ProjectName == null)
					{
						ProjectName = "SS";
					}
					return ProjectName;
				}
			}
			set
			{
				lock (Lock)
				{
					ProjectName = value;
				}
			}
		}

		/// <summary>
		/// Falls back to "DUMMY_01" when no simulation name has been set, and stores that default.
		/// </summary>
		protected virtual string SimCastingAltalixSimulationName
		{
			get
			{
				lock (Lock)
				{
					if (SimulationName == null)
					{
						SimulationName = "DUMMY_01";
					}
					return SimulationName;
				}
			}
			set
			{
				lock (Lock)
				{
					SimulationName = value;
				}
			}
		}

		/// <summary>
		/// Setting the root directory path also clears the cached casting simulator file manager
		/// when the path changes.
		/// </summary>
		public virtual void InitSimCastingAltalix(
			string rootDirectory, string projectName, string simulationName)
		{
			SimCastingAltalixRootDirectoryPath = rootDirectory;
			SimCastingAltalixProjectName = projectName;
			SimCastingAltalixSimulationName = simulationName;
		}

		/// <summary>
		/// Builds the casting simulator file manager for one simulator. If its directory does not
		/// exist yet, the whole template directory is first copied to that simulator's base
		/// directory.
		/// </summary>
		protected virtual SimCastingAltalixFileManager GetSimCastingAltalix(int whichSimulator)
		{
			SimCastingAltalixFileManager simMain_FM = null;
			string simCasteringAltalixRootDir = GetSimulatorCastingAltalixDirectoryPath(whichSimulator);
			if (String.IsNullOrEmpty(simCasteringAltalixRootDir))
				throw new InvalidDataException("Can not create casting simulator "
					+ "file manager No. " + whichSimulator
					+ ": simulator root directory could not be defined.");

			if (!Directory.Exists(simCasteringAltalixRootDir))
			{
				string src = this.SimulatorBaseTemplateDirectoryPath;

				string dest = this.GetSimulatorBaseDirectoryPath(whichSimulator);
				UtilSystem.CopyRecursive(
					new DirectoryInfo(src),
					new DirectoryInfo(dest));
				// Checked again after copying, because the template may not hold the expected
				// casting subdirectory.
				if (!Directory.Exists(simCasteringAltalixRootDir))
				{
					throw new
						InvalidDataException("Can not create casting simulator "
						+ "file manager: simulator root directory could not be created. "
						+ Environment.NewLine
						+ "  Directory path: " + this.SimCastingAltalixRootDirectoryPath
						+ ".");
				}
			}
			// Project and simulation names are read through properties that supply defaults, so
			// these checks only fail when an empty name was set explicitly.
			if (String.IsNullOrEmpty(SimCastingAltalixProjectName))
				throw new InvalidDataException("Can not create casting simulator "
					+ "file manager: project name is not specified.");
			if (String.IsNullOrEmpty(SimCastingAltalixSimulationName))
				throw new InvalidDataException("Can not create casting simulator "
					+ "file manager: simulation name is not specified.");
			simMain_FM = new SimCastingAltalixFileManager(simCasteringAltalixRootDir,
				SimCastingAltalixProjectName, SimCastingAltalixSimulationName);

			return simMain_FM;
		}

		/// <summary>
		/// Changing the simulator index clears the cached base directory, which in turn clears the
		/// paths and file manager derived from it.
		/// </summary>
		public int WhichSimulator
		{
			get
			{
				lock (Lock) return _whichSimulation;
			}
			protected set
			{
				lock (Lock)
				{
					if (value != _whichSimulation)
					{
						SimulatorBaseDirectoryPath = null;
					}
					_whichSimulation = value;
				}
			}
		}

		/// <summary>
		/// Derived from the simulator index on first read, e.g. index 3 gives a directory
		/// "sim_0003" under the root simulation directory.
		/// </summary>
		public virtual string SimulatorBaseDirectoryPath
		{
			get
			{
				lock (Lock)
				{
					if (_simulatorBaseDirectoryPath == null)
					{
						_simulatorBaseDirectoryPath = GetSimulatorBaseDirectoryPath(WhichSimulator);
					}
					return _simulatorBaseDirectoryPath;
				}
			}
			protected set
			{
				lock (Lock)
				{
					// A new base directory clears the casting simulator root path and, through it,
					// the cached file manager.
					if (value != _simulatorBaseDirectoryPath)
					{
						SimCastingAltalixRootDirectoryPath = null;
					}
					_simulatorBaseDirectoryPath = value;
				}
			}
		}

		/// <summary>
		/// Defaults to the "Sim_main" subdirectory of the simulator base directory. If that
		/// directory does not exist, a warning is printed and null is returned, and the lookup is
		/// tried again on the next read.
		/// </summary>
		public virtual string SimCastingAltalixRootDirectoryPath
		{
			get
			{
				lock (Lock)
				{
					if (String.IsNullOrEmpty(_simCastingAltalixRootDirectoryPath))
					{
						if (!String.IsNullOrEmpty(SimulatorBaseDirectoryPath))
						{
							_simCastingAltalixRootDirectoryPath
								= Path.Combine(SimulatorBaseDirectoryPath, "Sim_main");

							if (!Directory.Exists(_simCastingAltalixRootDirectoryPath))
							{
								Console.WriteLine();
								Console.WriteLine("WARNING:");
								Console.WriteLine("Default casting simulator root directory "
									+ "does not exist within the working directory. "
									+ Environment.NewLine
									+ "  Default path: " + _simCastingAltalixRootDirectoryPath + ".");
								Console.WriteLine();

								_simCastingAltalixRootDirectoryPath = null;
							}
						}
					}
					return _simCastingAltalixRootDirectoryPath;
				}
			}
			protected set
			{
				lock (Lock)
				{
					// A changed root directory clears the cached file manager so it is rebuilt for
					// the new location.
					if (value != _simCastingAltalixRootDirectoryPath)
					{
						SimCastingAltalixFM = null;
					}
					_simCastingAltalixRootDirectoryPath = value;
				}
			}
		}

		/// <summary>
		/// Created on first read for the current simulator index; creating it may copy the template
		/// directory to disk.
		/// </summary>
		public virtual SimCastingAltalixFileManager SimCastingAltalixFM
		{
			get
			{
				lock (Lock)
				{
					if (_simCastingAltalixFM == null)
					{
						_simCastingAltalixFM = GetSimCastingAltalix(WhichSimulator);
					}
					return _simCastingAltalixFM;
				}
			}
			set
			{
				lock (Lock)
				{
					_simCastingAltalixFM = value;
				}
			}
		}
	}
}
