/*
 * Adapts the generic database manager to SAP HANA. It supplies HANA SQL text, several with a {0}
 * placeholder filled by string.Format, and sends backup, upload and restore through the SLDManager
 * backup service rather than running them over the agent's connection. Each remote request returns
 * a Guid, where Guid.Empty means refusal, and is then polled every five seconds, at most 999
 * times, until its status leaves Working; anything but Done with a status object ends in an
 * exception. Backup paths holding a DataAccesser read its Cancelled flag between polls, and the
 * cancel callbacks throw, so cancellation surfaces as DataAccessException. Schemas named with an
 * "RSP" prefix are exported directly with EXPORT, and consistency checks run
 * CHECK_TABLE_CONSISTENCY per schema, yielding XML fragments and audit entries.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.DataAccessing.Hana;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.SLDProxy;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Xml;

namespace BELTARIA.Agent.Service.Business.Data.Hana
{
    internal class HanaDatabaseManager : DatabaseManager
    {
        private const int HANA_VERSION_SPS12 = 1000120000;

        public override DbServerType dbServerType
        {
            get { return DbServerType.HANA; }
        }

        /// <summary>
        /// The server-version query selects only the VERSION column, so the version is always at
        /// column 0.
        /// </summary>
        public override int versionColumnIndex
        {
            get { return 0; }
        }

        protected override string strSystemDBName
        {
            get { return "SYSTEM"; }
        }

        public override string queryStrGetAllDatabases
        {
            get
            {
                // Yields one row per schema that owns column-store tables: the name as
                // DATABASE_NAME and the summed in-memory size divided by 1024 and rounded to an
                // integer as DATABASE_SIZE; schemas without column tables don't appear.
                return @"SELECT ""SCHEMA_NAME"" AS ""DATABASE_NAME"", TO_INTEGER (ROUND(SUM(MEMORY_SIZE_IN_TOTAL) /1024)) AS
                        ""DATABASE_SIZE"" FROM M_CS_TABLES GROUP BY ""SCHEMA_NAME""";
            }
        }

        public string queryStrDBCC_ConsistencyCheck
        {
            get
            {
                // {0} is the schema name, with single quotes already doubled by PerforeDBCC, which
                // counts any returned row as an inconsistency.
                return "CALL CHECK_TABLE_CONSISTENCY('CHECK','{0}', '')";
            }
        }

        public override string queryStrCompanyDatabaseExists
        {
            get
            {
                // DBCOUNT is the number of schemas named exactly {0}, so 0 means the company
                // schema is absent.
                return "select count(*) as \"DBCOUNT\" from \"SYS\".\"SCHEMAS\" where \"SCHEMA_NAME\"= '{0}'";
            }
        }

        public override string queryStrDatabaseAvailable
        {
            get
            {
                // DUMMY always holds one row, so any successful execution shows the database
                // answers.
                return "SELECT CURRENT_TIMESTAMP \"Time\" FROM DUMMY";
            }
        }

        public override string queryStrGetServerVersion
        {
            get
            {
                // Returns the dotted version text as a single column.
                return "SELECT \"VERSION\" FROM \"SYS\".\"M_DATABASE\"";
            }
        }

        public override string queryStrGetInstalledAddOns
        {
            get
            {
                // {0} names the schema holding SARI, while OARI is unqualified and resolves
                // against the session's current schema; the inner join keeps only add-ons whose
                // AddOnId also appears in OARI.
                return @"SELECT ""T0"".""AName"", ""T0"".""AddOnId"", ""T0"".""PName"", ""T0"".""AddOnVer"" FROM ""{0}"".""SARI"" ""T0"" 
                          INNER JOIN ""OARI"" ""T1"" ON ""T0"".""AddOnId"" =  ""T1"".""AddOnID""";
            }
        }

        public override string queryStrGetCompanyLawset
        {
            get
            {
                // Returns a row only when some OADM table has a DigCrtPath column; SCHEMA_NAME is
                // not filtered, so a match in any schema counts and only the row count carries the
                // answer.
                return @"SELECT * 
                        FROM ""SYS"".""TABLE_COLUMNS"" 
                        WHERE ""TABLE_NAME"" = 'OADM'
                        AND ""COLUMN_NAME"" = 'DigCrtPath'";
            }
        }

        public string queryGetInstanceBackupSize
        {
            // Sums file sizes of successful complete data backups whose start time lies within 150
            // seconds either side of {0}, a "yyyy-MM-dd HH:mm:ss" text; comparing as text orders
            // correctly because that format is fixed-width and most-significant first.
            get { return "select sum(BACKUP_SIZE)  from M_BACKUP_CATALOG inner join M_BACKUP_CATALOG_FILES on M_BACKUP_CATALOG.ENTRY_ID = M_BACKUP_CATALOG_FILES.ENTRY_ID where M_BACKUP_CATALOG.ENTRY_TYPE_NAME = 'complete data backup' AND M_BACKUP_CATALOG.STATE_NAME = 'successful' AND TO_CHAR (ADD_SECONDS(SYS_START_TIME, -150), 'YYYY-MM-DD HH24:MI:SS') < '{0}' AND TO_CHAR (ADD_SECONDS(SYS_START_TIME, 150), 'YYYY-MM-DD HH24:MI:SS') > '{0}'"; }
        }

        #region Permission
        /// <summary>
        /// Always answers false without touching the database; the user name only reaches the debug
        /// log.
        /// </summary>
        public override bool IsUserHasTrustedPermission(string sqlServer, bool isTrusted, string userName, string password, string verifyUserName)
        {
            LogManager.Logger.Debug("RSP Service is verifying user {0} whether has trusted connection permission...", verifyUserName);
            LogManager.Logger.Info("RSP Service is verifying user whether has trusted connection permission.");
            return false;
        }
        #endregion

        #region HANA Specific
        public override string GetDatabaseType(B1ConnectionEntity entity = null)
        {
            // Fixed label; the connection entity argument is ignored.
            return "HANA";
        }
        public override string AdjustServerVersion(string version)
        {
            string[] arVersion = version.Split('.');
            return arVersion[0]+"."+(arVersion.Count()>1?arVersion[1]:"0")+"."+(arVersion.Count()>2?arVersion[2]:"0")+(arVersion.Count()>3?"."+arVersion[3]:"");
        }

        public override string GetDefaultBackupPath(B1ConnectionEntity entity)
        {
            LogManager.Logger.Debug("Get the default backup path of DB");
            // No default location is offered for HANA; callers get an empty string.
            return "";
        }

        #region Backup & Restore

        public override DbBackupInfoList GetDbBackupStatistic(CompanyEntity company)
        {
            LogManager.Logger.Debug("Get backup statistic information of DB:" + company.DbName);
            // Returns null, so no statistic list is produced for HANA databases.
            return null;
        }
        protected bool OnFullBackupCancel(DataAccesser dao, object param)
        {
            // param must be the operation Guid boxed as object; the throw ends the polling loop,
            // so the declared bool is never returned.
            Guid opGuid = (Guid) param;
            LogManager.Logger.Warning(string.Format("Backup operation was cancelled during DB backup procedure (op guid: {0})", opGuid.ToString()));
            throw new DataAccessException("Operation cancelled during database backup");
        }
        protected bool OnUploadFileCancel(DataAccesser dao, object param)
        {
            // Same contract as OnFullBackupCancel, with messages naming the upload stage.
            Guid opGuid = (Guid)param;
            LogManager.Logger.Warning(string.Format("Backup operation was cancelled during DB upload procedure (op guid: {0})", 
                opGuid.ToString()));
            throw new DataAccessException("Operation cancelled during backup transfer");
        }
        /// <summary>
        /// The callback is passed in so backup and upload can report cancellation with their own
        /// messages; if it is null or returns normally, the caller just keeps polling.
        /// </summary>
        protected void IfCancelled(DataAccesser dao, Func<DataAccesser, object, bool> doOnCancel, object funcParam)
        {
            //check regularly for cancellation of operation
            if (dao.Cancelled)
            {
                doOnCancel?.Invoke(dao, funcParam);
            }
        }

        public override bool FullBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath)
        {
            // Resolves the company's B1 connection and uses its full address (argument true) as
            // the backup instance, with compression off.
            var b1Conn = AgentController.Current.FindB1ConnectionEntity(company);
            return FullBackup(dao, b1Conn.GetFullAddress(true), company.DataBaseName, false, out strBackupPath);
        }

        protected bool FullBackup(DataAccesser dao, string instance, string dbName, bool compress, out string strBackupPath)
        {
            LogManager.Logger.Info("Calling hana backup service (backup command).");
            Guid opGuid = AgentController.Current.GetManager<SLDManager>().HanaBackupDatabase(instance, dbName, compress ? EnableZip.Yes : EnableZip.No);
            if (opGuid == Guid.Empty)
            {
                LogManager.Logger.Error("HANA backup failed.");
                throw new DataAccessException("HANA backup failed.");
            }
            else
            {
                // Checked once before the first wait so an already-cancelled operation fails at
                // once.
                IfCancelled(dao, OnFullBackupCancel, opGuid);
                int i = 0;
                RSPStatus rspStatus = null;
                SLDProxy.SLDProxy.BackupServiceStatus status = SLDProxy.SLDProxy.BackupServiceStatus.None;
                do
                {
                    // Each status query follows a five-second wait; with the cap the loop stops
                    // after 999 queries, roughly 83 minutes, and a status still Working then fails
                    // the check below.
                    Thread.Sleep(5000);
                    IfCancelled(dao, OnFullBackupCancel, opGuid);
                    i++;
                } while ((status = AgentController.Current.GetManager<SLDManager>().HanaGetDatabaseStatus(instance, opGuid, ref rspStatus)) == SLDProxy.SLDProxy.BackupServiceStatus.Working && i < 999);
                // Both conditions are needed because the result path is read from rspStatus.
                if (status != SLDProxy.SLDProxy.BackupServiceStatus.Done || rspStatus == null)
                {
                    SLDErrorCodes.ContentUpload resultCode;
                    // The code is only logged when ResultCode names a ContentUpload member; either
                    // way the thrown message carries ResultInfo.
                    if (rspStatus != null && Enum.TryParse(rspStatus.ResultCode, out resultCode))
                    {
                        LogManager.Logger.Error($"HANA backup failed with error code: {resultCode.ToString()} - {rspStatus.ResultInfo}");
                    }
                    throw new DataAccessException(rspStatus == null ? "HANA backup failed." : string.Format("HANA backup failed: {0}", rspStatus.ResultInfo));
                }
                else
                {
                    // The service-side folder of the finished backup becomes the out path, which
                    // BackupDatabase then hands to the upload as the file to copy.
                    strBackupPath = rspStatus.BackupFolder;
                    return true;
                }
            }
        }

        public override bool DifferentialBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath)
        {
            // Reports success with an empty path without running any backup.
            strBackupPath = "";
            return true;
        }

        public override bool TransactionLogBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath)
        {
            // Same fixed result as DifferentialBackup.
            strBackupPath = "";
            return true;
        }

        public override bool BackupDatabase(DataAccesser dao, string databaseName, ref string backupName, B1ConnectionEntity b1Connection)
        {
            // This overload always fails with code 618; only the overload taking credentials and
            // content details runs a HANA backup.
            LogManager.Logger.Error("HANA backup is available only with shared network folder");
            throw new DataAccessException("Missing network folder for HANA backup", 618);
        }

        /// <summary>
        /// backupName comes in as the share path the prerequisite check parses and goes out
        /// overwritten with the service-side backup file path.
        /// </summary>
        public override bool BackupDatabase(DataAccesser dao, string databaseName, ref string backupName, string userName, string password, DbContentDetails dbContentDetails)
        {
            //before run, check for valid permissions
            CheckHanaDBBackupPrereq(dao, databaseName, backupName, out string shareServer, out string shareFolder);
            string resFilename = null;
            // The instance name combines the data source with the configured tenant and HANA
            // instance; the same name drives both backup and upload.
            string instanceName = HanaNameResolver.BuildHana2InstanceName(dao.DbSource, dbContentDetails.DbConnectionConfig.Tenant, dbContentDetails.DbConnectionConfig.HanaInstance);
            // The DataAccesser is still passed on after closing, so its Cancelled flag keeps being
            // polled.
            dao.Close();
            // Compression is on here, unlike the company-based FullBackup; a failure throws, so no
            // upload follows a failed backup.
            FullBackup(dao, instanceName, databaseName, true, out resFilename);

            //step2: copy performed backup
            backupName = resFilename;
            // Any upload failure throws, so returning true means both backup and copy finished.
            UploadFileFromHANA(dao, instanceName, databaseName, shareServer, shareFolder, userName, password, resFilename);
            return true;
        }
        protected bool UploadFileFromHANA(DataAccesser dao, string instance,
            string databaseName, string shareServer, string subFolderOnShare, string userName, string password, string filePath)
        {
            LogManager.Logger.Info("Calling hana backup service (upload command).");
            // Asks the service to copy filePath to subFolderOnShare on shareServer with the given
            // credentials.
            Guid opGuid = AgentController.Current.GetManager<SLDManager>().HanaUploadBackup(instance, databaseName, shareServer, subFolderOnShare, userName, password, filePath);
            if (opGuid == Guid.Empty)
            {  
                LogManager.Logger.Error("HANA backup copy request failed.");
                throw new DataAccessException("HANA backup copy request failed.");
            }
            else
            {
                IfCancelled(dao, OnUploadFileCancel, opGuid);
                int i = 0;
                RSPStatus rspStatus = null;
                SLDProxy.SLDProxy.BackupServiceStatus status = SLDProxy.SLDProxy.BackupServiceStatus.None;
                // Unlike the backup loop, status is queried before the first wait, so an upload
                // already Done returns without sleeping; the 999-query cap still applies.
                while ((status = AgentController.Current.GetManager<SLDManager>().HanaGetUploadStatus(instance, databaseName, opGuid, ref rspStatus)) == SLDProxy.SLDProxy.BackupServiceStatus.Working && i < 999)
                {
                    Thread.Sleep(5000);
                    IfCancelled(dao, OnUploadFileCancel, opGuid);
                    i++;
                }
                if (status != SLDProxy.SLDProxy.BackupServiceStatus.Done || rspStatus == null)
                {
                    throw new DataAccessException(rspStatus == null ? "HANA backup copy failed." : string.Format("HANA backup copy failed: {0}", rspStatus.ResultInfo));
                }
                else return true;
            }
        }
        public override bool BackupB1Files(DBBackupEntity dbBackupEntity, IList<BackupFileStatusInfo> backupFileStatusInfos)
        {
            // Always reports false; no B1 files are backed up here.
            return false;
        }
        private void CheckHanaDBBackupPrereq(DataAccesser dao, string databaseName, string sharedPath, out string shareServer, out string shareFolder)
        {
            // Checks run in order and the first failure throws: configuration flag (615), share
            // path and network folder setting (618), service availability (616), accesser type
            // (2047), then open sessions (619).
            if (!AgentController.Current.DatabaseBackupConfig.EnableHANABackupStrategy) throw new DataAccessException("HANA backups are disabled in configuration", 615);
            //1. check upload settings in RSP config file, HANA upload is only possible to a server and accessible network mapped drive - GS-3645
            shareFolder = shareServer = "";
            bool pathOk = false;
            try //throws errors if not valid
            {
                // On Windows, "\\host\share\sub\name.bak" gives root "\\host\share" and directory
                // "\\host\share\sub", so the folder becomes "sub" and the server "//host/share";
                // the file name is dropped.
                shareServer = Path.GetPathRoot(sharedPath);
                shareFolder = Path.GetDirectoryName(sharedPath);
                shareFolder = shareFolder.Substring(shareServer.Length);
                shareFolder = shareFolder.TrimStart(Path.DirectorySeparatorChar); //GS-6253 Backup is stored with filename with slash($000D)
                shareFolder = shareFolder.Replace(new string(Path.DirectorySeparatorChar, 1), "/");
                shareServer = shareServer.Replace(new string(Path.DirectorySeparatorChar, 1), "/");
                pathOk = true; //No exception so far means that path is ok
            }
            catch (Exception lex)
            {
                LogManager.Logger.Error("Parsing content upload backup path failed", lex);
            }
            // A parsing error is only logged above and surfaces here as the same 618 error as a
            // disabled network folder.
            if (!AgentController.Current.UploadConfig.NetworkFolderEnable || !pathOk) throw new DataAccessException("Invalid network folder configured", 618);
            // Availability comes back as a string; an empty string counts as unavailable.
            if (AgentController.Current.GetManager<SLDManager>().IsHanaBackupAvailable(dao.DbSource) == string.Empty) throw new DataAccessException("Hana backup service is not available", 616);
            // Listing sessions needs the HANA-specific accesser; any other DataAccesser type is
            // rejected.
            HanaDataAccesser hdao = dao as HanaDataAccesser;
            if (hdao == null) throw new DataAccessException("Internal Error - invalid DB accesser", 2047);
            var sessions = hdao.GetSessions(databaseName);
            if (sessions.Count > 0)
            {
                //check HANA version, if SPS12, killing sessions might work
                int hana_version = 0;
                Int32.TryParse(HanaDatabaseManager.ConvertHanaVersion(GetServerVersion(dao)), out hana_version);
                if (hana_version < HanaDatabaseManager.HANA_VERSION_SPS12)
                {
                    throw new DataAccessException(string.Format("Cannot start DB backup, DB {0} has open connections", databaseName), 619);
                }
            }
        }
        private bool BackupRSPDatabase(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity backupStatisticEntity)
        {
            DateTime backupStartTime = DateTime.Now;
            string date = DateUtility.ToCompactString(backupStartTime);
            string dbName = dbBackupEntity.DataBaseName;
            // For schema RSPDB the name is "RSPDB_Full_" plus the compact start timestamp plus
            // "_by_rsp".
            string backupFileName = string.Format("{0}_{1}_{2}_by_rsp", dbName, "Full", date);
            string destinationFilePath = null;

            //step 1: get HANA backup path
            try
            {
                string queryStrGetHANAInstallationPath = @"select FILE_DATA_BACKUP_PATH from SYS.M_BACKUP_CONFIGURATION";
                // With several rows the last one wins; with none the path stays null, the regex
                // call below throws, and the general catch turns that into false.
                using (QueryDataResult result = dao.ExecuteQueryScript(queryStrGetHANAInstallationPath))
                {
                    if (result?.Reader == null) throw new Exception("Unable to get HANA backup location.");
                    using (IDataReader reader = result.Reader)
                    {
                        while (reader.Read())
                        {
                            destinationFilePath = reader["FILE_DATA_BACKUP_PATH"].ToString();
                        }
                    }
                }

                //pattern is like "/reporoot/data/SHARED/HDB50/backup/log", /reporoot/data/SHARED/HDB50/work" ==> "/reporoot/data/SHARED/HDB50"
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(destinationFilePath, @"^(.*?/HDB\d{2})/");
                // The lazy match keeps everything up to the first "/HDBnn/" segment, e.g.
                // "/x/HDB50/backup/log" becomes "/x/HDB50"; without such a segment the configured
                // path is the base unchanged.
                if (m.Success)
                {
                    //extract path with regex
                    destinationFilePath = m.Groups[1].Value;
                }
                destinationFilePath = destinationFilePath + "/work/" + backupFileName; //work folder always writable, but can be below backup

                //step 2: Backup database
                string queryStrBackup = @"EXPORT """ + dbName.Replace("\"", "\"\"") + @""".""*"" AS BINARY INTO '" + destinationFilePath.Replace("'", "''") + @"' WITH REPLACE THREADS 10";
                // Embedded double quotes in the schema name and single quotes in the path are
                // doubled so both stay literal; WITH REPLACE overwrites an earlier export of the
                // same name.
                dao.ExecuteNonQueryScript(queryStrBackup);
            }
            catch (InvalidConnectionException daoConEx)
            {
                // A broken connection is escalated as RemoteException instead of returning false,
                // so the caller sees a connection error.
                LogManager.Logger.Error("DB connection for [" + daoConEx.DbName + "] is broken", daoConEx);
                throw new RemoteException(ErrorCode.ImpossibleToConnectDB, daoConEx.DbName);
            }
            catch (Exception exDB)
            {
                // Any other failure, including a failed EXPORT, is logged and returns false with
                // the statistics untouched.
                LogManager.Logger.Error("Exception in taking " + dbName + " schema backup", exDB);
                return false;
            }

            //2. Fill statistics to report/update back for repository updates
            backupStatisticEntity.Path = destinationFilePath;
            // The recorded time is the local start captured before the query, not the completion
            // time.
            backupStatisticEntity.Time = backupStartTime;
            return true;
        }


        public override bool DataBaseBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity backupStatisticEntity)
        {
            Guid opGuid = Guid.Empty;
            //the agent's own schema is exported directly
            if (!string.IsNullOrEmpty(dbBackupEntity.DataBaseName) && dbBackupEntity.DataBaseName.StartsWith("RSP"))
            {
                // The prefix test is case-sensitive and needs a non-empty name; every other schema
                // goes to the backup service below.
                return BackupRSPDatabase(dao, dbBackupEntity, backupType, backupStatisticEntity);
            }
            var b1Conn = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
            switch (backupType)
            {
                case BackupType.Full:
                    // Passes the entity's own zip and kill-sessions settings, whereas FullBackup
                    // only sets zip.
                    opGuid = AgentController.Current.GetManager<SLDManager>().HanaBackupDatabase(b1Conn.GetFullAddress(true), dbBackupEntity.DataBaseName, dbBackupEntity.FullBackupZip, dbBackupEntity.KillOtherSessions);
                    break;
                case BackupType.Instance:
                    // An instance backup passes only the address and the entity's
                    // InstanceBackupDeleteBackups flag.
                    opGuid = AgentController.Current.GetManager<SLDManager>().HanaBackupInstance(b1Conn.GetFullAddress(true), dbBackupEntity.InstanceBackupDeleteBackups);
                    break;
            }
            // Any backup type other than Full or Instance leaves opGuid empty and lands here too.
            if (opGuid == Guid.Empty)
            {
                throw new Exception("HANA backup failed.");
            }
            else
            {
                int i = 0;
                RSPStatus rspStatus = null;
                SLDProxy.SLDProxy.BackupServiceStatus status = SLDProxy.SLDProxy.BackupServiceStatus.None;
                // This loop has no cancellation check, so only the 999-poll cap of about 83
                // minutes bounds it.
                do
                {
                    Thread.Sleep(5000);
                    i++;
                } while ((status = AgentController.Current.GetManager<SLDManager>().HanaGetDatabaseStatus(b1Conn.GetFullAddress(true), opGuid, ref rspStatus)) == SLDProxy.SLDProxy.BackupServiceStatus.Working && i < 999);
                if (status != SLDProxy.SLDProxy.BackupServiceStatus.Done || rspStatus == null)
                {
                    throw new Exception(rspStatus == null?"HANA backup failed.": string.Format("HANA backup failed: {0}", rspStatus.ResultInfo));
                }
                else
                {
                    backupStatisticEntity.Path = rspStatus.BackupFolder;
                    // ParseExact throws on any shape other than twelve digits in "yyMMddHHmmss",
                    // and that exception escapes even though the backup finished.
                    backupStatisticEntity.Time = DateTime.ParseExact(rspStatus.LastSuccessfulBackupStartDate, "yyMMddHHmmss", CultureInfo.InvariantCulture);
                    if (backupType == BackupType.Instance)
                    {
                        try
                        {
                            // The parsed time, reformatted as "yyyy-MM-dd HH:mm:ss", fills both
                            // {0} placeholders so catalog entries starting within 150 seconds of
                            // it are summed.
                            var bSizeQuery = string.Format(queryGetInstanceBackupSize, backupStatisticEntity.Time.ToString("yyyy-MM-dd HH:mm:ss"));
                            using (var dataSetResult = dao.ExecuteScript(bSizeQuery, null))
                            {
                                // Only the first cell is read; when no entry matches, SUM yields
                                // NULL, Int64.Parse fails on its empty text, and the catch leaves
                                // FileSize unchanged with a warning.
                                if (dataSetResult.Success) backupStatisticEntity.FileSize = Int64.Parse(dataSetResult.Dataset.Tables[0].Rows[0].ItemArray[0].ToString());
                            }
                        }
                        catch (Exception e)
                        {
                            LogManager.Logger.Warning("DataBaseBackup cannot bind backup instance to HANA backup instance ", e);
                        }
                    }
                    return true;
                }
            }
        }

        public override bool PerforeDBCC(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStats, out Dictionary<string, BackupResultInfo> xmlResults)
        {
            xmlResults = new Dictionary<string, BackupResultInfo>();
            bool isSuccess = true;
            HashSet<CompanyEntity> affectedComapnies = new HashSet<CompanyEntity>();
            var b1Conn = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
            // Only instance backups fan out to companies across all B1 instances; any other type
            // checks just the entity itself.
            bool allSchemas = backupStats.BackupType == BackupType.Instance;
            if (allSchemas)
            {
                // go through all configured DB and discover all schemas
                // based on backup scope fill the list of schema entities to be subjects of disc check
                foreach (B1CommonDBEntity sqlEntity in b1Conn.B1Instances)
                {
                    foreach (CompanyEntity db in sqlEntity.B1Commpanies)
                    {
                        // With PerformOnProductSchemasOnly set, only Productive companies qualify,
                        // otherwise all do; allSchemas is always true inside this branch.
                        if (allSchemas && (dbBackupEntity.PerformOnProductSchemasOnly && db.SystemType == SystemType.Productive || !dbBackupEntity.PerformOnProductSchemasOnly))
                        {
                            affectedComapnies.Add(db);
                        }
                    }
                }
            }
            else
            {
                // single DB to check - convert 
                CompanyEntity company = dbBackupEntity as CompanyEntity;
                // An entity that isn't a CompanyEntity leaves the set empty, so no check runs and
                // the method returns true.
                if (company != null) affectedComapnies.Add(company);
            }

            foreach (CompanyEntity db in affectedComapnies)
            {
                DateTime opStart = DateTime.Now;
                // Single quotes in the schema name are doubled so it stays one string literal
                // inside the CALL.
                string queryStr = String.Format(queryStrDBCC_ConsistencyCheck, db.DataBaseName?.Replace("'", "''"));
                using (DataResult result = dao.Execute("QuerySql", queryStr, null))
                {
                    string resultXml = null;
                    // A schema passes only if the call succeeds and returns no rows, and isSuccess
                    // ANDs that across all schemas; a later Add throws if two companies share a
                    // DataBaseName.
                    result.FetchData(true);
                    bool tmpSuccess = result.Success && result.SelectedRowCount == 0;
                    isSuccess &= tmpSuccess;
                    if (result.Success)//NOTE: CHECK_CONSISTENCY - if no error foud - returns 0 results
                    {
                        if (result.SelectedRowCount > 0)//the error case
                        {
                            // An inconsistent schema gets two failure Result elements from
                            // resource texts, followed by the returned rows as XML.
                            resultXml = string.Format("\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">\r\n    <Message>{2}</Message>\r\n    <AffectedRows>{3}</AffectedRows>\r\n</Result>",
                                "Failed", string.Empty, ServiceResources.InconsistentSchema, 0);
                            resultXml += string.Format("\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">\r\n    <Message>{2}</Message>\r\n    <AffectedRows>{3}</AffectedRows>\r\n</Result>",
                                "Failed", string.Empty, ServiceResources.InconsistentSchema_Msg, 0);
                            resultXml += result.Xml;
                        }
                    }
                    else
                    {
                        // A failed call yields one failure element plus an error log that includes
                        // the query text.
                        resultXml = string.Format("\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">\r\n    <Message>{2}</Message>\r\n    <AffectedRows>{3}</AffectedRows>\r\n</Result>",
                                "Failed", string.Empty, string.Format("Failed to execute inconsistency check"), 0);
                        LogManager.Logger.Error(String.Format("Failed to execute inconsistency check on schema {0} - query: {1}", db.DataBaseName, queryStr));
                    }
                    //create XML log entry and append to xmlResults
                    xmlResults.Add(db.DataBaseName, new BackupResultInfo() { ResultXml = resultXml, IsSuccess = tmpSuccess, LogEntity = CreateDBCCAuditLog(b1Conn.Address, db.DataBaseName, opStart, result.SelectedRowCount == 0 ? ActionResultStatus.Success : ActionResultStatus.Fail, null), Company = db });
                }
            }
            return isSuccess;
        }
        private AuditLogEntity CreateDBCCAuditLog(string server, string database, DateTime start, ActionResultStatus status, ResultEntity result = null)
        {
            // UserID carries the server address and Action the schema name; only a Fail status
            // gives Error, and EndTime is taken at creation, after the check has run.
            AuditLogEntity ale = new AuditLogEntity()
            {
                UserID = server,
                Action = database,
                Type = status == ActionResultStatus.Fail ? AuditType.Error : AuditType.Information,
                Memo = string.Format("Consistency check [{0};{1}]", server, database),
                Source = "0000000001",
                SourceType = SourceType.System,
                StartTime = start,
                EndTime = DateTime.Now,
                Result = result
            };

            return ale;
            
        }
        public override bool ValidityDatabase(DataAccesser dao, string userName, string password, string drive, string uncPath, string backupFilePath)
        {
            // Always reports false.
            return false;
        }

        public override bool TransactionLogBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStatisticEntity, ResultEntity resultEntity = null)
        {
            // Always reports false for this overload.
            return false;
        }

        public override IList<BackupInfo> GetLatestFullBackupInfo(DataAccesser dao, string databaseName)
        {
            // Both latest-backup queries give callers null rather than an empty list.
            return null;
        }

        public override IList<BackupInfo> GetLatestTransactionLogBackupInfo(DataAccesser dao, string databaseName)
        {
            return null;
        }

        public override bool RestoreDatabase(DataAccesser dao, string databaseName, BackupInfo backupInfo, bool isLastBackup)
        {
            // Restores through the service with dao.DbSource as the instance and empty strings for
            // the last two arguments.
            Guid opGuid = AgentController.Current.GetManager<SLDManager>().HanaRestoreBackup(dao.DbSource, databaseName, string.Empty, string.Empty);
            if (opGuid == Guid.Empty)
            {
                throw new Exception("HANA restore failed.");
            }
            else
            {
                int i = 0;
                RSPStatus rspStatus = null;
                SLDProxy.SLDProxy.BackupServiceStatus status = SLDProxy.SLDProxy.BackupServiceStatus.None;
                // Progress is read with the same status call as backups, five seconds apart and at
                // most 999 times, without a cancellation check.
                do
                {
                    Thread.Sleep(5000);
                    i++;
                } while ((status = AgentController.Current.GetManager<SLDManager>().HanaGetDatabaseStatus(dao.DbSource, opGuid, ref rspStatus)) == SLDProxy.SLDProxy.BackupServiceStatus.Working && i < 999);
                if (status != SLDProxy.SLDProxy.BackupServiceStatus.Done || rspStatus == null)
                {
                    throw new Exception(rspStatus == null?"HANA restore failed": string.Format("HANA restore failed: {0}", rspStatus.ResultInfo));
                }
                else return true;
            }
        }

        public override bool BackupTransactionLogWithNoRecovery(DataAccesser dao, CompanyEntity company)
        {
            // Always returns false.
            return false;
        }
        #endregion

        #region Scheduled Backup & Restore

        public override IList<BackupInfo> GetFullBackupInfoList(DataAccesser dao, string databaseName)
        {
            // The scheduled lists all return null and GetDatabaseRestoreScript returns an empty
            // string.
            return null;
        }

        public override IList<BackupInfo> GetDifferentialBackupInfoList(DataAccesser dao, string databaseName, int lastBackupSetID)
        {
            return null;
        }

        public override IList<BackupInfo> GetTransactionLogsInfoList(DataAccesser dao, string databaseName, int lastBackupSetID)
        {
            return null;
        }

        public override string GetDatabaseRestoreScript(string databaseName, BackupInfo backupInfo, bool lastRestoreStatement)
        {
            return "";
        }
        #endregion

        #endregion

        /// <summary>
        /// Method to convert HANA version number to string compatible with servers 
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string ConvertHanaVersion(string version)
        {
            // "*" passes through unchanged.
            if (version == "*") return version;
            string result = "";
            string[] versionParts = version.Split('.');
            foreach (var versionPart in versionParts)
            {
                result += versionPart.PadLeft(3, '0');
            }
            return result;
        }
    }
    
}
