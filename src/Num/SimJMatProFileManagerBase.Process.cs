/*
 * Supplies the JMatPro-related process handling and recalculation steps of the file manager. The
 * three process-name substrings are read under the shared Lock and are used to stop or detect the
 * external JMatPro processes. A parameters file is resolved to a full path and loaded as a JSON
 * vector, which is then handed to the vector overload of CalculateMaterialProperties. Failed
 * material directories are collected, logged to both the console and the log file, and then
 * retried one at a time with a 1-based progress index.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LORROTEC.Lib;


namespace LORROTEC.Num
{
	/** \addtogroup Optimization
	*  @{
	*/	

    #region SimJMatProFileManagerBase

    public abstract partial class SimJMatProFileManagerBase : ILockable
	{

		#region Properties: JMatPro Process Names
		/// <summary>
		/// The getter and the protected setter both take Lock, so a value set by a derived class is
		/// read consistently from any thread.
		/// </summary>
		public string ProcessNameSubstringJava
		{
			get
			{
				lock (Lock)
				{
					return this._processNameSubstringJava;
				}
			}
			protected set
			{
				lock (Lock)
				{
					this._processNameSubstringJava = value;
				}
			}
		}
		public string ProcessNameSubstringJMatMain
		{
			get
			{
				lock (Lock)
				{
					return this._processNameSubstringJMatMain;
				}
			}
			protected set
			{
				lock (Lock)
				{
					this._processNameSubstringJMatMain = value;
				}
			}
		}
		public string ProcessNameSubstringJMatSolver
		{
			get
			{
				lock (Lock)
				{
					return this._processNameSubstringJMatSolver;
				}
			}
			protected set
			{
				lock (Lock)
				{
					this._processNameSubstringJMatSolver = value;
				}
			}
		}
		#endregion // Properties: JMatPro Process Names

		#region Methods: JMatPro on/off
		/// <summary>
		/// Each of the three name substrings is passed to its own kill call, in this order: Java,
		/// main program, solver.
		/// </summary>
		public void KillJMatPro()
		{
			UtilSystem.KillAllProcesses(ProcessNameSubstringJava, false, false);
			UtilSystem.KillAllProcesses(ProcessNameSubstringJMatMain, false, false);
			UtilSystem.KillAllProcesses(ProcessNameSubstringJMatSolver, false, false);
		}

		public bool IsJMatProRunning()
		{
			// Only the Java and main-program substrings are checked here, so a solver process
			// running alone gives false.
			return UtilSystem.IsProcessRunning(ProcessNameSubstringJava, false, false) || UtilSystem.IsProcessRunning(ProcessNameSubstringJMatMain, false, false);
		}
		#endregion // Methods: JMatPro on/off


		#region Methods: Getters & Setters

		public bool IsMaterialDataDirectoryPrepared()
		{
			// Each check must pass for a true result, and the path is tested for empty before
			// Directory.Exists is called on it.
			if (MaterialParameters == null)
				return false;

			if (string.IsNullOrEmpty(this.MaterialDataDirectoryPath))
				return false;

			if (!Directory.Exists(this.MaterialDataDirectoryPath))
				return false;

			return true;
		}
		#endregion // Methods: Getters & Setters

		#region Methods: Calculation of Material Properties


		/** Calculates new material properties according to parameters loaded from the specified file.
		*
		* @param parametersPath Path to the file containing material parameters. If null or empty, 
		*                       the working material parameters path is used.
		*/
		public void CalculateMaterialProperties(string parametersPath)
		{
			// An empty argument falls back to WorkingMaterialParametersPath. A name that is not
			// found as given is treated as relative to WorkingDirectory, so "p.json" becomes
			// Path.Combine(WorkingDirectory, "p.json").
			if (string.IsNullOrEmpty(parametersPath))
				parametersPath = WorkingMaterialParametersPath;
			else
				if (!File.Exists(parametersPath))
					parametersPath = Path.Combine(WorkingDirectory, parametersPath);

			// The existence check runs on the standardized path, and a missing file raises
			// ArgumentException.
			UtilSystem.StandardizeDirectoryPath(ref parametersPath);
			if (!File.Exists(parametersPath))
				throw new ArgumentException("File containing parameters does not exist: " + parametersPath + ".");

			IVector parameters = null;
			// LoadJson fills the vector through the ref argument before it is passed on.
			VectorBase.LoadJson(parametersPath, ref parameters);

			CalculateMaterialProperties(parameters);
		}


		#region Method: CalculateMaterial
		#endregion // Method: CalculateMaterial

		#endregion // Methods: Calculation of Material Properties

		#region Methods: Repairing JMatPro Results
		public int RetryCalculateMaterialProperties()
		{
			List<DirectoryInfo> failedMatDirs = null;
			GetMaterialDirectoriesWhereCalculationFailed(ref failedMatDirs);

			int numberOfFails = 0;
			if (failedMatDirs != null)
				numberOfFails = failedMatDirs.Count;

			// The statistics are reset with this pass's failure count before any retry starts.
			MaterialCalculationStatisticsReset(numberOfFails);

			Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "###########################################" + Environment.NewLine + Environment.NewLine + DateTime.Now + ":" + Environment.NewLine + "RECALCULATING material properties for " + numberOfFails + " sets of parameters." + Environment.NewLine + Environment.NewLine);
			this.LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "###########################################" + Environment.NewLine + Environment.NewLine + DateTime.Now + ":" + Environment.NewLine + "RECALCULATING material properties for " + numberOfFails + " sets of parameters." + Environment.NewLine + Environment.NewLine);

			Console.WriteLine("The following " + numberOfFails + " material directories will be recalculated:");
			LogFileWriter.WriteLine("The following " + numberOfFails + " material directories will be recalculated:");

			// The same null check as for the count above: a null list lists nothing.
			if (failedMatDirs != null)
				foreach (DirectoryInfo dirInfo in failedMatDirs)
				{
					Console.WriteLine("  " + dirInfo.Name);
					LogFileWriter.WriteLine("  " + dirInfo.Name);
				}

			Console.WriteLine();
			LogFileWriter.WriteLine();

			// numberOfFails stays 0 when the list is null, so the indexer is never reached in that
			// case. With 3 failures, the calls receive (1, 3), (2, 3) and (3, 3).
			for (int i = 0; i < numberOfFails; i++)
			{
				this.RetryCalculateMaterialProperties(failedMatDirs[i].FullName, i + 1, numberOfFails);
			}

			return numberOfFails;
		}
		#endregion

		#region Methods: Calculation Statistics
		#endregion // Methods: Calculation Statistics

	} // end of class SimJMatProFileManagerBase
	#endregion // SimJMatProFileManagerBase

    /** @}*/ // end of group Optimization

} // end of namespace IG.Num
