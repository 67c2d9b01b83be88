/*
 * File system queries: subfolder and file listings, folder and file existence, folder writability,
 * and free space for a drive, returned as an int.
 */
namespace BELTARIA.Agent.Service.Business.Utilities
{
	interface IFileSystemHelper
	{
		string[] GetSubFolders(string currentFolder);

		bool FolderExists(string path);

		bool FileExists(string fileName);

		string[] GetFolderFiles(string currentFolder);

		bool IsFolderWriteable(string folder);
		int GetFreeDiskSpace(string driverName);
	}
}
