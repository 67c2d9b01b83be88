/*
 * Answers file-system questions (subfolders, files, existence, writability, free disk space)
 * behind one interface for three places. These are the agent's own machine through System.IO, a
 * SQL Server host by running its extended stored procedures as queries, and a HANA host whose
 * paths are checked from the agent's machine. The SQL Server helper numbers its parameters @p0,
 * @p1 in order. It runs each script on the caller's data accesser or on one it opens and disposes
 * itself, and copies every result row into an object array before the reader closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// The file system of the machine the agent runs on.
    /// </summary>
    class RSPServerFileSystemHelper : IFileSystemHelper
    {
        public string[] GetSubFolders(string currentFolder)
        {
            // A missing folder gives an empty array instead of an exception; the same holds for
            // the file listing below.
            return Directory.Exists(currentFolder) ? Directory.GetDirectories(currentFolder) : new string[0];
        }

        public bool FolderExists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        public bool FileExists(string fileName)
        {
            return !string.IsNullOrEmpty(fileName) && File.Exists(fileName);
        }

        public string[] GetFolderFiles(string currentFolder)
        {
            return Directory.Exists(currentFolder) ? Directory.GetFiles(currentFolder) : new string[0];
        }

        /// <summary>
        /// True when a file can be created in the folder.
        /// </summary>
        public bool IsFolderWriteable(string folder)
        {
            if (!FolderExists(folder))
                return false;
            // A fresh GUID name keeps the probe from overwriting an existing file, and the probe
            // is deleted right after it is written.
            string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                // A failure either to write or to delete the probe counts as not writeable.
                return false;
            }
        }

        /// <summary>
        /// Free space of the drive in MB; -1 when the drive is unknown.
        /// </summary>
        public int GetFreeDiskSpace(string driverName)
        {
            try
            {
                DriveInfo drive = new DriveInfo(driverName);
                // AvailableFreeSpace is in bytes; integer division by RSPConstants.MEGABYTE drops
                // any partial megabyte before the cast to int. An unknown or malformed drive name
                // makes DriveInfo throw, which is returned as -1.
                return (int)(drive.AvailableFreeSpace / RSPConstants.MEGABYTE);
            }
            catch (Exception)
            {
                return -1;
            }
        }
    }

    /// <summary>
    /// The file system of the SQL Server machine, read through the server's extended procedures
    /// (xp_fileexist, xp_subdirs, xp_dirtree, xp_fixeddrives). Without a data accesser the agent
    /// database's server is used.
    /// </summary>
    class SQLDatabaseServerFileSystemHelper : DatabaseServerFileSystemHelper
    {
        public override DbServerType DbServerType
        {
            get { return DbServerType.MSSQL; }
        }

        private static List<DbParameter> Parameters(params object[] values)
        {
            List<DbParameter> list = new List<DbParameter>();
            DbProviderFactory factory = DataAccesserFactory.GetProviderFactory(DbServerType.MSSQL);
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = factory.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                list.Add(parameter);
            }
            return list;
        }

        private static T WithDao<T>(DataAccesser dao, Func<DataAccesser, T> work)
        {
            // An accesser passed in is used and left open for its owner; otherwise a system
            // accesser lives only for this call, which is why Rows returns a filled list rather
            // than a lazy sequence.
            if (dao != null)
                return work(dao);
            using (DataAccesser own = DataAccesserFactory.CreateSystemDataAccesser())
            {
                return work(own);
            }
        }

        private static List<object[]> Rows(DataAccesser dao, string script, List<DbParameter> parameters)
        {
            List<object[]> rows = new List<object[]>();
            using (QueryDataResult result = dao.ExecuteQueryScript(script, parameters))
            using (IDataReader reader = result.Reader)
            {
                // A query that yields no reader gives an empty list.
                while (reader != null && reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    rows.Add(values);
                }
            }
            return rows;
        }

        /// <summary>
        /// xp_fileexist: [0] file exists, [1] is a directory, [2] parent exists.
        /// </summary>
        private static object[] FileExist(DataAccesser dao, string path)
        {
            // Null when the procedure returns no row.
            return Rows(dao, "EXEC master.dbo.xp_fileexist @p0", Parameters(path)).FirstOrDefault();
        }

        public override bool FolderExists(string path)
        {
            return FolderExists(path, null);
        }

        public override bool FolderExists(string path, DataAccesser dao)
        {
            if (string.IsNullOrEmpty(path)) return false;
            try
            {
                // Trailing backslashes are trimmed before the check, e.g. D:\Backup\ is checked as
                // D:\Backup; the folder exists when column [1], is a directory, is 1. Any
                // exception is logged as a warning and read as missing.
                object[] row = WithDao(dao, d => FileExist(d, path.TrimEnd('\\')));
                return row != null && Convert.ToInt32(row[1]) == 1;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Cannot check folder {0} on the database server: {1}", path, ex.Message);
                return false;
            }
        }

        public override bool FileExists(string fileName)
        {
            return FileExists(fileName, null);
        }

        public override bool FileExists(string fileName, DataAccesser dao)
        {
            if (string.IsNullOrEmpty(fileName)) return false;
            try
            {
                object[] row = WithDao(dao, d => FileExist(d, fileName));
                // Unlike FolderExists the name is passed untrimmed, and column [0], file exists,
                // decides.
                return row != null && Convert.ToInt32(row[0]) == 1;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Cannot check file {0} on the database server: {1}", fileName, ex.Message);
                return false;
            }
        }

        public override string[] GetSubFolders(string currentFolder)
        {
            // Exactly one trailing backslash is kept, e.g. D:\Data and D:\Data\\ both become
            // D:\Data\, which is prefixed to each returned name to give full paths. Unlike the
            // existence checks, errors here are not caught.
            string folder = currentFolder.TrimEnd('\\') + "\\";
            return WithDao(null, d => Rows(d, "EXEC master.dbo.xp_subdirs @p0", Parameters(folder)))
                .Select(r => folder + Convert.ToString(r[0])).ToArray();
        }

        public override string[] GetFolderFiles(string currentFolder)
        {
            // Rows whose third column is not 1, the subfolders, are dropped, and rows with fewer
            // than three columns are skipped.
            string folder = currentFolder.TrimEnd('\\') + "\\";
            // xp_dirtree folder, depth 1, with files: [0] name, [1] depth, [2] is a file.
            return WithDao(null, d => Rows(d, "EXEC master.dbo.xp_dirtree @p0, 1, 1", Parameters(folder)))
                .Where(r => r.Length > 2 && Convert.ToInt32(r[2]) == 1)
                .Select(r => folder + Convert.ToString(r[0])).ToArray();
        }

        public override bool IsFolderWriteable(string folder)
        {
            // Writability on the server is taken to be existence of the folder; no probe file is
            // written.
            return FolderExists(folder);
        }

        /// <summary>
        /// Free MB of the drive as xp_fixeddrives reports it; -1 when the drive is not listed.
        /// </summary>
        public override int GetFreeDiskSpace(string driverName)
        {
            // The name is reduced to its letter, e.g. d:\ becomes d, and matched
            // case-insensitively against column [0] of xp_fixeddrives, whose column [1] is
            // returned as the free MB; a null name is treated as empty.
            string drive = (driverName ?? string.Empty).TrimEnd(':', '\\');
            object[] row = WithDao(null, d => Rows(d, "EXEC master.dbo.xp_fixeddrives", new List<DbParameter>()))
                .FirstOrDefault(r => string.Equals(Convert.ToString(r[0]), drive, StringComparison.OrdinalIgnoreCase));
            return row == null ? -1 : Convert.ToInt32(row[1]);
        }
    }

    /// <summary>
    /// HANA offers no SQL access to its host's files; the paths the agent hands to the HANA backup
    /// service are checked where the agent can see them (a share or a local path).
    /// </summary>
    class HanaDatabaseServerFileSystemHelper : DatabaseServerFileSystemHelper
    {
        private readonly RSPServerFileSystemHelper local = new RSPServerFileSystemHelper();

        public override DbServerType DbServerType
        {
            get { return DbServerType.HANA; }
        }

        public override string[] GetSubFolders(string currentFolder) { return local.GetSubFolders(currentFolder); }
        public override bool FolderExists(string path) { return local.FolderExists(path); }
        /// <summary>
        /// The data accesser is ignored; every check runs on paths as seen from the agent's
        /// machine.
        /// </summary>
        public override bool FolderExists(string path, DataAccesser dao) { return local.FolderExists(path); }
        public override bool FileExists(string fileName) { return local.FileExists(fileName); }
        public override bool FileExists(string fileName, DataAccesser dao) { return local.FileExists(fileName); }
        public override string[] GetFolderFiles(string currentFolder) { return local.GetFolderFiles(currentFolder); }
        public override bool IsFolderWriteable(string folder) { return local.IsFolderWriteable(folder); }
        public override int GetFreeDiskSpace(string driverName) { return local.GetFreeDiskSpace(driverName); }
    }
}
