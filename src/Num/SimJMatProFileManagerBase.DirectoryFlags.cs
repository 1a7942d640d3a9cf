using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using LORROTEC.Lib;

namespace LORROTEC.Num
{

  /// <summary>Material directories: their flag files, their lists by state, and recalculation of failed ones.</summary>
  public abstract partial class SimJMatProFileManagerBase : ILockable
  {

    #region Flags of a material directory

    /// <summary>Runs action while the file locking mutex is held, also one that its previous owner left
    /// without releasing it.</summary>
    private void WithFileLock(Action action)
    {
      bool locked = false;
      try
      {
        locked = LockFileMutexWait();
        action();
      }
      finally
      {
        if (locked) LockFileMutex.ReleaseMutex();
      }
    }

    /// <summary>Returns true if the file flagFilename exists in the material directory; checked while the
    /// file locking mutex is held.</summary>
    private bool IsFlagFileSet(string materialDirectoryPath, string flagFilename)
    {
      bool isSet = false;
      WithFileLock(() => isSet = File.Exists(Path.Combine(materialDirectoryPath, flagFilename)));
      return isSet;
    }

    /// <summary>Whether the material calculated flag is set in the specified material directory.</summary>
    public bool IsMaterialCalculated(string materialDirectoryPath)
    {
      return IsFlagFileSet(materialDirectoryPath, _msgMaterialCalculationFinishedFilename);
    }

    /// <summary>Whether the busy flag is set in the specified material directory.</summary>
    public bool IsBusyFlagSet(string materialDirectoryPath)
    {
      return IsFlagFileSet(materialDirectoryPath, _msgMaterialCalculationBusyFilename);
    }

    /// <summary>Whether the timeout flag is set in the specified material directory.</summary>
    public bool IsTimedoutFlagSet(string materialDirectoryPath)
    {
      return IsFlagFileSet(materialDirectoryPath, _msgMaterialCalculationTimedoutFilename);
    }

    /// <summary>Whether material data in the specified directory is corrupted: its file of material parameters
    /// is missing or can not be read, or the parameters do not give the directory's name.</summary>
    public bool IsMaterialDirectoryCorrupted(string materialDirectoryPath)
    {
      IVector parameters = null;
      try
      {
        VectorBase.LoadJson(Path.Combine(materialDirectoryPath, MaterialParametersFilename), ref parameters);
      }
      catch (Exception)
      {
        return true;
      }
      return parameters == null || GetMaterialDirectoryName(parameters) != new DirectoryInfo(materialDirectoryPath).Name;
    }

    /// <summary>Deletes the busy flag in the specified material directory.</summary>
    public void ClearBusyFlag(string materialDirectoryPath)
    {
      WithFileLock(() => File.Delete(Path.Combine(materialDirectoryPath, _msgMaterialCalculationBusyFilename)));
    }

    #endregion Flags of a material directory


    #region Lists of material directories

    /// <summary>Material directories in the root data directory (not in the storage directories) for which
    /// condition holds.</summary>
    private List<DirectoryInfo> GetMaterialDirectoriesWhere(Predicate<string> condition)
    {
      List<DirectoryInfo> directories = new List<DirectoryInfo>();
      DirectoryInfo root = new DirectoryInfo(RootDataDirectoryPath);
      if (root.Exists)
      {
        foreach (DirectoryInfo dir in root.GetDirectories())
        {
          if (IsMaterialDirectory(dir) && condition(dir.FullName))
            directories.Add(dir);
        }
      }
      return directories;
    }

    /// <summary>Material directories where material properties were calculated.</summary>
    public void GetMaterialDirectoriesWhereMaterialCalculated(ref List<DirectoryInfo> directories)
    {
      directories = GetMaterialDirectoriesWhere(IsMaterialCalculated);
    }

    /// <summary>Material directories where the busy flag is set.</summary>
    public void GetMaterialDirectoriesWhereBusySet(ref List<DirectoryInfo> directories)
    {
      directories = GetMaterialDirectoriesWhere(IsBusyFlagSet);
    }

    /// <summary>Material directories, without busy flag, where the calculation timed out.</summary>
    public void GetMaterialDirectoriesWhereTimedout(ref List<DirectoryInfo> directories)
    {
      directories = GetMaterialDirectoriesWhere(dir => IsTimedoutFlagSet(dir) && !IsBusyFlagSet(dir));
    }

    /// <summary>Material directories, without busy flag, where material data is corrupted.</summary>
    public void GetMaterialDirectoriesWhereMaterialDataCorrupted(ref List<DirectoryInfo> directories)
    {
      directories = GetMaterialDirectoriesWhere(dir => IsMaterialDirectoryCorrupted(dir) && !IsBusyFlagSet(dir));
    }

    /// <summary>Material directories where the calculation failed: no calculated, busy or timeout flag is set,
    /// and material data is not corrupted, so the calculation can be retried.</summary>
    public void GetMaterialDirectoriesWhereCalculationFailed(ref List<DirectoryInfo> directories)
    {
      directories = GetMaterialDirectoriesWhere(dir => !IsMaterialCalculated(dir) && !IsBusyFlagSet(dir)
        && !IsTimedoutFlagSet(dir) && !IsMaterialDirectoryCorrupted(dir));
    }

    #endregion Lists of material directories


    /// <summary>Calculates again the material properties for parameters stored in the specified material
    /// directory; which and count (e.g. 3 of 7) are only reported.</summary>
    public void RetryCalculateMaterialProperties(string materialDirectoryPath, int which, int count)
    {
      string dir = GetMaterialDirectoryPath(materialDirectoryPath);
      Console.WriteLine(Environment.NewLine + "Recalculating material properties " + which + " / " + count + ": " + dir);
      LogFileWriter.WriteLine(Environment.NewLine + "Recalculating material properties " + which + " / " + count + ": " + dir);
      IVector parameters = null;
      VectorBase.LoadJson(Path.Combine(dir, MaterialParametersFilename), ref parameters);
      CalculateMaterialProperties(parameters);
      MaterialCalculationsStatisticsPrint("Recalculation of material properties");
    }

  }

}
