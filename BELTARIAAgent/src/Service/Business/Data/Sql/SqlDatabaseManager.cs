/*
 * Implements the database manager for SQL Server: connection and permission checks, version
 * detection, backups, backup history lookups and restore scripts. Backups come in three kinds:
 * full, differential and transaction log. They are built by filling `${...}` placeholders in T-SQL
 * templates and run through a DataAccesser that the caller supplies or that DataAccesserFactory
 * creates. The scheduled backup path maps a network drive inside SQL Server with xp_cmdshell,
 * writes the backup through that drive, and records the result in a BackupStatisticEntity. Before
 * a differential or log backup, DifferentialBackup and TransactionLogBackup compare msdb's backup
 * history with the agent's own history and run a full backup first when the two disagree. Restore
 * support reads msdb backup sets in order and emits RESTORE statements, adding NORECOVERY to every
 * statement except the last.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.B1;
using System.Collections;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;

#endregion

namespace BELTARIA.Agent.Service.Business.Data.Sql
{
    /// <summary>
    /// SQL Server flavour of DatabaseManager; the overrides supply server-specific SQL text and the
    /// backup and restore workflow, and the private helpers are shared between the scheduled and
    /// on-demand backup paths.
    /// </summary>
    internal class SqlDatabaseManager : DatabaseManager
    {
        #region Member Variables

        public override DbServerType dbServerType
        {
            get { return DbServerType.MSSQL; }
        }

        /// <summary>
        /// Fixed column position consumed by the base class when it reads version information; it
        /// is returned as is.
        /// </summary>
        public override int versionColumnIndex
        {
            get { return 3; }
        }

        /// <summary>
        /// Both IsUserHasTrustedPermission and the base class connect to this system database when
        /// no company database is involved.
        /// </summary>
        protected override string strSystemDBName
        {
            get { return "master"; }
        }

        public override string queryStrGetAllDatabases
        {
            get { return "sp_databases"; }
        }

        /// <summary>
        /// Format string whose {0} is the database name; the DBCOUNT column is 1 when a database of
        /// that name exists and 0 otherwise.
        /// </summary>
        public override string queryStrCompanyDatabaseExists
        {
            get { return "select count(*) as \"DBCOUNT\" from \"sys\".\"databases\" where \"name\"= '{0}'"; }
        }

        /// <summary>
        /// Any successful row from this query is enough to show that the server answers.
        /// </summary>
        public override string queryStrDatabaseAvailable
        {
            get { return "SELECT GetDate() AS \"Time\""; }
        }

        public override string queryStrGetServerVersion
        {
            get { return "xp_msver ProductVersion"; }
        }

        /// <summary>
        /// {0} receives a database name that qualifies SARI, while OARI is resolved in the
        /// connection's current database, so the caller must be connected to the database that
        /// holds OARI.
        /// </summary>
        public override string queryStrGetInstalledAddOns
        {
            get
            {
                return "SELECT \"T0\".\"AName\", \"T0\".\"AddOnId\", \"T0\".\"PName\", \"T0\".\"AddOnVer\" FROM \"{0}\".\"dbo\".\"SARI\" \"T0\" \r\n                          INNER JOIN \"OARI\" \"T1\" ON \"T0\".\"AddOnId\" =  \"T1\".\"AddOnID\"";
            }
        }

        /// <summary>
        /// Returns one row only when table OADM has a column named DigCrtPath, so callers can
        /// branch on whether any row comes back.
        /// </summary>
        public override string queryStrGetCompanyLawset
        {
            get { return @"SELECT * 
                        FROM ""syscolumns""
                        WHERE ""id""=OBJECT_ID('OADM') 
                        AND ""name""='DigCrtPath'"; }
        }
        #endregion

        #region static 数据库相关方法

        /// <summary>
        /// Opens its own SqlConnection to the system database, using credentials built by the
        /// connection helper, and counts server principals named verifyUserName. Returns true only
        /// when exactly one principal matches. A count of zero, a non-numeric result or any
        /// exception (after logging) gives false.
        /// </summary>
        public override bool IsUserHasTrustedPermission(string sqlServer, bool isTrusted, string userName, string password, string verifyUserName)
        {
            LogManager.Logger.Debug("RSP Service is verifying user {0} whether has trusted connection permission...", verifyUserName);
            LogManager.Logger.Info("RSP Service is verifying user whether has trusted connection permission.");

            try
            {
                DbConnectionStringBuilder dbBuilder = DbConnectionHelperFactory.GetHelper(dbServerType).PrepareDBConnectionStringBuilder(sqlServer, strSystemDBName, isTrusted, userName, password, "", "", "");

                string queryScript = "select count(name) from sys.server_principals where name=@name";

                using (var cnn = new SqlConnection(dbBuilder.ConnectionString))
                {
                    cnn.Open();
                    using (DbCommand cmd = new SqlCommand(queryScript, cnn))
                    {
                        // A null name is sent as an empty string, because a SqlParameter holding a
                        // CLR null is not sent as a value.
                        cmd.Parameters.Add(new SqlParameter("@name", (object)verifyUserName ?? string.Empty));
                        object result = cmd.ExecuteScalar();

                        if (result != null)
                        {
                            int count = -1;

                            if (int.TryParse(result.ToString(), out count))
                            {
                                if (count == 1)
                                {
                                    LogManager.Logger.Debug("User {0} trusted connection permission.", verifyUserName);
                                    LogManager.Logger.Info("User trusted connection permission.");
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }

            LogManager.Logger.Debug("User {0} hasn't trusted connection permission.", verifyUserName);
            LogManager.Logger.Info("User hasn't trusted connection permission.");

            return false;
        }

        /// <summary>
        /// Reads SERVERPROPERTY('productversion') through a system accessor and maps its major
        /// version to a DatabaseVersion name. A broken connection is rethrown as a RemoteException;
        /// any other error is logged and leaves the version empty.
        /// </summary>
        public override string GetDatabaseType(B1ConnectionEntity entity = null)
        {
            LogManager.Logger.Debug("Get the database server version");
            string strVersion = "";

            try
            {
                using (DataAccesser dataAccesser = DataAccesserFactory.CreateSystemDataAccesser(entity))
                {
                    using (QueryDataResult queryDataResult = dataAccesser.ExecuteQueryScript("SELECT SERVERPROPERTY('productversion') AS Version"))
                    {
                        using (IDataReader reader = queryDataResult.Reader)
                        {
                            if (reader == null || !reader.Read())
                            {
                                LogManager.Logger.Warning("Cannot get the database server version");
                            }
                            else
                            {
                                // The `as string` cast yields null if the column is DBNull or not
                                // a string, which the null check below turns into an empty result.
                                strVersion = reader["Version"] as string;
                            }
                        }
                    }
                }
            }
            catch (InvalidConnectionException iex)
            {
                LogManager.Logger.Error("DB connection for [" + iex.DbName + "] is broken", iex);
                throw new RemoteException((int)Common.RemoteErrors.CompanyFailedConnection, iex.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get the connection number", ex);
            }

            if (strVersion == null)
                return string.Empty;


            // Prefix matching on the major version: "13.0.5026.0" gives MSSQL_2016. An empty
            // string (query failed or returned no row) or an unlisted major version such as
            // "16.0..." matches no branch and falls through to MSSQL_2019.
            strVersion = strVersion.Trim();
            if (strVersion.StartsWith("8."))
                return DatabaseVersion.MSSQL_2000.ToString();
            else if (strVersion.StartsWith("9."))
                return DatabaseVersion.MSSQL_2005.ToString();
            else if (strVersion.StartsWith("10."))
                return DatabaseVersion.MSSQL_2008.ToString();
            else if (strVersion.StartsWith("11."))
                return DatabaseVersion.MSSQL_2012.ToString();
            else if (strVersion.StartsWith("12."))
                return DatabaseVersion.MSSQL_2014.ToString();
            else if (strVersion.StartsWith("13."))
                return DatabaseVersion.MSSQL_2016.ToString();
            else if (strVersion.StartsWith("14."))
                return DatabaseVersion.MSSQL_2017.ToString();
            else if (strVersion.StartsWith("15."))
                return DatabaseVersion.MSSQL_2019.ToString();

            return DatabaseVersion.MSSQL_2019.ToString();
        }

        /// <summary>
        /// SQL Server version strings need no adjustment, so the value is passed through unchanged.
        /// </summary>
        public override string AdjustServerVersion(string version)
        {
            return version;
        }

        /// <summary>
        /// Reads the instance's BackupDirectory registry value through xp_instance_regread and
        /// falls back to the default install folder when no row comes back. The path is returned
        /// only if the server reports that the folder exists. A missing folder or any
        /// non-connection error gives an empty string; a broken connection becomes a
        /// RemoteException.
        /// </summary>
        public override string GetDefaultBackupPath(B1ConnectionEntity entity)
        {
            LogManager.Logger.Debug("Get the default backup path of DB");

            try
            {
                using (DataAccesser dataAccesser = DataAccesserFactory.CreateSystemDataAccesser(entity))
                {
                    string strBackupPath = "C:\\Program Files\\Microsoft SQL Server\\";

                    using (QueryDataResult queryDataResult = dataAccesser.ExecuteQueryScript(@"master..xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\Microsoft\MSSQLServer\MSSQLServer', N'BackupDirectory'"))
                    {
                        using (IDataReader reader = queryDataResult.Reader)
                        {
                            if (reader.Read())
                            {
                                // The second column of the xp_instance_regread result holds the
                                // registry data.
                                strBackupPath = reader[1].ToString();
                            }
                            // The reader is closed before the folder check so the same
                            // dataAccesser can run another query on its connection.
                            reader.Close();
                            var fsHelper = new SQLDatabaseServerFileSystemHelper();
                            if (fsHelper.FolderExists(strBackupPath, dataAccesser))
                            {
                                LogManager.Logger.Debug("The default back up path: " + strBackupPath);
                                return strBackupPath;
                            }

                            LogManager.Logger.Error("path doesn't exist " + strBackupPath);
                            return string.Empty;
                        }
                    }
                }
            }
            catch (InvalidConnectionException iex)
            {
                LogManager.Logger.Error("DB connection for [" + iex.DbName + "] is broken", iex);
                throw new RemoteException((int)Common.RemoteErrors.CompanyFailedConnection, iex.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get the default backup path of DB:" + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// Lists the backups of the company database that finished within the last 30 days, newest
        /// first, taken from msdb.dbo.backupset. Returns null when any error other than a broken
        /// connection occurs, so callers must handle both an empty list and null.
        /// </summary>
        public override DbBackupInfoList GetDbBackupStatistic(CompanyEntity company)
        {
            LogManager.Logger.Debug("Get backup statistic information of DB:" + company.DbName);

            DbBackupInfoList dbBackupInfoList = new DbBackupInfoList();

            try
            {
                using (DataAccesser dataAccesser = DataAccesserFactory.CreateSystemDataAccesser(AgentController.Current.GetB1ConnectionEntityByCompany(company)))
                {
                    using (QueryDataResult queryDataResult = dataAccesser.ExecuteQueryScript(string.Format(@"select backup_start_date, backup_finish_date, backup_size  
from  msdb.dbo.backupset 
where database_name =  N'{0}'" + @"and backup_finish_date > (getdate()-30) 
order by backup_finish_date desc", company.DbName)))
                    {
                        using (IDataReader reader = queryDataResult.Reader)
                        {
                            while (reader.Read())
                            {
                                DbBackupInfo dbBackupInfo = new DbBackupInfo();
                                dbBackupInfo.DbName = company.DbName;

                                // The dates are set only when the column really holds a DateTime;
                                // DBNull leaves StartDate and FinishDate at their defaults.
                                if (reader[0] is DateTime)
                                {
                                    dbBackupInfo.StartDate = ((DateTime)reader[0]).ToLocalInternalString();
                                }

                                if (reader[1] is DateTime)
                                {
                                    dbBackupInfo.FinishDate = ((DateTime)reader[1]).ToLocalInternalString();
                                }

                                string backupSizeString = reader[2].ToString();
                                if (backupSizeString.Length > 0)
                                {
                                    backupSizeString = backupSizeString.Trim();
                                }

                                // backup_size is in bytes and is converted to megabytes rounded to
                                // two places: 5,767,168 / 1024 / 1024 = 5.50.
                                dbBackupInfo.BackupSize = Decimal.Round(Convert.ToDecimal(backupSizeString) / 1024 / 1024, 2);

                                dbBackupInfoList.Add(dbBackupInfo);
                            }

                            return dbBackupInfoList;
                        }
                    }
                }
            }
            catch (InvalidConnectionException iex)
            {
                LogManager.Logger.Error("DB connection for [" + iex.DbName + "] is broken", iex);
                throw new RemoteException((int)Common.RemoteErrors.CompanyFailedConnection, iex.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get backup statistic information of DB:" + company.DbName, ex);
            }

            return null;
        }

        /// <summary>
        /// Runs one of the three backup templates for a company and returns the backup file path.
        /// The type description, derived by exact text match on the template, becomes part of the
        /// file name; a template that differs in any whitespace from the three cases leaves the
        /// description empty.
        /// </summary>
        private void BackupDB(DataAccesser dao, CompanyEntity company, string backupContent, out string strBackupPath)
        {
            DateTime timeSpan = DateTime.Now;
            string backupFilePath;

            string backupTypeDesc = string.Empty;

            switch (backupContent)
            {
                case @"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NAME =  N'${backup_name}',COPY_ONLY":
                    backupTypeDesc = "Full";
                    break;
                case @"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NAME =  N'${backup_name}', DIFFERENTIAL":
                    backupTypeDesc = "Differential";
                    break;
                case @"BACKUP LOG [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NAME =  N'${backup_name}',COPY_ONLY":
                    backupTypeDesc = "Transaction_Log";
                    break;
            }


            bool useCustomized = false;

            string address = AgentController.Current.GetB1ConnectionEntityByCompany(company).Address;
            if (useCustomized)
            {
                string scriptLocal = GetDefaultBackupContent(company, backupContent, backupTypeDesc, "RSP Backup", timeSpan, out backupFilePath);
                string backupTargetFilePath = GetTargetBackupFullPath(company, timeSpan, backupTypeDesc);

                dao.ExecuteNonQueryScript(scriptLocal);

                FileInfo fiLocalBackupFile = new FileInfo(backupFilePath);
                FileInfo fiTargetBackupFile = new FileInfo(backupTargetFilePath);
                if (fiLocalBackupFile.DirectoryName != null && fiTargetBackupFile.DirectoryName != null)
                {
                    if (fiLocalBackupFile.DirectoryName.ToLower() != fiTargetBackupFile.DirectoryName.ToLower())
                    {
                        // if we back up off-site...
                        if (File.Exists(backupTargetFilePath))
                            File.Delete(backupTargetFilePath);
                        File.Move(backupFilePath, backupTargetFilePath);
                    }
                }

                strBackupPath = backupTargetFilePath;
                return;
            }


            // Both paths are built from company.BackupPath and the same timeSpan, so the path
            // handed back as strBackupPath is the file the script writes.
            string script = GetBackupContent(company, backupContent, backupTypeDesc, "RSP Backup", timeSpan, out backupFilePath);
            string backupTargetFullPath = GetTargetBackupFullPath(company, timeSpan, backupTypeDesc);

            dao.ExecuteNonQueryScript(script);
            strBackupPath = backupTargetFullPath;
        }

        /// <summary>
        /// COPY_ONLY keeps this full backup out of the differential base. Resetting
        /// DifferentialBackupCount and saving the company marks a new chain start for the agent's
        /// own counters.
        /// </summary>
        public override bool FullBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath)
        {
            BackupDB(dao, company, @"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NAME =  N'${backup_name}',COPY_ONLY", out strBackupPath);
            company.DifferentialBackupCount = 0;
            AgentController.Current.Save(company);
            return true;
        }

        /// <summary>
        /// Each differential increments the persisted counter that FullBackup resets to zero, so
        /// the count is the number of differentials since the last FullBackup call.
        /// </summary>
        public override bool DifferentialBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath)
        {
            BackupDB(dao, company, @"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NAME =  N'${backup_name}', DIFFERENTIAL", out strBackupPath);
            company.DifferentialBackupCount++;
            AgentController.Current.Save(company);
            return true;
        }

        /// <summary>
        /// Checks the recovery model before writing anything, because a log backup cannot run under
        /// SIMPLE recovery; the check throws StepParameterException instead. Unlike the full and
        /// differential variants, this one leaves DifferentialBackupCount untouched.
        /// </summary>
        public override bool TransactionLogBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath)
        {
            DatabaseRecoveryMode mode = GetDatabaseRecoveryMode(company);

            if (mode == DatabaseRecoveryMode.Simple)
            {
                LogManager.Logger.Error("Recovery model is SIMPLE, can not do transaction log backup.");
                throw new StepParameterException("Recovery model is SIMPLE, can not do transaction log backup.");
            }

            BackupDB(dao, company, @"BACKUP LOG [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NAME =  N'${backup_name}',COPY_ONLY", out strBackupPath);

            return true;
        }

        /// <summary>
        /// Builds "&lt;BackupPath&gt;\&lt;DbName&gt;_&lt;type&gt;_&lt;compact time&gt;_by_rsp.bak",
        /// adding a trailing backslash to BackupPath when it is missing. For BackupPath "D:\Bak",
        /// database "SBO" and type "Full", the result is "D:\Bak\SBO_Full_&lt;compact
        /// time&gt;_by_rsp.bak".
        /// </summary>
        private string GetTargetBackupFullPath(CompanyEntity company, DateTime timeSpan, string backupTypeDesc)
        {
            string backupPath = company.BackupPath;

            if (!backupPath.EndsWith(@"\"))
                backupPath += @"\";

            string fileName = string.Format("{0}{1}_{2}_{3}_by_rsp.bak",
                backupPath,
                company.DbName,
                backupTypeDesc,
                timeSpan.ToCompactString());

            return fileName;
        }

        /// <summary>
        /// Same naming scheme as GetBackupContent, but the folder is the server's default backup
        /// directory from GetDefaultBackupPath, so the file can later be moved to the company's
        /// target path. If that call returns an empty string, the folder prefix becomes a lone
        /// backslash.
        /// </summary>
        private string GetDefaultBackupContent(CompanyEntity company, string content, string backupTypeDesc, string backupName,
            DateTime timeSpan, out string backupFilePath)
        {
            string backupPath = GetDefaultBackupPath(AgentController.Current.GetB1ConnectionEntityByCompany(company));

            if (!backupPath.EndsWith(@"\"))
                backupPath += @"\";

            backupFilePath = string.Format("{0}{1}_{2}_{3}_by_rsp.bak",
                backupPath,
                company.DbName,
                backupTypeDesc,
                timeSpan.ToCompactString());

            // Replace substitutes every occurrence of each placeholder, so a template may use any
            // of them more than once.
            return content.
                Replace("${database_name}", company.DbName).
                Replace("${backup_file_fullpath}", backupFilePath).
                Replace("${backup_name}", backupName);
        }

        /// <summary>
        /// Fills a backup template with the company database name, a file path under
        /// company.BackupPath and the backup set name, and returns the path through backupFilePath.
        /// The path follows the same format as GetTargetBackupFullPath.
        /// </summary>
        private string GetBackupContent(CompanyEntity company, string content, string backupTypeDesc, string backupName,
            DateTime timeSpan, out string backupFilePath)
        {
            string backupPath = company.BackupPath;

            if (!backupPath.EndsWith(@"\"))
                backupPath += @"\";

            backupFilePath = string.Format("{0}{1}_{2}_{3}_by_rsp.bak",
                backupPath,
                company.DbName,
                backupTypeDesc,
                timeSpan.ToCompactString());

            return content.
                Replace("${database_name}", company.DbName).
                Replace("${backup_file_fullpath}", backupFilePath).
                Replace("${backup_name}", backupName);
        }

        /// <summary>
        /// Writes a copy-only full backup into the server's default backup folder under the file
        /// name part of backupName, then moves the file to backupName if that is a different path.
        /// The ref value of backupName is left unchanged. The return value is always true; failures
        /// surface only as exceptions.
        /// </summary>
        public override bool BackupDatabase(DataAccesser dao, string databaseName, ref string backupName, B1ConnectionEntity b1Connection)
        {
            string _backupFileName = Path.GetFileName(backupName);
            string backupFilePath = Path.Combine(GetDefaultBackupPath(b1Connection), _backupFileName);

            string content = @"BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NAME =  N'${backup_name}',COPY_ONLY";

            content = content.Replace("${database_name}", databaseName);
            content = content.Replace("${backup_file_fullpath}", backupFilePath);
            content = content.Replace("${backup_name}", _backupFileName);

            NonQueryDataResult result = dao.ExecuteNonQueryScript(content, null);

            // The target folder is prepared before the move so that File.Move has an existing
            // destination directory.
            Utility.ValidateFolderPath(Path.GetDirectoryName(backupName));
            if (backupFilePath != backupName)
            {
                // File.Move does not overwrite, so any older file at the destination is deleted
                // first.
                if (File.Exists(backupName))
                    File.Delete(backupName);

                File.Move(backupFilePath, backupName);
            }

            return true;
        }

        /// <summary>
        /// Backs up to a network share by mapping backupDrive to the folder of backupName inside
        /// SQL Server. The steps are: enable xp_cmdshell, drop any old mapping of that letter, map
        /// the share with the given credentials, BACKUP WITH INIT, COPY_ONLY to drive:\filename,
        /// unmap, then disable xp_cmdshell again. The unused dbContentDetails parameter has no
        /// effect here.
        /// </summary>
        public override bool BackupDatabase(DataAccesser dao, string databaseName, ref string backupName, string userName, string password, DbContentDetails dbContentDetails)
        {
            string _backupFileName = Path.GetFileName(backupName);
            string backupFilePath = Path.GetDirectoryName(backupName);
            string backupDrive = AgentController.Current.DatabaseBackupConfig.BackupDrive;

            string content = @"use master 
exec sp_configure N'show advanced options',1
reconfigure
exec sp_configure N'xp_cmdshell',1
reconfigure
exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'
exec .master..xp_cmdshell N'net use ${backup_drive}: ""${backup_file_fullpath}"" ""${backup_Password}"" /user:""${backup_Username}""' 
backup database [${database_name}] to disk=N'${backup_drive}:\${backup_name}' with init, copy_only
exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'
exec sp_configure N'xp_cmdshell',0
reconfigure";

            // Each placeholder goes through its own helper: QuotedName doubles ']' inside the
            // bracketed name, CommandLineArgument rejects double quotes and line breaks before
            // doubling single quotes, SqlLiteral doubles single quotes, and DriveLetter accepts
            // only one letter. An unacceptable value throws ArgumentException before anything
            // runs.
            content = content.Replace("${database_name}", QuotedName(databaseName));
            content = content.Replace("${backup_file_fullpath}", CommandLineArgument(backupFilePath));
            content = content.Replace("${backup_Password}", CommandLineArgument(password));
            content = content.Replace("${backup_Username}", CommandLineArgument(Utility.CombineDomainNameByUNCPath(userName, backupName)));
            content = content.Replace("${backup_name}", SqlLiteral(_backupFileName));
            content = content.Replace("${backup_drive}", DriveLetter(backupDrive));

            dao.ExecuteNonQueryScript(content, null);

            return true;
        }

        /// <summary>
        /// Backs up the folders configured in OADP and OADM of a company database into a "Files"
        /// subfolder of the entity's backup folder. It appends one BackupFileStatusInfo per folder,
        /// six in all, to the caller's list. Errors while reading paths or creating the folder are
        /// logged and rethrown; errors in a single folder only mark that entry as failed.
        /// </summary>
        public override bool BackupB1Files(DBBackupEntity dbBackupEntity, IList<BackupFileStatusInfo> backupFileStatusInfos)
        {
            try
            {
                CompanyEntity companyEntity = dbBackupEntity as CompanyEntity;
                B1Files b1FilesPath = GetB1FilesPath(companyEntity);
                LogManager.Logger.Info("Start to backup b1 files...");
                if (companyEntity != null)
                {
                    var path = Path.Combine(GetFullBackupPath(dbBackupEntity), "Files");
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }


                    if (b1FilesPath != null)
                    {
                        // The order of these calls fixes the order of entries in
                        // backupFileStatusInfos.
                        backupFileStatusInfos.Add(CompressAndCopyFile("AttachPath", b1FilesPath.AttachPath, path));
                        backupFileStatusInfos.Add(CompressAndCopyFile("BitmapPath", b1FilesPath.BitmapPath, path));
                        backupFileStatusInfos.Add(CompressAndCopyFile("WordPath", b1FilesPath.WordPath, path));
                        backupFileStatusInfos.Add(CompressAndCopyFile("ExcelPath", b1FilesPath.ExcelPath, path));
                        backupFileStatusInfos.Add(CompressAndCopyFile("ExtPath", b1FilesPath.ExtPath, path));
                        backupFileStatusInfos.Add(CompressAndCopyFile("XMLPath", b1FilesPath.XMLPath, path));
                    }
                }
                LogManager.Logger.Info("Backup b1 files succeed!");
            }
            catch (Exception exception)
            {
                LogManager.Logger.Error("Back up files failed.", exception);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Compresses the directory at path and moves every produced archive into directory as
        /// "&lt;name&gt;_&lt;compact time&gt;_by_rsp&lt;extension&gt;". BackupPath records the last
        /// file moved. On any exception the entry is marked Fail with the message, and the archive
        /// being handled is deleted if it is still at its source location; archives already moved
        /// stay where they are.
        /// </summary>
        private BackupFileStatusInfo CompressAndCopyFile(string name, string path, string directory)
        {
            BackupFileStatusInfo backupFileStatusInfo =
                new BackupFileStatusInfo() { Name = name, OriginalPath = path };
            //可能会有DB中查询出来字段为null的情况，这样认为B1不使用此功能，就不运行压缩和复制
            if (string.IsNullOrEmpty(path))
            {
                backupFileStatusInfo.OriginalPath = "N/A";
                backupFileStatusInfo.Status = BackupFileStatus.None;
                backupFileStatusInfo.BackupPath = "N/A";
                return backupFileStatusInfo;
            }

            string filePath = null; //压缩完成后移动文件到的目录
            string currentFile = null; //当前生成的压缩后的文件，失败之后可以删除
            List<string> compressedFilePaths = null; //压缩文件所生成的文件名
            try
            {
                LogManager.Logger.Info(string.Format("Start to compress the folder:{0}", path));

                ZipWrapper zipWrapper = new ZipWrapper();
                // The directory is compressed into itself; whether the archives are actually
                // compressed follows the upload configuration's CompressionEnable flag.
                compressedFilePaths = zipWrapper.CompressDirectory(path, path, AgentController.Current.UploadConfig.CompressionEnable);
                LogManager.Logger.Info(string.Format("Compress the folder:{0} succeed!", path));

                string compactTime = DateUtility.ToCompactString(DateTime.Now);

                foreach (var compressedFilePath in compressedFilePaths)
                {
                    currentFile = compressedFilePath;
                    string extension = Path.GetExtension(currentFile);
                    string newfilename = string.Format("{0}_{1}_by_rsp{2}", name, compactTime, extension);
                    filePath = Path.Combine(directory, newfilename);
                    LogManager.Logger.Info(string.Format("Move the compress file to {0}", filePath));
                    File.Move(currentFile, filePath);
                    LogManager.Logger.Info(string.Format("Move the compress file to {0} succeed!", filePath));
                }

                backupFileStatusInfo.BackupPath = filePath;
                backupFileStatusInfo.Status = BackupFileStatus.Success;
                return backupFileStatusInfo;
            }
            catch (Exception exception)
            {
                backupFileStatusInfo.Status = BackupFileStatus.Fail;
                backupFileStatusInfo.BackupPath = "N/A";
                backupFileStatusInfo.Message = exception.Message;
                if (!string.IsNullOrEmpty(currentFile) && File.Exists(currentFile))
                {
                    File.Delete(currentFile);
                }
                return backupFileStatusInfo;
            }
        }

        /// <summary>
        /// Reads attachment and document folders from the first row of OADP and the Excel and XML
        /// folders from the first row of OADM, through a company-database accessor.
        /// DBNull.ToString() returns an empty string, and a table with no rows leaves its
        /// properties unset. Either way CompressAndCopyFile sees an empty or null path and records
        /// status None.
        /// </summary>
        private B1Files GetB1FilesPath(CompanyEntity companyEntity)
        {
            try
            {
                B1ConnectionEntity b1ConnectionEntity =
                    AgentController.Current.GetB1ConnectionEntityByCompany(companyEntity);
                using (
                    DataAccesser dataAccesser = DataAccesserFactory.CreateCompanyDataAccesser(b1ConnectionEntity,
                        companyEntity.DbName))
                {
                    string sql = "select WordPath,BitmapPath,AttachPath ,ExtPath from OADP ";
                    B1Files b1Files = new B1Files();
                    using (QueryDataResult queryDataResult = dataAccesser.ExecuteQueryScript(sql))
                    {
                        using (IDataReader reader = queryDataResult.Reader)
                        {
                            if (reader.Read())
                            {
                                b1Files.WordPath = reader["WordPath"].ToString();
                                b1Files.AttachPath = reader["AttachPath"].ToString();
                                b1Files.BitmapPath = reader["BitmapPath"].ToString();
                                b1Files.ExtPath = reader["ExtPath"].ToString();
                            }
                        }
                    }

                    sql = "select ExcelPath ,XMLPath from OADM";
                    using (QueryDataResult queryDataResult = dataAccesser.ExecuteQueryScript(sql))
                    {
                        using (IDataReader reader = queryDataResult.Reader)
                        {
                            if (reader.Read())
                            {
                                b1Files.ExcelPath = reader["ExcelPath"].ToString();
                                b1Files.XMLPath = reader["XMLPath"].ToString();
                            }
                        }
                    }
                    return b1Files;
                }
            }
            catch (Exception exception)
            {
                LogManager.Logger.Error("Failed to get b1 files Path.", exception);
                throw;
            }
        }

        /// <summary>
        /// Builds the folder "&lt;config BackupPath&gt;\&lt;server address&gt;\..." and creates it
        /// if needed. The next level depends on the exact runtime type, compared with GetType():
        /// B1CommonDBEntity adds its common database name, RSPInfoEntity adds its database name,
        /// and CompanyEntity adds its common database name and then its own database name. Any
        /// other type, including subclasses of these three, stops at the address level.
        /// </summary>
        private string GetFullBackupPath(DBBackupEntity dbBackupEntity)
        {
            string backupPath = AgentController.Current.DatabaseBackupConfig.BackupPath;
            B1ConnectionEntity b1ConnectionEntity = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
            backupPath = Path.Combine(backupPath, b1ConnectionEntity.Address);

            if (dbBackupEntity.GetType() == typeof(B1CommonDBEntity))
            {
                backupPath = Path.Combine(backupPath, (dbBackupEntity as B1CommonDBEntity).CommonDBName);
            }
            else if (dbBackupEntity.GetType() == typeof(RSPInfoEntity))
            {
                backupPath = Path.Combine(backupPath, (dbBackupEntity as RSPInfoEntity).RSPDBName);
            }
            else if (dbBackupEntity.GetType() == typeof(CompanyEntity))
            {
                B1CommonDBEntity b1CommonDBEntity =
                    AgentController.Current.GetB1CommonDBEntityByCompany(dbBackupEntity as CompanyEntity);
                backupPath = Path.Combine(backupPath, b1CommonDBEntity.CommonDBName);
                backupPath = Path.Combine(backupPath, (dbBackupEntity as CompanyEntity).DataBaseName);
            }

            if (!Directory.Exists(backupPath))
            {
                Directory.CreateDirectory(backupPath);
            }

            return backupPath;
        }

        /// <summary>
        /// Runs one scheduled backup of the given type to "&lt;type&gt;_&lt;db&gt;_&lt;compact
        /// time&gt;_by_rsp.bak" in the entity's folder from GetFullBackupPath, writing through a
        /// network drive mapped inside SQL Server. It then fills backupStatisticEntity with the
        /// type, the path, the file size and the database size. An unhandled BackupType leaves the
        /// script empty, so only the statistics step runs.
        /// </summary>
        private bool ScheduleBackupDatabase(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupType type,
            BackupStatisticEntity backupStatisticEntity)
        {
            string backupPath = AgentController.Current.DatabaseBackupConfig.BackupPath;
            string userName = AgentController.Current.DatabaseBackupConfig.UserName;
            string password = AgentController.Current.DatabaseBackupConfig.Password;
            string backupDrive = AgentController.Current.DatabaseBackupConfig.BackupDrive;

            string folderPath = GetFullBackupPath(dbBackupEntity);
            string backupFilePath = String.Empty;
            string script = String.Empty;

            string content;

            switch (type)
            {
                case BackupType.Full:
                    {
                        // The Full script uses WITH INIT without COPY_ONLY, so msdb records it as
                        // a regular full backup that later differentials and log backups build on.
                        content = string.Format("{0}_{1}_{2}_by_rsp.bak", "Full", dbBackupEntity.DataBaseName, DateUtility.ToCompactString(DateTime.Now));
                        backupFilePath = Path.Combine(folderPath, content);
                        script = @"use master 
exec sp_configure N'show advanced options',1
reconfigure
exec sp_configure N'xp_cmdshell',1
reconfigure
exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'
exec .master..xp_cmdshell N'net use ${backup_drive}: ""${backup_file_fullpath}"" ""${backup_Password}"" /user:""${backup_Username}""' 
backup database [${database_name}] to disk=N'${backup_drive}:\${backup_name}' with init
exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'
exec sp_configure N'xp_cmdshell',0
reconfigure";

                        backupStatisticEntity.BackupType = BackupType.Full;
                        break;
                    }
                case BackupType.Differential:
                    {
                        content = string.Format("{0}_{1}_{2}_by_rsp.bak", "Differential", dbBackupEntity.DataBaseName, DateUtility.ToCompactString(DateTime.Now));
                        backupFilePath = Path.Combine(folderPath, content);
                        script = @"use master 
exec sp_configure N'show advanced options',1
reconfigure
exec sp_configure N'xp_cmdshell',1
reconfigure
exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'
exec .master..xp_cmdshell N'net use ${backup_drive}: ""${backup_file_fullpath}"" ""${backup_Password}"" /user:""${backup_Username}""'
BACKUP DATABASE [${database_name}] TO DISK =  N'${backup_drive}:\${backup_name}' WITH INIT, SKIP, NAME =  N'${backup_name}', DIFFERENTIAL
exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'
exec sp_configure N'xp_cmdshell',0
reconfigure";

                        backupStatisticEntity.BackupType = BackupType.Differential;
                        break;
                    }
                case BackupType.Delta:
                    {
                        content = string.Format("{0}_{1}_{2}_by_rsp.bak", "Transaction_Log", dbBackupEntity.DataBaseName, DateUtility.ToCompactString(DateTime.Now));
                        backupFilePath = Path.Combine(folderPath, content);
                        script = @"use master 
exec sp_configure N'show advanced options',1
reconfigure
exec sp_configure N'xp_cmdshell',1
reconfigure
exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'
exec .master..xp_cmdshell N'net use ${backup_drive}: ""${backup_file_fullpath}"" ""${backup_Password}"" /user:""${backup_Username}""'
BACKUP LOG [${database_name}] TO DISK =  N'${backup_drive}:\${backup_name}'
WITH INIT, SKIP, NAME =  N'${backup_name}'
exec .master..xp_cmdshell N'net use ${backup_drive}: /delete'
exec sp_configure N'xp_cmdshell',0
reconfigure";

                        backupStatisticEntity.BackupType = BackupType.Delta;
                        break;
                    }
            }

            string passwordArgument = CommandLineArgument(password);

            script = script.Replace("${database_name}", QuotedName(dbBackupEntity.DataBaseName));
            // The share root from the config is mapped to the drive, and backup_name is the file
            // path with that root stripped. For root R and file R\A\B\F.bak, the script writes to
            // "<drive>:" followed by "\A\B\F.bak", which is the same file the agent later reads at
            // backupFilePath.
            script = script.Replace("${backup_file_fullpath}", CommandLineArgument(backupPath));
            script = script.Replace("${backup_Password}", passwordArgument);
            script = script.Replace("${backup_Username}", CommandLineArgument(Utility.CombineDomainNameByUNCPath(userName, backupFilePath)));
            script = script.Replace("${backup_name}", SqlLiteral(backupFilePath.Replace(backupPath, String.Empty)));
            script = script.Replace("${backup_drive}", DriveLetter(backupDrive));

            // Each line of the script is sent as its own batch. Because every line is wrapped in
            // try/catch, a failing line is logged and the remaining lines still run, including the
            // unmapping and the xp_cmdshell disable at the end.
            string[] scripts = script.Split('\n');

            foreach (string item in scripts)
            {
                try
                {
                    using (QueryDataResult result = dao.ExecuteQueryScript(item))
                    {
                        // The escaped password is masked with ***** before the statement text is
                        // logged.
                        string message = string.Format("script: {0}, result: {1}, message: {2}", item.Replace(passwordArgument, "*****"), result.Success ? "Success" : "Fail", result.Message);

                        //去掉换行符，这样记录的时候，才是一行一条记录
                        message = message.Replace("\n", string.Empty);

                        using (IDataReader reader = result.Reader)
                        {
                            while (reader.Read())
                            {
                                string readerResult = reader[0] as string;
                                // ignore NullRecord
                                if (readerResult != null && readerResult != string.Empty)
                                {
                                    message = message + '\n' + readerResult;
                                }

                            }
                        }

                        LogManager.Logger.Debug(message);

                        result.Reader.Close();
                    }
                }
                catch (Exception exception)
                {
                    LogManager.Logger.Error("Failed SqlDatabaseManager ScheduleBackupDatabase.", exception);
                }
            }

            backupStatisticEntity.Path = backupFilePath;
            // The backup file must exist at backupFilePath after the script, because
            // FileInfo.Length throws for a missing file.
            backupStatisticEntity.FileSize = new FileInfo(backupFilePath).Length;
            backupStatisticEntity.DbSize = GetDataBaseSize(dao, dbBackupEntity.DataBaseName);
            return true;
        }

        /// <summary>
        /// Runs a scheduled full backup and immediately saves its statistics with the full path as
        /// the relative path argument. The caller's entity is then reused for the backup that
        /// follows.
        /// </summary>
        private bool MustRunFullBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStatisticEntity)
        {
            var result = ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Full, backupStatisticEntity);

            AgentController.Current.SaveBackupStatistic(dbBackupEntity, backupStatisticEntity.Path, backupStatisticEntity);

            //change back, so the it can be save in next line.
            backupStatisticEntity.ID = 0;

            return result;
        }

        /// <summary>
        /// Scans sp_databases for an exact, case-sensitive name match. DATABASE_SIZE is reported in
        /// kilobytes, so 2,048 becomes 2,097,152 bytes. Returns 0 when no row matches.
        /// </summary>
        private long GetDataBaseSize(DataAccesser dao, string databaseName)
        {
            using (IDataReader reader = dao.ExecuteQueryScript("sp_databases").Reader)
            {
                while (reader.Read())
                {
                    if ((string)reader["DATABASE_NAME"] == databaseName)
                    {
                        return 1024L * (int)reader["DATABASE_SIZE"];
                    }
                }
            }

            return 0;
        }

        public override bool DataBaseBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity backupStatisticEntity)
        {
            return BackupDatabase(dao, dbBackupEntity, backupType, backupStatisticEntity);
        }

        /// <summary>
        /// Dispatches on backup type. Full runs directly, Differential goes through the chain
        /// checks in DifferentialBackup, and Delta goes through the chain checks in
        /// TransactionLogBackup. Any other value returns false without doing anything.
        /// </summary>
        private bool BackupDatabase(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity backupStatisticEntity)
        {
            switch (backupType)
            {
                case BackupType.Full:
                    return ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Full, backupStatisticEntity);
                case BackupType.Differential:
                    return DifferentialBackup(dao, dbBackupEntity, backupStatisticEntity);
                case BackupType.Delta:
                    return TransactionLogBackup(dao, dbBackupEntity, backupStatisticEntity);
            }

            return false;
        }

        /// <summary>
        /// Runs DBCC CHECKDB with informational messages suppressed. The dictionary holds one entry
        /// keyed by database name with IsSuccess set. Company is filled only when the entity is a
        /// CompanyEntity, because the `as` cast yields null otherwise.
        /// </summary>
        public override bool PerforeDBCC(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStats, out Dictionary<string, BackupResultInfo> xmlResults)
        {
            string script = string.Format(@"DBCC CHECKDB (N'{0}') with all_errormsgs,NO_INFOMSGS", dbBackupEntity.DataBaseName);
            dao.ExecuteNonQueryScript(script);

            xmlResults = new Dictionary<string, BackupResultInfo>();
            xmlResults.Add(dbBackupEntity.DataBaseName, new BackupResultInfo { IsSuccess = true, Company = dbBackupEntity as CompanyEntity });
            return true;
        }

        /// <summary>
        /// Uses the same drive-mapping sequence as the scheduled backups, but with RESTORE
        /// VERIFYONLY against drive:\backupFilePath. Unlike ScheduleBackupDatabase, the whole
        /// script runs as one ExecuteNonQueryScript call. The positional arguments are {0} share
        /// path, {1} password, {2} user, {3} file and {4} drive letter.
        /// </summary>
        public override bool ValidityDatabase(DataAccesser dao, string userName, string password, string drive, string uncPath, string backupFilePath)
        {
            string script = string.Format(@"use master 
exec sp_configure N'show advanced options',1
reconfigure
exec sp_configure N'xp_cmdshell',1
reconfigure
exec .master..xp_cmdshell N'net use {4}: /delete'
exec .master..xp_cmdshell N'net use {4}: ""{0}"" ""{1}"" /user:""{2}""' 
RESTORE verifyonly FROM DISK = N'{4}:\{3}'
exec .master..xp_cmdshell N'net use {4}: /delete'
exec sp_configure N'xp_cmdshell',0
reconfigure", CommandLineArgument(uncPath), CommandLineArgument(password), CommandLineArgument(userName), SqlLiteral(backupFilePath), DriveLetter(drive));
            dao.ExecuteNonQueryScript(script);
            return true;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside N'...': "O'Neil" becomes "O''Neil". A
        /// null value becomes an empty string.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets for use inside [...]: "a]b" becomes "a]]b". A null value
        /// becomes an empty string.
        /// </summary>
        private static string QuotedName(string value)
        {
            return value == null ? string.Empty : value.Replace("]", "]]");
        }

        /// <summary>
        /// Values placed inside the double-quoted net use arguments may not contain a double quote,
        /// a carriage return or a line feed. A line break would also split the statement when
        /// ScheduleBackupDatabase splits the script on '\n'. Accepted values are then quoted for
        /// the surrounding SQL literal.
        /// </summary>
        private static string CommandLineArgument(string value)
        {
            if (value != null && value.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                throw new ArgumentException("The value contains characters that cannot be passed as a command line argument.");
            return SqlLiteral(value);
        }

        /// <summary>
        /// Only a single letter is accepted, for example "Z"; the templates add the colon
        /// themselves.
        /// </summary>
        private static string DriveLetter(string drive)
        {
            if (drive == null || drive.Length != 1 || !char.IsLetter(drive[0]))
                throw new ArgumentException("Invalid backup drive: " + drive);
            return drive;
        }

        /// <summary>
        /// 从最近一次完全备份以后进行差异数据备份
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="dbBackupEntity"></param>
        /// <returns></returns>
        private bool DifferentialBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStatisticEntity)
        {
            // The latest non-copy-only full backup comes from msdb. With none, a full backup runs
            // first. With one, the agent's history is searched by backup set ID. A match allows
            // the differential to run directly. With no match, the existing full backup file is
            // copied into the agent's folder and recorded; if the copy fails, a new full backup
            // runs instead. Either way the differential follows. The method always returns true.
            LogManager.Logger.Info("Start the differential backup...");

            //step 1
            LogManager.Logger.Debug("Try to get the latest fullback record from");
            IList<BackupInfo> latestFullBackupInfoList = GetLatestFullBackupInfo(dao, dbBackupEntity.DataBaseName);

            //step 2
            if (latestFullBackupInfoList.Count == 0)
            {
                //step 2.1 might be this db, never run full backup, we need to run it.
                LogManager.Logger.Debug("Not found the latest full backup record.");

                //step 2.2 create a full backup
                LogManager.Logger.Debug(string.Format("Start to full backup database {0} ...", dbBackupEntity.DataBaseName));
                MustRunFullBackup(dao, dbBackupEntity, backupStatisticEntity);

                LogManager.Logger.Debug(string.Format("Database {0} full backup succeed.", dbBackupEntity.DataBaseName));

                //step 2.3 difftial backup database
                LogManager.Logger.Debug(string.Format("Start to differential backup database {0} ...", dbBackupEntity.DataBaseName));
                ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Differential, backupStatisticEntity);
                LogManager.Logger.Debug(string.Format("Database {0} differential backup succeed.", dbBackupEntity.DataBaseName));
            }
            else if (latestFullBackupInfoList.Count == 1)
            {
                bool runDiffBackup = false;

                //step 2.1 get the most backup record
                BackupRestoreManager brManager = new BackupRestoreManager();
                // The agent's history is searched by msdb's backup set ID, to tell whether the
                // latest full backup was one the agent recorded.
                List<BackupStatisticEntity> fullBackupHistories = brManager.GetBackupHistoryById(latestFullBackupInfoList[0].BackupSetID);

                if (fullBackupHistories.Count == 0)
                {
                    //step 2.2 not found in backup history, we need to backup the db full 
                    LogManager.Logger.Debug("Not found the backup record in the history.");
                }
                else
                {
                    runDiffBackup = true;
                    //step 2.5 difftial backup database
                    LogManager.Logger.Debug(string.Format("Start to differential backup database {0} ...", dbBackupEntity.DataBaseName));
                    ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Differential, backupStatisticEntity);
                    LogManager.Logger.Debug(string.Format("Database {0} differential backup succeed.", dbBackupEntity.DataBaseName));
                }

                //step 2.3 judge whether the full backup file exists
                if (!runDiffBackup)
                {
                    bool backupSuccess = false;
                    try
                    {
                        string backupPath = AgentController.Current.DatabaseBackupConfig.BackupPath;
                        string userName = AgentController.Current.DatabaseBackupConfig.UserName;
                        string password = AgentController.Current.DatabaseBackupConfig.Password;

                        LogManager.Logger.Debug(string.Format("Try to copy file {0}...", latestFullBackupInfoList[0].BackupFilePath));

                        string file = Path.GetFileName(latestFullBackupInfoList[0].BackupFilePath);
                        string backupFilePath = Path.Combine(GetFullBackupPath(dbBackupEntity), file);

                        // Copying the existing full backup keeps the current differential base and
                        // registers it in the agent's folder, instead of starting a new base with
                        // another full backup.
                        File.Copy(latestFullBackupInfoList[0].BackupFilePath, backupFilePath, true);
                        backupSuccess = true;
                        LogManager.Logger.Debug(string.Format("Copy File succeed, Start to differential back up database {0}...", dbBackupEntity.DataBaseName));

                        B1ConnectionEntity b1ConnectionEntity =
                                    AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);

                        //saving metrics data.
                        var backupStatisticEntityClone = new BackupStatisticEntity()
                        {
                            DbName = dbBackupEntity.DataBaseName,
                            Server = b1ConnectionEntity.Address,
                            ActionType = ActionType.Schedule,
                            BackupType = BackupType.Full,
                            FileStatus = FileStatus.Online,
                            Time = DateTime.Now,
                            Path = backupFilePath,
                            FileSize = new FileInfo(backupFilePath).Length,
                            DbSize = 0,//have not got dbsize, set it in next statement to avoid db connection
                            Version = dbBackupEntity.CurrentVersion
                        };

                        // The statistic is saved with the path relative to the configured backup
                        // root, which matches the drive-relative naming used by
                        // ScheduleBackupDatabase.
                        AgentController.Current.SaveBackupStatistic(dbBackupEntity,
                            backupFilePath.Replace(backupPath, string.Empty), backupStatisticEntityClone);
                    }
                    catch (Exception ex)
                    {
                        backupSuccess = false;
                        LogManager.Logger.Debug(string.Format("Copy File {0} failed.\n Exception:{1}", latestFullBackupInfoList[0].BackupFilePath, ex));
                        LogManager.Logger.Debug(string.Format("Start to full backup database {0} ...", dbBackupEntity.DataBaseName));
                    }

                    if (!backupSuccess)
                    {
                        MustRunFullBackup(dao, dbBackupEntity, backupStatisticEntity);
                        LogManager.Logger.Debug(string.Format("Database {0} full backup succeed.", dbBackupEntity.DataBaseName));
                    }

                    //step 3 difftial backup
                    ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Differential,backupStatisticEntity);

                    LogManager.Logger.Debug(string.Format("Database {0} differential backup succeed.", dbBackupEntity.DataBaseName));
                }

            }

            return true;
        }
        /// <summary>
        /// Runs a scheduled log backup after making sure the log chain starts from a backup the
        /// agent knows. It switches the database to FULL recovery, then decides whether a full
        /// backup must come first. Returns false when a step reports failure or a non-connection
        /// error is logged; a broken connection becomes a RemoteException.
        /// </summary>
        public override bool TransactionLogBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStatisticEntity, ResultEntity resultEntity = null)
        {
            bool isOK = true;
            string databaseName = dbBackupEntity.DataBaseName;

            try
            {
                //在B1 2005，SQL Server的衍生版本的恢复模式，默认都设置为simple，该模式下，无法进行日志备份，这里设置备份为full
                string sqlChangeToFullRecoveryMode = string.Format("alter database [{0}] set recovery full;", databaseName);
                dao.ExecuteNonQueryScript(sqlChangeToFullRecoveryMode);

                BackupRestoreManager brManager = new BackupRestoreManager();

                //Step1 check full backup
                IList<BackupInfo> backupInfoList = GetLatestTransactionLogBackupInfo(dao, databaseName);
                // With no non-copy-only log backup in msdb, a full backup is added first unless
                // msdb's latest full backup also appears in the agent's history.
                if (backupInfoList.Count == 0)
                {
                    IList<BackupInfo> fullBackupInfoList = GetLatestFullBackupInfo(dao, databaseName);
                    bool foundFullBackup = fullBackupInfoList.Count > 0;

                    if (!foundFullBackup)
                    {
                        isOK &= MustRunFullBackup(dao, dbBackupEntity, backupStatisticEntity);
                    }
                    else
                    {
                        List<BackupStatisticEntity> fullBackupHistories = brManager.GetBackupHistoryById(fullBackupInfoList[0].BackupSetID);
                        if (fullBackupHistories.Count == 0)
                        {
                            isOK &= MustRunFullBackup(dao, dbBackupEntity, backupStatisticEntity);
                        }
                    }

                    isOK &= ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Delta, backupStatisticEntity);
                }
                else
                {
                    B1ConnectionEntity b1ConnectionEntity = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
                    string serverAddress = b1ConnectionEntity.GetFullAddress(true);
                    List<BackupStatisticEntity> logHistories = brManager.GetLatestTransactionLogBackupHistory(serverAddress, dbBackupEntity.DataBaseName);

                    int lastLogBackupSetID = backupInfoList[0].BackupSetID;
                    // An empty agent history gives -1, which never equals a msdb backup set ID.
                    // For example, msdb 120 against history 118 (or none) forces a new full backup
                    // before the log backup, while 120 against 120 goes straight to the log
                    // backup.
                    int lastLogBackupSetIDInHistory = logHistories.Count == 0 ? -1 : logHistories[0].BackupSetId;

                    if (lastLogBackupSetID == lastLogBackupSetIDInHistory)
                    {
                        isOK &= ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Delta, backupStatisticEntity);
                    }
                    else
                    {
                        isOK &= MustRunFullBackup(dao, dbBackupEntity, backupStatisticEntity);
                        isOK &= ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Delta, backupStatisticEntity);
                    }
                }
            }
            catch (InvalidConnectionException iex)
            {
                LogManager.Logger.Error("DB connection for [" + iex.DbName + "] is broken", iex);
                throw new RemoteException((int)Common.RemoteErrors.CompanyFailedConnection, iex.DbName);
            }
            catch (DataAccessException daex)
            {
                try
                {
                    SqlException sex = daex.InnerException as SqlException;
                    bool writeLog = true;

                    if (sex != null)
                    {
                        // For SQL error 4214 the method recovers by running a full backup followed
                        // by the log backup, and does not log the failure.
                        if (sex.Number == 4214)
                        {
                            isOK &= MustRunFullBackup(dao, dbBackupEntity, backupStatisticEntity);
                            isOK &= ScheduleBackupDatabase(dao, dbBackupEntity, BackupType.Delta, backupStatisticEntity);

                            writeLog = false;
                        }
                    }

                    if (writeLog)
                    {
                        isOK = false;
                        LogManager.Logger.Error("Failed to backup transaction log of DB:" + databaseName, daex);
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                isOK = false;
                LogManager.Logger.Error("Failed to backup transaction log of DB:" + databaseName, ex);
            }

            return isOK;
        }

        /// <summary>
        /// Returns at most one element: the newest full backup (type 'D') that is not copy-only,
        /// with its device path and LSNs. Copy-only full backups, such as those from FullBackup and
        /// BackupDatabase, never appear here.
        /// </summary>
        public override IList<BackupInfo> GetLatestFullBackupInfo(DataAccesser dao, string databaseName)
        {
            string queryScript = string.Format(
@"select top 1 [backup_set_id], [position], [physical_device_name], [type], [first_lsn], [last_lsn], [checkpoint_lsn], [database_backup_lsn] 
from msdb.dbo.backupset as bs
inner join msdb.dbo.backupmediafamily as bmf 
on bs.media_set_id = bmf.media_set_id
where database_name='{0}' 
and type='D' and is_copy_only = 0
order by backup_set_id desc"
                , databaseName);

            List<BackupInfo> latestBackupInfoList = new List<BackupInfo>();

            using (QueryDataResult queryDataResult = dao.ExecuteQueryScript(queryScript))
            {
                using (IDataReader reader = queryDataResult.Reader)
                {
                    if (reader.Read())
                    {
                        FillBackupInfoIncludeLSN(reader, latestBackupInfoList);
                    }
                }
            }

            return latestBackupInfoList;
        }

        /// <summary>
        /// Same lookup as GetLatestFullBackupInfo, but for the newest non-copy-only log backup
        /// (type 'L'). The copy-only log backups taken by the company overload of
        /// TransactionLogBackup are therefore skipped.
        /// </summary>
        public override IList<BackupInfo> GetLatestTransactionLogBackupInfo(DataAccesser dao, string databaseName)
        {
            string queryScript = string.Format(
@"select top 1 [backup_set_id], [position], [physical_device_name], [type], [first_lsn], [last_lsn], [checkpoint_lsn], [database_backup_lsn] 
from msdb.dbo.backupset as bs
inner join msdb.dbo.backupmediafamily as bmf 
on bs.media_set_id = bmf.media_set_id
where database_name='{0}'  
and type='L' and is_copy_only = 0
order by backup_set_id desc"
                , databaseName);

            List<BackupInfo> latestBackupInfoList = new List<BackupInfo>();
            using (QueryDataResult queryDataResult = dao.ExecuteQueryScript(queryScript))
            {
                using (IDataReader reader = queryDataResult.Reader)
                {
                    if (reader.Read())
                    {
                        FillBackupInfoIncludeLSN(reader, latestBackupInfoList);
                    }
                }
            }

            return latestBackupInfoList;
        }

        /// <summary>
        /// Builds the restore statement for one backup set and reports the accessor's Success flag
        /// instead of throwing on a failed result.
        /// </summary>
        public override bool RestoreDatabase(DataAccesser dao, string databaseName, BackupInfo backupInfo, bool isLastBackup)
        {
            string script = GetDatabaseRestoreScript(databaseName, backupInfo, isLastBackup);

            LogManager.Logger.Info(string.Format("Restoring database: {0}, Backup archive type: {1}, File: {2}, Position: {3}", databaseName, backupInfo.BackupType, backupInfo.BackupFilePath, backupInfo.Position));

            NonQueryDataResult queryDataResult = dao.ExecuteNonQueryScript(script);

            return queryDataResult.Success;
        }

        /// <summary>
        /// Takes a copy-only log backup WITH NORECOVERY, which leaves the database in the restoring
        /// state, under the set name "RSP Backup For Restore". GetTransactionLogsInfoList excludes
        /// that name, so this backup is not replayed as part of the chain.
        /// </summary>
        public override bool BackupTransactionLogWithNoRecovery(DataAccesser dao, CompanyEntity company)
        {
            DateTime timeSpan = DateTime.Now;
            string backupFilePath;

            //如果数据库和RSP安装在同一个机器上，备份文件放在系统产生的备份目录中，然后Copy过去（解决备份文件放在设置的服务备份目录中，在使用标准RSP服务时会有权限问题）
            var useCustomized = false;

            var address = AgentController.Current.GetB1ConnectionEntityByCompany(company).Address;
            // The local, non-SLD case writes to the server's default backup folder first. The file
            // is moved to the company target only when the two folders differ, compared
            // case-insensitively.
            if (!AgentController.Current.SLDConfig.SLDEnable && RSPBizUtilities.IsLocalInstance(address))
            {
                useCustomized = true;
            }

            if (useCustomized)
            {
                var scriptLocal = GetDefaultBackupContent(company, @"BACKUP LOG [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NORECOVERY, NAME =  N'${backup_name}',COPY_ONLY", "Transaction_Log", "RSP Backup For Restore",
                timeSpan, out backupFilePath);

                var backupTargetFilePath = GetTargetBackupFullPath(company, timeSpan, "Transaction_Log");

                dao.ExecuteNonQueryScript(scriptLocal);

                FileInfo fiLocalBackupFile = new FileInfo(backupFilePath);
                FileInfo fiTargetBackupFile = new FileInfo(backupTargetFilePath);
                if (fiLocalBackupFile.DirectoryName != null && fiTargetBackupFile.DirectoryName != null)
                {
                    if (fiLocalBackupFile.DirectoryName.ToLower() != fiTargetBackupFile.DirectoryName.ToLower())
                    {
                        // if we back up off-site...
                        if (File.Exists(backupTargetFilePath))
                            File.Delete(backupTargetFilePath);
                        File.Move(backupFilePath, backupTargetFilePath);
                    }
                }
            }
            else 
            {
                string script = GetBackupContent(company, @"BACKUP LOG [${database_name}] TO DISK =  N'${backup_file_fullpath}' 
WITH NOINIT, SKIP, NORECOVERY, NAME =  N'${backup_name}',COPY_ONLY", "Transaction_Log", "RSP Backup For Restore",
                timeSpan, out backupFilePath);

                string backupTargetFullPath = GetTargetBackupFullPath(company, timeSpan, "Transaction_Log");

                dao.ExecuteNonQueryScript(script);
            }
            

            return true;
        }

        /// <summary>
        /// Unlike GetLatestFullBackupInfo, this looks only at copy-only full backups (is_copy_only
        /// = 1), which is what FullBackup and BackupDatabase produce. It returns at most one
        /// element without LSNs.
        /// </summary>
        public override IList<BackupInfo> GetFullBackupInfoList(DataAccesser dao, string databaseName)
        {
            string queryScript = string.Format(
@"select top 1 [backup_set_id], [position], [physical_device_name], [type] 
from msdb.dbo.backupset as bs
inner join msdb.dbo.backupmediafamily as bmf 
on bs.media_set_id = bmf.media_set_id
where database_name='{0}' 
and type='D' and is_copy_only = 1
order by backup_set_id desc"
                , databaseName);

            List<BackupInfo> backupInfoList = new List<BackupInfo>();

            using (QueryDataResult queryDataResult = dao.ExecuteQueryScript(queryScript))
            {
                using (IDataReader reader = queryDataResult.Reader)
                {
                    if (reader.Read())
                    {
                        FillBackupInfo(reader, backupInfoList);
                    }
                }
            }

            return backupInfoList;
        }

        /// <summary>
        /// Returns the newest differential (type 'I') taken after lastBackupSetID, or an empty
        /// list. Backup set IDs increase in msdb, so "greater than" means "later than".
        /// </summary>
        public override IList<BackupInfo> GetDifferentialBackupInfoList(DataAccesser dao, string databaseName, int lastBackupSetID)
        {
            string queryScript = string.Format(
@"select top 1 [backup_set_id], [position], [physical_device_name], [type] 
from msdb.dbo.backupset as bs
inner join msdb.dbo.backupmediafamily as bmf 
on bs.media_set_id = bmf.media_set_id
where database_name='{0}' 
and type='I'
and backup_set_id > {1}
order by backup_set_id desc"
                , databaseName, lastBackupSetID);

            List<BackupInfo> backupInfoList = new List<BackupInfo>();

            using (QueryDataResult queryDataResult = dao.ExecuteQueryScript(queryScript))
            {
                using (IDataReader reader = queryDataResult.Reader)
                {
                    if (reader.Read())
                    {
                        FillBackupInfo(reader, backupInfoList);
                    }
                }
            }

            return backupInfoList;
        }

        /// <summary>
        /// Returns every log backup after lastBackupSetID in ascending order, which is the order in
        /// which they must be restored. Backups named "RSP Backup For Restore" are excluded;
        /// copy-only log backups are not filtered out.
        /// </summary>
        public override IList<BackupInfo> GetTransactionLogsInfoList(DataAccesser dao, string databaseName,
            int lastBackupSetID)
        {
            string queryScript = @"select [backup_set_id], [position], [physical_device_name], [type] 
from msdb.dbo.backupset as bs
inner join msdb.dbo.backupmediafamily as bmf 
on bs.media_set_id = bmf.media_set_id
where database_name='{0}' 
and type='L' 
and name<>'{1}'
and backup_set_id > {2}
order by backup_set_id asc";

            queryScript = string.Format(queryScript, databaseName, "RSP Backup For Restore", lastBackupSetID);

            List<BackupInfo> backupInfoList = new List<BackupInfo>();

            using (QueryDataResult queryDataResult = dao.ExecuteQueryScript(queryScript))
            {
                using (IDataReader reader = queryDataResult.Reader)
                {
                    while (reader.Read())
                    {
                        FillBackupInfo(reader, backupInfoList);
                    }
                }
            }

            return backupInfoList;
        }

        /// <summary>
        /// The direct casts expect non-null values of the msdb column types; a DBNull in any column
        /// throws InvalidCastException.
        /// </summary>
        private void FillBackupInfo(IDataReader reader, List<BackupInfo> backupInfoList)
        {
            BackupInfo backupInfo = new BackupInfo();
            backupInfo.BackupFilePath = (string)reader["physical_device_name"];
            backupInfo.BackupType = (string)reader["type"];
            backupInfo.Position = (int)reader["position"];
            backupInfo.BackupSetID = (int)reader["backup_set_id"];

            backupInfoList.Add(backupInfo);
        }

        /// <summary>
        /// The LSN columns in msdb are numeric, which the reader returns as decimal, hence the
        /// decimal casts.
        /// </summary>
        private void FillBackupInfoIncludeLSN(IDataReader reader, List<BackupInfo> backupInfoList)
        {
            BackupInfo backupInfo = new BackupInfo();
            backupInfo.BackupFilePath = (string)reader["physical_device_name"];
            backupInfo.BackupType = (string)reader["type"];
            backupInfo.Position = (int)reader["position"];
            backupInfo.BackupSetID = (int)reader["backup_set_id"];
            backupInfo.FirstLSN = (decimal)reader["first_lsn"];
            backupInfo.LastLSN = (decimal)reader["last_lsn"];
            backupInfo.CheckPointLSN = (decimal)reader["checkpoint_lsn"];
            backupInfo.DatabaseBackupLSN = (decimal)reader["database_backup_lsn"];

            backupInfoList.Add(backupInfo);
        }

        /// <summary>
        /// Maps the msdb type code to a RESTORE statement. 'D' and 'I' share RESTORE DATABASE, 'L'
        /// uses RESTORE LOG, and any other code throws StepParameterException. Every statement
        /// except the last gets NORECOVERY so further backups can still be applied. For example, a
        /// log at position 3 that is not last gives "RESTORE LOG [db] FROM DISK = N'...' WITH FILE
        /// = 3, NORECOVERY".
        /// </summary>
        public override string GetDatabaseRestoreScript(string databaseName, BackupInfo backupInfo, bool lastRestoreStatement)
        {
            string content = string.Empty;

            switch (backupInfo.BackupType)
            {
                case "D":
                    content = @"RESTORE DATABASE [${database_name}] 
FROM DISK =  N'${backup_file_fullpath}' 
WITH FILE =  ${position}";

                    break;
                case "I":
                    content = @"RESTORE DATABASE [${database_name}] 
FROM DISK =  N'${backup_file_fullpath}' 
WITH FILE =  ${position}";
                    break;
                case "L":
                    content = @"RESTORE LOG [${database_name}] 
FROM DISK =  N'${backup_file_fullpath}' 
WITH FILE =  ${position}";
                    break;

                default:
                    throw new StepParameterException(string.Format("Invalid Backup Type: {0}", backupInfo.BackupType));
            }

            content = content.Replace("${database_name}", databaseName)
            .Replace("${backup_file_fullpath}", backupInfo.BackupFilePath)
            .Replace("${position}", backupInfo.Position.ToString());

            if (!lastRestoreStatement)
                content += ", NORECOVERY";

            return content;
        }

        #endregion
    }
}
