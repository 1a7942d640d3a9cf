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
		/// Access goes through the shared Lock, so reads stay consistent with a concurrent
		/// calculation that holds it.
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

		#region Properties: JMatPro File Paths
		public virtual string JMatCompositionFilePath { get; set; }
		#endregion // Properties: JMatPro File Paths

		#region Methods: JMatPro on/off
		/// <summary>
		/// All three process groups are killed by name substring. Any unrelated process whose name
		/// contains one of the substrings is killed too.
		/// </summary>
		public void KillJMatPro()
		{
			UtilSystem.KillAllProcesses(ProcessNameSubstringJava, false, false);
			UtilSystem.KillAllProcesses(ProcessNameSubstringJMatMain, false, false);
			UtilSystem.KillAllProcesses(ProcessNameSubstringJMatSolver, false, false);
		}

		public bool IsJMatProRunning()
		{
			// The tool counts as running if either the Java process or the main process is found.
			// The solver process alone is not checked.
			return UtilSystem.IsProcessRunning(ProcessNameSubstringJava, false, false) || UtilSystem.IsProcessRunning(ProcessNameSubstringJMatMain, false, false);
		}
		#endregion // Methods: JMatPro on/off


		#region Methods: Getters & Setters

		/// <summary>
		/// All three conditions must hold: parameters set, a non-empty path, and an existing
		/// directory.
		/// </summary>
		public bool IsMaterialDataDirectoryPrepared()
		{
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
		public void CalculateMaterialPropertiesRandomSet(int numParameterSets)
		{
			MaterialCalculationStatisticsReset(numParameterSets);

			// Statistics are reset before the count is checked, so a rejected call still clears
			// the counters from any earlier batch.
			if (numParameterSets < 1)
				throw new ArgumentException("Number of random material parametr sets for calculation with JMatPro is less than 1.");

			Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "###########################################" + Environment.NewLine + Environment.NewLine + DateTime.Now + ":" + Environment.NewLine + "Calculating material properties for " + numParameterSets + " sets of parameters." + Environment.NewLine + Environment.NewLine);
			this.LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "###########################################" + Environment.NewLine + Environment.NewLine + DateTime.Now + ":" + Environment.NewLine + "Calculating material properties for " + numParameterSets + " sets of parameters." + Environment.NewLine + Environment.NewLine);

			IVector parameters;
            for (int i = 0; i < numParameterSets; i++)
            {
				// Each set is drawn at random independently of the others, and an exception from
				// any calculation ends the whole batch.
				GetRandomMaterialParameters(out parameters);
				CalculateMaterialProperties(parameters);

                MaterialCalculationsStatisticsPrint("Calculation of material properties for random parameters");
            }
		}


		/** Calculates new material properties according to parameters loaded from the specified file.
		*
		* @param parametersPath Path to the file containing material parameters. If null or empty, 
		*                       the working material parameters path is used.
		*/
		public void CalculateMaterialProperties(string parametersPath)
		{
			// A path that does not exist as given is tried relative to WorkingDirectory, and only
			// the combined path is checked before throwing.
			if (string.IsNullOrEmpty(parametersPath))
				parametersPath = WorkingMaterialParametersPath;
			else
				if (!File.Exists(parametersPath))
					parametersPath = Path.Combine(WorkingDirectory, parametersPath);

			UtilSystem.StandardizeDirectoryPath(ref parametersPath);
			if (!File.Exists(parametersPath))
				throw new ArgumentException("File containing parameters does not exist: " + parametersPath + ".");

			IVector parameters = null;
			VectorBase.LoadJson(parametersPath, ref parameters);

			CalculateMaterialProperties(parameters);
		}


		public void CalculateMaterialPropertiesDef(string parametersPath)
		{
			// The same lookup is used as for plain parameter files, but the file holds a data
			// definition whose default input values become the parameters.
			if (string.IsNullOrEmpty(parametersPath))
				parametersPath = WorkingMaterialParametersDefPath;
			else
				if (!File.Exists(parametersPath))
					parametersPath = Path.Combine(WorkingDirectory, parametersPath);

			UtilSystem.StandardizeDirectoryPath(ref parametersPath);
			if (!File.Exists(parametersPath))
				throw new ArgumentException("File containing parameters in data definition format does not exist: " + parametersPath + ".");

			IVector parameters = null;
			InputOutputDataDefiniton parametersDef = null;
			InputOutputDataDefiniton.LoadJson(parametersPath, out parametersDef);
			parametersDef.CopyDefaultInputTo(ref parameters);

			CalculateMaterialProperties(parameters);
		}


        public void CalculateMaterialProperties(IVector parameters)
        {
			// Parameters are assigned and calculated under one lock, so a concurrent call cannot
			// swap MaterialParameters mid-run.
			lock (Lock)
			{
				this.MaterialParameters = parameters;

				CalculateMaterialProperties();
			}
        }


		#region Method: CalculateMaterial
		/** Calculates new material properties according to the given parameters.
		*/
		public void CalculateMaterialProperties()
		{
			// Statistics are started outside the lock and stopped in the outer finally, so every
			// call is counted, including one that throws, with whatever status flags were set
			// before the exception.
			MaterialCalculationStatisticsStart();

			StopWatch timer = new StopWatch();
			bool success = false;
			timer.Start();
			CalculationStatus calculationStatus = CalculationStatus.None;

			lock (Lock)
			{
				try
				{
					LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + DateTime.Now + Environment.NewLine + "*********************************************************************" + Environment.NewLine + "Starting new material properties calculation with JMatPro." + Environment.NewLine);
					LogFileWriter.WriteLine("Material parameters:" + Environment.NewLine + MaterialParameters.ToString("G4"));

					LogFileWriter.WriteLine("Material data directory " + GetMaterialDirectoryName(MaterialParameters) + ":");


					bool materialDataDirectoryCreated = CreateMaterialDataDirectory();

					if (materialDataDirectoryCreated)
						LogFileWriter.WriteLine("  created.");
					else
						LogFileWriter.WriteLine("  already exists.");

					LogFileWriter.Flush();

					bool materialCalculationBusy = false;

					try
					{
						Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "======" + Environment.NewLine + "Setting the busy flag..." + Environment.NewLine + Environment.NewLine + Environment.NewLine);

						// Stop followed by Start resets the interval timer, so the time logged
						// next covers only setting the busy flag, while TotalTime at the end still
						// covers the whole call.
						timer.Stop();
						timer.Start();
						LogFileWriter.WriteLine("Setting busy flag...");
						// The flag is cleared in the finally only if it was set here, so a failed
						// attempt to set it never clears a flag that another run owns.
						materialCalculationBusy = SetMaterialCalculationBusy();
						LogFileWriter.WriteLine("  ... busy flag set in " + timer.Time + " s.");
						LogFileWriter.Flush();

						ClearMaterialCalculationFinished();
						ClearMaterialCalculationTimedout();
						ClearMaterialResultsWrong();

						LogFileWriter.WriteLine("Writing parameters to " + MaterialParametersPath + "...");
						LogFileWriter.Flush();
						VectorBase.SaveJson(MaterialParameters, MaterialParametersPath);

						LogFileWriter.WriteLine("Writing material compositon to " + MaterialCompositionPath + "...");
						LogFileWriter.Flush();
	
						PrepareJMatInput(MaterialParameters, MaterialCompositionPath);
			
						if (IsJMatProRunning())
						{
							Console.WriteLine("JMatPro is currently running, closing ...");
							LogFileWriter.WriteLine("JMatPro is currently running, closing ...");
							LogFileWriter.Flush();

							JMatClose();

							if (IsJMatProRunning())
							{
								Console.WriteLine("Closing  JMatPro was unsuccessful, proceeding towards launch...");
								LogFileWriter.WriteLine("Closing  JMatPro was unsuccessful, proceeding towards launch...");
							}
						}

						try
						{
							// Errors from deleting the old composition file are only logged here,
							// because the existence check below decides whether the run continues.
							if (File.Exists(JMatCompositionFilePath))
								File.Delete(JMatCompositionFilePath);
						}
						catch(Exception exc)
						{
							LogFileWriter.WriteLine("Deleting JMatPro material composition file was unsuccessful, error: " + Environment.NewLine + exc.Message);
						}

						// Deletion errors above are only logged. This check is what stops a run
						// from going on with an old composition file the tool might read in place
						// of the new one.
						if (File.Exists(JMatCompositionFilePath))
						{
							throw new InvalidOperationException("JMatPro material composition file still exists, deletion unsuccessful. " + Environment.NewLine + "  File path: " + JMatCompositionFilePath + " .");
						}

						LogFileWriter.WriteLine("Writing material compositoin to the JMatPro directory ... ");
						LogFileWriter.WriteLine("JMatPro composition file: " + JMatCompositionFilePath);
						LogFileWriter.Flush();

						// The composition must be copied only after the tool has been closed and
						// the old file removed. Otherwise a running instance could keep the file
						// open or pick up a half-written one.
						File.Copy(MaterialCompositionPath, JMatCompositionFilePath, true);

						LogFileWriter.WriteLine("Deleting JMatPro result files...");
						LogFileWriter.Flush();

						try
						{
							File.Delete(JMatResultsFilePath);
						}
						catch (Exception exc)
						{
							Console.WriteLine(Environment.NewLine + "WARNING: JMatPro result file could not be deleted. " + Environment.NewLine + "  File path: " + JMatResultsFilePath + Environment.NewLine + Environment.NewLine + "  Error: " + exc.GetType().Name + ": " + exc.Message);
							LogFileWriter.WriteLine(Environment.NewLine + "WARNING: JMatPro result file could not be deleted. " + Environment.NewLine + "  File path: " + JMatResultsFilePath + Environment.NewLine + Environment.NewLine + "  Error: " + exc.GetType().Name + ": " + exc.Message);
						}

						if (File.Exists(JMatResultsFilePath))
						{
							throw new InvalidOperationException("JMatPro result file still exists (could not be deleted).");
						}

						// A placeholder result file is written right after the old one is removed.
						// If the tool never writes its own results, this stale text, and not a
						// previous material's data, is what gets copied, and the result check
						// rejects it.
						using (StreamWriter sw = new StreamWriter(JMatResultsFilePath, false))
						{
							sw.WriteLine("Materal data not calculated.");
						}

						// Unlike the tool's result file, a failed delete here is not caught and
						// aborts the run. The existence check below catches the case where the
						// delete call returned but the file stayed.
						File.Delete(MaterialResultsPath);

						if (File.Exists(MaterialResultsPath))
						{
							throw new InvalidOperationException("Material result file in the material directory still exists (could not be deleted)." + Environment.NewLine + "  File path: " + MaterialResultsPath + " .");
						}

						// Losing the completion-detection file is treated as non-fatal. After one
						// retry 0.2 s later a warning is logged and the run continues, unlike the
						// result files, whose survival throws.
						try
						{
							File.Delete(JMatCompletionDetectionFilePath);
						}
						catch (Exception)
						{
							Util.SleepSeconds(0.2);

							try
							{
								File.Delete(JMatCompletionDetectionFilePath);
							}
							catch (Exception exc)
							{
								Console.WriteLine(Environment.NewLine + "WARNING: completion detection file could not be deleted. " + Environment.NewLine + "  File path: " + JMatCompletionDetectionFilePath + Environment.NewLine + Environment.NewLine + "  Error: " + exc.GetType().Name + ": " + exc.Message);
								LogFileWriter.WriteLine(Environment.NewLine + "WARNING: completion detection file could not be deleted. " + Environment.NewLine + "  File path: " + JMatCompletionDetectionFilePath + Environment.NewLine + Environment.NewLine + "  Error: " + exc.GetType().Name + ": " + exc.Message);
							}
						}

						LogFileWriter.WriteLine("Starting JMatPro software...");
						LogFileWriter.Flush();

						JMatLaunch();

						// The timer is reset again so that the "calculation done" time covers
						// starting and waiting for the calculation, not file preparation.
						timer.Stop();
						timer.Start();
						LogFileWriter.WriteLine("Starting JMatPro material properties calculation...");
						LogFileWriter.Flush();

						JMatStartCalculation();

						LogFileWriter.WriteLine("Waiting JMatPro calculation...");
						LogFileWriter.Flush();
						bool resultsCalculated = JMatWaitCalculation();

						LogFileWriter.WriteLine("  ... calculation done in " + timer.Time + " s.");
						LogFileWriter.Flush();

						if (!resultsCalculated)
						{
							// Status is a flag set that is OR-ed step by step. A timeout leaves
							// Successful unset, so it counts as not successful, and the timed-out
							// marker records the timeout used.
							calculationStatus |= CalculationStatus.Timedout;

							SetMaterialCalculationTimedout(JMatTimeoutWaitCalculationSeconds);

							Console.WriteLine(Environment.NewLine + Environment.NewLine + "TIMEOUT occurred when waiting for results of JMatPro calculation." + Environment.NewLine + "Timeout: " + JMatTimeoutWaitCalculationSeconds + " s. " + Environment.NewLine + Environment.NewLine);
							LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + "TIMEOUT occurred when waiting for results of JMatPro calculation." + Environment.NewLine + "Timeout: " + JMatTimeoutWaitCalculationSeconds + " s. " + Environment.NewLine + Environment.NewLine);
						}
						else
						{
							Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "________________" + Environment.NewLine + "Calculation finished, saving results..." + Environment.NewLine + Environment.NewLine + Environment.NewLine);

							LogFileWriter.WriteLine("Saving JMatPro results...");
							LogFileWriter.Flush();

							JMatSaveResults();

							LogFileWriter.WriteLine("Waiting until JMatPro results are saved...");
							LogFileWriter.Flush();
							bool resultsSaved = JMatWaitResultsSaved();

							LogFileWriter.WriteLine("  ... saving results done.");
							LogFileWriter.Flush();

							if (!resultsSaved)
							{
								calculationStatus |= CalculationStatus.Failed;

								Console.WriteLine(Environment.NewLine + Environment.NewLine + "TIMEDOUT when SAVING results of JMatPro calculation." + Environment.NewLine + "Timeout: " + JMatTimeoutWaitResultsSavedSeconds + " s. " + Environment.NewLine + Environment.NewLine);
								LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + "TIMEDOUT when SAVING results of JMatPro calculation." + Environment.NewLine + "Timeout: " + JMatTimeoutWaitResultsSavedSeconds + " s. " + Environment.NewLine + Environment.NewLine);
							}
							else
							{
								LogFileWriter.WriteLine("Copying JMatPro results to material data directory...");
								LogFileWriter.Flush();

								// A copy that appears to succeed but leaves no file marks the run
								// Failed without throwing.
								File.Copy(JMatResultsFilePath, MaterialResultsPath, true);

								if (!File.Exists(MaterialResultsPath))
								{
									calculationStatus |= CalculationStatus.Failed;
								}
								else
								{
									var resultFileInfo = new JMatResultInfo(MaterialResultsPath);

									if (!resultFileInfo.IsDataCorrect)
									{
										calculationStatus |= CalculationStatus.Failed;

										SetMaterialResultsWrong(resultFileInfo.DataErrorDescriptions);

										LogFileWriter.WriteLine("The calculated results are INCORRECT!" + Environment.NewLine + "Results file information: " + Environment.NewLine + resultFileInfo.ToString() + Environment.NewLine);
										LogFileWriter.Flush();

										// Unit repair only changes the tool's settings for later
										// runs. This run stays Failed and is not recalculated
										// here, so it is left for the retry pass.
										if ((!resultFileInfo.IsTemperatureUnitCorrect) || (!resultFileInfo.IsFractionUnitCorrect))
										{
											Console.WriteLine("Some units are wrong, trying to repair...");
											LogFileWriter.WriteLine("Some units are wrong, trying to repair...");
											LogFileWriter.Flush();

											// The tool is relaunched because unit switching needs
											// a running instance. If the launch fails, no unit is
											// changed, but the "done" message is still printed.
											JMatLaunch();

											if (IsJMatProRunning())
											{
												if (!resultFileInfo.IsTemperatureUnitCorrect)
												{
													Console.WriteLine("Switching temperature unit...");
													LogFileWriter.WriteLine("Switching temperature unit...");
													LogFileWriter.Flush();
													JMatChangeTemperatureUnit();

													// A Kelvin result needs two switches where other
													// wrong units need one, so the switch appears to
													// step through more than two units in a fixed order.
													if (resultFileInfo.IsTemperatureUnitKelvin)
													{
														Console.WriteLine("Switching temperature unit once more...");
														LogFileWriter.WriteLine("Switching temperature unit once more...");
														LogFileWriter.Flush();
														JMatChangeTemperatureUnit();
													}
												}

												if (!resultFileInfo.IsFractionUnitCorrect)
												{
													Console.WriteLine("Switching fraction unit...");
													LogFileWriter.WriteLine("Switching fraction unit...");
													LogFileWriter.Flush();
													JMatChangeFractionUnit();
												}
											}

											Console.WriteLine("Switching units done.");
											LogFileWriter.WriteLine("Switching units done.");
											LogFileWriter.Flush();
										}
									}
									else
									{
										calculationStatus |= CalculationStatus.Successful;

										SetMaterialCalculationFinished();

										success = true;
									}
								}
							}
						}
					}
					catch (Exception exc)
					{
						calculationStatus |= CalculationStatus.Failed;
						try
						{
							LogFileWriter.WriteLine(Environment.NewLine + "ERROR in calculation of material properties: " + exc.Message + Environment.NewLine);
						}
						catch { }
						// The exception is rethrown after logging. Logging failures are swallowed
						// so they cannot hide the original error, and the closing summary below is
						// skipped.
						throw;
					}
					finally
					{
						if (materialCalculationBusy)
							ClearMaterialCalculationBusy();
					}
				
					timer.Stop();

					if (!success)
					{
						Console.WriteLine("Calculaion of material properties was NOT successful.");
						LogFileWriter.WriteLine("Calculaion of material properties was NOT successful.");
					}
					else
					{
						Console.WriteLine("Calculaion of material properties successfully completed.");
						LogFileWriter.WriteLine("Calculaion of material properties successfully completed.");
					}

					Console.WriteLine("Completed." + Environment.NewLine + "Total time: " + timer.TotalTime + Environment.NewLine + "********" + Environment.NewLine);
					LogFileWriter.WriteLine("Completed." + Environment.NewLine + "Total time: " + timer.TotalTime + Environment.NewLine + "********" + Environment.NewLine);
					LogFileWriter.Flush();
				}
				finally
				{
					MaterialCalculationStatisticsStop(calculationStatus);
					// The writer is dropped after every calculation, so each use of LogFileWriter
					// must be able to obtain a fresh writer. Callers log through it again right
					// afterwards.
					LogFileWriter = null;
				}
			}
		}
		#endregion // Method: CalculateMaterial

		#endregion // Methods: Calculation of Material Properties

		#region Methods: Repairing JMatPro Results
		/// <summary>
		/// Failed material directories are recalculated in order. The count is returned, and it is
		/// zero when the directory list is null.
		/// </summary>
		public int RetryCalculateMaterialProperties()
		{
			List<DirectoryInfo> failedMatDirs;
			GetMaterialDirectoriesWhereCalculationFailed(out failedMatDirs);

			int numberOfFails = 0;
			if (failedMatDirs != null)
				numberOfFails = failedMatDirs.Count;

			MaterialCalculationStatisticsReset(numberOfFails);

			Console.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "###########################################" + Environment.NewLine + Environment.NewLine + DateTime.Now + ":" + Environment.NewLine + "RECALCULATING material properties for " + numberOfFails + " sets of parameters." + Environment.NewLine + Environment.NewLine);
			this.LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + Environment.NewLine + "###########################################" + Environment.NewLine + Environment.NewLine + DateTime.Now + ":" + Environment.NewLine + "RECALCULATING material properties for " + numberOfFails + " sets of parameters." + Environment.NewLine + Environment.NewLine);

			Console.WriteLine("The following " + numberOfFails + " material directories will be recalculated:");
			LogFileWriter.WriteLine("The following " + numberOfFails + " material directories will be recalculated:");

			// This loop runs over failedMatDirs without the null check used for the count above.
			foreach (DirectoryInfo dirInfo in failedMatDirs)
			{
				Console.WriteLine("  " + dirInfo.Name);
				LogFileWriter.WriteLine("  " + dirInfo.Name);
			}

			Console.WriteLine();
			LogFileWriter.WriteLine();

			for (int i = 0; i < numberOfFails; i++)
			{
				// The one-based index and the total are passed along for progress reporting, for
				// example 3 of 7.
				this.RetryCalculateMaterialProperties(failedMatDirs[i].FullName, i + 1, numberOfFails);
			}

			return numberOfFails;
		}
		#endregion

		#region Methods: Calculation Statistics
		public void MaterialCalculationsStatisticsPrint(string introductionString)
		{
			const double dayInSeconds = 86400;

			Console.WriteLine(Environment.NewLine + Environment.NewLine + "**********" + Environment.NewLine + introductionString + " No. " + this.NumMaterialCalculationsPerformed + " / " + this.NumMaterialCalculationsIntended + " finished.");
			this.LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine + "**********" + Environment.NewLine + introductionString + " No. " + this.NumMaterialCalculationsPerformed + " / " + this.NumMaterialCalculationsIntended + " finished.");
			Console.WriteLine("Calculation time: " + MaterialCalculationTime + " s (" + StopWatch.GetTimeSpan(this.MaterialCalculationTime) + "). " + Environment.NewLine + "Longest calculation time by now: " + LongestMaterialCalculationTime + " s (" + StopWatch.GetTimeSpan(this.LongestMaterialCalculationTime) + "). " + Environment.NewLine + "Total time: " + MaterialCalculationTimer.TotalTimeSpan + ". ");
			this.LogFileWriter.WriteLine("Calculation time: " + this.MaterialCalculationTime + " s (" + StopWatch.GetTimeSpan(this.MaterialCalculationTime) + "). " + Environment.NewLine + "Longest calculation time by now: " + LongestMaterialCalculationTime + " s (" + StopWatch.GetTimeSpan(this.LongestMaterialCalculationTime) + "). " + Environment.NewLine + "Total time: " + this.MaterialCalculationTimer.TotalTimeSpan + ". ");
			// Rates divide by the number performed and by total timer time. Before any calculation
			// has finished, this prints NaN or infinity instead of throwing.
			Console.WriteLine(this.NumMaterialCalculationsSuccessful + " / " + this.NumMaterialCalculationsPerformed + " calculations successful, " + this.NumMaterialCalculationsTimedout + " timed out, success rate: " + (double)this.NumMaterialCalculationsSuccessful / (double)this.NumMaterialCalculationsPerformed + ". ");
			this.LogFileWriter.WriteLine(this.NumMaterialCalculationsSuccessful + " / " + this.NumMaterialCalculationsPerformed + " calculations successful, " + this.NumMaterialCalculationsTimedout + " timed out, success rate: " + (double)this.NumMaterialCalculationsSuccessful / (double)this.NumMaterialCalculationsPerformed + ". ");
			// Throughput is extrapolated per day. For example, 12 runs in 3600 s gives 12 * 86400
			// / 3600 = 288 calculations per day.
			Console.WriteLine("Speed: " + this.NumMaterialCalculationsPerformed * dayInSeconds / this.MaterialCalculationTimer.TotalTime + " calculations per day, " + Environment.NewLine + "  " + this.NumMaterialCalculationsSuccessful * dayInSeconds / this.MaterialCalculationTimer.TotalTime + " successful per day. ");
			this.LogFileWriter.WriteLine("Speed: " + this.NumMaterialCalculationsPerformed * dayInSeconds / this.MaterialCalculationTimer.TotalTime + " calculations per day, " + Environment.NewLine + "  " + this.NumMaterialCalculationsSuccessful * dayInSeconds / this.MaterialCalculationTimer.TotalTime + " successful per day. ");

			Console.WriteLine(Environment.NewLine);
			this.LogFileWriter.WriteLine(Environment.NewLine);
			// The log writer is released after each statistics print, just as at the end of every
			// calculation.
			this.LogFileWriter = null;
		}
		#endregion // Methods: Calculation Statistics

	} // end of class SimJMatProFileManagerBase
	#endregion // SimJMatProFileManagerBase

    /** @}*/ // end of group Optimization

} // end of namespace IG.Num
