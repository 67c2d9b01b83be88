/*
 * Runs one task against each selected company database and reports the outcome. SubExecute gets
 * the companies from CheckCompanies and stores them in a DatabaseTaskExecutionContext. For each
 * company it checks server status, cancellation, database access, version and task assignment, and
 * fills the task and system runtime properties. It then calls ExecuteByDatabase between
 * PrepareRuntimeParameters and ResetRuntimeParameters. ExecuteByDatabase runs the steps, whose
 * base status RecalculateExecutionResult refines for maintenance and healing tasks, then builds a
 * result, fires report events and distributes the result. After the loop, SubExecute fires one
 * overall task notification and, if any database was inaccessible, refreshes company lists on
 * online common databases.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Infrastructure.Function;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using System;
using System.Collections.Generic;
using System.Security;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    public class DatabaseTask : Task
    {
        public DatabaseTask(TaskEntity entity)
            : base(entity)
        {
 
        }

        /// <summary>
        /// Runs the steps for one company and returns the mapped status, setting resultEntity only
        /// when a result is built. Succeeded and CorruptionFound both produce a success result and
        /// record Succeeded as the last execution status. Failed produces a failure result. Any
        /// other status, such as Cancelled, leaves resultEntity null and the last status unchanged.
        /// </summary>
        protected ExecutionStatus ExecuteByDatabase(CompanyEntity company, out ResultEntity resultEntity)
        {
            resultEntity = null;

            LogManager.Logger.Info(
                string.Format("Start to execute the task [{0}] on DB [{1}] .", Name, company.DbName));
            CallbackHelper.FireDatabaseNotificationEvent(ExecutionStatus.StartRunning, company.DbName, company.ID);
            // Starts as Failed, so an exception thrown by ExecuteSteps itself leaves a failed
            // status behind, with result still empty.
            ExecutionStatus status = ExecutionStatus.Failed;
            string result = "";

            try
            {
                status = this.ExecuteSteps(new DatabaseTaskStepExecutionContext(new EvaluateContext(this, company), company), out result);
                switch (status)
                {
                    case ExecutionStatus.Succeeded:
                    case ExecutionStatus.CorruptionFound:
                        resultEntity = this.OnExecutionSucceed(status, company, result);
                        LogManager.Logger.Info("Task [" + Name + "] executed successfully in Database [" + company.DbName + "]");
                        this.UpdateLastExecutionStatus(ExecutionStatus.Succeeded);
                        break;
                    case ExecutionStatus.Failed:
                        resultEntity = this.OnExecutionFailed(status, "Business Logic Error", company, result);
                        LogManager.Logger.Info("Failed to execute task [" + Name + "] in Database [" + company.DbName + "]");
                        this.UpdateLastExecutionStatus(ExecutionStatus.Failed);
                        break;
                }
            }
            catch (RemoteException e)
            {
                // The RemoteException is forwarded to the callback and no result entity is built.
                // Status is not reassigned, so it keeps the value it had when the exception arose.
                this.CallbackHelper.FireRemoteExceptionEvent(e);
                this.CallbackHelper.FireDatabaseNotificationEvent(ExecutionStatus.Failed, company.DbName, company.ID);
                this.UpdateLastExecutionStatus(ExecutionStatus.Failed);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Execute task" + Name + " in DB:" + company.DbName + " failed", e);

                string message = System.String.Format("Failed to execute task in DB {0}, \nError details: {1}", company.DbName, e.GetBaseException().Message);
                // A failure result is built only when the steps had already produced output. With
                // an empty result string, resultEntity stays null and nothing is distributed
                // below.
                if (!String.IsNullOrEmpty(result))
                    resultEntity = OnExecutionFailed(status, message, company, result);
                status = ExecutionStatus.Failed;

                this.UpdateLastExecutionStatus(ExecutionStatus.Failed);
            }

            // Report events follow the final status, so the report may carry a null resultEntity,
            // for example after a RemoteException.
            this.SendTaskExecutionEvents(company, resultEntity, this.CallbackHelper, status);

            // Distribution needs a result and is not done for a cancelled run.
            if(status != ExecutionStatus.Cancelled && resultEntity != null)
                this.Distribute(resultEntity);

            // Only the system status report task with a result replaces the last system status
            // report; other tasks and runs without a result leave it as it was.
            if (this.Guid == "0001290086" && resultEntity != null)
            {
                company.LastSystemStatusReport = resultEntity;
                // Ratings are derived from the same new result, so they match the stored report.
                company.RatingEntities = AgentController.Current.GetSSRTaskRatingEntity(resultEntity);
            }

            return status;
        }

        /// <summary>
        /// Only a Succeeded base status can change here; any other base status is returned as is.
        /// For the maintenance and healing categories, a success can become CorruptionFound or
        /// Failed. Other categories keep the base status.
        /// </summary>
        protected override ExecutionStatus RecalculateExecutionResult(StepExecutionContext stepExecutionContext, bool overallStepExecutionStatus)
        {
            ExecutionStatus baseResultStatus = base.RecalculateExecutionResult(stepExecutionContext, overallStepExecutionStatus);
            DatabaseTaskStepExecutionContext dbStepExecutionContext = stepExecutionContext as DatabaseTaskStepExecutionContext;
            var company = dbStepExecutionContext.Company;

            if (baseResultStatus != ExecutionStatus.Succeeded)
                return baseResultStatus;

            switch (this.Category)
            {
                case TaskCategory.DBMaintenance:

                    // hc_result is looked up by task Guid and current session key. For example, a
                    // value of " False " trims and lowers to "false" and yields CorruptionFound,
                    // while an empty value or any other text keeps Succeeded.
                    string hcResult = AgentController.Current.ParameterManager[Guid, Session.SessionKey, "hc_result"];

                    if (String.IsNullOrEmpty(hcResult))
                        return baseResultStatus;

                    if (hcResult.Trim().ToLower().Equals("false"))
                        return ExecutionStatus.CorruptionFound;

                    return baseResultStatus;

                case TaskCategory.Healing:
                    // this_entry must parse as an integer, or int.Parse throws. Entry 0 reports
                    // CorruptionFound when a flag for this healing task is on the company, and
                    // Succeeded when none is.
                    var thisEntry = int.Parse(AgentController.Current.ParameterManager[TaskRuntimeProperty.this_entry.ToString(), Guid, 0]);
                    if (thisEntry == 0)
                        return CorruptionExists(company) ? ExecutionStatus.CorruptionFound : baseResultStatus;

                    // On any non-zero entry this branch never returns Succeeded. No remaining flag
                    // gives CorruptionFound, a flag plus an IVI.Precheck value of "true" gives
                    // CorruptionFound, and a flag without it gives Failed.
                    if (!CorruptionExists(company))
                        return ExecutionStatus.CorruptionFound;

                    StepProperty property = stepExecutionContext.RuntimeContext.SharedAuxiliaryProperties["IVI.Precheck"];
                    if (property != null && property.Value.Trim().ToLower().Equals("true"))
                    {
                        LogManager.Logger.Info("IVI precheck completed: Issue found");
                        return ExecutionStatus.CorruptionFound;
                    }

                    return ExecutionStatus.Failed;
            }


            return baseResultStatus;
        }

        /// <summary>
        /// Scans the company's corruption flags for one whose healing task GUID equals this task's
        /// Guid. An empty flag list gives false.
        /// </summary>
        private bool CorruptionExists(CompanyEntity company)
        {
            foreach (CorruptionFlagEntity flag in company.CorruptionFlags)
            {
                if (flag.HealingTaskGUID == this.Guid)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Succeeded, CorruptionFound and Failed each produce a database task report carrying that
        /// same status. Cancelled fires database and task notifications instead of a report, and
        /// any other status fires nothing.
        /// </summary>
        private void SendTaskExecutionEvents(CompanyEntity company, ResultEntity resultEntity, CallbackHelper helper, ExecutionStatus executionStatus)
        {
            switch (executionStatus)
            {
                case ExecutionStatus.Succeeded:
                    helper.FireTaskExecutionReportEvent(new DatabaseTaskReport(resultEntity, this.Entity, company.DbName, ExecutionStatus.Succeeded, company.ID));
                    break;
                case ExecutionStatus.CorruptionFound:
                    helper.FireTaskExecutionReportEvent(new DatabaseTaskReport(resultEntity, this.Entity, company.DbName, ExecutionStatus.CorruptionFound, company.ID));
                    break;

                case ExecutionStatus.Failed:
                    helper.FireTaskExecutionReportEvent(new DatabaseTaskReport(resultEntity, this.Entity, company.DbName, ExecutionStatus.Failed, company.ID));
                    break;
                case ExecutionStatus.Cancelled:
                    helper.FireDatabaseNotificationEvent(ExecutionStatus.Cancelled, company.DbName, company.ID);
                    helper.FireTaskNotificationEvent(ExecutionStatus.Cancelled, this.Name);
                    break;
            }
        }

        /// <summary>
        /// Entry point for one task run. When no company qualifies, it throws RemoteException with
        /// NoValidCompany before any per-company work, so the closing task notification is not
        /// fired.
        /// </summary>
        public sealed override void SubExecute(TaskExecutionParameters taskExecutionParameters)
        {
            CallbackHelper.FireTaskNotificationEvent(ExecutionStatus.StartRunning, Name);
    
            LogManager.Logger.Debug(
                string.Format("Start to execute the task [{0}].", Name));
            
            IList<CompanyEntity> selectedCompanyList = this.CheckCompanies(this.CallbackHelper, taskExecutionParameters);
            
            if ((selectedCompanyList == null) || (selectedCompanyList.Count < 1))
            {
                LogManager.Logger.Warning("No company selected meets the task validity");
                throw new RemoteException(ErrorCodes.NoValidCompany);
            }

            // The context keeps every selected company, including ones skipped later, and the
            // common database refresh after the loop walks this full list.
            DatabaseTaskExecutionContext dbtec = new DatabaseTaskExecutionContext();
            dbtec.Companies.AddRange(selectedCompanyList);
            executionContext = dbtec;
            // Starts as Succeeded, and only ExecuteByDatabase outcomes change it. The latest
            // Failed or Cancelled wins, and a later success does not reset it. For example,
            // companies returning Failed then Succeeded end as Failed, while Failed then Cancelled
            // end as Cancelled. Skipped companies leave it unchanged.
            ExecutionStatus executionStatus = ExecutionStatus.Succeeded;
            bool commondbRefreshNeeded = false;

            foreach(CompanyEntity selectedCompany in selectedCompanyList)
            {
                B1ConnectionEntity connectionEntity = null;
                if (AgentController.Current.InSpecialMode) // 特殊模式，为了适配环境需要
                {
                    // In special mode, one preset connection serves every company, and the offline
                    // check and system company validation are skipped.
                    connectionEntity = AgentController.Current.SpecialModeConnection;
                }
                else
                {
                    connectionEntity = AgentController.Current.GetB1ConnectionEntityByCompany(selectedCompany);
                    // An offline server marks this company DatabaseNotAvailable and moves on to
                    // the next one without changing the overall status.
                    if (connectionEntity.ServerStatus == ServerStatus.Offline)
                    {
                        LogManager.Logger.Warning(string.Format("Service {0} is offline", connectionEntity.GetFullAddress(true)));
                        CallbackHelper.FireDatabaseNotificationEvent(ExecutionStatus.DatabaseNotAvailable, selectedCompany.DbName, selectedCompany.ID);
                        UpdateLastExecutionStatus(ExecutionStatus.DatabaseNotAvailable);
                        continue;
                    }
                    ValidationService.Instance.ValidateSystemCompany(this.taskEntity, selectedCompany, true);    // 检查一切的条件都是准备完毕
                }  

                // Cancellation is checked once per company, before any property is set. Breaking
                // here stops all remaining companies and makes the overall status Cancelled.
                if (this.Workflowcancelled)
                {
                    LogManager.Logger.Warning("Task is now cancelled, ignore the rest rounds");
                    executionStatus = ExecutionStatus.Cancelled;
                    UpdateLastExecutionStatus(ExecutionStatus.Cancelled);
                    break;
                }

                // Company-specific system identifiers are written only when the company uses them;
                // otherwise these system properties are not set here.
                if (selectedCompany.UseSpecificSystemID)
                {
                    SetSystemRuntimeProperty(SystemRuntimeProperty.sys_installation_number,
                        ParameterType.String, selectedCompany.InstallationNumber);
                    SetSystemRuntimeProperty(SystemRuntimeProperty.sys_system_number,
                        ParameterType.String, selectedCompany.SystemNumber);
                    SetSystemRuntimeProperty(SystemRuntimeProperty.sys_hardware_key,
                        ParameterType.String, selectedCompany.HardwareKey);
                }

                SetTaskRuntimeProperty(TaskRuntimeProperty.this_database_name, ParameterType.String, selectedCompany.DbName);
                var databaseType = Enum.GetName(typeof(DbServerType), connectionEntity.DbServerType);
                SetTaskRuntimeProperty(TaskRuntimeProperty.this_database_type, ParameterType.String, databaseType);

                SetTaskRuntimeProperty(TaskRuntimeProperty.this_company_version,
                    ParameterType.String, selectedCompany.Version);

                SetTaskRuntimeProperty(TaskRuntimeProperty.this_system_type, ParameterType.String, selectedCompany.SystemType.ToString());
                SetTaskRuntimeProperty(TaskRuntimeProperty.this_commondb_name, ParameterType.String, AgentController.Current.GetB1CommonDBEntityByCompany(selectedCompany).CommonDBName);

                // The system database name depends on the server type: SYSTEM for HANA and master
                // for any other type.
                if (connectionEntity.DbServerType == DbServerType.HANA)
                    SetTaskRuntimeProperty(TaskRuntimeProperty.this_system_database_name, ParameterType.String, "SYSTEM");
                else
                    SetTaskRuntimeProperty(TaskRuntimeProperty.this_system_database_name, ParameterType.String, "master");

                CallbackHelper.FireDatabaseNotificationEvent(ExecutionStatus.StartRunning, selectedCompany.DbName, selectedCompany.ID);
                SetTaskRuntimeProperty(TaskRuntimeProperty.this_database_name, ParameterType.String, selectedCompany.DbName);
                SetTaskRuntimeProperty(TaskRuntimeProperty.this_database_backup_path, ParameterType.String, selectedCompany.BackupPath);
                SetTaskRuntimeProperty(TaskRuntimeProperty.this_company_id, ParameterType.String, selectedCompany.ID);

                // The drive is the first character of the company backup path or, when that is
                // null or empty, of the agent backup folder. For example, D:\Backups gives D.
                string BackupDrive = !String.IsNullOrEmpty(selectedCompany.BackupPath) ? selectedCompany.BackupPath.Substring(0, 1) : Utility.BackupFolder.Substring(0, 1);
                SetTaskRuntimeProperty(TaskRuntimeProperty.this_database_backup_drive, ParameterType.String, BackupDrive);

                RSPVersion rspVersion = new RSPVersion(Utility.VersionNumber);
                SetTaskRuntimeProperty(TaskRuntimeProperty.this_rsp_version, ParameterType.String, rspVersion.Value);

                try
                {
                    SetSystemRuntimeProperty(SystemRuntimeProperty.sys_b1version, ParameterType.String,
                                             RSPBizUtilities.GetB1Version(
                                                 AgentController.Current.GetB1CommonDBEntityByCompany(selectedCompany)));

                    // Both the existence check on the server and the availability check must pass.
                    // Failing either marks the company DatabaseNotAvailable and asks for a company
                    // list refresh after the loop.
                    if (
                        !DatabaseManagerFactory.CurrentByConnection(connectionEntity).CompanyDatabaseExists(connectionEntity, selectedCompany.DbName) ||
                        !DatabaseManagerFactory.CurrentByCompany(selectedCompany).DatabaseAvailable(selectedCompany)
                    )
                    {
			  
                        LogManager.Logger.Warning("Company is not accessible any more, Company Name = " + selectedCompany.Name +
                                                  ", Database Name = " + selectedCompany.DbName);
                        CallbackHelper.FireDatabaseNotificationEvent(ExecutionStatus.DatabaseNotAvailable, selectedCompany.DbName, selectedCompany.ID);
                        commondbRefreshNeeded = true;
                        UpdateLastExecutionStatus(ExecutionStatus.DatabaseNotAvailable);
                        continue;
                    }
                }
                catch (RemoteException)
                {
                    // A RemoteException from the version lookup or either check gives the same
                    // notification, but records Failed as the last status and asks for no refresh.
                    LogManager.Logger.Warning("Company is not accessible any more, Company Name = " + selectedCompany.Name +
                                                  ", Database Name = " + selectedCompany.DbName);
                    this.CallbackHelper.FireDatabaseNotificationEvent(ExecutionStatus.DatabaseNotAvailable, selectedCompany.DbName, selectedCompany.ID);
                    this.UpdateLastExecutionStatus(ExecutionStatus.Failed);
                    continue;
                }

                ResultEntity resultObject;

                // A company that fails version validation or task assignment is reported as
                // DatabaseInvalid, its last status is set to None, and the steps are not run.
                if (!ValidationService.Instance.ValidateCompanyVersion(Entity, selectedCompany.Version))
                {
                    LogManager.Logger.Warning("Company version validation failed, ignore the execution, " +
                                              "\r\nCompany Name = " + selectedCompany.Name +
                                              ",\r\nCompany DB Name = " + selectedCompany.DbName + 
                                              ",\r\nCompany Version = " + selectedCompany.Version);
                    CallbackHelper.FireDatabaseNotificationEvent(ExecutionStatus.DatabaseInvalid, selectedCompany.DbName, selectedCompany.ID);
                    this.UpdateLastExecutionStatus(ExecutionStatus.None);

                }
                else if (!IsAssigned(Entity, selectedCompany))
                {
                    LogManager.Logger.Warning("System Number validation failed, ignore the execution, " +
                                              "\r\nCompany Name = " + selectedCompany.Name +
                                              ",\r\nCompany DB Name = " + selectedCompany.DbName + 
                                              ",\r\nTask Name = " + this.Name);
                    CallbackHelper.FireDatabaseNotificationEvent(ExecutionStatus.DatabaseInvalid, selectedCompany.DbName, selectedCompany.ID);
                    this.UpdateLastExecutionStatus(ExecutionStatus.None);
                    
                }
                else
                {
                    // Runtime parameters are prepared before each company's run and reset after
                    // ExecuteByDatabase returns.
                    PrepareRuntimeParameters(taskExecutionParameters);
                    var status = this.ExecuteByDatabase(selectedCompany, out resultObject);
                    switch(status)
                    {
                        case ExecutionStatus.Failed:
                            executionStatus = ExecutionStatus.Failed;
                            break;
                        case ExecutionStatus.Cancelled:
                            executionStatus = ExecutionStatus.Cancelled;
                            break;
                    }
                    // 恢复TaskRuntimeProperty
                    ResetRuntimeParameters(taskExecutionParameters);
                }
            }

            // One closing notification reports the aggregated status for the whole run.
            CallbackHelper.FireTaskNotificationEvent(executionStatus, this.Name);

            if (commondbRefreshNeeded)
            {
                foreach(var selectedCompany in dbtec.Companies)
                {
                    var commonDBEntity = AgentController.Current.GetB1CommonDBEntityByCompany(selectedCompany);
                    var serverEntity = AgentController.Current.GetB1ConnectionEntityByB1CommonDB(commonDBEntity);
                    // The refresh covers every selected company's common database, but only where
                    // that common database's server is online.
                    if (serverEntity.ServerStatus == ServerStatus.Online)
                    {
                        B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(commonDBEntity).RefreshB1CompanyList(null);
                    }
                }
            }
        }

        /// <summary>
        /// Tasks whose source is neither BuiltIn nor Customized, and default tasks, always count as
        /// assigned. Otherwise assignment is checked against the company's own system number when
        /// it uses a specific system ID, or at agent level otherwise. Both checks take the task
        /// status into account.
        /// </summary>
        private bool IsAssigned(TaskEntity taskEntity, CompanyEntity company)
        {
            if (taskEntity.Source != TaskSourceType.BuiltIn && taskEntity.Source != TaskSourceType.Customized)
                return true;
            if (Utility.IsDefaultTask(taskEntity.Guid))
                return true;
            return company.UseSpecificSystemID ? AgentController.Current.IsTaskAssignedToCompany(taskEntity, company.SystemNumber, checkTaskStatus: true) : AgentController.Current.IsTaskAssignedToAgent(taskEntity, checkTaskStatus: true);
        }

        /// <summary>
        /// Returns the companies to run on, or null after firing a Failed task notification when
        /// none can be found. In special mode, the caller's CompanyList is returned unchecked. An
        /// explicit DatabaseList takes priority over the stored selection.
        /// </summary>
        private IList<CompanyEntity> CheckCompanies(CallbackHelper helper, TaskExecutionParameters taskExecutionParameters)
        {
            // 手动模式下才使用参数传递
            if(AgentController.Current.InSpecialMode)
            {
                return taskExecutionParameters.CompanyList;
            }

            IList<CompanyEntity> selectedCompanyList = new List<CompanyEntity>();
            IList<CompanyEntity> companyList = AgentController.Current.FindAll();

            if (null == companyList || companyList.Count == 0)
            {
                LogManager.Logger.Warning("Empty company list");

                helper.FireTaskNotificationEvent(ExecutionStatus.Failed, this.Name);

                return null;
            }


            if (taskExecutionParameters != null &&
                taskExecutionParameters.DatabaseList != null &&
                taskExecutionParameters.DatabaseList.Count > 0
                )
            {

                // Each requested ID is matched against the full company list. An unknown ID fires
                // a Failed task notification and is skipped, and a repeated ID adds the same
                // company twice. For example, IDs 3 and 9 against companies 1 to 5 return company
                // 3 and fire one notification. The list may come back empty, which SubExecute then
                // rejects.
                foreach (int cid in taskExecutionParameters.DatabaseList)
                {
                    bool find = false;

                    int searchID = cid;

                    foreach (CompanyEntity dbEntity in companyList)
                    {
                        if (dbEntity.ID == searchID)
                        {
                            selectedCompanyList.Add(dbEntity);
                            find = true;
                            break;
                            
                        }
                    }

                    if (!find)
                    {
                            helper.FireTaskNotificationEvent(ExecutionStatus.Failed,
                                                             this.Name);
                        continue;
                    }

                }

                return selectedCompanyList;
            }

            // With no explicit IDs, the companies already selected for the agent are used.
            selectedCompanyList = AgentController.Current.FindSelectedCompanies();

            if (null == selectedCompanyList || selectedCompanyList.Count == 0)
            {
                LogManager.Logger.Warning("No company database selected");
                helper.FireTaskNotificationEvent(ExecutionStatus.Failed, this.Name);
                return null;
            }

            return selectedCompanyList;
        }

        /// <summary>
        /// Appends company details as element lines to the base special info. The context must be a
        /// DatabaseTaskStepExecutionContext; otherwise StepParameterException is thrown and caught
        /// below.
        /// </summary>
        protected override string GetSpecialInfo(StepExecutionContext stepExecutionContext)
        {
            string customerName = "";
            string dbName = "";
            string b1Version = "";
            string dbVersion = "";
            string installationNumber = "";
            string hardwareKey = "";
            string systemType = "";

            try
            {
                DatabaseTaskStepExecutionContext taskStepExecutionContext = 
                    stepExecutionContext as DatabaseTaskStepExecutionContext;

                if (null == taskStepExecutionContext)
                {
                    LogManager.Logger.Warning("Invalid step execution context, DbStepExecutionContext required");
                    throw new StepParameterException();
                }

                dbName = taskStepExecutionContext.DbName;

                // The customer info and company version queries run while the wrapper is alive,
                // and it is disposed right after them.
                using(StepExecutionContextWrapper ww = new StepExecutionContextWrapper(taskStepExecutionContext))
                {
                    CustomerInfo customerInfo = DatabaseManagerFactory.CurrentByCompany(taskStepExecutionContext.Company).GetCustomerInfo(taskStepExecutionContext.Company);
                    customerName = customerInfo.Name;
                    b1Version = DatabaseManagerFactory.CurrentByCompany(taskStepExecutionContext.Company).GetB1CompanyVersion(taskStepExecutionContext.Company);
                }
                
                var connectionEntity = AgentController.Current.GetB1ConnectionEntityByCompany(taskStepExecutionContext.Company);

                dbVersion = DatabaseManagerFactory.CurrentByConnection(connectionEntity).GetServerVersion(connectionEntity);

                var company = taskStepExecutionContext.Company;

                if (company != null)
                    systemType = company.SystemType.ToString();

                // Installation number and hardware key come from the company when it uses a
                // specific system ID, and from the agent level otherwise.
                if (company != null && company.UseSpecificSystemID)
                {
                    installationNumber = company.InstallationNumber;
                    hardwareKey = company.HardwareKey;
                }
                else
                {
                    hardwareKey = AgentController.Current.GetAgentLevelHardwareKey(true);
                    installationNumber = AgentController.Current.GetAgentLevelInstallationNumber(true);
                }

                // Only customer name and database name pass through SecurityElement.Escape, which
                // replaces <, >, &, quote and apostrophe with entities. The other values are
                // inserted as they are.
                return base.GetSpecialInfo(stepExecutionContext) + "\r\n" +
                        string.Format("<CustomerName>{0}</CustomerName>\r\n<DBName>{1}</DBName>\r\n<B1Version>{2}</B1Version>\r\n<DBVersion>{3}</DBVersion>\r\n<InstallationNumber>{4}</InstallationNumber>\r\n<HardwareKey>{5}</HardwareKey>\r\n<SystemType>{6}</SystemType>\r\n",
                            SecurityElement.Escape(customerName), SecurityElement.Escape(dbName), b1Version, dbVersion, installationNumber, hardwareKey, systemType);
            }
            catch(Exception e)
            {
                // On any failure, the fragment is returned without the base special info. It holds
                // whatever values were gathered before the exception and empty strings for the
                // rest; for example, a failing customer lookup leaves only DBName filled.
                LogManager.Logger.Warning("Get information from step execution context failed", e);
                return string.Format("<CustomerName>{0}</CustomerName>\r\n<DBName>{1}</DBName>\r\n<B1Version>{2}</B1Version>\r\n<DBVersion>{3}</DBVersion>\r\n<InstallationNumber>{4}</InstallationNumber>\r\n<HardwareKey>{5}</HardwareKey>\r\n<SystemType>{6}</SystemType>\r\n",
                        SecurityElement.Escape(customerName), SecurityElement.Escape(dbName), b1Version, dbVersion, installationNumber, hardwareKey, systemType);
            }
        }
    }
}
