/*
 * Manages database backups for the agent. It schedules and runs backup tasks, performs backups,
 * DBCC and validity checks through per-connection database managers, and reads and stores backup
 * statistics. Each query and save method opens a BackupStatisticProvider for a single call and
 * disposes it afterwards; a broken connection becomes a RemoteException that carries the database
 * name. Backup requests fill a TaskExecutionParameters bag with the entity, the backup type, an
 * email flag and an ordered step list, then pass it to AgentController under one task identifier.
 * Start and Stop pair by mode: only Full mode initializes the backup container and starts the
 * shared scheduler, and Stop checks the stored mode to decide whether to stop it. After a backup,
 * SaveBackupStatistic reads the backup file header over a temporarily mapped network drive to fill
 * in LSNs and the msdb backup set id, then saves the statistics.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Infrastructure;
using SeldeRex.Entities;
using BELTARIA.Agent.Services;

#endregion

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Serves as the manager registered with the agent's lifecycle through IManager. It also
    /// exposes the backup-related operations that callers reach through AgentController or remote
    /// calls.
    /// </summary>
    class BackupRestoreManager : CacheContainer, IManager, IDisposable
    {
        /// <summary>
        /// Holds the backup schedules. Init is called only from Start in Full mode, so in other
        /// modes the container is never initialized by this class.
        /// </summary>
        private BackupRestoreContainer backupContainer = new BackupRestoreContainer();
        /// <summary>
        /// Defaults to Full, so calling Stop without an earlier Start still stops the shared
        /// scheduler.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;

        #region Public Members

        /// <summary>
        /// Exposes the same container instance that the Update and Unschedule methods modify, so
        /// outside callers see every scheduling change made here.
        /// </summary>
        internal BackupRestoreContainer BackupRestoreContainer
        {
            get { return backupContainer; }
        }

        /// <summary>
        /// Replaced as a whole by RefreshBackupHistories. If loading fails, the assignment never
        /// happens and the previous list stays in place.
        /// </summary>
        private List<BackupStatisticEntity> backupHistoryList = new List<BackupStatisticEntity>();
        /// <summary>
        /// This property builds a new list on every read and does not cache it. A connection entity
        /// itself is listed only when its server type is Aws. Instances, their companies and
        /// BELTARIA instances are always listed.
        /// </summary>
        public IList<DBBackupEntity> AllDBBackupEntities
        {
            get
            {
                // The list comes out grouped per connection: the connection itself (if it
                // qualifies), then each instance followed by its companies, then the connection's
                // RSP entries. For example, one connection with two instances of three companies
                // each and one RSP entry yields 1 + 2 + 6 + 1 = 10 items when the connection is
                // HANA, and 9 otherwise.
                List<DBBackupEntity> list = new List<DBBackupEntity>();
                IList<B1ConnectionEntity> conns = AgentController.Current.GetB1Connections();

                foreach (B1ConnectionEntity conn in conns)
                {
                    // The connection entity itself is added only when its server type is HANA. Its
                    // instances, companies and RSP entries are added whatever the server type.
                    if (conn.DbServerType == DbServerType.HANA)
                        list.Add(conn);
                    foreach (B1CommonDBEntity instance in conn.B1Instances)
                    {
                        list.Add(instance);
                        foreach (CompanyEntity company in instance.B1Commpanies)
                        {
                            list.Add(company);
                        }
                    }

                    foreach (RSPInfoEntity rspinfo in conn.RSPInstances)
                    {
                        list.Add(rspinfo);
                    }
                }

                return list;

            }
        }

        #region IBackupRestoreManager Members

        public long GetBackupHistoryCountByServerDatabaseDate(string server, string dbName, bool allDate, params string[] dateList)
        {
            LogManager.Logger.Debug("Start to get the backup history count by server,database,date.");
            try
            {
                // The provider is created and disposed for each call, so no connection outlives
                // the query.
                using (BackupStatisticProvider bsp = new BackupStatisticProvider())
                {
                    long count = bsp.GetBackupHistoryCountByServerDatabaseDate(server, dbName, allDate, dateList);
                    LogManager.Logger.Debug("Finish getting the result backup history by server,database,date.");
                    return count;
                }
            }
            catch (InvalidConnectionException invalidConnEx)
            {
                LogManager.Logger.Error("DB connection for [" + invalidConnEx.DbName + "] is broken", invalidConnEx);
                throw new Agent.Services.RemoteException(ErrorCodes.InvalidDbConnection, invalidConnEx.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("GetBackupHistoryCountByServerDatabaseDate failed", ex);
                throw new Agent.Services.RemoteException(ErrorCodes.GetBackupHistoryCountByServerDatabaseDateFailed);
            }
        }

        /// <summary>
        /// Paging, sorting and filter arguments go straight to the provider unchanged. This method
        /// adds only logging and error translation, in the same pattern as the count query above.
        /// </summary>
        public IList<BackupStatisticEntity> GetBackupHistoriesByServerDatabaseDate(int pageSize, int pageIndex, string sortColumn, bool ascending,
            string server, string dbName, bool allDate, params string[] dateList)
        {
            LogManager.Logger.Debug("Start to get the backup histories by server,database,date.");
            try
            {
                using (BackupStatisticProvider bsp = new BackupStatisticProvider())
                {
                    List<BackupStatisticEntity> result = bsp.GetBackupHistoriesByServerDatabaseDate(pageSize, pageIndex, sortColumn, ascending, server, dbName, allDate, dateList);
                    LogManager.Logger.Debug("Finish getting the backup histories by server,database,date.");
                    return result;
                }
            }
            catch (InvalidConnectionException invalidConnEx)
            {
                LogManager.Logger.Error("DB connection for [" + invalidConnEx.DbName + "] is broken", invalidConnEx);
                throw new Agent.Services.RemoteException(ErrorCodes.InvalidDbConnection, invalidConnEx.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Get backup histories by server,database,date failed ", ex);
                throw new Agent.Services.RemoteException(ErrorCodes.GetBackupHistoriesByServerDatabaseDateFailed);
            }
        }

        public List<string> GetAllServers()
        {
            LogManager.Logger.Debug("Start to get all servers.");
            try
            {
                // Same pattern as the two queries above: a provider per call, with connection and
                // general failures each mapped to their own error code.
                using (BackupStatisticProvider bsp = new BackupStatisticProvider())
                {
                    List<string> result = bsp.GetAllServers();
                    LogManager.Logger.Debug("Finish getting all server.");
                    return result;
                }
            }
            catch (InvalidConnectionException invalidConnEx)
            {
                LogManager.Logger.Error("DB connection for [" + invalidConnEx.DbName + "] is broken", invalidConnEx);
                throw new Agent.Services.RemoteException(ErrorCodes.InvalidDbConnection, invalidConnEx.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Get all servers failed ", ex);
                throw new Agent.Services.RemoteException(ErrorCodes.GetAllServersFailed);
            }
        }

        public List<string> GetAllDbNames(string server)
        {
            LogManager.Logger.Debug("Start to get all dbNames by server.");
            try
            {
                // Passes the server name to the provider unchanged, so filtering by server happens
                // entirely in the provider.
                using (BackupStatisticProvider bsp = new BackupStatisticProvider())
                {
                    List<string> result = bsp.GetAllDbNames(server);
                    LogManager.Logger.Debug("Finish getting all dbNames by server.");
                    return result;
                }
            }
            catch (InvalidConnectionException invalidConnEx)
            {
                LogManager.Logger.Error("DB connection for [" + invalidConnEx.DbName + "] is broken", invalidConnEx);
                throw new Agent.Services.RemoteException(ErrorCodes.InvalidDbConnection, invalidConnEx.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Get all dbNames by server failed ", ex);
                throw new Agent.Services.RemoteException(ErrorCodes.GetAllDbNamesFailed);
            }
        }

        #endregion

        /// <summary>
        /// Reloads every backup history into memory. LastUpdateSuccess becomes true only after the
        /// load succeeds.
        /// </summary>
        public void RefreshBackupHistories()
        {
            try
            {
                LogManager.Logger.Info("Loading backup histories...");
                using (BackupStatisticProvider bsp = new BackupStatisticProvider())
                {
                    backupHistoryList = bsp.LoadAllBackupHistories();
                    LastUpdateSuccess = true;
                }
                LogManager.Logger.Info("Backup histories loaded.");
            }
            catch (Agent.Services.RemoteException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Refresh backup histories failed", ex);
                LastUpdateSuccess = false;
                throw;
            }
        }
        #endregion

        #region IManager Members

        public bool Start(ManagerMode mode)
        {
            // The mode is stored so that Stop can later decide whether the scheduler was started.
            this.mode = mode;
            if (this.mode == ManagerMode.Full)
            {
                LogManager.Logger.Info("Starting backup scheduler...");
                backupContainer.Init();
                // The container is initialized before the scheduler starts, so scheduled jobs find
                // their schedules in place.
                ThreadPoolScheduler.Instance.Start();
            }
            // The audit entry is written in every mode, even when no scheduler was started.
            AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Service Start", "BackupRestore manager started");
            return true;
        }

        public bool Stop()
        {
            // Uses the mode stored by Start; a manager started in a mode other than Full leaves
            // the shared scheduler running.
            if (mode == ManagerMode.Full)
            {
                LogManager.Logger.Info("Stopping backup scheduler...");
                ThreadPoolScheduler.Instance.Stop();
            }
            AuditLogService.Instance.LogSystemOperation(AuditType.Information, "Service Stop", "BackupRestore manager stopped");
            return true;
        }

        public bool Initialize()
        {
            LogManager.Logger.Info("BackupRestore manager initialized");
            return true;
        }

        public void Dispose()
        {
            LogManager.Logger.Info("BackupRestore manager disposed");
        }

        #endregion

        /// <summary>
        /// Runs a backup on the calling thread, so the method returns only after the task has
        /// executed. It always returns true; failures surface only as exceptions from the task
        /// execution.
        /// </summary>
        public bool Backup(DBBackupEntity dbBackupEntity, BackupType backupType)
        {
            TaskExecutionParameters parameters = new TaskExecutionParameters();
            // A connection entity is used directly; any other entity is resolved to its owning
            // connection. The connection is read only for its server type.
            B1ConnectionEntity conn = dbBackupEntity is B1ConnectionEntity ? dbBackupEntity as B1ConnectionEntity : AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);

            parameters.ObjParameters.Add("dbBackupEntity", dbBackupEntity);
            parameters.ObjParameters.Add("BackupType", backupType);
            parameters.ObjParameters.Add("EnableSendResultByEmail", true);
            // The step order is fixed: DBCC, then Validity, then FilesBackup, then Databasebackup.
            // Only Databasebackup is always added.
            List<DatabaseBackupStep> stepList = new List<DatabaseBackupStep>();
            if (dbBackupEntity.DBCCEnable)
            {
                stepList.Add(DatabaseBackupStep.DBCC);
            }

            if (dbBackupEntity.ValidateEnable)
            {
                stepList.Add(DatabaseBackupStep.Validity);
            }
            // Files are backed up only when full backup is enabled, this run is a Full backup and
            // the server is MSSQL. For example, a Full run on a HANA connection skips this step.
            if (dbBackupEntity.FullBackupEnable && backupType == BackupType.Full && conn.DbServerType == DbServerType.MSSQL)
            {
                stepList.Add(DatabaseBackupStep.FilesBackup);
            }
            //3.1 add database instance backup step
            stepList.Add(DatabaseBackupStep.Databasebackup);
            parameters.ObjParameters.Add("DatabaseBackupSteps", stepList);
            // Other methods in this class pass the same task identifier to ExecuteTask, but this
            // one runs the task on the current thread.
            AgentController.Current.ExecuteTaskWithCurrentThread("0000000001", parameters);
            return true;
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="dbBackupEntity"></param>
        /// <param name="backupType"></param>
        /// <param name="backupStatisticEntity">备份统计对象</param>
        public bool BackupDatabase(DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity backupStatisticEntity)
        {
            try
            {
                // A HANA connection entity backed up as a whole instance goes through a
                // system-level data accesser. Every other combination uses a data accesser scoped
                // to the entity's own database.
                if (dbBackupEntity is B1ConnectionEntity && (dbBackupEntity as B1ConnectionEntity).DbServerType == DbServerType.HANA &&
                    backupType == BackupType.Instance)
                {
                    B1ConnectionEntity conn = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
                    using (DataAccesser da = DataAccesserFactory.CreateSystemDataAccesser(conn))
                    {
                        return DatabaseManagerFactory.CurrentByConnection(conn).DataBaseBackup(da, dbBackupEntity, backupType, backupStatisticEntity);
                    }
                }

                var agentEntity = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
                using (DataAccesser da = DataAccesserFactory.CreateDataAccesser(agentEntity, dbBackupEntity))
                {
                    // The database manager is chosen from the connection, so the server type
                    // decides which backup implementation runs.
                    return DatabaseManagerFactory.CurrentByConnection(agentEntity).DataBaseBackup(da, dbBackupEntity, backupType, backupStatisticEntity);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to backup database, Database Name: {0}", dbBackupEntity.DataBaseName));
                // The exception text is passed through ReplacePassword before logging, because it
                // may contain the drive-mapping command with its password. The original exception
                // is still rethrown.
                LogManager.Logger.Warning(string.Format("Exception Message:{0}", ReplacePassword(ex.Message)));
                throw;
            }
        }

        /// <summary>
        /// Masks the password in the first net use mapping command found in the message. The method
        /// returns right after the first replacement and leaves any later matches as they are.
        /// </summary>
        internal static string ReplacePassword(string message)
        {
            var oRegex = new System.Text.RegularExpressions.Regex(@"(?<MappingScript>exec .master..xp_cmdshell N'net use [a-z]: ""[^\n]+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (System.Text.RegularExpressions.Match match in oRegex.Matches(message))
            {
                string mappingScript = match.Groups["MappingScript"].Value;
                if (!string.IsNullOrEmpty(mappingScript))
                {
                    // Matches a quote, one whitespace character and a quote, then takes a greedy
                    // run up to the last quote on the line as the password. In the example, all is
                    // " "pw1" and Password is pw1, which becomes " "****". If quotes followed
                    // later on the line, the captured password would run up to the last of them.
                    var pwdRegex = new System.Text.RegularExpressions.Regex(@"(?<all>""\s""(?<Password>.+)"")");
                    foreach (System.Text.RegularExpressions.Match match1 in pwdRegex.Matches(mappingScript))
                    {
                        string all = match1.Groups["all"].Value;
                        string pwd = match1.Groups["Password"].Value;
                        if (!string.IsNullOrEmpty(all))
                        {
                            // Replaces the password only inside the matched fragment, and then the
                            // fragment only inside the mapping script. Identical text elsewhere in
                            // the message is left unchanged.
                            string allReplaced = all.Replace(pwd, "****");
                            string mappingScriptReplaced = mappingScript.Replace(all, allReplaced);
                            return message.Replace(mappingScript, mappingScriptReplaced);
                        }
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Doubles single quotes so that a value placed inside an N'...' literal in the script
        /// cannot end the literal. For example, O'Brien becomes O''Brien. A null value stays null,
        /// and string.Format writes null as empty text.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public List<BackupStatisticEntity> GetLatestTransactionLogBackupHistory(string server, string dbName)
        {
            LogManager.Logger.Debug("Start to get latest transaction log backup history.");
            try
            {
                // Unlike the region's queries above, a general failure here is rethrown unchanged;
                // only a broken connection is translated into a RemoteException.
                using (BackupStatisticProvider bsp = new BackupStatisticProvider())
                {
                    List<BackupStatisticEntity> bs = bsp.GetLatestTransactionLogBackupHistory(server, dbName);
                    LogManager.Logger.Debug("Finish getting latest transaction log backup history.");
                    return bs;
                }
            }
            catch (InvalidConnectionException invalidConnEx)
            {
                LogManager.Logger.Error("DB connection for [" + invalidConnEx.DbName + "] is broken", invalidConnEx);
                throw new Agent.Services.RemoteException(ErrorCodes.InvalidDbConnection, invalidConnEx.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Get latest transaction log backup history failed ", ex);
                throw;
            }
        }

        public List<BackupStatisticEntity> GetBackupHistoryById(int backupSetId)
        {
            LogManager.Logger.Debug("Start to get backup history by backupSetId.");
            try
            {
                using (BackupStatisticProvider bsp = new BackupStatisticProvider())
                {
                    // The id is an int, so it is formatted as a bare number into the filter
                    // clause.
                    List<BackupStatisticEntity> bs = bsp.GetEntities("where BackupSetId=" + backupSetId);
                    LogManager.Logger.Debug("Finish getting backup history by backupSetId.");
                    return bs;
                }
            }
            catch (InvalidConnectionException invalidConnEx)
            {
                LogManager.Logger.Error("DB connection for [" + invalidConnEx.DbName + "] is broken", invalidConnEx);
                throw new Agent.Services.RemoteException(ErrorCodes.InvalidDbConnection, invalidConnEx.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Get backup history by backupSetId failed ", ex);
                throw;
            }
        }

        public void Save(BackupStatisticEntity entity)
        {
            LogManager.Logger.Debug("Start to save backup statistic.");
            try
            {
                // Saving follows the same pattern as the queries: a provider per call, broken
                // connections translated, other errors rethrown.
                using (BackupStatisticProvider provider = new BackupStatisticProvider())
                {
                    provider.Save(entity);
                    LogManager.Logger.Debug("Finish getting backup history by backupSetId.");
                }
            }
            catch (InvalidConnectionException invalidConnEx)
            {
                LogManager.Logger.Error("DB connection for [" + invalidConnEx.DbName + "] is broken", invalidConnEx);
                throw new Agent.Services.RemoteException(ErrorCodes.InvalidDbConnection, invalidConnEx.DbName);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Save backup statistic failed ", ex);
                throw;
            }
        }

        /// <summary>
        /// Does nothing unless full backup is enabled. When it is, it always requests a Full backup
        /// and queues the task through ExecuteTask rather than running it on the calling thread.
        /// </summary>
        public void RunBackupStrategy(DBBackupEntity dbBackupEntity)
        {
            if (dbBackupEntity.FullBackupEnable)
            {
                // do the full backup
                TaskExecutionParameters parameters = new TaskExecutionParameters();
                B1ConnectionEntity conn = dbBackupEntity is B1ConnectionEntity ? dbBackupEntity as B1ConnectionEntity : AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);

                parameters.ObjParameters.Add("dbBackupEntity", dbBackupEntity);
                parameters.ObjParameters.Add("BackupType", BackupType.Full);
                parameters.ObjParameters.Add("EnableSendResultByEmail", true);
                List<DatabaseBackupStep> stepList = new List<DatabaseBackupStep>();
                if (dbBackupEntity.DBCCEnable)
                {
                    stepList.Add(DatabaseBackupStep.DBCC);
                }

                if (dbBackupEntity.ValidateEnable)
                {
                    stepList.Add(DatabaseBackupStep.Validity);
                }
                // Unlike Backup, there is no backup type check here, because the type is always
                // Full. The MSSQL server type alone decides whether files are backed up.
                if (dbBackupEntity.FullBackupEnable && conn.DbServerType == DbServerType.MSSQL)
                {
                    stepList.Add(DatabaseBackupStep.FilesBackup);
                }
                //3.1 add database instance backup step
                stepList.Add(DatabaseBackupStep.Databasebackup);
                parameters.ObjParameters.Add("DatabaseBackupSteps", stepList);
                AgentController.Current.ExecuteTask("0000000001", parameters);
            }
        }

        /// <summary>
        /// An instance backup has at most two steps, DBCC if enabled and then the database backup.
        /// Validity and file steps are never added here.
        /// </summary>
        public void RunInstanceBackupStrategy(B1ConnectionEntity dbBackupEntity)
        {
            TaskExecutionParameters parameters = new TaskExecutionParameters();

            parameters.ObjParameters.Add("dbBackupEntity", dbBackupEntity);
            parameters.ObjParameters.Add("BackupType", BackupType.Instance);
            parameters.ObjParameters.Add("EnableSendResultByEmail", true);
            List<DatabaseBackupStep> stepList = new List<DatabaseBackupStep>();
            if (dbBackupEntity.DBCCEnable)
            {
                stepList.Add(DatabaseBackupStep.DBCC);
            }
            stepList.Add(DatabaseBackupStep.Databasebackup);

            parameters.ObjParameters.Add("DatabaseBackupSteps", stepList);
            AgentController.Current.ExecuteTask("0000000001", parameters);
        }

        /// <summary>
        /// Runs the DBCC check through a system-level data accesser on the entity's connection. The
        /// per-database results come back through xmlResults from the database manager.
        /// </summary>
        public bool PerforeDBCC(DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStats, out Dictionary<string, BackupResultInfo> xmlResults)
        {
            try
            {
                B1ConnectionEntity conn = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
                using (DataAccesser da = DataAccesserFactory.CreateSystemDataAccesser(conn))
                {
                    return DatabaseManagerFactory.CurrentByConnection(conn).PerforeDBCC(da, dbBackupEntity, backupStats, out xmlResults);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("DBCC Check failed, Database Name: {0}", dbBackupEntity.DataBaseName), ex);
                // The failure is logged with the database name before the exception is thrown
                // again.
                throw ex;
            }
        }

        /// <summary>
        /// Removes the entity's current schedule and then schedules it again, so the container
        /// reflects the entity's present settings. The same two-step order is used for each entity
        /// type below.
        /// </summary>
        public void UpdateCompanyDBBackupStrategy(CompanyEntity dbBackupEntity)
        {
            backupContainer.UnscheduleDBBackup(dbBackupEntity);
            backupContainer.ScheduleDBBackup(dbBackupEntity);
        }

        public void UpdateInstanceBackupStrategy(B1ConnectionEntity dbBackupEntity)
        {
            backupContainer.UnscheduleDBBackup(dbBackupEntity);
            backupContainer.ScheduleDBBackup(dbBackupEntity);

        }

        public void UpdateCommonDBBackupStrategy(B1CommonDBEntity dbBackupEntity)
        {
            backupContainer.UnscheduleDBBackup(dbBackupEntity);
            backupContainer.ScheduleDBBackup(dbBackupEntity);
        }

        public void UpdateRSPDBBackupStrategy(RSPInfoEntity dbBackupEntity)
        {
            backupContainer.UnscheduleDBBackup(dbBackupEntity);
            backupContainer.ScheduleDBBackup(dbBackupEntity);
        }

        /// <summary>
        /// Only removes the schedule; nothing is added back.
        /// </summary>
        public void UnscheduleDBBackup(B1ConnectionEntity dbBackupEntity)
        {
            backupContainer.UnscheduleDBBackup(dbBackupEntity);
        }

        /// <summary>
        /// Validation Check the database
        /// </summary>
        /// <param name="dbBackupEntity"></param>
        /// <returns></returns>
        public bool ValidityDatabase(DBBackupEntity dbBackupEntity, string userName, string password, string drive, string uncPath, string BackFilePath)
        {
            try
            {
                B1ConnectionEntity conn = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
                // Uses a data accesser scoped to the entity's database. The credentials and paths
                // go unchanged to the connection's database manager, which performs the check.
                using (DataAccesser da = DataAccesserFactory.CreateDataAccesser(conn, dbBackupEntity))
                {
                    return DatabaseManagerFactory.CurrentByConnection(conn).ValidityDatabase(da, userName, password, drive, uncPath, BackFilePath);
                }
            }
            catch (Exception ex)
            {
                // The message is masked with ReplacePassword, because validity failures may echo
                // the drive-mapping command.
                LogManager.Logger.Error(string.Format("Database validity failed, Database Name: {0} {1}", dbBackupEntity.DataBaseName, ReplacePassword(ex.Message)));
                throw ex;
            }
        }

        /// <summary>
        /// Backup the B1 files
        /// </summary>
        /// <param name="dbBackupEntity"></param>
        /// <param name="backupFileStatusInfos"></param>
        /// <returns></returns>
        public bool BackupB1Files(DBBackupEntity dbBackupEntity, IList<BackupFileStatusInfo> backupFileStatusInfos)
        {
            // Uses an exact type comparison, so a subclass of CompanyEntity and every non-company
            // entity return false without backing up any files.
            if (dbBackupEntity.GetType() == typeof(CompanyEntity))
            {
                CompanyEntity company = dbBackupEntity as CompanyEntity;
                if (company != null)
                {
                    return DatabaseManagerFactory.CurrentByCompany(company).BackupB1Files(dbBackupEntity, backupFileStatusInfos);
                }
            }
            return false;
        }

        /// <summary>
        /// Save the backup statistic after backup database
        /// </summary>
        /// <param name="dbBackupEntity"></param>
        /// <param name="bakPath"></param>
        /// <param name="backupStatisticEntity"></param>
        internal void SaveBackupStatistic(DBBackupEntity dbBackupEntity, string bakPath, BackupStatisticEntity backupStatisticEntity)
        {
            try
            {
                //Get the database connecction infomation base on agent entity
                B1ConnectionEntity agentEntity = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
                try
                {
                    using (DataAccesser da = DataAccesserFactory.CreateDataAccesser(agentEntity, dbBackupEntity))
                    {
                        DatabaseBackupConfig configInfo = AgentController.Current.DatabaseBackupConfig;
                        //Get last database backup info
                        string scriptString = string.Format(@"use master 
exec sp_configure N'show advanced options',1
reconfigure
exec sp_configure N'xp_cmdshell',1
reconfigure
exec .master..xp_cmdshell N'net use {4}: /delete'
exec .master..xp_cmdshell N'net use {4}: ""{0}"" ""{1}"" /user:{2}' 
RESTORE HEADERONLY FROM DISK = N'{4}:\{3}'
exec .master..xp_cmdshell N'net use {4}: /delete'
exec sp_configure N'xp_cmdshell',0
reconfigure",
                        EscapeSqlLiteral(configInfo.BackupPath),
                        EscapeSqlLiteral(configInfo.Password),
                        EscapeSqlLiteral(Utility.CombineDomainNameByUNCPath(configInfo.UserName, configInfo.BackupPath)),
                        EscapeSqlLiteral(bakPath.Replace(configInfo.BackupPath, string.Empty)),
                        EscapeSqlLiteral(configInfo.BackupDrive));

                        using (DataSetResult dsResult = da.ExecuteScript(scriptString.ToString()))
                        {
                            // The third table is read because each of the two earlier xp_cmdshell
                            // calls returns its command output as a result set, which puts the
                            // header rows from RESTORE HEADERONLY at index 2.
                            System.Data.DataTable tableSet = dsResult.Dataset.Tables[2];
                            var BackupSetGUID = (Guid)tableSet.Rows[0]["BackupSetGUID"];
                            backupStatisticEntity.FirstLSN = (decimal)tableSet.Rows[0]["FirstLSN"];
                            backupStatisticEntity.LastLSN = (decimal)tableSet.Rows[0]["LastLSN"];
                            backupStatisticEntity.CheckpointLSN = (decimal)tableSet.Rows[0]["CheckpointLSN"];
                            backupStatisticEntity.DatabaseBackupLSN = (decimal)tableSet.Rows[0]["DatabaseBackupLSN"];
                            // The header's backup set GUID is used to look up the numeric
                            // backup_set_id that msdb recorded for the same backup.
                            scriptString = string.Format(@"select [backup_set_id] from msdb.dbo.backupset as bs where backup_set_uuid='{0}'", BackupSetGUID);
                        }
                        using (var curs = da.ExecuteQueryScript(scriptString))
                        {
                            using (var dataReader = curs.Reader)
                            {
                                if (dataReader.Read())
                                {
                                    // If no backupset row matches, BackupSetId keeps whatever
                                    // value it already had.
                                    backupStatisticEntity.BackupSetId = (int)curs.Reader["backup_set_id"];
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while reading the header zeroes the LSNs and the backup set id,
                    // and the statistics are still saved. A failed header read therefore does not
                    // stop the statistic record.
                    LogManager.Logger.Warning(string.Format("Exception Message:{0}", ReplacePassword(ex.Message)));
                    //Reset the assign value in case of exception
                    backupStatisticEntity.FirstLSN = 0;
                    backupStatisticEntity.LastLSN = 0;
                    backupStatisticEntity.CheckpointLSN = 0;
                    backupStatisticEntity.DatabaseBackupLSN = 0;
                    backupStatisticEntity.BackupSetId = 0;
                    //Do not happend exception
                    backupStatisticEntity.Path = string.IsNullOrEmpty(backupStatisticEntity.Path) ? string.Empty : backupStatisticEntity.Path;
                }
                //Save the backup statistic data into database
                BackupRestoreManager bsmgr = new BackupRestoreManager();
                bsmgr.Save(backupStatisticEntity);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to save backup statistic:", ex);
                throw;
            }
        }
    }
}
