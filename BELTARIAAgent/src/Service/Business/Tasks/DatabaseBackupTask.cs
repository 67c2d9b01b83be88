/*
 * Runs a scheduled database backup for one database entity and turns its steps into an XML task
 * result that is saved and sent out. SubExecute reads the entity, the step list and the backup
 * type from the execution parameters, checks the connection (and, for HANA, backup availability),
 * maps the configured network folder for MSSQL, then runs the steps in ascending order. Each step
 * method updates the shared BackupStatisticEntity and returns an XML Step fragment built by
 * GetStepResult, and DBCC entries are also gathered in LogEntities. Summary and content fragments
 * are then prepended, GetTaskExecuteResult wraps everything in a Task document, and SaveResult
 * stores it, saves statistics and audit history, and distributes it.
 */
namespace BELTARIA.Agent.Service.Business.Tasks
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Security;
    using System.Text;
    using System.Text.RegularExpressions;

    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.Logging;
    using BELTARIA.Agent.Common.Utilities;
    using BELTARIA.Agent.Service.Business.Channel;
    using BELTARIA.Agent.Service.Business.Data;
    using BELTARIA.Agent.Service.Business.Steps;
    using BELTARIA.Agent.Service.Business.TaskManagement;
    using BELTARIA.Agent.Services;
    using SeldeRex.Entities;
    using BELTARIA.Agent.Service.Globalization;
    using BELTARIA.Agent.Service.Infrastructure;

    /// <summary>
    /// Backup task whose per-run state lives in instance members that SubExecute sets at the start
    /// of each run, so the report and save helpers below only make sense after SubExecute has
    /// filled them.
    /// </summary>
    public class DatabaseBackupTask : Task
    {
        /// <summary>
        /// Entity being backed up in the current run; set in SubExecute and read by the summary and
        /// content builders and by SaveResult for the database name.
        /// </summary>
        private DBBackupEntity DBBackupEntity { get; set; }

        /// <summary>
        /// Backup type taken from the "BackupType" parameter; shown in the task summary and passed
        /// to the database backup step.
        /// </summary>
        private BackupType BackupType { get; set; }

        /// <summary>
        /// Group attribute written on every Step element this class builds.
        /// </summary>
        private string GroupName { get; set; }

        /// <summary>
        /// Execution parameters of the current run, stored at the start of SubExecute.
        /// </summary>
        private TaskExecutionParameters parameter { get; set; }

        /// <summary>
        /// The lock object.
        /// </summary>
        private static readonly object lockFlag = new object();
         
        /// <summary>
        /// Written into the Task header's SystemNumber attribute; only GetSpecialInfo fills it, for
        /// company and connection entities, so for other entities it keeps its earlier value,
        /// starting empty.
        /// </summary>
        private string systemNum = string.Empty;
        #region Constructors

        /// <summary>
        ///  Constructor.
        /// </summary>
        public DatabaseBackupTask(TaskEntity entity)
            : base(entity)
        {
            GroupName = "Schedule Backup Database";
        }
        #endregion
        /// <summary>
        /// Statistics record for the current run: created in SubExecute, given a status by each
        /// step method, then saved in SaveResult together with the result ID.
        /// </summary>
        private BackupStatisticEntity BackupStatisticEntity
        {
            get;
            set;
        }
        /// <summary>
        /// DBCC result entries gathered by ExecuteDBCCStep; replaced with a new list each run and
        /// turned into audit log and last-check-date records in SaveResult.
        /// </summary>
        private List<BackupResultInfo> LogEntities
        {
            get;
            set;
        }

        /// <summary>
        /// Runs the whole backup inside the static lock, so two instances of this task in one
        /// process never run it at the same time. Returns without saving any result when the
        /// parameters hold no usable entity, no connection is found, or a non-RSP HANA database
        /// fails the availability check.
        /// </summary>
        public override void SubExecute(TaskExecutionParameters taskExecutionParameters)
        {
            lock (lockFlag)
            {
                parameter = taskExecutionParameters;
                // Backup location and credentials come from the agent-wide configuration, not from
                // the task, and are read once per run.
                string backupNetworkPath = AgentController.Current.DatabaseBackupConfig.BackupPath;
                string usernameForMapNetwork = AgentController.Current.DatabaseBackupConfig.UserName;
                string passwordForMapNetwork = AgentController.Current.DatabaseBackupConfig.Password;
                string driveForMapNetwork = AgentController.Current.DatabaseBackupConfig.BackupDrive;
                // A new list per run, so DBCC entries from an earlier run are not saved again.
                LogEntities = new List<BackupResultInfo>();
                LogManager.Logger.Info("Start run DatabaseBackupTask...");
                // dtBegin and, later, dtEnd feed the BeginTime, EndTime and GenerateTime elements
                // of the special info.
                this.dtBegin = DateTime.Now;
                string allStepResults = string.Empty;
                // Cumulative flag: each step result is combined with &=, so one failing step marks
                // the task Failed while later steps still run.
                bool isSuccess = true;

                //1. Get the DATABACKUP entity
                DBBackupEntity dbBackupEntity = taskExecutionParameters.ObjParameters["dbBackupEntity"] as DBBackupEntity;
                // The parameter is read with as, so a null value or one of another type ends the
                // run without any result.
                if (dbBackupEntity != null)
                {
                    // Without a matching connection the run ends here, before any folder is
                    // mapped.
                    B1ConnectionEntity connEntity = AgentController.Current.FindB1ConnectionEntity(dbBackupEntity);
                    if (connEntity == null)
                        return;
                    // A HANA database other than the one named RSP is skipped entirely when the
                    // availability check returns an empty string.
                    if (connEntity.DbServerType == DbServerType.HANA && dbBackupEntity.DataBaseName != "RSP")
                    {
                        if (AgentController.Current.GetManager<SLDManager>().IsHanaBackupAvailable(connEntity.GetFullAddress(true)) == string.Empty)
                        {
                            return;
                        }
                    }

                    // Only MSSQL maps the network backup folder; it is unmapped after the steps
                    // under the same condition.
                    if (connEntity.DbServerType == DbServerType.MSSQL)
                    {
                        AgentController.Current.MapNetworkFolder(backupNetworkPath, usernameForMapNetwork, passwordForMapNetwork);
                    }

                    // DbName falls back to the server address when the entity has no database
                    // name.
                    this.BackupStatisticEntity = new BackupStatisticEntity()
                    {
                        DbName = dbBackupEntity.DataBaseName == null ? connEntity.GetFullAddress(true) : dbBackupEntity.DataBaseName,
                        Server = connEntity.GetFullAddress(true),
                        ActionType = ActionType.Schedule,
                        FileStatus = FileStatus.Online,
                        Time = DateTime.Now,
                        Version = dbBackupEntity.CurrentVersion
                    };
                    this.DBBackupEntity = dbBackupEntity;
                    this.CreateSessionID(DateTime.Now);
                    object objSteps = taskExecutionParameters.ObjParameters["DatabaseBackupSteps"];
                    bool isExecuteBackupFilesStep = false;
                    List<BackupFileStatusInfo> backupFileStatusInfos = new List<BackupFileStatusInfo>();
                    // If the steps entry is null or not a List of DatabaseBackupStep, no step runs
                    // and no result is saved, but the MSSQL folder is still unmapped.
                    if (objSteps != null && objSteps is List<DatabaseBackupStep>)
                    {
                        List<DatabaseBackupStep> steps = objSteps as List<DatabaseBackupStep>;
                        // Exchange sort by the enum's underlying values, ascending, done in place
                        // on the caller's list. Example with values 3,1,2: at i=0, 3 and 1 swap
                        // giving 1,3,2; at i=1, 3 and 2 swap giving 1,2,3. Duplicate steps stay in
                        // the list and each one runs.
                        for (int i = 0; i < steps.Count - 1; i++) //sorting the Backup Step.
                        {
                            for (int j = i + 1; j < steps.Count; j++)
                            {
                                if (steps[i] > steps[j])
                                {
                                    DatabaseBackupStep temp = steps[i];
                                    steps[i] = steps[j];
                                    steps[j] = temp;
                                }
                            }
                        }

                        // The backup type is required once steps exist: a null entry throws
                        // StepParameterException before any step runs.
                        object oBackupType = taskExecutionParameters.ObjParameters["BackupType"];
                        if (oBackupType != null)
                        {
                            this.BackupType = (BackupType)oBackupType;
                            BackupStatisticEntity.BackupType = this.BackupType;
                        }
                        else
                        {
                            throw new StepParameterException(string.Format("Invalid Backup Type"));
                        }

                        foreach (var step in steps)
                        {
                            string stepResult = string.Empty;
                            switch (step)
                            {
                                case DatabaseBackupStep.DBCC:

                                    isSuccess &= ExecuteDBCCStep(dbBackupEntity, BackupStatisticEntity, out stepResult);
                                    break;
                                case DatabaseBackupStep.Validity:
                                    // Path is read at the moment this step runs, so it holds
                                    // whatever earlier steps in the sorted order stored on the
                                    // statistics entity.
                                    isSuccess &= ExecuteValidityDatabaseFileCheckStep(dbBackupEntity, Utility.CombineDomainNameByUNCPath(usernameForMapNetwork, BackupStatisticEntity.Path),
                                        passwordForMapNetwork, driveForMapNetwork, backupNetworkPath, BackupStatisticEntity.Path, out stepResult);
                                    break;
                                case DatabaseBackupStep.Databasebackup:

                                    isSuccess &= ExecuteBackupDatabaseStep(dbBackupEntity, this.BackupType, BackupStatisticEntity, out stepResult);
                                    break;
                                case DatabaseBackupStep.FilesBackup:
                                    // Remembered so the folder contents table is added to the
                                    // report later.
                                    isExecuteBackupFilesStep = true;
                                    isSuccess &= ExecuteBackupFilesStep(dbBackupEntity, backupFileStatusInfos, out stepResult);
                                    break;
                            }
                            allStepResults = allStepResults + stepResult;
                            // On HANA the loop stops after DBCC when isSuccess is false; since the
                            // flag is cumulative, a failure in an earlier step also stops it here.
                            if ((step == DatabaseBackupStep.DBCC) && (!isSuccess) && (connEntity.DbServerType == DbServerType.HANA))
                            {
                                break;
                            }
                        }
                        // contain backup folder information result
                        if (isExecuteBackupFilesStep && connEntity.DbServerType == DbServerType.MSSQL)
                        {
                            // Report order is task summary, folder contents, database backup
                            // contents, then the step fragments; folder contents appear only when
                            // the files step ran on MSSQL.
                            allStepResults = GetTaskSummary() + GetFolderBackupContentInfo(backupFileStatusInfos) + GetDBBackupContentInfo() + allStepResults;
                        }
                        else
                        {
                            allStepResults = GetTaskSummary() + GetDBBackupContentInfo() + allStepResults;
                        }
                        // dtEnd has to be set before GetTaskExecuteResult, which writes it into
                        // EndTime and GenerateTime.
                        this.dtEnd = DateTime.Now;
                        string result = GetTaskExecuteResult(dbBackupEntity, isSuccess ? ExecutionStatus.Succeeded : ExecutionStatus.Failed, allStepResults);
                        this.SaveResult(dbBackupEntity, result, isSuccess ? ExecutionStatus.Succeeded : ExecutionStatus.Failed, taskExecutionParameters);
                    }
                    //remove backup path connect
                    if (connEntity.DbServerType == DbServerType.MSSQL)
                    {
                        // The path is read again from the agent configuration.
                        AgentController.Current.UnMapNetworkFolder(AgentController.Current.DatabaseBackupConfig.BackupPath);
                    }
                }

            }
        }
        /// <summary>
        /// Execute the  DBCC step.
        /// </summary>
        private bool ExecuteDBCCStep(DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStats, out string result)
        {
            // Starts false, so an exception before the controller call returns leaves the step
            // failed.
            bool isStepSuccess = false;
            DateTime beginTime = DateTime.Now;
            result = "";
            try
            {
                LogManager.Logger.Info(string.Format("Run DBCC step..."));
                Dictionary<string, BackupResultInfo> entities;
                // The controller fills one BackupResultInfo per checked item, keyed by the name
                // used in the step title; the returned flag, not the per-item flags, decides the
                // step's success.
                isStepSuccess = AgentController.Current.PerforeDBCC(dbBackupEntity, backupStats, out entities);
                LogManager.Logger.Info((string.Format("Finished DBCC step with status {0}", isStepSuccess ? ActionResultStatus.Success.ToString() : ActionResultStatus.Fail.ToString())));
                // All item fragments share one begin and end time, taken around the whole DBCC
                // call.
                DateTime endTime = DateTime.Now;
                foreach (var entityKey in entities.Keys)
                {
                    string stepName = string.Format("{0} - {1}", ServiceResources.DBCC, entityKey);
                    string message;
                    ExecutionStatus executeStatus;
                    // A failed item gets the failed-result text appended to its name in brackets,
                    // and its ResultXml is embedded directly as the Result element because
                    // isXmlMessage is true for failures.
                    if (entities[entityKey].IsSuccess)
                    {
                        message = ServiceResources.Result_Success;
                        executeStatus = ExecutionStatus.Succeeded;
                    }
                    else
                    {
                        stepName += string.Format(" [{0}]", ServiceResources.Result_Failed);
                        message = entities[entityKey].ResultXml;
                        executeStatus = ExecutionStatus.Failed;
                    }

                    result += GetStepResult(executeStatus, stepName, message, beginTime, endTime, StepType.Other, executeStatus != ExecutionStatus.Succeeded ? true : false);
                    // Every item, successful or not, is kept for the audit logging in SaveResult.
                    LogEntities.Add(entities[entityKey]);
                }

            }
            catch (Exception e)
            {
                var message = e.Message;
                LogManager.Logger.Error("Failed to execute DBCC step.", e);
                isStepSuccess = false;
                ExecutionStatus executeStatus = ExecutionStatus.Failed;
                BackupStatisticEntity.DBCCStatus = ActionResultStatus.Fail;
                // Assigns rather than appends, so fragments already built for earlier items are
                // dropped and only this DBCC Check step is reported.
                result = GetStepResult(executeStatus, "DBCC Check", message, beginTime, DateTime.Now, StepType.Other);
            }
            // DBCCStatus always ends equal to the returned flag.
            BackupStatisticEntity.DBCCStatus = isStepSuccess ? ActionResultStatus.Success : ActionResultStatus.Fail;
            return isStepSuccess;
        }
        private bool ExecuteBackupDatabaseStep(DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity backupStatisticEntity, out string result)
        {
            bool isStepSuccess = true;
            DateTime beginTime = DateTime.Now;
            string message;
            ExecutionStatus executeStatus;
            try
            {
                LogManager.Logger.Info(string.Format("Run backup database step..."));
                // The statistics entity is passed in, so the controller works on the same object
                // that the later steps and the report read.
                AgentController.Current.BackupDatabase(dbBackupEntity, backupType, backupStatisticEntity);
                executeStatus = ExecutionStatus.Succeeded;
                message = "Success";
                BackupStatisticEntity.DBBackupStatus = ActionResultStatus.Success;
                LogManager.Logger.Info(string.Format("Run backup database step succeed."));
            }
            catch (Exception e)
            {
                executeStatus = ExecutionStatus.Failed;
                // Exception text goes through ReplacePassword before it is logged or put into the
                // report.
                message = BackupRestoreManager.ReplacePassword(e.Message);
                LogManager.Logger.Error(string.Format("Failed to execute backup database step, exception message:{0}.", message));
                BackupStatisticEntity.DBBackupStatus = ActionResultStatus.Fail;
                isStepSuccess = false;
            }
            DateTime endTime = DateTime.Now;
            result = GetStepResult(executeStatus, "Backup Database", message, beginTime, endTime, StepType.Other);
            return isStepSuccess;
        }
        private bool ExecuteValidityDatabaseFileCheckStep(DBBackupEntity dbBackupEntity, string userName, string password, string drive, string uncPath, string backFilePath, out string result)
        {
            bool isStepSuccess = true;
            DateTime beginTime = DateTime.Now;
            string message;
            ExecutionStatus executeStatus;
            try
            {
                LogManager.Logger.Info(string.Format("Run validity database file step..."));
                // The file path is made relative by removing every occurrence of the UNC root: a
                // Path of uncPath followed by "\db1\a.bak" becomes "\db1\a.bak". A null Path
                // throws here and the step fails through the catch block.
                AgentController.Current.ValidityDatabase(dbBackupEntity, userName, password, drive, uncPath, backFilePath.Replace(uncPath, string.Empty));
                executeStatus = ExecutionStatus.Succeeded;
                message = "Success";
                BackupStatisticEntity.ValidityStatus = ActionResultStatus.Success;
                LogManager.Logger.Info(string.Format("Run validity database file step succeed."));
            }
            catch (Exception e)
            {
                executeStatus = ExecutionStatus.Failed;
                // As in the database step, the exception text goes through ReplacePassword before
                // logging and reporting.
                message = BackupRestoreManager.ReplacePassword(e.Message);
                LogManager.Logger.Error(string.Format("Failed to execute validity database file step:{0}.", message));
                isStepSuccess = false;
                BackupStatisticEntity.ValidityStatus = ActionResultStatus.Fail;
            }
            DateTime endTime = DateTime.Now;
            result = GetStepResult(executeStatus, "Validity backup file", message, beginTime, endTime, StepType.Other);
            return isStepSuccess;
        }

        private bool ExecuteBackupFilesStep(DBBackupEntity dbBackupEntity, IList<BackupFileStatusInfo> backupFileStatusInfos, out string result)
        {
            bool isStepSuccess = true;
            DateTime beginTime = DateTime.Now;
            string message;
            ExecutionStatus executeStatus;
            try
            {
                LogManager.Logger.Info(string.Format("Run backup files step..."));
                // The controller fills backupFileStatusInfos, the list owned by SubExecute, which
                // later also feeds the folder contents table.
                AgentController.Current.BackupB1Files(dbBackupEntity, backupFileStatusInfos);
                bool hasFailed = false;
                string failedMessages = string.Empty;
                // Messages of all failed entries are joined, one per line.
                foreach (var backupFileStatusInfo in backupFileStatusInfos)
                {
                    if (backupFileStatusInfo.Status == BackupFileStatus.Fail)
                    {
                        hasFailed = true;
                        failedMessages += backupFileStatusInfo.Message + Environment.NewLine;
                    }
                }
                // Per-entry failures mark the step and FileBackupStatus as failed in the report
                // but leave the return value true; only an exception makes this method return
                // false and so change the task's overall status.
                if (hasFailed)
                {
                    executeStatus = ExecutionStatus.Failed;
                    message = failedMessages;
                    BackupStatisticEntity.FileBackupStatus = ActionResultStatus.Fail;
                }
                else
                {
                    executeStatus = ExecutionStatus.Succeeded;
                    message = "Success";
                    BackupStatisticEntity.FileBackupStatus = ActionResultStatus.Success;
                }
                LogManager.Logger.Info(string.Format("Run backup files step succeed."));
            }
            catch (Exception e)
            {
                executeStatus = ExecutionStatus.Failed;
                message = e.Message;
                LogManager.Logger.Error("Failed to execute backup files step.", e);
                isStepSuccess = false;
                BackupStatisticEntity.FileBackupStatus = ActionResultStatus.Fail;
            }
            DateTime endTime = DateTime.Now;
            result = GetStepResult(executeStatus, "Backup Folders", message, beginTime, endTime, StepType.Sql);
            return isStepSuccess;
        }
        /// <summary>
        /// Wraps a step outcome in a Step element. With isXmlMessage the message is already a
        /// Result element and is embedded directly; otherwise a Result with Rating Acceptable and
        /// AffectedRows 0 is built around it. Name and group are escaped, and Url is always empty.
        /// </summary>
        private string GetStepResult(ExecutionStatus executeStatus, string stepName, string message, DateTime beginTime, DateTime endTime, StepType stepType, bool isXmlMessage = false)
        {
            string messageTemplate;
            if (isXmlMessage)
            {
                messageTemplate = message;
            }
            else
            {
                messageTemplate = string.Format(@"
<Result Status=""{0}"" Rating=""{1}"" Type=""Message"">
    <Message>{2}</Message>
    <AffectedRows>{3}</AffectedRows>
</Result>", executeStatus.ToString(), RatingValue.Acceptable, message, "0");
            }
            string result = string.Format(@"
<Step Name=""{0}"" Group=""{1}"" Type=""{2}"" Url=""{3}"" BeginTime=""{4}"" EndTime=""{5}"">    
	{6}
</Step>", SecurityElement.Escape(stepName), SecurityElement.Escape(GroupName), stepType.ToString(), SecurityElement.Escape(string.Empty), DateUtility.ToLocalInternalString(beginTime), DateUtility.ToLocalInternalString(endTime), messageTemplate);
            return result;
        }

        /// <summary>
        /// Builds a one-row data table of database name, server, version and backup type; the
        /// connection is looked up again from DBBackupEntity, so SubExecute's fields must already
        /// be set.
        /// </summary>
        private string GetTaskSummary()
        {
            B1ConnectionEntity connEntity = AgentController.Current.FindB1ConnectionEntity(this.DBBackupEntity);
            StringBuilder Columns = new StringBuilder();
            //Column1
            Columns.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Database Name", "String", SecurityElement.Escape(this.DBBackupEntity.DataBaseName)));

            //Column2
            Columns.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Server", "String", SecurityElement.Escape(connEntity.GetFullAddress(true))));

            //Column3
            Columns.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Version", "String", SecurityElement.Escape(this.DBBackupEntity.CurrentVersion)));

            //Column4
            Columns.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Backup Type", "String", SecurityElement.Escape(this.BackupType.ToString())));

            // Row
            string Row = string.Format(@"
<Row Id=""{0}"">    
	{1}
</Row>", 1, Columns);

            // Begin and end time are both the current time, as the summary is not a timed step,
            // and its status is fixed at Success.
            string summary = string.Format(@"
<Step Name=""{0}"" Group=""{1}"" Type=""{2}"" Url=""{3}"" BeginTime=""{4}"" EndTime=""{5}"">    
	{6}
</Step>", SecurityElement.Escape("Task Summary"), SecurityElement.Escape(this.GroupName), StepType.Sql, SecurityElement.Escape(string.Empty), DateUtility.ToLocalInternalString(DateTime.Now), DateUtility.ToLocalInternalString(DateTime.Now),
string.Format(@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>", "Success", Row));
            return summary;
        }

        /// <summary>
        /// Builds one row per folder entry, and every row gets Id 1. With an empty list the Result
        /// element has no rows.
        /// </summary>
        private string GetFolderBackupContentInfo(IEnumerable<BackupFileStatusInfo> backupFileStatusInfos)
        {
            string aResult = string.Empty;
            string aRow;
            StringBuilder Colums;
            foreach (var backupFileStatusInfo in backupFileStatusInfos)
            {
                Colums = new StringBuilder();
                //Column1
                Colums.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Directory Name", "String", SecurityElement.Escape(backupFileStatusInfo.Name)));
                //Column2
                Colums.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Original Path", "String", SecurityElement.Escape(backupFileStatusInfo.OriginalPath)));
                //Column3
                Colums.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Backup Path", "String", SecurityElement.Escape(backupFileStatusInfo.BackupPath)));
                //Column4
                Colums.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Result", "String", SecurityElement.Escape(backupFileStatusInfo.Status.ToString())));

                // Row
                aRow = string.Format(@"
<Row Id=""{0}"">    
	{1}
</Row>", 1, Colums);
                aResult += aRow;
            }
            //FolderContent;
            string result = string.Format(@"
<Step Name=""{0}"" Group=""{1}"" Type=""{2}"" Url=""{3}"" BeginTime=""{4}"" EndTime=""{5}"">    
	{6}
</Step>", "Folder Backup Contents", SecurityElement.Escape(this.GroupName), StepType.Sql, string.Empty, DateUtility.ToLocalInternalString(DateTime.Now), DateUtility.ToLocalInternalString(DateTime.Now),
string.Format(@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>", "Success", aResult));
            return result;
        }

        /// <summary>
        /// Reports the database backup path, or N/A when Path is null or empty, and DBBackupStatus,
        /// which this class only sets when the database step ran.
        /// </summary>
        private string GetDBBackupContentInfo()
        {
            StringBuilder Colums = new StringBuilder();
            //Column1
            Colums.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Database Name", "String", SecurityElement.Escape(this.DBBackupEntity.DataBaseName)));

            //Column2
            Colums.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Backup Path", "String", SecurityElement.Escape(string.IsNullOrEmpty(BackupStatisticEntity.Path) ? "N/A" : BackupStatisticEntity.Path)));


            Colums.Append(string.Format(@"
<Column Name=""{0}"" Type=""{1}"">{2}</Column>", "Backup Result", "String", SecurityElement.Escape(this.BackupStatisticEntity.DBBackupStatus.ToString())));

            // Row
            string Row = string.Format(@"
<Row Id=""{0}"">    
	{1}
</Row>", 1, Colums);

            string result = string.Format(@"
<Step Name=""{0}"" Group=""{1}"" Type=""{2}"" Url=""{3}"" BeginTime=""{4}"" EndTime=""{5}"">    
	{6}
</Step>", "Database Backup Content", SecurityElement.Escape(this.GroupName), StepType.Sql, string.Empty, DateUtility.ToLocalInternalString(DateTime.Now), DateUtility.ToLocalInternalString(DateTime.Now),
string.Format(@"
<Result Status=""{0}"" Type=""Data"">    
	{1}
</Result>", "Success", Row));

            return result;
        }

        /// <summary>
        /// Uses a type pattern, so subclasses of CompanyEntity also yield their ID; every other
        /// entity yields null.
        /// </summary>
        private int? GetCompanyID(DBBackupEntity dbBackupEntity)
        {
            if (dbBackupEntity is CompanyEntity company)
            {
                return company.ID;
            }

            return null;
        }

    /// <summary>
    /// Builds the SpecialInfo body. The branches compare the exact runtime type, so a subclass of
    /// these types matches none of them and all values stay empty. As a side effect it sets the
    /// systemNum field that the Task header reads.
    /// </summary>
    private string GetSpecialInfo(DBBackupEntity dbBackupEntity)
        {
            string customerName = string.Empty;
            string b1Version = string.Empty;
            string dbVersion = string.Empty;
            string installationNumber = string.Empty;
            string hardwareKey = string.Empty;
            string systemType = string.Empty;
            string dbName = string.Empty;

            if (dbBackupEntity.GetType() == typeof(CompanyEntity))
            {
                var entity = dbBackupEntity as CompanyEntity;
                if (entity != null)
                {
                    var customerInfo = DatabaseManagerFactory.CurrentByCompany(entity).GetCustomerInfo(entity);
                    customerName = customerInfo.Name;
                    var conn = AgentController.Current.GetB1ConnectionEntityByCompany(entity);
                    b1Version = DatabaseManagerFactory.CurrentByConnection(conn).GetB1CompanyVersion(entity);
                    dbVersion = DatabaseManagerFactory.CurrentByConnection(conn).GetServerVersion(conn);
                    systemType = entity.SystemType.ToString();
                    dbName = dbBackupEntity.DataBaseName;
                    // Company-specific IDs are used when the company asks for them; otherwise the
                    // agent-level values apply.
                    if (entity.UseSpecificSystemID)
                    {
                        installationNumber = entity.InstallationNumber;
                        hardwareKey = entity.HardwareKey;
                        systemNum = entity.SystemNumber;
                    }
                    else
                    {
                        hardwareKey = AgentController.Current.GetAgentLevelHardwareKey(true);
                        installationNumber = AgentController.Current.GetAgentLevelInstallationNumber(true);
                        systemNum = AgentController.Current.GetAgentLevelSystemNumber(true);
                    }
                }
            }
            else if (dbBackupEntity.GetType() == typeof(B1CommonDBEntity))
            {
                var entity = dbBackupEntity as B1CommonDBEntity;
                if (entity != null)
                {
                    // Only the version is known for this entity type, so the name, key and system
                    // fields stay empty.
                    dbVersion = entity.CurrentVersion;
                }
            }
            else if (dbBackupEntity.GetType() == typeof(B1ConnectionEntity))
            {
                var entity = dbBackupEntity as B1ConnectionEntity;
                dbVersion = DatabaseManagerFactory.CurrentByConnection(entity).GetServerVersion(entity);
                hardwareKey = AgentController.Current.GetAgentLevelHardwareKey(true);
                installationNumber = AgentController.Current.GetAgentLevelInstallationNumber(true);
                systemNum = AgentController.Current.GetAgentLevelSystemNumber(true);
            }

            // Recurence holds the FullBackup flag, LastReportUpload a fixed text, and GenerateTime
            // repeats dtEnd.
            string specificInfo1 = string.Format(@"<BeginTime>{0}</BeginTime>
<EndTime>{1}</EndTime>
<ScheduleInfo>{2}</ScheduleInfo>
<Recurence>{3}</Recurence>
<LastReportUpload>{4}</LastReportUpload>
<GenerateTime>{5}</GenerateTime>",
new object[] { DateUtility.ToLocalInternalString(this.dtBegin), DateUtility.ToLocalInternalString(this.dtEnd), DateUtility.ToLocalInternalString(taskEntity.Schedule.StartTime), dbBackupEntity.FullBackup.ToString(), "Start: None", DateUtility.ToLocalInternalString(this.dtEnd) });
            // Values that the matching branch did not set stay empty, for example CustomerName and
            // B1Version for a connection entity.
            string specificInfo2 = string.Format(@"<CustomerName>{0}</CustomerName>
<DBName>{1}</DBName>
<B1Version>{2}</B1Version>
<DBVersion>{3}</DBVersion>
<InstallationNumber>{4}</InstallationNumber>
<HardwareKey>{5}</HardwareKey>
<SystemType>{6}</SystemType>
", SecurityElement.Escape(customerName), SecurityElement.Escape(dbName), b1Version, dbVersion, installationNumber, hardwareKey, systemType);

            return string.Format(@"{0}\n{1}", specificInfo1, specificInfo2);
        }

        /// <summary>
        /// GetSpecialInfo is called first because it sets systemNum, which the SystemNumber
        /// attribute then reads.
        /// </summary>
        private string GetTaskExecuteResult(DBBackupEntity dbBackupEntity, ExecutionStatus executeStatus, string stepsResult)
        {
            string specialInfo = GetSpecialInfo(dbBackupEntity);

            // The task GUID fills both GUID and ReferredTaskID, and placeholder 16 receives an
            // empty string, so nothing follows the Result attribute.
            string result = string.Format(@"<?xml version=""1.0"" encoding=""UTF-8""?>
<Task GUID=""{0}"" ReferredTaskID=""{1}"" Name=""{2}"" Category=""{3}"" TechnicalType=""{4}"" 
PublishDate=""{5}"" Priority=""{6}"" Status=""{7}"" Version=""{8}"" 
SystemNumber=""{9}"" RSPVersion=""{10}"" RSPBuildVersion=""{11}"" Result=""{12}""{16}>
   <SpecialInfo>
{13}
   </SpecialInfo>
   <Description>{14}</Description>	
   <Steps>
       {15}
   </Steps>
</Task>", taskEntity.Guid, taskEntity.Guid, SecurityElement.Escape(taskEntity.Name), taskEntity.Category, taskEntity.TechType, DateUtility.ToUniversalString(taskEntity.PublishDate),
            taskEntity.Priority, taskEntity.Status, taskEntity.Version, systemNum, Utility.Version4ResultHeader, Utility.FormatBuildNumber(), executeStatus.ToString(), specialInfo, SecurityElement.Escape(taskEntity.Description), stepsResult, string.Empty);
            return result;
        }

        /// <summary>
        /// Order matters: the result entity is saved before its ID is copied into the statistics,
        /// then statistics and DBCC history are stored, and distribution comes last.
        /// </summary>
        private void SaveResult(DBBackupEntity dbBackupEntity, string xml, ExecutionStatus executeStatus, TaskExecutionParameters taskExecutionParameters)
        {
            // The name comes from the DBBackupEntity property set in SubExecute, with an empty
            // string for a null entity or name.
            string dbName = DBBackupEntity != null && DBBackupEntity.DataBaseName != null ? DBBackupEntity.DataBaseName : string.Empty;
            // 1. Generate the result entity.  
            ResultEntity result = GenerateResultEntity(dbName, executeStatus, xml, GetCompanyID(dbBackupEntity));
            result.Status = ResultStatus.Approved;

            // 2. Save the result to database.
            this.SaveResultEntity(result);
            // Read after SaveResultEntity, so the statistics get the ID the result carries once it
            // is saved.
            BackupStatisticEntity.ResultID = result.ID;
            AgentController.Current.SaveBackupStatistic(dbBackupEntity, BackupStatisticEntity.Path, BackupStatisticEntity);
            // One audit record per DBCC entry gathered this run; nothing happens when no DBCC step
            // ran.
            LogEntities.ForEach(o => SaveConsistencyCheckHistory(o, result));

            // 3. Distribute the result
            Distribute(result, taskExecutionParameters);
        }
        /// <summary>
        /// The audit log is saved for every entry; the last successful check date is updated only
        /// for a known company and a successful entry, using the log's end time, or the current
        /// time when there is no log entity.
        /// </summary>
        private void SaveConsistencyCheckHistory(BackupResultInfo resultInfo, ResultEntity resultEntity)
        {
            AuditLogService.Instance.SaveAuditLog(resultInfo.LogEntity, resultEntity, false);
            if (resultInfo.Company == null)
            {
                LogManager.Logger.Warning("Cannot save last successfull DBCC date - Company is unknown.");
            }
            else if (resultInfo.IsSuccess)
            {
                // Update DBCC date on success
                AgentController.Current.SaveLastCcOkDate(resultInfo.Company.ID, resultInfo.LogEntity != null ? resultInfo.LogEntity.EndTime : DateTime.Now);
            }
        }


        /// <summary>
        /// Distribute the result.
        /// </summary>
        private void Distribute(ResultEntity result, TaskExecutionParameters taskExecutionParameters)
        {
            LogManager.Logger.Debug(string.Format("[{0}] Distributing the result...", this.NameForLogger));
            // Nothing is sent for a null result or while the agent is in special mode.
            if (result == null || AgentController.Current.InSpecialMode)
                return;
            IDictionary<ChannelType, DistributionStatus> distributionStatuses = null;
            try
            {
                // A new channel service is created for each call, and the portal channel is always
                // registered.
                ChannelService channelSvc = new ChannelService();
                // Portal
                channelSvc.Register(ChannelType.SAP);

                // SMTP
                bool? enableSendResultByEmail = taskExecutionParameters.ObjParameters["EnableSendResultByEmail"] as bool?;
                // The option is read with as bool?, so a null value or one of another type leaves
                // email off.
                if (enableSendResultByEmail != null && enableSendResultByEmail.Value)
                {
                    channelSvc.Register(ChannelType.Email);
                }
                distributionStatuses = channelSvc.Distribute(result, false);

                channelSvc.DeregisterAll();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed distribution does not fail the
                // task.
                LogManager.Logger.Error(string.Format("[{0}] Failed to distribute the result.", this.Name), ex);
            }
            LogManager.Logger.Debug(string.Format("[{0}] Finish distributing the result...", this.NameForLogger));
        }
    }
}
