/*
 * Writes a JMatPro input file from material parameters, builds the element table, and resolves a
 * chain of lazily cached directory paths that ends in a casting simulator file manager. Each path
 * getter fills its cache on first read from the path above it. Each setter that changes a value
 * clears the caches below it: root name, root path, base and template paths, casting root, file
 * manager. Every property reads and writes its field under Lock. Because C# locks are re-entrant,
 * the nested property calls do not deadlock. When the casting root directory is missing,
 * GetSimCastingAltalix copies the template directory into a numbered simulator directory before
 * building the manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LORROTEC.Lib;
using System.Threading;
using System.IO;

namespace LORROTEC.Num
{
	public abstract partial class SimJMatProFileManagerBase : ILockable
	{

		public virtual void PrepareJMatInput(IVector materialParameters, string filePath)
		{
			// The writer is opened before the lock is taken and before the composition is
			// computed. If CalculateJMatInput throws, the file is already created or truncated,
			// and the finally block only closes it.
			TextWriter w = new StreamWriter(filePath);
			try
			{
				lock (Lock)
				{
					// The list order sets the element order on both composition lines, so the
					// atomic and weight lines list the same symbols in the same sequence.
					List<JMatProElemetData> compo = CalculateJMatInput(materialParameters);

					// The header lines end with an explicit CRLF, while the later WriteLine calls
					// use Environment.NewLine.
					w.Write("[MATERIAL]General Steel[BEGIN]\r\n[NAME] 0000\r\n[Compo At]");
					for (int i = 0; i < compo.Count; ++i)
					{
						JMatProElemetData element = compo[i];
						// Fractions are scaled to percent, e.g. a mole fraction of 0.0125 is
						// written as 1.25, with a '.' decimal point in any culture.
						w.Write(" {0} {1}", element.Symbol, (element.MoleFraction * 100).ToString(CultureInfo.InvariantCulture));
					}
					w.WriteLine();

					w.Write("[Compo Wt]");
					for (int i = 0; i < compo.Count; ++i)
					{
						JMatProElemetData element = compo[i];
						// Mass fractions get the same percent scaling and invariant formatting as
						// the mole fractions above.
						w.Write(" {0} {1}", element.Symbol, (element.MassFraction * 100).ToString(CultureInfo.InvariantCulture));
					}
					w.WriteLine();

					w.WriteLine("[MATERIAL]General Steel[END]");
				}
			}
			finally
			{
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
		/// Only backslashes are swapped, so "a\b\c" becomes "a/b/c". A path that already uses '/'
		/// is returned unchanged, and null gives null.
		/// </summary>
		protected string ReplacePathSeparator(string path)
        {
			if (path == null) return null;
			else return path.Replace('\\', '/');
		}


		public void SaveSettings(string filePath)
		{
			SaveSettings(filePath, false);
		}


		/// <summary>
		/// Both arguments are checked before anything is written, and both failures raise
		/// ArgumentException. The settings are then written as JSON, and the append flag is passed
		/// straight to the serializer.
		/// </summary>
		public static void SaveSettings(SimJmatProSettingsDto settings,
			string filePath, bool append)
		{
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


		public int GetNumCompositionElements()
		{
			return CompositionElementSymbols.Length;
		}


		/// <summary>
		/// Fills whichever of the element table and the symbol list is null; one that is already
		/// set is kept.
		/// </summary>
		protected void InitElements()
		{
			lock (Lock)
			{
				// One shared block serves both fields, so a call where only one of them is null
				// still rebuilds the whole table but assigns only the missing field.
				if (_elementData == null || _compositionElementSymbols == null)
				{
					List<JMatProElemetData> elementData = new List<JMatProElemetData>();

					// Twenty entries, each giving a symbol, an atomic mass and a name. The symbol
					// array below lists the same twenty symbols in the same order.
					AddElements<JMatProElemetData>(elementData,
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
					// The table is set only when filled, because Elements reads it without the lock.
					if (_elementData == null)
						_elementData = elementData;

					if (_compositionElementSymbols == null)
						_compositionElementSymbols = new string[]{
							"Fe","Al","Cr","Cu","Co","Mn","Mo","Nb","Ni","O","Si","Ta",
							"Ti","V","W","B","C","N","P","S"};

					// The flag is set only after both fields hold values.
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
			set
			{
				lock (Lock)
				{
					// Only a real change clears the cached root path, which forces the next read
					// to rebuild it from WorkingDirectory and the new name.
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
						// For example, WorkingDirectory "C:\work" and name "runs" give
						// "C:\work\runs".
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
					// Clearing these dependent caches makes each one rebuild from the new root on
					// its next read. Assigning null here likewise forces this getter to recompute.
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

		public string SimulatorBaseTemplateDirectoryname
		{
			get
			{
				lock (Lock)
				{
					// With no name set, the template directory defaults to "sim" under the root.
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

		public string GetSimulatorBaseDirectoryName(int whichSimulator)
		{
			// The index is zero-padded to four digits: 7 gives "sim_0007", 12345 gives
			// "sim_12345", and -1 gives "sim_-0001".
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

		protected virtual string SimCastingAltalixProjectName
		{
			get
			{
				lock (Lock)
				{
					// The getter writes the default "SS" into ProjectName when it is null, so
					// reading it has a side effect. The same holds for "DUMMY_01" in the
					// simulation-name getter.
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

		public virtual void InitSimCastingAltalix(
			string rootDirectory, string projectName, string simulationName)
		{
			// The root is assigned first, and its protected setter drops any cached file manager
			// when the path changes, so the next SimCastingAltalixFM read uses all three new
			// values.
			SimCastingAltalixRootDirectoryPath = rootDirectory;
			SimCastingAltalixProjectName = projectName;
			SimCastingAltalixSimulationName = simulationName;
		}

		protected virtual SimCastingAltalixFileManager GetSimCastingAltalix(int whichSimulator)
		{
			// The root given to InitSimCastingAltalix (or already found) serves the current simulator.
			string simCasteringAltalixRootDir = whichSimulator == WhichSimulator && !String.IsNullOrEmpty(_simCastingAltalixRootDirectoryPath)
				? _simCastingAltalixRootDirectoryPath : GetSimulatorCastingAltalixDirectoryPath(whichSimulator);
			if (String.IsNullOrEmpty(simCasteringAltalixRootDir))
				throw new InvalidDataException("Can not create casting simulator "
					+ "file manager No. " + whichSimulator
					+ ": simulator root directory could not be defined.");

			// The whole template is copied to the numbered base directory, not to the casting
			// subdirectory. The casting directory must therefore already exist inside the
			// template; the second check catches the case where it does not.
			if (!Directory.Exists(simCasteringAltalixRootDir))
			{
				string src = this.SimulatorBaseTemplateDirectoryPath;

				string dest = this.GetSimulatorBaseDirectoryPath(whichSimulator);
				UtilSystem.CopyRecursive(
					new DirectoryInfo(src),
					new DirectoryInfo(dest));
				if (!Directory.Exists(simCasteringAltalixRootDir))
				{
					throw new
						InvalidDataException("Can not create casting simulator "
						+ "file manager: simulator root directory could not be created. "
						+ Environment.NewLine
						+ "  Directory path: " + simCasteringAltalixRootDir
						+ ".");
				}
			}
			// The getters replace null with a default, so these checks fail only when an empty
			// string was set explicitly.
			if (String.IsNullOrEmpty(SimCastingAltalixProjectName))
				throw new InvalidDataException("Can not create casting simulator "
					+ "file manager: project name is not specified.");
			if (String.IsNullOrEmpty(SimCastingAltalixSimulationName))
				throw new InvalidDataException("Can not create casting simulator "
					+ "file manager: simulation name is not specified.");
			return new SimCastingAltalixFileManager(simCasteringAltalixRootDir,
				SimCastingAltalixProjectName, SimCastingAltalixSimulationName);
		}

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
					// A new index clears the cached base path. Through that setter, it also clears
					// the casting root and the file manager.
					if (value != _whichSimulation)
					{
						SimulatorBaseDirectoryPath = null;
					}
					_whichSimulation = value;
				}
			}
		}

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
					if (value != _simulatorBaseDirectoryPath)
					{
						SimCastingAltalixRootDirectoryPath = null;
					}
					_simulatorBaseDirectoryPath = value;
				}
			}
		}

		/// <summary>
		/// Defaults to the SimulatorCastingAltalixDirectoryname ("Sim_main") subdirectory of the
		/// simulator base directory. If that directory does not exist, a warning is printed and
		/// null is returned, and the lookup is tried again on the next read.
		/// </summary>
		public virtual string SimCastingAltalixRootDirectoryPath
		{
			get
			{
				lock (Lock)
				{
					// A missing directory is not cached: the field goes back to null, so every
					// read repeats the check and the warning until the directory appears.
					if (String.IsNullOrEmpty(_simCastingAltalixRootDirectoryPath))
					{
						if (!String.IsNullOrEmpty(SimulatorBaseDirectoryPath))
						{
							_simCastingAltalixRootDirectoryPath
								= Path.Combine(SimulatorBaseDirectoryPath, SimulatorCastingAltalixDirectoryname);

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
					if (value != _simCastingAltalixRootDirectoryPath)
					{
						// A changed root drops the cached manager so that the next read builds a
						// new one for the new directory.
						SimCastingAltalixFM = null;
					}
					_simCastingAltalixRootDirectoryPath = value;
				}
			}
		}

		public virtual SimCastingAltalixFileManager SimCastingAltalixFM
		{
			get
			{
				lock (Lock)
				{
					if (_simCastingAltalixFM == null)
					{
						// If GetSimCastingAltalix throws, nothing is cached and the next read
						// tries again.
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
