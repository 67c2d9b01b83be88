/*
 * Reports the free space of the drive that holds a path by matching the path's root against ready
 * drives.
 */
using System.IO;
using BELTARIA.Agent.Common.Extensions;

namespace BELTARIA.Agent.Common.Helper
{
    public class DirectoryHelper
    {
        public static long GetDriveFreeSpace(string path)
        {
            string driveRoot = Path.GetPathRoot(path);

            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Root and drive name are compared ignoring case, so "c:\" matches "C:\"; if no
                // ready drive matches, the method throws.
                if (drive.IsReady && drive.Name.EqualIngoreCase(driveRoot))
                {
                    return drive.TotalFreeSpace;
                }
            }

            throw new DirectoryNotFoundException("Cannot found {0}.".Fill(path));
        }
    }
}
