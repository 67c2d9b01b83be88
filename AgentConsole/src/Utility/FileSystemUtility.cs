/*
 * Wraps local file system queries for the console's folder and file pickers and its settings
 * checks. Each query logs its failures through LogManager. Access-denied and IO errors are turned
 * into a null result, while other exceptions are logged and rethrown. GetSubFolders and
 * GetFolderFiles return bare names rather than full paths, so the caller has to keep track of the
 * current folder itself. IsFolderWriteable tests write access by actually creating and then
 * deleting a file.
 */
using System;
using System.IO;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Console.Utility
{
    public class FileSystemUtility
    {
        public static string[] GetSubFolders(string currentFolder)
        {
            LogManager.Logger.Debug("Get the sub folder list from folder: " + currentFolder);
            // An empty folder string means "list the drives", so the picker starts at the drive
            // level.
            if (currentFolder.Length == 0)
            {
                //Case 1: for example, not set path or typed in nonexistent path
                string[] drivers = null;
                try
                {
                    drivers = Directory.GetLogicalDrives();
                }
                catch (Exception exp)
                {
                    LogManager.Logger.Error("Get folder structure on Service server failed", exp);
                    throw;
                }
                for (int i = 0; i < drivers.Length; i++)
                {
                    // Cuts the last two characters from each drive root, for example "C:\" becomes
                    // "C".
                    drivers[i] = drivers[i].Remove(drivers[i].Length - 2);
                }
                return drivers;
            }

            //Case 2: normal case with existed folder
            string[] subFolders = null;
            try
            {
                // Errors from listing the folder and from trimming the names are handled by the
                // same catch blocks.
                subFolders = Directory.GetDirectories(currentFolder);

                for (int i = 0; i < subFolders.Length; ++i)
                {
                    string folder = subFolders[i];
                    // Removes a trailing backslash first, so that LastIndexOf finds the separator
                    // in front of the last folder name.
                    if (folder.EndsWith("\\"))
                    {
                        folder = folder.Remove(folder.Length - 1);
                    }

                    int folderIndex = folder.LastIndexOf("\\");
                    if (folderIndex > -1)
                    {
                        // Keeps only the last path segment, for example "D:\data\logs" becomes
                        // "logs".
                        folder = folder.Remove(0, folderIndex + 1);
                    }

                    subFolders[i] = folder;
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                LogManager.Logger.Debug("Access sub folders denied.");
                // Access denied gives null, so callers must handle a null result as well as an
                // empty array.
                return null;
            }
            catch (System.IO.IOException)
            {
                LogManager.Logger.Debug("Some drive is not ready. IOException is caught.");
                return null;
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Get folder structure on Service server failed", e);
                throw;
            }
            return subFolders;//return all the sub folders
        }

        public static Boolean FolderExists(string strPath)
        {
            try
            {
                return Directory.Exists(strPath);
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error("validate folder's existence on Service server failed", exp);
                throw;
            }
        }

        public static bool FileExists(string fileName)
        {
            return System.IO.File.Exists(fileName);
        }


        public static string[] GetFolderFiles(string currentFolder)
        {
            LogManager.Logger.Debug("Get file list from folder: " + currentFolder);
            // Unlike GetSubFolders, a null or empty folder string gives null here instead of a
            // drive list.
            if (currentFolder == null || currentFolder.Length == 0)
            {
                return null;
            }

            FileInfo[] files = null;
            try
            {
                DirectoryInfo dir = new DirectoryInfo(currentFolder);
                files = dir.GetFiles();
            }
            catch (System.UnauthorizedAccessException)
            {
                LogManager.Logger.Debug("Access sub folders denied.");
                return null;
            }
            catch (System.IO.IOException)
            {
                LogManager.Logger.Debug("Some drive is not ready. IOException is caught.");
                return null;
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error("Get folder files on Service server failed", exp);
                throw;
            }

            if (files == null)
            {
                return null;
            }

            string[] fileNames = new string[files.Length];
            for (int i = 0; i < files.Length; ++i)
            {
                fileNames[i] = files[i].Name;
            }

            return fileNames;//return all the file names
        }

        public static Boolean IsFolderWriteable(string folder)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(folder);
                if (dir.Exists == false)
                {
                    return false;
                }

                // A new GUID plus a timestamp gives a name that is practically unique, and
                // FileMode.CreateNew throws rather than overwrite an existing file. Any failure to
                // create the file, including a permissions error, ends in the catch and gives
                // false.
                string name = Path.Combine(dir.FullName, Guid.NewGuid() + DateUtility.ToCompactString(System.DateTime.Now) + ".txt");
                // The stream is closed right away so the delete below can succeed.
                new FileStream(name, FileMode.CreateNew).Close();
                FileInfo file = new FileInfo(name);
                if (file.Exists)
                {
                    file.Delete();
                }
                return true;
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error("Validate folder permission failed", exp);
            }
            return false;
        }

        /// <summary>
        /// Caps the free space at Int32.MaxValue, rounds it down to a multiple of 1024 bytes, then
        /// casts to Int32. Anything at or above 2 GiB is reported as the largest such multiple.
        /// Returns 0 on failure.
        /// </summary>
        public static Int32 GetFreeDiskSpace(string driverName)
        {
            try
            {
                DriveInfo di = new DriveInfo(driverName);
                long freeSpace = Math.Min(di.AvailableFreeSpace, (long)Int32.MaxValue);
                // Integer division then multiplication drops the remainder, for example 5000 bytes
                // becomes 4 * 1024 = 4096.
                freeSpace /= 1024;
                freeSpace *= 1024;
                return (Int32)freeSpace;
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error("Failed to get free space", exp);
            }
            return 0;
        }
    }
}
