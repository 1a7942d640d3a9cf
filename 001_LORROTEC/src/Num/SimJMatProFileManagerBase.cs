using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using NeuronDotNet.Core;
using NeuronDotNet.Core.Initializers;
using NeuronDotNet.Core.Backpropagation;
using NeuronDotNet.Core.SOM;
using LORROTEC.Lib;
using ZedGraph;


namespace LORROTEC.Num
{
/// <summary>   Simulate JMatPro external program for material properties. </summary>
public abstract partial class SimJMatProFileManagerBase : ILockable
{
#region Locking

	protected Mutex _lockFileMutex;
	protected string _lockFileMutexName = @"Global\IG.Lib.SimJMatProInterface.LockFileMutex";

	private object _mainLock = new object();
	private object _internalLock = new object();

	public object Lock
		{ get { return _mainLock; } }

	protected object InternalLock
		{ get { return _internalLock; } }

	public string LockFileMutexName
	{
		get
		{
			lock (Lock)
			{
				// A null or empty name would make the Mutex unnamed and local to the process,
				// which would defeat cross-process locking, so it is rejected here.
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
			// Double-checked creation: the unlocked test skips taking Lock once the mutex exists,
			// and the second test inside the lock stops two threads from both creating it.
			if (_lockFileMutex == null)
			{
				lock (Lock)
				{
					if (_lockFileMutex == null)
					{
						// Everyone may open, wait on and release the mutex, but no one may change
						// its permissions or delete it. Deny rules win over the FullControl allow
						// for those two rights.
						SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
						MutexSecurity mSec = new MutexSecurity();

						mSec.AddAccessRule(new MutexAccessRule(sid, MutexRights.FullControl, AccessControlType.Allow));
						mSec.AddAccessRule(new MutexAccessRule(sid, MutexRights.ChangePermissions, AccessControlType.Deny));
						mSec.AddAccessRule(new MutexAccessRule(sid, MutexRights.Delete, AccessControlType.Deny));

						bool createdNew;
						// The "Global\" prefix makes the mutex shared across sessions on the
						// machine, so separate processes using this class serialize access to the
						// tool's files. If the mutex already exists, the existing one is opened
						// and createdNew is ignored. It is created unowned, so callers must wait
						// on it themselves.
						_lockFileMutex = new Mutex(false, LockFileMutexName, out createdNew, mSec);
					}
				}
			}
			return _lockFileMutex;
		}
	}

	public bool LockFileMutexCheckAbandoned()
	{
		return Util.MutexCheckAbandoned(LockFileMutex);
	}

#endregion // Locking

#region Error Handling

	public void Error(string errorMsg)
	{
		Console.WriteLine(
			   Environment.NewLine
			+ "***********************************************"  + Environment.NewLine
			+ "ERROR: " + errorMsg + Environment.NewLine
			+ "***********************************************"  + Environment.NewLine
			);
	}

	public void ErrorNotImplemented(string errorMsg)
	{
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
	public abstract string NameJMatProBase { get; set; }
	protected string _jmatInstallationPath;
	protected string _executableFileName;
	protected string _executableFilePath;

	public virtual string JMatInstallationPath
	{
		get
		{
			lock (Lock)
			{
				if (_jmatInstallationPath == null)
				{
					if (string.IsNullOrEmpty(NameJMatProBase))
						throw new InvalidOperationException(
							"Can not get name of the directory containing executable, base name not specified.");
					if (string.IsNullOrEmpty(JMatExecutableFileName))
						throw new InvalidOperationException(
							"Can not check the name of the directory containing executable, file name not specified.");

					// Candidate parent directories are probed in order and the first one whose
					// NameJMatProBase subfolder holds the executable wins. If none match, the
					// field stays null and the probe runs again on the next get.
					for (int idir = 0; idir < SimJMatProConst.DefaultExecutableContainingDirectories.Length; idir++)
					{
						string trialDir = Path.Combine(
							SimJMatProConst.DefaultExecutableContainingDirectories[idir], 
							NameJMatProBase);
						string trialExecFilePath = Path.Combine(trialDir, JMatExecutableFileName);

						if (File.Exists(trialExecFilePath))
						{
							_jmatInstallationPath = trialDir;
							break;
						}
					}
				}
				return _jmatInstallationPath;
			}
		}
		set
		{
			lock (Lock)
			{
				if (!string.IsNullOrEmpty(value))
				{
					// A trailing separator is appended, so "C:\Tools\X" is stored as
					// "C:\Tools\X\". An empty value or null is stored as is.
					char trialLast = value[value.Length - 1];
					if (trialLast != Path.DirectorySeparatorChar 
					 && trialLast != Path.AltDirectorySeparatorChar)
					 {
						 value += Path.DirectorySeparatorChar;
					 }
				}
				_jmatInstallationPath = value;
				// Clears the cached executable path so it is rebuilt from the new directory on the
				// next read.
				JMatExecutableFilePath = null;
			}
		}
	}

	public virtual string JMatExecutableFileName
	{
		get
		{
			lock (Lock)
			{
				if (_executableFileName == null)
				{
					if (NameJMatProBase == null)
					{
						throw new InvalidOperationException(
							"JMatPro base (directory & executable) name not defined.");
					}
					// The default executable name follows the base name: base "JMatPro" gives
					// "JMatPro.exe".
					_executableFileName = NameJMatProBase + ".exe";
				}
				return _executableFileName;
			}
		}

		set
		{
			lock (Lock)
			{
				_executableFileName = value;
				JMatExecutableFilePath = null;
			}
		}
	}

	public virtual string JMatExecutableFilePath
	{
		get
		{
			lock (Lock)
			{
				// The executable path is cached on first read. Changing the installation path or
				// the file name resets it to null.
				if (_executableFilePath == null)
				{
					if (string.IsNullOrEmpty(JMatInstallationPath))
						throw new InvalidOperationException(
							"Executable directory is not defined.");
					if (string.IsNullOrEmpty(JMatExecutableFileName))
						throw new InvalidOperationException(
							"Executable file name is not defined.");
					_executableFilePath = Path.Combine(JMatInstallationPath, JMatExecutableFileName);
				}
			}
			// This return is outside the lock, so a concurrent setter may be seen mid-change.
			return _executableFilePath;
		}
		set { _executableFilePath = value; }
	}

	protected string _jmatDataPath;

	public virtual string JMatDataPath
	{
		get
		{
			lock (Lock)
			{
				// An empty data path falls back to the installation path. Setting an empty value
				// therefore restores that default rather than clearing it.
				if (string.IsNullOrEmpty(_jmatDataPath))
				{
					_jmatDataPath = JMatInstallationPath;
				}
				return _jmatDataPath;
			}
		}
		set
		{
			lock (Lock)
			{
				_jmatDataPath = value;
			}
		}
	}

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
				// The cached full path is reset only for a real change to a non-empty name.
				// Setting null or an empty name keeps the old full path cached while the name
				// itself changes.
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

	public virtual string JMatCompositionFilePath
	{
		get
		{
			lock (Lock)
			{
				if (_jmatCompositionFilePath == null)
				{
					// The relative name is resolved against the installation directory, for
					// example "C:\Tools\X\" plus "inits/compos.ini". A null installation path
					// makes Path.Combine throw.
					_jmatCompositionFilePath = Path.Combine(JMatInstallationPath, JMatCompositionFilename);
				}
				return _jmatCompositionFilePath;
			}
		}
		set
		{
			lock (Lock)
			{
				_jmatCompositionFilePath = value;
			}
		}
	}

	/// <summary>   File containing results data for JMatPro simulation. </summary>

	protected string _jmatResultsFilename = @"export/data/0000.dat";

	public virtual string JMatResultsFilename
	{
		get
		{
			lock (Lock)
			{
				return _jmatResultsFilename;
			}
		}
		set
		{
			lock (Lock)
			{
				// Same reset rule as for the composition file name: null or empty names do not
				// clear the cached path.
				if (value != _jmatResultsFilename
					&& !string.IsNullOrEmpty(value))
				{
					JMatResultsFilePath = null;
				}
				_jmatResultsFilename = value;
			}
		}
	}

	protected string _jmatResultsFilePath;

	public virtual string JMatResultsFilePath
	{
		get
		{
			lock (Lock)
			{
				if (_jmatResultsFilePath == null)
				{
					// Resolved against the installation directory, not the data path.
					_jmatResultsFilePath = Path.Combine(JMatInstallationPath, JMatResultsFilename);
				}
				return _jmatResultsFilePath;
			}
		}
		set
		{
			lock (Lock)
			{
				_jmatResultsFilePath = value;
			}
		}
	}

	protected string _jmatCompletionDetectionFilename = @"temp\coldfire.out";

	public virtual string JMatCompletionDetectionFilename
	{
		get
		{
			lock (Lock)
			{
				return _jmatCompletionDetectionFilename;
			}
		}
		set
		{
			lock (Lock)
			{
				// Same reset rule as for the other file names: null or empty names do not clear
				// the cached path.
				if (value != _jmatCompletionDetectionFilename
					&& !string.IsNullOrEmpty(value))
				{
					JMatCompletionDetectionFilePath = null;
				}
				_jmatCompletionDetectionFilename = value;
			}
		}
	}

	/// <summary>
	/// Defaults: poll every 0.1 s, completion size threshold 2000, and a 3.5 s wait before saving.
	/// </summary>
	protected double _jmatCompletionDetectionSleepTimeSeconds = 0.1;
	protected int _jmatCompletionDetectionSize = 2000;
	protected double _jmatBeforeSaveSleepTimeSeconds = 3.5;

	protected string _jmatCompletionDetectionFilePath;

	public virtual string JMatCompletionDetectionFilePath
	{
		get
		{
			lock (Lock)
			{
				if (_jmatCompletionDetectionFilePath == null)
				{
					_jmatCompletionDetectionFilePath = Path.Combine(JMatInstallationPath, JMatCompletionDetectionFilename);
				}
				return _jmatCompletionDetectionFilePath;
			}
		}
		set
		{
			lock (Lock)
			{
				_jmatCompletionDetectionFilePath = value;
			}
		}
	}

	public virtual double JMatCompletionDetectionSleepTimeSeconds
	{
		get
		{
			lock (Lock)
			{
				return _jmatCompletionDetectionSleepTimeSeconds;
			}
		}
		set
		{
			lock (Lock)
			{
				_jmatCompletionDetectionSleepTimeSeconds = value;
			}
		}
	}

	public virtual int JMatCompletionDetectionSize
	{
		get
		{
			lock (Lock)
			{
				return _jmatCompletionDetectionSize;
			}
		}
		set
		{
			lock (Lock)
			{
				_jmatCompletionDetectionSize = value;
			}
		}
	}

	public virtual double JMatBeforeSaveSleepTimeSeconds
	{
		get
		{
			lock (Lock)
			{
				return _jmatBeforeSaveSleepTimeSeconds;
			}
		}
		set
		{
			lock (Lock)
			{
				_jmatBeforeSaveSleepTimeSeconds = value;
			}
		}
	}

#endregion // JMatPro

#region SimCastingAltalix

	protected bool _checkWorkingDirectoryExistence = true;
	public bool CheckWorkingDirectoryExistence
	{
		get { lock (Lock) { return _checkWorkingDirectoryExistence; } }
		set { lock (Lock) { _checkWorkingDirectoryExistence = value; } }
	}

	protected string _workingDirectory = null;

	public string WorkingDirectory
	{
		get { lock (Lock) { return _workingDirectory; } }
		set
		{
			lock (Lock)
			{
				_workingDirectory = value;
				if (!string.IsNullOrEmpty(value))
				{
					// The path is standardized in the field, but the existence check and error
					// message use the raw value as passed.
					UtilSystem.StandardizeDirectoryPath(ref _workingDirectory);
					// The existence check runs only while CheckWorkingDirectoryExistence is true.
					// Constructors call this setter before settings load, so the default of true
					// applies then.
					if (_checkWorkingDirectoryExistence)
						if (!Directory.Exists(value))
							throw new ArgumentException(
								  "Working directory does not exist." + Environment.NewLine
								+ "  directory: " + value  + Environment.NewLine
								+ "  full path: " + Path.GetFullPath(value) );
				}
			}
		}
	}

	protected string _dataDefinitionSupersetFilename = @"datadefinitionsuperset.json";

	public virtual string DataDefinitionSupersetFilename
	{
		get { lock (Lock) { return _dataDefinitionSupersetFilename; } }
		set
		{
			lock (Lock)
			{
				// Unlike the JMat file names, this resets the cached path for any change,
				// including to null or empty.
				if (value != _dataDefinitionSupersetFilename)
				{
					DataDefinitionSupersetFilePath = null;
				}
				_dataDefinitionSupersetFilename = value;
			}
		}
	}

	protected string _dataDefinitionSupersetFilePath = null;

	public virtual string DataDefinitionSupersetFilePath
	{
		get
		{
			lock (Lock)
			{
				// The path is built from the working directory only while no path is cached and a
				// name exists. With a null WorkingDirectory, Path.Combine throws.
				if (string.IsNullOrEmpty(_dataDefinitionSupersetFilePath)
					&& !string.IsNullOrEmpty(_dataDefinitionSupersetFilename))
				{
					_dataDefinitionSupersetFilePath = Path.Combine(WorkingDirectory, _dataDefinitionSupersetFilename);
				}
					return _dataDefinitionSupersetFilePath;
			}
		}
		set { lock (Lock) { _dataDefinitionSupersetFilePath = value; } }
	}

	protected string _dataDefinitionJMatFilename = @"datadefinitionjmat.json";

	public virtual string DataDefinitionJMatFilename
	{
		get { lock (Lock) { return _dataDefinitionJMatFilename; } }
		set
		{
			lock (Lock)
			{
				if (value != _dataDefinitionJMatFilename)
				{
					DataDefinitionJMatFilePath = null;
				}
				_dataDefinitionJMatFilename = value;
			}
		}
	}

	protected string _dataDefinitionJMatFilePath = null;

	public virtual string DataDefinitionJMatFilePath
	{
		get
		{
			lock (Lock)
			{
				if (string.IsNullOrEmpty(_dataDefinitionJMatFilePath)
					&& !string.IsNullOrEmpty(_dataDefinitionJMatFilename))
				{
					_dataDefinitionJMatFilePath = Path.Combine(WorkingDirectory, _dataDefinitionJMatFilename);
				}
				return _dataDefinitionJMatFilePath;
			}
		}
		set { lock (Lock) { _dataDefinitionJMatFilePath = value; } }
	}

	/// <summary>   Filename of the process parameters definitions. </summary>

	protected string _dataDefinitionProcessFilename = @"datadefinitionproc.json";

	public virtual string DataDefinitionProcessFilename
	{
		get { lock (Lock) { return _dataDefinitionProcessFilename; } }
		set
		{
			lock (Lock)
			{
				if (value != _dataDefinitionProcessFilename)
				{
					DataDefinitionProcessFilePath = null;
				}
				_dataDefinitionProcessFilename = value;
			}
		}
	}

	protected string _dataDefinitionProcessFilePath = null;

	public virtual string DataDefinitionProcessFilePath
	{
		get
		{
		lock (Lock)
			{
				if (string.IsNullOrEmpty(_dataDefinitionProcessFilePath)
					&& !string.IsNullOrEmpty(_dataDefinitionProcessFilename))
				{
					_dataDefinitionProcessFilePath = Path.Combine(WorkingDirectory, _dataDefinitionProcessFilename);
				}
					return _dataDefinitionProcessFilePath;
			}
		}
		set { lock (Lock) { _dataDefinitionProcessFilePath = value; } }
	}

	/// <summary>   Filename of the joint parameters definitions. </summary>

	protected string _dataDefinitionJointFilename = @"datadefinitionjoint.json";

	public virtual string DataDefinitionJointFilename
	{
		get { lock (Lock) { return _dataDefinitionJointFilename; } }
		set
		{
			lock (Lock)
			{
				if (value != _dataDefinitionJointFilename)
				{
					DataDefinitionJointFilePath = null;
				}
				_dataDefinitionJointFilename = value;
			}
		}
	}

	protected string _dataDefinitionJointFilePath = null;

	public virtual string DataDefinitionJointFilePath
	{
		get
		{
			lock (Lock)
			{
				if (string.IsNullOrEmpty(_dataDefinitionJointFilePath)
					&& !string.IsNullOrEmpty(_dataDefinitionJointFilename))
				{
					_dataDefinitionJointFilePath = Path.Combine(WorkingDirectory, _dataDefinitionJointFilename);
				}
				return _dataDefinitionJointFilePath;
			}
		}
		set { lock (Lock) { _dataDefinitionJointFilePath = value; } }
	}

	/// <summary>   Filename of the JMatPro parameters definitions. No nitrogen option. </summary>

	protected string _dataDefinitionJMatFilenameNoNitrogen = @"datadefinitionjmatnonitrogen.json";

	public virtual string DataDefinitionJMatFilenameNoNitrogen
	{
		get { lock (Lock) { return _dataDefinitionJMatFilenameNoNitrogen; } }
		set
		{
			lock (Lock)
			{
				if (value != _dataDefinitionJMatFilenameNoNitrogen)
				{
					DataDefinitionJMatFilePathNoNitrogen = null;
				}
				_dataDefinitionJMatFilenameNoNitrogen = value;
			}
		}
	}

	protected string _dataDefinitionJMatFilePathNoNitrogen = null;

	public virtual string DataDefinitionJMatFilePathNoNitrogen
	{
		get
		{
			lock (Lock)
			{
				if (string.IsNullOrEmpty(_dataDefinitionJMatFilePathNoNitrogen)
					&& !string.IsNullOrEmpty(_dataDefinitionJMatFilenameNoNitrogen))
				{
					_dataDefinitionJMatFilePathNoNitrogen = Path.Combine(WorkingDirectory, _dataDefinitionJMatFilenameNoNitrogen);
				}
				return _dataDefinitionJMatFilePathNoNitrogen;
			}
		}
		set { lock (Lock) { _dataDefinitionJMatFilePathNoNitrogen = value; } }
	}

	/// <summary>   Filename of the joint parameters definitions. No nitrogen option. </summary>

	protected string _dataDefinitionJointFilenameNoNitrogen = @"datadefinitionjointnonitrogen.json";

	public virtual string DataDefinitionJointFilenameNoNitrogen
	{
		get { lock (Lock) { return _dataDefinitionJointFilenameNoNitrogen; } }
		set
		{
			lock (Lock)
			{
				if (value != _dataDefinitionJointFilenameNoNitrogen)
				{
					DataDefinitionJointFilePathNoNitrogen = null;
				}
				_dataDefinitionJointFilenameNoNitrogen = value;
			}
		}
	}

	protected string _dataDefinitionJointFilePathNoNitrogen = null;

	public virtual string DataDefinitionJointFilePathNoNitrogen
	{
		get
		{
			lock (Lock)
			{
				if (string.IsNullOrEmpty(_dataDefinitionJointFilePathNoNitrogen)
					&& !string.IsNullOrEmpty(_dataDefinitionJointFilenameNoNitrogen))
				{
					_dataDefinitionJointFilePathNoNitrogen = Path.Combine(WorkingDirectory, _dataDefinitionJointFilenameNoNitrogen);
				}
				return _dataDefinitionJointFilePathNoNitrogen;
			}
		}
		set { lock (Lock) { _dataDefinitionJointFilePathNoNitrogen = value; } }
	}

	public InputOutputDataDefiniton DataDefinitionSuperset
	{
		get
		{
			lock (Lock)
			{
				if (_dataDefinitionSuperset == null)
				{
					// The definition is loaded from JSON on first access and cached. Replace it
					// through the protected setter to force a reload.
					InputOutputDataDefiniton.LoadJson(DataDefinitionSupersetFilePath, ref _dataDefinitionSuperset);
				}
				return _dataDefinitionSuperset;
			}
		}
		protected set { lock (Lock) { _dataDefinitionSuperset = value; } }
	}

	protected InputOutputDataDefiniton _dataDefinitionSuperset = null;
	
	public InputOutputDataDefiniton DataDefinitionJMat
	{
		get
		{
			lock (Lock)
			{
				if (_dataDefinitionJMat == null)
				{
					InputOutputDataDefiniton.LoadJson(DataDefinitionJMatFilePath, ref _dataDefinitionJMat);
				}
				return _dataDefinitionJMat;
			}
		}
		protected set { lock (Lock) { _dataDefinitionJMat = value; } }
	}

	protected InputOutputDataDefiniton _dataDefinitionJMat = null;

	public virtual IBoundingBox MaterialParameterBounds
	{
		get
		{
			lock (Lock)
			{
				// The inner lock re-enters the same monitor already held, so it adds nothing
				// beyond the outer check. Bounds come from the inputs of the JMat definition and
				// are cached.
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

	public virtual void GetRandomMaterialParameters(ref IVector result)
	{
		// Uses the Random member, which is not shown here.
		GetRandomMaterialParameters(Random, ref result);
	}

	public virtual void GetRandomMaterialParameters(IRandomGenerator rand, ref IVector result)
	{
		MaterialParameterBounds.GetRandomPoint(ref result, rand);
	}

	public InputOutputDataDefiniton DataDefinitionProcess
	{
		get
		{
			lock (Lock)
			{
				if (_dataDefinitionProcess == null)
				{
					InputOutputDataDefiniton.LoadJson(DataDefinitionProcessFilePath, ref _dataDefinitionProcess);
				}
				return _dataDefinitionProcess;
			}
		}
		protected set { lock (Lock) { _dataDefinitionProcess = value; } }
	}

	protected InputOutputDataDefiniton _dataDefinitionProcess = null;

	public InputOutputDataDefiniton DataDefinitionJoint
	{
		get
		{
			lock (Lock)
			{
				if (_dataDefinitionJoint == null)
				{
					InputOutputDataDefiniton.LoadJson(DataDefinitionJointFilePath, ref _dataDefinitionJoint);
				}
				return _dataDefinitionJoint;
			}
		}
		protected set { lock (Lock) { _dataDefinitionJoint = value; } }
	}

	protected InputOutputDataDefiniton  _dataDefinitionJoint = null;

	public virtual void CreateJointParameters(
		IVector            materialParameters,
		IVector            processParameters,
		ref IVector        jointParameters)
	{
		// The output vector is reused when it already has NumParameters elements, and reallocated
		// only when it is null or the wrong length.
		bool dimSet = false;

		if (materialParameters == null)
			throw new ArgumentException("Material parameters not specified (null reference).");
		// Each length check reads NumMaterialParameters or NumProcessParameters, which may load
		// the JSON definitions on first use.
		if (materialParameters.Length != NumMaterialParameters)
			throw new ArgumentException("Vector of material parameters is of incorrect dimension, "
				+ materialParameters.Length + " instead of " + NumMaterialParameters + ".");
		if (processParameters == null)
			throw new ArgumentException("Process parameters not specified (null reference).");
		if (processParameters.Length != NumProcessParameters)
			throw new ArgumentException("Vector of process parameters is of incorrect dimension, "
				+ processParameters.Length + " instead of " + NumProcessParameters + ".");

		if (jointParameters == null)
			dimSet = true;
		else if (jointParameters.Length != NumParameters)
			dimSet = true;

		if (dimSet)
			VectorBase.Resize(ref jointParameters, NumParameters);

		// The layout is materials first, then process parameters. With 5 material and 3 process
		// values, indices 0 to 4 hold materials and 5 to 7 hold process values. This assumes the
		// joint input length equals the sum of the two; nothing here checks that.
		for (int i = 0; i < NumMaterialParameters; ++i)
		{
			jointParameters[i] = materialParameters[i];
		}

		for (int i = 0; i < NumProcessParameters; ++i)
		{
			jointParameters[NumMaterialParameters + i] = processParameters[i];
		}
	}

	public virtual void ExtractMaterialParameters(
		IVector        jointParameters,
		ref IVector    materialParameters)
	{
		// The joint vector's length is not checked. A short vector fails on indexing, and extra
		// elements are ignored.
		if (jointParameters == null)
			throw new ArgumentException("Vector of problem parameters not specified (null reference).");

		bool dimSet = false;
		if (materialParameters == null)
			dimSet = true;
		else if (materialParameters.Length != NumMaterialParameters)
			dimSet = true;

		if (dimSet)
			VectorBase.Resize(ref materialParameters, NumMaterialParameters);

		for (int i = 0; i < NumMaterialParameters; ++i)
		{
			materialParameters[i] = jointParameters[i];
		}
	}

	public virtual void ExtractProcessParameters(
		IVector        jointParameters,
		ref IVector    processParameters)
	{
		if (jointParameters == null)
			throw new ArgumentException("Vector of problem parameters not specified (null reference).");

		bool dimSet = false;
		if (processParameters == null)
			dimSet = true;
		else if (processParameters.Length != NumProcessParameters)
			dimSet = true;

		if (dimSet)
			VectorBase.Resize(ref processParameters, NumProcessParameters);

		for (int i = 0; i < NumProcessParameters; ++i)
		{
			// Process values are read starting at offset NumMaterialParameters, matching the
			// layout written by CreateJointParameters.
			processParameters[i] = jointParameters[NumMaterialParameters + i];
		}
	}

	public virtual void ExtractMaterialAndProcessParameters(
		IVector        jointParameters,
		ref IVector    materialParameters,
		ref IVector    processParameters)
	{
		ExtractMaterialParameters(jointParameters, ref materialParameters);
		ExtractProcessParameters(jointParameters, ref processParameters);
	}

	/// <summary>
	/// Each count comes from the input or output length of its definition file. Reading any of them
	/// triggers loading that JSON.
	/// </summary>
	public int NumMaterialParameters { get { lock (Lock) { return DataDefinitionJMat.InputLength; } } }
	public int NumProcessParameters { get { lock (Lock) { return DataDefinitionProcess.InputLength; } } }
	public int NumParameters { get { lock (Lock) { return DataDefinitionJoint.InputLength; } } }
	public int NumOutputValues { get { lock (Lock) { return DataDefinitionJoint.OutputLength; } } }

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

	protected string _materialParametersDefFilename = @"materialparametersdef.json";

	protected string _rootDataDirectoryname = @"materialdata";
	protected string _logFileName = @"log.txt";
	protected string _materialParametersFilename = "materialparameters.json";
	protected string _materialCompositionFilename = @"compos.ini";
	protected string _materialResultsFilename = @"0000.dat";

	/// <summary>
	/// Result file size limits, in bytes.
	/// </summary>
	protected int _jMatResultsMinimalSize = 1000;		// in bytes
	protected int _jMatResultsGoodSize = 150000;		// in bytes

	protected string _msgMaterialCalculationBusyFilename =     @"busy.msg";
	protected string _msgMaterialCalculationFinishedFilename = @"materialcalculated.msg";
	protected string _msgMaterialCalculationTimedoutFilename = @"materialcalculationtimeout.msg";
	protected string _msgMaterialResultsWrongFilename =        @"materialresultswrong.msg";
	
	protected string _storageMaterialCalculatedDirectoryname = @"00storage_materialcalculated";
	protected string _storageBusyFlagSetDirectoryname = @"00storage_busyset";
	protected string _storageTimedoutDirectoryname = @"00storage_timedout";
	protected string _storageMaterialCalculationFailedDirectoryname = @"00storage_materialcalculationfailed";
	protected string _storageMaterialMaterialDataCorruptedDirectoryname = @"00storage_materialdatacorrupted";

	protected double _waitSleepTimeSeconds = 0.1;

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

	public double _jMatTimeoutWaitCalculationSeconds = 2400;			// in seconds
	public double _jMatTimeoutWaitResultsSavedSeconds = 10;         // in seconds
	protected int _jMatResultsSavedDetectionSize = 2000;			// in bytes
	protected double _jMatBeforeResultsSavedSleepTimeSeconds = 1.5;	// in seconds

	protected string _processNameSubstringJava = @"javaw";
	protected string _processNameSubstringJMatMain = @"JMatPro";
	protected string _processNameSubstringJMatSolver = @"solver";

	protected CalculationStatus _materialCalculationStatus = CalculationStatus.None;

	public SimJMatProFileManagerBase(string workingDirectoryPath)
	{
		// The working directory is set first, so the directory existence check and relative path
		// resolution are in place before settings load.
		WorkingDirectory = workingDirectoryPath;

		string trialSettingsFilePath = null;
		trialSettingsFilePath = Path.Combine(workingDirectoryPath, "settingsjmat.json");
		// The default settings file is optional. If it is absent, the field defaults are used.
		if (File.Exists(trialSettingsFilePath))
		{
			this.LoadSettings(trialSettingsFilePath);
		}
	}

	public SimJMatProFileManagerBase(string workingDirectoryPath, string settingsFilePath)
	{
		WorkingDirectory = workingDirectoryPath;

		// A settings path that is not found as given is retried relative to the working directory.
		// An explicit file that is still missing throws, unlike the optional default.
		if (string.IsNullOrEmpty(settingsFilePath))
			settingsFilePath = Path.Combine(workingDirectoryPath, "settingsjmat.json");
		else if (!File.Exists(settingsFilePath))
			{
				settingsFilePath = Path.Combine(workingDirectoryPath, settingsFilePath);
				if (!File.Exists(settingsFilePath))
					throw new ArgumentException("Settings file does not exist: " + settingsFilePath + ".");
		}

		// The settings file path is passed through the directory-path standardizer before loading.
		UtilSystem.StandardizeDirectoryPath(ref settingsFilePath);
		this.LoadSettings(settingsFilePath);
	}

	public SimJMatProFileManagerBase(string workingDirectoryPath, SimJmatProSettingsDto settings)
	{
		WorkingDirectory = workingDirectoryPath;

		if (settings == null)
			throw new ArgumentException("Settings object is not specified (null reference).");

		SimJMatProFileManagerBase trgt = this;
		// CopyTo takes the target by ref, so a local copy of this is passed.
		settings.CopyTo(ref trgt);
	}

	public virtual string WorkingMaterialParametersPath
	{
		get
		{
			lock (Lock)
			{
				if (string.IsNullOrEmpty(WorkingDirectory))
					throw new InvalidOperationException("Working data directory is not defined.");
				// This path is built from the MaterialParametersFilename member, which is not
				// shown here. It is cached once and never rebuilt after the working directory
				// changes.
				if (_workingmaterialParametersPath == null)
					_workingmaterialParametersPath = Path.Combine(WorkingDirectory, MaterialParametersFilename);
				return _workingmaterialParametersPath;
			}
		}
		protected set
		{
			lock (Lock)
			{
				// This only accepts null or empty values, which clear the cache so the path is
				// rebuilt from the working directory on the next read. Any other value throws.
				if (!string.IsNullOrEmpty(value))
				{
					throw new InvalidOperationException(
						"Path of the file for storing working material parameters can not be modified.");
				}
				_workingmaterialParametersPath = null;
			}
		}
	}

#endregion // SimCastingAltalix

#endregion // ExternalProgram

}
}
