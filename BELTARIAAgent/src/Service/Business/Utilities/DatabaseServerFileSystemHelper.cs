/*
 * Declares the file-system queries a caller can make against a database server: folder and file
 * existence, listings, writability and free disk space. It holds no logic of its own. Each
 * subclass supplies every member and reports the server type it serves, and a factory picks the
 * subclass.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    abstract class DatabaseServerFileSystemHelper : IFileSystemHelper
    {
        public abstract DbServerType DbServerType
        {
            get;
        }

        public abstract string[] GetSubFolders(string currentFolder);

        public abstract bool FolderExists(string path);

        public abstract  bool FolderExists(string path, DataAccesser dao);

        public abstract  bool FileExists(string fileName);

        public abstract  bool FileExists(string fileName, DataAccesser dao);

        public abstract string[] GetFolderFiles(string currentFolder);

        public abstract bool IsFolderWriteable(string folder);

        public abstract int GetFreeDiskSpace(string driverName);
    }
}
