/*
 * Sorts material simulation directories into storage directories by status (calculated, busy,
 * timed out, failed, corrupted) and creates, checks and deletes the marker files that record a
 * material calculation's state in the data directory. Each batch mover asks a status query for
 * candidate directories, rechecks every directory's status, clears a busy flag where its rule
 * allows, and hands the directory to MoveMaterialDirectory, which does the actual move while
 * holding the cross-process file mutex. Every marker-file method does its check, write or delete
 * between LockFileMutexWait and LockFileMutex.ReleaseMutex. Property accessors use the in-process
 * Lock monitor instead. Each batch mover writes progress to the console and LogFileWriter, then
 * assigns null to LogFileWriter.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using LORROTEC.Lib;

namespace LORROTEC.Num
{
    /// <summary>
    /// Manages file system for material simulations.
    /// </summary>
    public abstract partial class SimJMatProFileManagerBase : ILockable
    {

        /// <summary>
        /// Full path to the data directory where directories with corrupted material parameters are moved.
        /// <br>
        /// When setting, use null to clear the value. All other values are ignored.<br>
        /// When the get method returns the computed path, the value computed in 
        /// the set method is properly updated, and should be subsequently stable 
        /// (until the user changes the root directory).
        /// </summary>
        public virtual string StorageMaterialMaterialDataCorruptedDirectoryPath
        {
            // Example: with RootDataDirectoryPath "C:\sim" and a directory name "Corrupted",
            // Path.Combine returns "C:\sim\Corrupted". If the name were itself a rooted path,
            // Path.Combine would return the name alone and ignore the root.
            get
            {
                // The null check and the assignment happen under one monitor, so two threads of
                // this process cannot both compute the path and race on the field. This is the
                // in-process lock, not the file mutex used by the move and marker methods.
                lock (Lock)
                {
                    if (_storageMaterialMaterialDataCorruptedDirectoryPath == null)
                    {
                        // The exception is thrown only when the path is not yet cached. Once a
                        // value is cached, later gets return it even if the root has since become
                        // undefined without the cache being cleared.
                        if (string.IsNullOrEmpty(RootDataDirectoryPath))
                            throw new InvalidOperationException("Root data directory path is not defined (null or empty string).");
                        // The path is computed once from the root and then cached. Setting
                        // RootDataDirectoryPath, or setting this property to null, clears the cache.
                        _storageMaterialMaterialDataCorruptedDirectoryPath = Path.Combine(RootDataDirectoryPath, StorageMaterialMaterialDataCorruptedDirectoryname);
                    }
                    return _storageMaterialMaterialDataCorruptedDirectoryPath;
                }
            }
            // Only null or an empty string is accepted, and either one just clears the cached path
            // so the next get recomputes it from the current root. Any non-empty value throws
            // InvalidOperationException.
            protected set
            {
                lock (Lock)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOperationException("Name of the storage directory can not be modified.");
                    }
                    _storageMaterialMaterialDataCorruptedDirectoryPath = null;
                }
            }
        }

        /// <summary>
        /// Moves one material directory into storageDirectoryPath, keeping its last path segment as
        /// the new name, and returns true only when a Directory.Move call completed. Null or empty
        /// arguments throw ArgumentException before the mutex is taken. A missing or busy source is
        /// reported to the console and the log and gives false instead of an exception.
        /// </summary>
        public bool MoveMaterialDirectory(string materialDirectoryPath, string storageDirectoryPath)
        {
            if (string.IsNullOrEmpty(materialDirectoryPath))
                throw new ArgumentException("Material directory path is not specified (null or empty string).");
            if (string.IsNullOrEmpty(storageDirectoryPath))
                throw new ArgumentException("Storage directory path is not specified (null or empty string).");
            // directoryMoved is set only after a Move call returns, so every reporting path and
            // every exception path leaves it false.
            bool directoryMoved = false;
            // locked records whether the wait reported acquisition, so the finally block releases
            // only a mutex this call actually obtained.
            bool locked = false;
            try
            {
                // The wait has no timeout. The cross-process mutex is held across the
                // existence check, the busy check and the move, so no other holder of the mutex
                // can set the busy flag between the check and the move.
                locked = LockFileMutexWait();
                // The storage directory is created inside the mutex, so the target parent exists
                // before any Move below. CreateDirectory also creates missing parent directories.
                if (!Directory.Exists(storageDirectoryPath))
                    Directory.CreateDirectory(storageDirectoryPath);
                // A missing source is not an error for the caller: it is logged, the method falls
                // through to return false, and no exception is thrown.
                if (!Directory.Exists(materialDirectoryPath))
                {
                    Console.WriteLine(Environment.NewLine + Environment.NewLine + 
                        "ERROR: Can not move material directory, does not exist: " +
                        Environment.NewLine + "  " + materialDirectoryPath +
                        Environment.NewLine + Environment.NewLine);
                    LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine +
                        "ERROR: Can not move material directory, does not exist: " +
                        Environment.NewLine + "  " + materialDirectoryPath +
                        Environment.NewLine + Environment.NewLine);
                }
                else if (IsBusyFlagSet(materialDirectoryPath))
                {
                    Console.WriteLine(Environment.NewLine + Environment.NewLine +
                        "ERROR: Can not move material directory, it has busy flag set: " +
                        Environment.NewLine + "  " + materialDirectoryPath +
                        Environment.NewLine + Environment.NewLine);
                    LogFileWriter.WriteLine(Environment.NewLine + Environment.NewLine +
                        "ERROR: Can not move material directory, it has busy flag set: " +
                        Environment.NewLine + "  " + materialDirectoryPath +
                        Environment.NewLine + Environment.NewLine);
                }
                else
                {
                    // Example: materialDirectoryPath "C:\sim\mat01" and storageDirectoryPath
                    // "C:\sim\calc" give storageSubDir "C:\sim\calc\mat01".
                    string storageSubDir = Path.Combine(storageDirectoryPath, Path.GetFileName(materialDirectoryPath));
                    // Moving can fail if the target already exists in storage. In that case
                    // the existing target is deleted and the directory is moved again.
                    try
                    {
                        Directory.Move(materialDirectoryPath, storageSubDir);
                        directoryMoved = true;
                    }
                    catch (IOException)
                    {
                        // The existing target is deleted recursively, including all its contents,
                        // before the second Move. If that retry throws too, the exception leaves
                        // the method after the finally block has released the mutex, and no value
                        // is returned.
                        Directory.Delete(storageSubDir, true);
                        Directory.Move(materialDirectoryPath, storageSubDir);
                        directoryMoved = true;
                    }
                }
            }
            finally
            {
                // Releasing runs on every exit path, including the exceptions thrown by
                // Directory.Delete or the second Move.
                if (locked) LockFileMutex.ReleaseMutex();
            }
            return directoryMoved;
        }

        /// <summary>
        /// Moves directories where material properties were successfully calculated
        /// from data root to StorageMaterialCalculatedDirectoryPath.
        /// Use with caution.
        /// </summary>
        public int MoveMaterialDirectoryToStorageMaterialCalculated()
        {
            // numberMoved counts only directories whose move returned true. Skipped and failed
            // directories are logged but not counted, so the returned number can be smaller than
            // the list size.
            int numberMoved = 0;
            List<DirectoryInfo> list = null;
            int n = 0;
            Console.WriteLine(Environment.NewLine + "Moving to storage: directories where material properties were successfully calculated...");
            LogFileWriter.WriteLine(Environment.NewLine + "Moving to storage: directories where material properties were successfully calculated...");
            // The log is flushed before the directory scan and before each move, so the log file
            // on disk already shows which directory was being handled if a later step throws.
            LogFileWriter.Flush(); 
            // The list is filled through ref. A null list and an empty list are treated the same,
            // as nothing to move.
            GetMaterialDirectoriesWhereMaterialCalculated(ref list);
            if (list != null) n = list.Count;
            if (n == 0)
            {
                Console.WriteLine("  There are no directoried to move.");
                LogFileWriter.WriteLine("  There are no directoried to move.");
            }
            else
            {
                foreach (DirectoryInfo di in list)
                {
                    Console.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.Flush(); 
                    bool moved = false;
                    // move to storage only of it is still material calculated
                    // since it might have been changed since its path was read
                    if (IsMaterialCalculated(di.FullName) && !IsBusyFlagSet(di.FullName) && !IsMaterialDirectoryCorrupted(di.FullName))
                    {
                        // MoveMaterialDirectory repeats the existence and busy checks under the
                        // file mutex, so false here means the directory vanished or became busy
                        // after the checks above. An exception from the move leaves the loop and
                        // skips the summary and the LogFileWriter reset.
                        moved = MoveMaterialDirectory(di.FullName, StorageMaterialCalculatedDirectoryPath);
                        if (!moved)
                        {
                            Console.WriteLine("  Directory not moved (reason unknown).");
                            LogFileWriter.WriteLine("  Directory not moved (reason unknown).");
                        }
                        else
                        {
                            Console.WriteLine("    ... done moving " + di.Name);
                            LogFileWriter.WriteLine("    ... done moving " + di.Name);
                            numberMoved++;
                        }
                    }
                    else
                    {
                        Console.WriteLine("  Directory not moved, status changed.");
                        LogFileWriter.WriteLine("  Directory not moved, status changed.");
                    }
                }
            }
            Console.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.Flush();
            // The writer reference is dropped after the final flush. Every batch mover here starts
            // by writing to LogFileWriter again, so it depends on what that property gives back
            // after null was assigned.
            LogFileWriter = null;
            return numberMoved;
        }

        /// <summary>
        /// Moves directories where calculation is still buisy to StorageBusyFlagSetDirectoryPath.<br>
        /// Use with caution.
        /// </summary>
        /// <returns>Number of successfuly moved directories.</returns>
        public int MoveMaterialDirectoryToStorageBusyFlagSet()
        {
            int numberMoved = 0;
            List<DirectoryInfo> list = null;
            int n = 0;
            Console.WriteLine(Environment.NewLine + "Moving to storage: directories where busy flag is set...");
            LogFileWriter.WriteLine(Environment.NewLine + "Moving to storage: directories where busy flag is set...");
            LogFileWriter.Flush();
            // The candidates are directories whose busy flag was set when the list was built.
            GetMaterialDirectoriesWhereBusySet(ref list);
            if (list != null) n = list.Count;
            if (n == 0)
            {
                Console.WriteLine("  There are no directoried to move.");
                LogFileWriter.WriteLine("  There are no directoried to move.");
            }
            else
            {
                foreach (DirectoryInfo di in list)
                {
                    Console.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.Flush();
                    bool moved = false;
                    // Here a set busy flag is the condition for moving. The flag has to be cleared
                    // first because MoveMaterialDirectory refuses any directory whose busy flag is
                    // set. A directory whose flag has meanwhile been cleared keeps its place and
                    // is reported as status changed.
                    if (IsBusyFlagSet(di.FullName))
                    {
                        Console.WriteLine("  Warning: busy flag cleared!");
                        LogFileWriter.WriteLine("  Warning: busy flag cleared!");
                        ClearBusyFlag(di.FullName);
                        moved = MoveMaterialDirectory(di.FullName, StorageBusyFlagSetDirectoryPath);
                        if (!moved)
                        {
                            Console.WriteLine("Directory not moved (reason unknown).");
                            LogFileWriter.WriteLine("Directory not moved (reason unknown).");
                        }
                        else
                        {
                            Console.WriteLine("    ... done moving " + di.Name);
                            LogFileWriter.WriteLine("    ... done moving " + di.Name);
                            numberMoved++;
                        }
                    }
                    else
                    {
                        Console.WriteLine("  Directory not moved, status changed.");
                        LogFileWriter.WriteLine("  Directory not moved, status changed.");
                    }
                }
            }
            Console.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.Flush();
            LogFileWriter = null;
            return numberMoved;
        }

        /// <summary>
        /// Moves directories where calculation TImed Out to StorageTimedoutDirectoryPath.<br>
        /// Use with caution.
        /// </summary>
        /// <returns>Number of successfuly moved directories.</returns>
        public int MoveMaterialDirectoryToStorageTimedout()
        {
            int numberMoved = 0;
            List<DirectoryInfo> list = null;
            int n = 0;
            Console.WriteLine(Environment.NewLine + "Moving to storage: directories where material calculation timed out...");
            LogFileWriter.WriteLine(Environment.NewLine + "Moving to storage: directories where material calculation timed out...");
            LogFileWriter.Flush();
            // The candidates are directories with the timed-out flag set when the list was built.
            GetMaterialDirectoriesWhereTimedout(ref list);
            if (list != null) n = list.Count;
            if (n == 0)
            {
                Console.WriteLine("  There are no directoried to move.");
                LogFileWriter.WriteLine("  There are no directoried to move.");
            }
            else
            {
                foreach (DirectoryInfo di in list)
                {
                    Console.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.Flush();
                    bool moved = false;
                    // A directory whose timed-out flag is gone is skipped and not counted.
                    if (!IsTimedoutFlagSet(di.FullName))
                    {
                        Console.WriteLine("  Directory not moved, status changed.");
                        LogFileWriter.WriteLine("  Directory not moved, status changed.");
                    }
                    else
                    {
                        // A timed-out directory is moved whether or not it is busy. A set busy
                        // flag is cleared first, since MoveMaterialDirectory would otherwise
                        // refuse to move it.
                        if (IsBusyFlagSet(di.FullName))
                        {
                            Console.WriteLine("  WARNING: busy flag cleared!");
                            LogFileWriter.WriteLine("  WARNING: busy flag cleared!");
                            ClearBusyFlag(di.FullName);
                        }
                        moved = MoveMaterialDirectory(di.FullName, StorageTimedoutDirectoryPath);
                        if (!moved)
                        {
                            Console.WriteLine("Directory not moved (reason unknown).");
                            LogFileWriter.WriteLine("Directory not moved (reason unknown).");
                        }
                        else
                        {
                            Console.WriteLine("    ... done moving " + di.Name);
                            LogFileWriter.WriteLine("    ... done moving " + di.Name);
                            numberMoved++;
                        }
                    }
                }
            }
            Console.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.Flush();
            LogFileWriter = null;
            return numberMoved;
        }

        /// <summary>
        /// Moves directories where calculation failed to StorageMaterialCalculationFailedDirectoryPath, unless
        /// the directory is marked as having finished succesfuly calculation.
        /// <br>
        /// Use with caution.
        /// </summary>
        /// <returns>Number of successfuly moved directories.</returns>
        public int MoveMaterialDirectoryToStorageCalculationFailed()
        {
            int numberMoved = 0;
            List<DirectoryInfo> list = null;
            int n = 0;
            Console.WriteLine(Environment.NewLine + "Moving to storage: directories where material calculation failed...");
            LogFileWriter.WriteLine(Environment.NewLine + "Moving to storage: directories where material calculation failed...");
            LogFileWriter.Flush();
            // The candidates are directories reported as failed when the list was built.
            GetMaterialDirectoriesWhereCalculationFailed(ref list);
            if (list != null) n = list.Count;

            if (n == 0)
            {
                Console.WriteLine("  There are no directoried to move.");
                LogFileWriter.WriteLine("  There are no directoried to move.");
            }
            else
            {
                // moved is declared once outside the loop and reset to false at the start of each
                // iteration, so one directory's result does not carry over to the next.
                bool moved;
                foreach (DirectoryInfo di in list)
                {
                    Console.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.Flush();
                    moved = false;
                    // The only recheck is that the material has not since been calculated. A
                    // failed directory that has turned calculated stays in place. Any other
                    // directory on the list is moved, with its busy flag cleared first when set.
                    if (IsMaterialCalculated(di.FullName))
                    {
                        Console.WriteLine("  Directory not moved, status changed (material properties calculated).");
                        LogFileWriter.WriteLine("  Directory not moved, status changed (material properties calculated).");
                    }
                    else
                    {
                        if (IsBusyFlagSet(di.FullName))
                        {
                            Console.WriteLine("  WARNING: busy flag cleared!");
                            LogFileWriter.WriteLine("  WARNING: busy flag cleared!");
                            ClearBusyFlag(di.FullName);
                        }
                        moved = MoveMaterialDirectory(di.FullName, StorageMaterialCalculationFailedDirectoryPath);
                        if (!moved)
                        {
                            Console.WriteLine("Directory not moved (reason unknown).");
                            LogFileWriter.WriteLine("Directory not moved (reason unknown).");
                        }
                        else
                        {
                            Console.WriteLine("    ... done moving " + di.Name);
                            LogFileWriter.WriteLine("    ... done moving " + di.Name);
                            numberMoved++;
                        }
                    }
                }
            }
            Console.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.Flush();
            LogFileWriter = null;
            return numberMoved;
        }
        
        /// <summary>
        /// Moves directories where material data are corrupted to StorageMaterialMaterialDataCorruptedDirectoryPath, unless
        /// the directory is no longer marked as having corrupted data.
        ///   <br>
        /// Use with caution.
        /// </summary>
        /// <returns>Number of successfuly moved directories.</returns>
        public int MoveMaterialDirectoryToStorageDataCorrupted()
        {
            int numberMoved = 0;
            List<DirectoryInfo> list = null;
            int n = 0;
            Console.WriteLine(Environment.NewLine + "Moving to storage: directories where material data (parameters) is corrupted...");
            LogFileWriter.WriteLine(Environment.NewLine + "Moving to storage: directories where material data (parameters) is corrupted...");
            LogFileWriter.Flush();
            // The candidates are directories reported as having corrupted material data when the
            // list was built.
            GetMaterialDirectoriesWhereMaterialDataCorrupted(ref list);
            if (list != null) n = list.Count;

            if (n == 0)
            {
                Console.WriteLine("  There are no directoried to move.");
                LogFileWriter.WriteLine("  There are no directoried to move.");
            }
            else
            {
                bool moved;
                foreach (DirectoryInfo di in list)
                {
                    Console.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.WriteLine("  Moving " + di.Name + "...");
                    LogFileWriter.Flush();
                    moved = false;
                    // A directory that is no longer reported as corrupted is skipped and not
                    // counted.
                    if (!IsMaterialDirectoryCorrupted(di.FullName))
                    {
                        Console.WriteLine("  Directory not moved, status changed (data not corrupted any more).");
                        LogFileWriter.WriteLine("  Directory not moved, status changed (data not corrupted any more).");
                    }
                    else
                    {
                        if (IsBusyFlagSet(di.FullName))
                        {
                            Console.WriteLine("  WARNING: busy flag cleared!");
                            LogFileWriter.WriteLine("  WARNING: busy flag cleared!");
                            ClearBusyFlag(di.FullName);
                        }
                        // The destination comes from the lazily cached property above. Its getter
                        // throws InvalidOperationException if the root data directory is undefined
                        // and no path is cached yet.
                        moved = MoveMaterialDirectory(di.FullName, StorageMaterialMaterialDataCorruptedDirectoryPath);
                        if (!moved)
                        {
                            Console.WriteLine("Directory not moved (reason unknown).");
                            LogFileWriter.WriteLine("Directory not moved (reason unknown).");
                        }
                        else
                        {
                            Console.WriteLine("    ... done moving " + di.Name);
                            LogFileWriter.WriteLine("    ... done moving " + di.Name);
                            numberMoved++;
                        }
                    }
                }
            }
            Console.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.WriteLine("Number of moved directories: " + numberMoved + Environment.NewLine);
            LogFileWriter.Flush();
            LogFileWriter = null;
            return numberMoved;
        }


        /// <summary>
        /// Checks whether material calculation is busy by verifying if 
        /// the file at MsgMaterialCalculationBusyPath exists 
        /// in the data directory.
        /// </summary>
        public bool IsMaterialCalculationBusy()
        {
            // Reports whether the busy marker file exists. The check is done under the file mutex
            // so it cannot interleave with the locked Set and Clear methods of other holders.
            bool isBusy = false;
            bool lLocked = false;
            try
            {
                lLocked = LockFileMutexWait();
                // This throws while the mutex is held. The finally block still releases it,
                // because lLocked was already set by the wait.
                if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    throw new InvalidOperationException("Material data directory is not defined.");
                // Only the marker file's existence matters. Its content, written by
                // SetMaterialCalculationBusy, is not read.
                if (File.Exists(MsgMaterialCalculationBusyPath))
                    isBusy = true;
                else
                    isBusy = false;
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
            return isBusy;
        }

        /// <summary>
        /// Deletes the file at MsgMaterialCalculationBusyPath in the main data directory.
        /// </summary>
        public virtual void ClearMaterialCalculationBusy()
        {
            // Deleting an absent file does not throw in File.Delete, so clearing a marker that is
            // not there is a no-op. Any other delete failure is swallowed by the empty catch,
            // while a failure of the mutex wait itself still propagates.
            bool lLocked = false;
            try
            {
                lLocked = LockFileMutexWait();
                try
                { File.Delete(MsgMaterialCalculationBusyPath); }
                catch
                { }
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Set the file at MsgMaterialCalculationBusyPath in the data directory.
        /// </summary>
        public virtual bool SetMaterialCalculationBusy()
        {
            // Acts as a blocking cross-process acquire of the busy marker. The method loops until
            // this call itself creates the file, so it only ever returns true, and it keeps
            // waiting for as long as another holder leaves its marker in place.
            bool result = false;
            while (!result)
            {
                bool lLocked = true;
                try
                {
                    lLocked = LockFileMutexWait();
                    string filename = MsgMaterialCalculationBusyPath;
                    // The existence check and the file creation happen in one mutex hold, so two
                    // processes using this mutex cannot both see the file absent and both create
                    // it.
                    if (!File.Exists(filename))
                    {
                        using (TextWriter w = new StreamWriter(filename))
                        {
                            result = true;
                            w.WriteLine(DateTime.Now.ToString() + Environment.NewLine + "Material calculation busy.");
                        }
                    }
                }
                finally
                {
                    if (lLocked) LockFileMutex.ReleaseMutex();
                }
                // The sleep happens after the mutex is released, so another process can take the
                // mutex and delete its marker in the meantime.
                if (!result) 
                    Util.SleepSeconds(_waitSleepTimeSeconds);
            }
            return result;
        }


        /// <summary>
        /// Checks whether material calculation is finished by verifying if 
        /// the file at MsgMaterialCalculationFinishedPath exists 
        /// in the data directory.
        /// </summary>
        public bool IsMaterialCalculationFinished()
        {
            // Reports whether the finished marker file exists, checked under the file mutex. It
            // throws InvalidOperationException while holding the mutex if
            // MaterialDataDirectoryPath is undefined, and the finally block still releases it.
            bool isFinished = false;
            bool lLocked = false;
            try
            {
                lLocked = LockFileMutexWait();
                if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    throw new InvalidOperationException("Material data directory is not defined.");
                if (File.Exists(MsgMaterialCalculationFinishedPath))
                    isFinished = true;
                else
                    isFinished = false;
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
            return isFinished;
        }

        /// <summary>
        /// Deletes the file at MsgMaterialCalculationFinishedPath in the data directory.
        /// </summary>
        public virtual void ClearMaterialCalculationFinished()
        {
            // If the wait itself throws, lLocked stays false and the finally block does not try to
            // release a mutex that was never acquired.
            bool lLocked = false;
            try
            {
                // Here the mutex wait is inside the catch-all as well; a failure to delete the
                // marker is swallowed.
                try
                {
                    lLocked = LockFileMutexWait();
                    File.Delete(MsgMaterialCalculationFinishedPath);
                }
                catch
                { }
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Set the file at MsgMaterialCalculationFinishedPath in the data directory.
        /// </summary>
        public virtual void SetMaterialCalculationFinished()
        {
            // Unlike SetMaterialCalculationBusy, this does not check for an existing marker: the
            // StreamWriter constructor truncates an existing file, so a repeated call overwrites
            // it with a new timestamp. Exceptions from the write propagate after the mutex is
            // released.
            bool lLocked = false;
            try
            {
                lLocked = LockFileMutexWait();
                using (TextWriter w = new StreamWriter(MsgMaterialCalculationFinishedPath))
                {
                    w.WriteLine(DateTime.Now.ToString() + Environment.NewLine + "Material calculation finished.");
                }
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Checks whether material calculation timed out by verifying if 
        /// the file at MsgMaterialCalculationTimedoutPath exists 
        /// in the data directory.
        /// </summary>
        public bool IsMaterialCalculationTimedout()
        {
            // Reports whether the timed-out marker file exists, checked under the file mutex, and
            // throws InvalidOperationException while holding the mutex if
            // MaterialDataDirectoryPath is undefined.
            bool isTimedout = false;
            bool lLocked = false;
            try
            {
                lLocked = LockFileMutexWait();
                if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    throw new InvalidOperationException("Material data directory is not defined.");
                if (File.Exists(MsgMaterialCalculationTimedoutPath))
                    isTimedout = true;
                else
                    isTimedout = false;
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
            return isTimedout;
        }

        /// <summary>
        /// Deletes the file at MsgMaterialCalculationTimedoutPath in the data directory.
        /// </summary>
        public virtual void ClearMaterialCalculationTimedout()
        {
            // Same pattern as ClearMaterialCalculationFinished: both the wait and the delete sit
            // inside the catch-all, so no failure leaves this method, and a marker that cannot be
            // deleted stays in place without notice.
            bool lLocked = false;
            try
            {
                try
                {
                    lLocked = LockFileMutexWait();
                    File.Delete(MsgMaterialCalculationTimedoutPath);
                }
                catch
                { }
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Set the file at MsgMaterialCalculationTimedoutPath in the data directory.
        /// </summary>
        public virtual void SetMaterialCalculationTimedout(double timeOutSeconds)
        {
            // The marker is created or overwritten unconditionally and is not checked first.
            bool lLocked = false;
            try
            {
                lLocked = LockFileMutexWait();
                using (TextWriter w = new StreamWriter(MsgMaterialCalculationTimedoutPath))
                {
                    // Example: a timeOutSeconds of 120 writes the timestamp line and then "120 s
                    // timeout occurred.". The double is formatted with the current culture, so 1.5
                    // may appear as "1,5".
                    w.WriteLine(DateTime.Now.ToString() + Environment.NewLine + timeOutSeconds + " s timeout occurred.");
                }
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// Checks whether material results are wrong by verifying if 
        /// the file at MsgMaterialResultsWrongPath exists 
        /// in the data directory.
        /// </summary>
        public bool IsMaterialResultsWrong()
        {
            // Reports whether the results-wrong marker file exists, checked under the file mutex,
            // with the same exception on an undefined MaterialDataDirectoryPath as the other
            // checks.
            bool isResultsWrong = false;
            bool lLocked = false;
            try
            {
                lLocked = LockFileMutexWait();
                if (string.IsNullOrEmpty(MaterialDataDirectoryPath))
                    throw new InvalidOperationException("Material data directory is not defined.");
                if (File.Exists(MsgMaterialResultsWrongPath))
                    isResultsWrong = true;
                else
                    isResultsWrong = false;
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
            return isResultsWrong;
        }

        /// <summary>
        /// Deletes the file at MsgMaterialResultsWrongPath in the data directory.
        /// </summary>
        public virtual void ClearMaterialResultsWrong()
        {
            // Swallows every failure, including a failed mutex wait, like the other Clear methods
            // that put the wait inside the inner try.
            bool lLocked = false;
            try
            {
                try
                {
                    lLocked = LockFileMutexWait();
                    File.Delete(MsgMaterialResultsWrongPath);
                }
                catch
                { }
            }
            finally
            {
                if (lLocked) LockFileMutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// A plain value guarded by Lock, with no validation and no derived values to reset. Null
        /// is stored as given.
        /// </summary>
        public virtual string UserInteractionCommand
        {
            get
            {
                lock (Lock)
                {
					return _userInteractionCommand;
                }
            }
            set
            {
                lock (Lock)
                {
					_userInteractionCommand = value;
                }
            }
        }
        /// <summary>
        /// Directory path, relative to RootDataDirectoryPath,
        /// to the JMatPro user interactions files directory.
        /// </summary>
        public virtual string UserInteractionRecordDir
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordDir;
                }
            }
            // Setting the directory, even to the same value, resets all seven
            // UserInteractionRecordPath properties to null while Lock is held, so no thread of
            // this process sees the new directory together with a path built from the old one. C#
            // lock is reentrant for the same thread, so those setters may take Lock again.
            set
            {
                lock (Lock)
                {
					UserInteractionRecordPathStartCalculation = null;
					UserInteractionRecordPathSaveResults = null;
					UserInteractionRecordPathStartJMat = null;
					UserInteractionRecordPathCloseJMat = null;
					UserInteractionRecordPathRepairJMat = null;
					UserInteractionRecordPathChangeTemperatureUnit = null;
					UserInteractionRecordPathChangeFractionUnit = null;
                    _userInteractionRecordDir = value;
                }
            }
        }
        /// <summary>
        /// Extension (without the first dot) of JMatPro 
        /// user interactions files.
        /// </summary>
        public virtual string UserInteractionRecordExtension
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordExtension;
                }
            }
            set
            {
                lock (Lock)
                {
					// Changing the extension invalidates the record paths built from it, so they
					// are cleared and recomputed later.
					UserInteractionRecordPathStartCalculation = null;
					UserInteractionRecordPathSaveResults = null;
					UserInteractionRecordPathStartJMat = null;
					UserInteractionRecordPathCloseJMat = null;
					UserInteractionRecordPathRepairJMat = null;
					UserInteractionRecordPathChangeTemperatureUnit = null;
					UserInteractionRecordPathChangeFractionUnit = null;
                    _userInteractionRecordExtension = value;
                }
            }
        }
        /// <summary>
        /// First letters of JMatPro's startup user 
        /// interactions request file.
        /// </summary>
        public virtual string UserInteractionRecordNameStartJMat
        {
            get
            {
                lock (Lock)
                {
                    return _userInteractionRecordNameStartJMat;
                }
            }
            set
            {
                lock (Lock)
                {
					// Only the StartJMat record path is reset when this name changes. The other
					// six record paths keep their values.
					UserInteractionRecordPathStartJMat = null;
                    _userInteractionRecordNameStartJMat = value;
                }
            }
        }

    }
}
