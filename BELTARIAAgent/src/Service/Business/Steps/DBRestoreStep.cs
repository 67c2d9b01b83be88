

/*
 * Restores a company database from its backup history during update tasks, and defines BackupInfo,
 * which describes one backup set, plus B1Files, a holder of six path properties. Execute requires
 * a database context and skips in special mode when backup and restore steps are ignored.
 * Otherwise it switches the context's accesser to multi-user mode, releases it, clears connections
 * through the common database and opens a system-level accesser registered as the cancellable
 * target. For MSSQL it first gathers full backups, checks that their files exist and, when
 * recovery mode isn't simple, attempts a transaction-log backup. DoRestore then restores, and any
 * failure fires RestoreFailed and is rethrown.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Service.Business.B1;

namespace BELTARIA.Agent.Service.Business.Steps
{
    [StepBelongTo(TaskCategory.RSPUpdate, TaskCategory.B1Update)]
    internal class DBRestoreStep : SQLStep
    {
        public DBRestoreStep(BELTARIA.Agent.Service.Business.Tasks.Task task, StepEntity stepEntity) : base (task, stepEntity)
        {
        }

        #region

        /// <summary>
        /// Builds a common-database accesser from the company's connection and common-DB entities
        /// just to call ClearConnections. Any exception is only logged as a warning, so the restore
        /// goes on.
        /// </summary>
        private void CheckConnection(CompanyEntity company)
        {
            try
            {
                using (DataAccesser commonDbAccesser =DataAccesserFactory.CreateCommonDataAccesser(
                       AgentController.Current.GetB1ConnectionEntityByCompany(company),
                       AgentController.Current.GetB1CommonDBEntityByCompany(company)))
                {
                    commonDbAccesser.ClearConnections();
                }
                
            }
            catch (Exception e) {
                LogManager.Logger.Warning("Release connection failed",e);
            }

        }

        #endregion

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            DatabaseTaskStepExecutionContext dbContext = context as DatabaseTaskStepExecutionContext;
            if (dbContext == null)
            {
                LogManager.Logger.Warning("Invalid step execution context, DbStepExecutionContext required");
                throw new ApplicationException("Invalid step execution context type, DbStepExecutionContext required");
            }

            if (AgentController.Current.InSpecialMode && AgentController.Current.IgnoreBackupRestoreStepsInSpecialMode)
            {
                this.SetResultMessage("Task is executed under SPECIAL mode with \" IgnoreBackupRestoreSteps\" on, ignore database restore step.");
                return GetExecutionResult();
            }

            try
            {
                // The context's own accesser is set to multi-user mode and then released from the
                // context before any restore work starts.
                if (dbContext.DataAccesser != null)
                {
                    DataAccesserFactory.DatabaseHelper(dbContext.DataAccesser.GetDbServerType()).SetMultipleUserMode(dbContext.DataAccesser);
                    dbContext.ReleaseDataAccesser();
                }

                string dbName = dbContext.DbName;
                CheckConnection(dbContext.Company);

                LogManager.Logger.Info("Running restore");
                // The restore runs through a system accesser built from the company's connection
                // entity, not through the context's accesser.
                using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser(
                     AgentController.Current.GetB1ConnectionEntityByCompany(dbContext.Company)))
                {
                    RegisterCancellableTarget(dao);

                    // Stays null unless the server is MSSQL; the HANA branch of DoRestore never
                    // reads it.
                    IList<BackupInfo> backupInfoList = null;
                    if (dao.ConnectionHelper.DbServerType == DbServerType.MSSQL)
                    {
						// This runs before the log backup, so a missing full backup or backup file
						// aborts the step before anything is changed.
						backupInfoList = PrepareBackupInfoList(dbName, dao);

                        // for Sql server, the database is recovery mode should not be simple when restore
                        DatabaseRecoveryMode oldValue = DatabaseManagerFactory.CurrentByCompany(dbContext.Company).GetDatabaseRecoveryMode(dbContext.Company);
                        if (oldValue != DatabaseRecoveryMode.Simple)
                        {
                            // first backup the transaction log
                            
                            try
                            {
                                DatabaseManagerFactory.CurrentByCompany(dbContext.Company).BackupTransactionLogWithNoRecovery(dao, dbContext.Company);
                            }
                            catch (Exception ex)
                            {
                                // The log backup error is logged and swallowed, so the restore
                                // still proceeds.
                                LogManager.Logger.Error(ex);
                            }
                        }
                    }

                    DoRestore(dbName, dao, backupInfoList);
				}
                // The "Restored At" value is the local time when the message is built.
                this.SetResultMessage(string.Format("{0} to restore.\r\nDatabase Name:{1} .\r\nRestored At: {2}",
                    "Successful", dbName,DateTime.Now.ToString()));
            }
            catch (Exception e)
            {
                Task.CallbackHelper.FireSpecialEvent(SpecialEventType.RestoreFailed);
                LogManager.Logger.Error("Database restore execution failed", e);
                this.SetResultMessage(e);
                throw;
            }
            finally
            {
                UnregisterCancellableTarget();
            }

            return this.GetExecutionResult();
        }
		
        private void DoRestore(string databaseName, DataAccesser dao, IList<BackupInfo> backupInfoList)
        {
            // HANA restores in a single call with no backup info and the final flag set to true.
            if (dao.ConnectionHelper.DbServerType == DbServerType.HANA)
            {
                DatabaseManagerFactory.CurrentByType(dao.GetDbServerType()).RestoreDatabase(
                    dao,
                    databaseName,
                    null,
                    true);
                return;
            }

            // The last argument is true only for the final entry; with three backups the calls
            // pass false, false, true, in the order the list was returned.
            for (int i = 0; i < backupInfoList.Count; i++)
            {
                DatabaseManagerFactory.CurrentByType(dao.GetDbServerType()).RestoreDatabase(
                    dao,
                    databaseName,
                    backupInfoList[i],
                    i == backupInfoList.Count - 1
                    );
            }
        }

        private List<BackupInfo> PrepareBackupInfoList(string databaseName, DataAccesser dao)
        {
            List<BackupInfo> backupInfoList = new List<BackupInfo>();
            backupInfoList.AddRange(DatabaseManagerFactory.CurrentByType(dao.GetDbServerType()).GetFullBackupInfoList(dao, databaseName));

            // An empty list throws StepException, which Execute turns into RestoreFailed.
            if (backupInfoList.Count < 1)
                throw new StepException("No previous full backup");

            // it will sucessful to query even though the backup files do not exist
            // check backup file exists
            DatabaseServerFileSystemHelper fileHelper = DatabaseServerFileSystemHelperFactory.DatabaseServerFileSystemHelper(dao.GetDbServerType());
            foreach (var backupInfo in backupInfoList)
            {
                if (!fileHelper.FileExists(backupInfo.BackupFilePath, dao))
                    throw new StepException("Missing backup file: " + backupInfo.BackupFilePath);
            }
            return backupInfoList;
        }
    }

    /// <summary>
    /// Instances order by BackupSetID alone; the other fields play no part in comparison.
    /// </summary>
    internal class BackupInfo : IComparable
    {
        public string BackupFilePath;
        public string BackupType;
        public int Position = 0;

        public int BackupSetID = 0;
        public decimal FirstLSN = 0;
        public decimal LastLSN = 0;
        public decimal CheckPointLSN = 0;
        public decimal DatabaseBackupLSN = 0;
        #region IComparable Members

        public int CompareTo(object obj)
        {
            BackupInfo info = obj as BackupInfo;
            // A null or non-BackupInfo argument leaves info null, and reading its BackupSetID then
            // throws NullReferenceException.
            return this.BackupSetID.CompareTo(info.BackupSetID);
        }

        #endregion
    }
    internal class B1Files
    {

        

        public string WordPath
        {
            get;
            set;
        }

        public string ExcelPath
        {
            get;
            set;
        }

        public string BitmapPath
        {
            get;
            set;
        } 

        public string AttachPath
        {
            get;
            set;
        }

        public string ExtPath
        {
            get;
            set;
        }

        public string XMLPath
        {
            get;
            set;
        }

        public B1Files()
        {

        }
    }
}
