/*
 * Holds the shared state for running an external materials program through files: a named
 * system-wide mutex for file locking, console error reporting, paths and file names for the
 * program, data definition files, message flag files, storage directories and calculation
 * counters. Most derived values, such as the executable path and the material parameter bounds,
 * are computed on first read and cached under Lock. The constructors set WorkingDirectory first
 * and then take settings from a JSON file or a settings object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using NeuronDotNet.Core;
using NeuronDotNet.Core.Backpropagation;
using LORROTEC.Lib;
using ZedGraph;


namespace LORROTEC.Num
{
/// <summary>   Simulate JMatPro external program for material properties. </summary>
public abstract partial class SimJMatProFileManagerBase : ILockable
{
#region Locking

	/// <summary>
	/// Created on first read of LockFileMutex and shared with other processes through its name, so
	/// it can serialize file access across programs and not only across threads.
	/// </summary>
	protected Mutex _lockFileMutex;
	/// <summary>
	/// The Global\ prefix places the named mutex in the machine-wide namespace on Windows, so
	/// processes in different sessions open the same mutex.
	/// </summary>
	protected string _lockFileMutexName = @"Global\IG.Lib.SimJMatProInterface.LockFileMutex";

	/// <summary>
	/// Lock is handed out publicly, so outside callers can synchronize on the same object that
	/// guards the lazily computed values here.
	/// </summary>
	private object _mainLock = new object();
	private object _internalLock = new object();

	public object Lock
		{ get { return _mainLock; } }

	protected object InternalLock
		{ get { return _internalLock; } }

	public string LockFileMutexName
	{
		// Throws InvalidDataException when the name is null or empty; the setter does no checking,
		// so a bad name only fails when the mutex is first created.
		get
		{
			lock (Lock)
			{
				if (string.IsNullOrEmpty(_lockFileMutexName))
					throw new InvalidDataException("File locking mutex name is not specified (null or empty string).");
				else
					return _lockFileMutexName;
			}
		}
		protected set
		{
			_lockFileMutexName = value;
		}
	}

	protected Mutex LockFileMutex
	{
		get
		{
			// Double-checked creation: the outer test skips taking Lock once the mutex exists, and
			// the inner test under Lock keeps two racing threads from both constructing a Mutex.
			if (_lockFileMutex == null)
			{
				lock (Lock)
				{
					if (_lockFileMutex == null)
					{
						// WorldSid is the Everyone group: any account gets full control, while
						// explicit deny entries stop it from changing the permissions or deleting
						// the mutex.
						SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
						MutexSecurity mSec = new MutexSecurity();

						mSec.AddAccessRule(new MutexAccessRule(sid, MutexRights.FullControl, AccessControlType.Allow));
						mSec.AddAccessRule(new MutexAccessRule(sid, MutexRights.ChangePermissions, AccessControlType.Deny));
						mSec.AddAccessRule(new MutexAccessRule(sid, MutexRights.Delete, AccessControlType.Deny));

						bool createdNew;
						// initiallyOwned is false, so creating or opening the mutex does not
						// acquire it; callers acquire it through LockFileMutexWait. If another
						// process already created a mutex with this name, the existing one is
						// opened.
						_lockFileMutex = new Mutex(false, LockFileMutexName, out createdNew, mSec);
					}
				}
			}
			return _lockFileMutex;
		}
	}

	public bool LockFileMutexCheckAbandoned()
	{
		// Reading LockFileMutex here creates the mutex if it does not exist yet.
		return Util.MutexCheckAbandoned(LockFileMutex);
	}

	/// <summary>
	/// Waits for the file locking mutex and returns true when this thread owns it. A mutex whose
	/// previous owner ended without releasing it makes WaitOne throw AbandonedMutexException, but
	/// it is owned by this thread all the same, so true is returned then too.
	/// </summary>
	protected bool LockFileMutexWait()
	{
		try
		{
			// Timeout.Infinite makes the wait block until ownership is obtained. A mutex is owned
			// per thread, so ReleaseMutex must later be called on this same thread.
			return LockFileMutex.WaitOne(Timeout.Infinite);
		}
		catch (AbandonedMutexException)
		{
			return true;
		}
	}

#endregion // Locking

#region Error Handling

	public void Error(string errorMsg)
	{
		// Only writes a framed message to the console and does not throw, so the caller goes on
		// running after reporting.
		Console.WriteLine(
			   Environment.NewLine
			+ "***********************************************"  + Environment.NewLine
			+ "ERROR: " + errorMsg + Environment.NewLine
			+ "***********************************************"  + Environment.NewLine
			);
	}

	public void ErrorNotImplemented(string errorMsg)
	{
		// Same framing as Error, with an extra line marking the functionality as incomplete.
		Console.WriteLine(
			   Environment.NewLine
			+ "***********************************************"  + Environment.NewLine
			+ "ERROR: " + errorMsg + Environment.NewLine
			+ "  - functionality NOT IMPLEMENTED completely."    + Environment.NewLine
			+ "***********************************************"  + Environment.NewLine
			);
	}

#endregion // Error Handling

#region Output

	/// <summary>
	/// Copied from Util.OutputLevel when the object is built; later changes to Util.OutputLevel do
	/// not reach this instance.
	/// </summary>
	private int _outputLevel = Util.OutputLevel;

	public int OutputLevel
	{
		get { return _outputLevel; }
		set { _outputLevel = value; }
	}

#endregion // Output

#region ExternalProgram

#region JMatPro

/// <summary> Installation directory and executable file path </summary>

	protected string _nameJMatProBase;
	/// <summary>
	/// Abstract, so each derived class supplies how the base name is stored and read.
	/// </summary>
	public abstract string NameJMatProBase { get; set; }
	protected string _jmatInstallationPath;
	protected string _executableFileName;
	protected string _executableFilePath;


	/// <summary>
	/// On first read, combines the installation path and executable file name under Lock and caches
	/// the result; for example, directory C:\Prog and name run.exe give C:\Prog\run.exe. Once
	/// cached, later changes to the directory or name are not picked up unless the setter first
	/// assigns null.
	/// </summary>
	public virtual string JMatExecutableFilePath
	{
		get
		{
			lock (Lock)
			{
				if (_executableFilePath == null)
				{
					// Both parts must be non-empty before combining; otherwise
					// InvalidOperationException is thrown and nothing is cached.
					if (string.IsNullOrEmpty(JMatInstallationPath))
						throw new InvalidOperationException(
							"Executable directory is not defined.");
					if (string.IsNullOrEmpty(JMatExecutableFileName))
						throw new InvalidOperationException(
							"Executable file name is not defined.");
					_executableFilePath = Path.Combine(JMatInstallationPath, JMatExecutableFileName);
				}
			}
			return _executableFilePath;
		}
		set { _executableFilePath = value; }
	}

	protected string _jmatDataPath;


	/// <summary>   File containing composition data for JMatPro simulation. </summary>

	protected string _jmatCompositionFilename = @"inits/compos.ini";

	public virtual string JMatCompositionFilename
	{
		get
		{
			lock (Lock)
			{
				return _jmatCompositionFilename;
			}
		}
		set
		{
			lock (Lock)
			{
				// Only a non-empty name that differs from the current one clears
				// JMatCompositionFilePath; assigning null, an empty string or the same name stores
				// the value and leaves the path as it was.
				if (value != _jmatCompositionFilename
					&& !string.IsNullOrEmpty(value))
				{
					JMatCompositionFilePath = null;
				}
				_jmatCompositionFilename = value;
			}
		}
	}

	protected string _jmatCompositionFilePath;


	/// <summary>   File containing results data for JMatPro simulation. </summary>

	protected string _jmatResultsFilename = @"export/data/0000.dat";


	protected string _jmatResultsFilePath;


	protected string _jmatCompletionDetectionFilename = @"temp\coldfire.out";


	/// <summary>
	/// Timing and size settings are taken from SimJMatProConst at construction and can be changed
	/// per instance afterwards.
	/// </summary>
	protected double _jmatCompletionDetectionSleepTimeSeconds = SimJMatProConst.JMatCompletionDetectionSleepTimeSeconds;
	protected int _jmatCompletionDetectionSize = SimJMatProConst.JmatCompletionDetectionSize;
	protected double _jmatBeforeSaveSleepTimeSeconds = SimJMatProConst.JMatBeforeSaveSleepTimeSeconds;

	protected string _jmatCompletionDetectionFilePath;


#endregion // JMatPro

#region SimCastingAltalix

	protected bool _checkWorkingDirectoryExistence = true;

	protected string _workingDirectory = null;


	protected string _dataDefinitionSupersetFilename = @"datadefinitionsuperset.json";


	protected string _dataDefinitionSupersetFilePath = null;


	protected string _dataDefinitionJMatFilename = @"datadefinitionjmat.json";


	protected string _dataDefinitionJMatFilePath = null;


	/// <summary>   Filename of the process parameters definitions. </summary>

	protected string _dataDefinitionProcessFilename = @"datadefinitionproc.json";


	protected string _dataDefinitionProcessFilePath = null;


	/// <summary>   Filename of the joint parameters definitions. </summary>

	protected string _dataDefinitionJointFilename = @"datadefinitionjoint.json";


	protected string _dataDefinitionJointFilePath = null;


	/// <summary>   Filename of the JMatPro parameters definitions. No nitrogen option. </summary>

	protected string _dataDefinitionJMatFilenameNoNitrogen = @"datadefinitionjmatnonitrogen.json";


	protected string _dataDefinitionJMatFilePathNoNitrogen = null;


	/// <summary>   Filename of the joint parameters definitions. No nitrogen option. </summary>

	protected string _dataDefinitionJointFilenameNoNitrogen = @"datadefinitionjointnonitrogen.json";


	protected string _dataDefinitionJointFilePathNoNitrogen = null;


	protected InputOutputDataDefiniton _dataDefinitionSuperset = null;
	

	protected InputOutputDataDefiniton _dataDefinitionJMat = null;

	/// <summary>
	/// Bounds are filled on first read by DataDefinitionJMat.GetInputBounds through a ref argument
	/// and are then cached. Monitor locks are reentrant, so the inner lock on the same object does
	/// not deadlock. Setting null makes the next read compute them again.
	/// </summary>
	public virtual IBoundingBox MaterialParameterBounds
	{
		get
		{
			lock (Lock)
			{
				if (_materialParameterBounds == null)
				{
					lock (Lock)
					{
						if (_materialParameterBounds == null)
						{
							DataDefinitionJMat.GetInputBounds(ref _materialParameterBounds);
						}
					}
				}
				return _materialParameterBounds;
			}
		}
		protected set
		{
			lock(Lock)
			{
				_materialParameterBounds = value;
			}
		}
	}

	protected IBoundingBox  _materialParameterBounds = null;


	protected InputOutputDataDefiniton _dataDefinitionProcess = null;


	protected InputOutputDataDefiniton  _dataDefinitionJoint = null;


	/// <summary>
	/// The joint vector holds the material parameters first and the process parameters after them.
	/// With 3 material and 2 process parameters, joint [a, b, c, d, e] gives process [d, e].
	/// </summary>
	public virtual void ExtractProcessParameters(
		IVector        jointParameters,
		ref IVector    processParameters)
	{
		// A null joint vector throws ArgumentException before the output is touched.
		if (jointParameters == null)
			throw new ArgumentException("Vector of problem parameters not specified (null reference).");

		// The output is resized only when it is null or has the wrong length, so a caller can
		// reuse one vector across calls without reallocating.
		bool resizeNeeded = false;
		if (processParameters == null)
			resizeNeeded = true;
		else if (processParameters.Length != NumProcessParameters)
			resizeNeeded = true;

		if (resizeNeeded)
			VectorBase.Resize(ref processParameters, NumProcessParameters);

		for (int i = 0; i < NumProcessParameters; ++i)
		{
			processParameters[i] = jointParameters[NumMaterialParameters + i];
		}
	}


	protected string _workingmaterialParametersPath = null;
	protected string _workingmaterialParametersDefPath = null;
	protected string _rootDataDirectoryPath = null;
	protected string _logFilePath = null;
	protected TextWriter _logFileWriter = null;
	protected string _materialDirectoryName = null;
	protected string _materialDataDirectoryPath = null;
	protected string _materialParametersPath = null;
	protected string _materialCompositionPath = null;
	protected string _materialResultsPath = null;
	protected string _msgMaterialCalculationBusyPath = null;
	protected string _msgMaterialCalculationFinishedPath = null;
	protected string _msgMaterialCalculationTimedoutPath = null;
	protected string _msgMaterialResultsWrongPath = null;
	protected string _storageMaterialCalculatedDirectoryPath = null;
	protected string _storageBusyFlagSetDirectoryPath = null;
	protected string _storageTimedoutDirectoryPath = null;
	protected string _storageMaterialCalculationFailedDirectoryPath = null;
	protected string _storageMaterialMaterialDataCorruptedDirectoryPath = null;
	protected StopWatch1 _materialCalculationTimer = null;
	protected double _longestMaterialCalculationTime = 0;
	protected double _materialCalculationTime = -1;

	/// <summary>
	/// Totals count all calculations and their outcomes, while the Consecutive counters track the
	/// current run of one kind of outcome.
	/// </summary>
	protected int _numMaterialCalculationsIndended = 0;
	protected int _numMaterialCalculationsPerformed = 0;
	protected int _numMaterialCalculationsSuccessful = 0;
	protected int _numMaterialCalculationsTimedout = 0;
	protected int _numMaterialCalculationsUnsuccessful = 0;
	protected int _numConsecutiveMaterialcalculationUnsuccessful = 0;
	protected int _numConsecutiveMaterialcalculationTimedout = 0;
	protected int _numConsecutiveMaterialcalculationSuccessful = 0;

	protected IVector _materialParameters = null;
	protected List<JMatProElemetData> _compositionData  = null;

	private IRandomGenerator _randGen = null;

	/// <summary>
	/// volatile makes every thread read the latest list reference assigned here.
	/// </summary>
	protected volatile List<JMatProElemetData> _elementData = null;

	protected string[] _compositionElementSymbols = null;

	protected string _projectName;
	protected string _simulationName;

	protected string _rootSimulationDirectoryname = "simulators";
	protected string _rootSimulationDirectoryPath = null;

	protected string _simulatorBaseTemplateDirectoryname = null;
	protected string _simulatorBaseTemplateDirectoryPath = null;
	protected string _simulatorBaseDirectoryPath = null;

	protected string _simulatorCastingAltalixDirectoryname = "Sim_main";

	protected string _simCastingAltalixRootDirectoryPath = null;

	protected int _whichSimulation = 0;

	protected SimCastingAltalixFileManager _simCastingAltalixFM = null;

	/// <summary>
	/// Plain file and directory names; the matching Path fields start as null and are filled from
	/// these names and the working directory.
	/// </summary>
	protected string _materialParametersDefFilename = @"materialparametersdef.json";

	protected string _rootDataDirectoryname = @"materialdata";
	protected string _logFileName = @"log.txt";
	protected string _materialParametersFilename = "materialparameters.json";
	protected string _materialCompositionFilename = @"compos.ini";
	protected string _materialResultsFilename = @"0000.dat";

	protected int _jMatResultsMinimalSize = SimJMatProConst.JMatResultsMinimalSize;		// in bytes
	protected int _jMatResultsGoodSize = SimJMatProConst.JMatResultsGoodSize;		// in bytes

	/// <summary>
	/// Names of message files whose presence marks the state of a material calculation: busy,
	/// finished, timed out or wrong results.
	/// </summary>
	protected string _msgMaterialCalculationBusyFilename =     @"busy.msg";
	protected string _msgMaterialCalculationFinishedFilename = @"materialcalculated.msg";
	protected string _msgMaterialCalculationTimedoutFilename = @"materialcalculationtimeout.msg";
	protected string _msgMaterialResultsWrongFilename =        @"materialresultswrong.msg";
	
	/// <summary>
	/// Names of directories for keeping material data by outcome.
	/// </summary>
	protected string _storageMaterialCalculatedDirectoryname = @"00storage_materialcalculated";
	protected string _storageBusyFlagSetDirectoryname = @"00storage_busyset";
	protected string _storageTimedoutDirectoryname = @"00storage_timedout";
	protected string _storageMaterialCalculationFailedDirectoryname = @"00storage_materialcalculationfailed";
	protected string _storageMaterialMaterialDataCorruptedDirectoryname = @"00storage_materialdatacorrupted";

	protected double _waitSleepTimeSeconds = SimJMatProConst.WaitSleepTime;

	/// <summary>
	/// Public fields, so callers can change these names and paths directly without taking Lock.
	/// </summary>
	public string _userInteractionCommand = "keymouse";
	public string _userInteractionRecordDir = @"d:\users\workspaceprojects\12_09_jmatpro\records\";
	public string _userInteractionRecordExtension = ".pam";

	public string _userInteractionRecordNameStartJMat = "jmatstart";				    				// start JMat
	public string _userInteractionRecordNameCloseJMat = "jmatclose";					    			// close JMat
	public string _userInteractionRecordNameRepairJMat = "jmatrepair";						    		// repair JMat (e.g. by pressing No, if asks a question)
	public string _userInteractionRecordNameStartCalculation = "jmatrun";				    			// start calculation
	protected string _userInteractionRecordNameSaveResults = "jmatsave";
	protected string _userInteractionRecordNameChangeTemperatureUnit = "jmatchtempunit";
	protected string _userInteractionRecordNameChangeFractionUnit = "jmatchfracunit";

	public string _userInteractionRecordPathStartJMat;
	public string _userInteractionRecordPathCloseJMat;
	public string _userInteractionRecordPathRepairJMat;
	public string _userInteractionRecordPathStartCalculation;
	protected string _userInteractionRecordPathSaveResults;
	protected string _userInteractionRecordPathChangeTemperatureUnit;
	protected string _userInteractionRecordPathChangeFractionUnit;

	/// <summary>
	/// Public timeouts in seconds; like the other public fields they are read and written without
	/// Lock.
	/// </summary>
	public double _jMatTimeoutWaitCalculationSeconds = SimJMatProConst.JMatTimeoutWaitCalculationSeconds;			// in seconds
	public double _jMatTimeoutWaitResultsSavedSeconds = SimJMatProConst.JMatTimeoutWaitResultsSavedSeconds;         // in seconds
	protected int _jMatResultsSavedDetectionSize = SimJMatProConst.JMatResultsSavedDetectionSize;			// in bytes
	protected double _jMatBeforeResultsSavedSleepTimeSeconds = SimJMatProConst.JMatBeforeResultsSavedSleepTimeSeconds;	// in seconds

	/// <summary>
	/// Substrings of process names for the Java runtime, the main program and its solver.
	/// </summary>
	protected string _processNameSubstringJava = @"javaw";
	protected string _processNameSubstringJMatMain = @"JMatPro";
	protected string _processNameSubstringJMatSolver = @"solver";

	protected CalculationStatus _materialCalculationStatus = CalculationStatus.None;

	public SimJMatProFileManagerBase(string workingDirectoryPath)
	{
		// WorkingDirectory is assigned before any settings are read.
		WorkingDirectory = workingDirectoryPath;

		string trialSettingsFilePath = null;
		// Settings are loaded only when settingsjmat.json exists in the working directory;
		// otherwise the field defaults above stay in effect.
		trialSettingsFilePath = Path.Combine(workingDirectoryPath, "settingsjmat.json");
		if (File.Exists(trialSettingsFilePath))
		{
			this.LoadSettings(trialSettingsFilePath);
		}
	}

	public SimJMatProFileManagerBase(string workingDirectoryPath, string settingsFilePath)
	{
		WorkingDirectory = workingDirectoryPath;

		// Resolution order: a null or empty argument becomes settingsjmat.json in the working
		// directory; an existing path is used as given; any other value is treated as relative to
		// the working directory. For example, my.json that is not found as given becomes the
		// working directory combined with my.json, and ArgumentException is thrown if that file is
		// missing too.
		if (string.IsNullOrEmpty(settingsFilePath))
			settingsFilePath = Path.Combine(workingDirectoryPath, "settingsjmat.json");
		else if (!File.Exists(settingsFilePath))
			{
				settingsFilePath = Path.Combine(workingDirectoryPath, settingsFilePath);
				if (!File.Exists(settingsFilePath))
					throw new ArgumentException("Settings file does not exist: " + settingsFilePath + ".");
		}

		UtilSystem.StandardizeDirectoryPath(ref settingsFilePath);
		this.LoadSettings(settingsFilePath);
	}

	public SimJMatProFileManagerBase(string workingDirectoryPath, SimJmatProSettingsDto settings)
	{
		WorkingDirectory = workingDirectoryPath;

		// A null settings object throws ArgumentException, although WorkingDirectory has already
		// been assigned by then.
		if (settings == null)
			throw new ArgumentException("Settings object is not specified (null reference).");

		// this cannot be passed by ref, so it is first copied into a local variable for CopyTo.
		SimJMatProFileManagerBase trgt = this;
		settings.CopyTo(ref trgt);
	}


#endregion // SimCastingAltalix

#endregion // ExternalProgram

}
}
