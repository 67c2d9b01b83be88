/*
 * Implements the task, execution, user, result and corrective task contracts of the agent's
 * service, and holds the shared plumbing that its partial halves use. The ServiceBehavior settings
 * make one instance serve all consoles with calls running in parallel, so the class keeps no
 * per-call state. Ctrl and Manager<T> resolve the controller and its managers anew on every call.
 * Contract methods forward to the task, user or result manager, the session manager, the task
 * importer or the controller. A few listing calls first register the caller through Subscribe so
 * that later callbacks reach it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Entities.Xml;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Session;
using BELTARIA.Agent.Service.Business.SLDProxy;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;
using SeldeRex.Persisting;
using BELTARIA.Agent.Common.Persisting;
using Task = BELTARIA.Agent.Service.Business.Tasks.Task;

namespace BELTARIA.Agent.Services.Implementations
{
    /// <summary>
    /// The agent's internal WCF service (net.tcp, used by the consoles): every contract of
    /// BELTARIA.Agent.Services, answered by the agent controller and its managers. A console that
    /// calls a duplex contract is registered as the receiver of that contract's callbacks.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        Namespace = SchemaNamespace.Uri)]
    public partial class BELTARIAService : ITaskService, ITaskExecutionService, IUserService, IGeneralSerivce,
        IResultService, ICorrectiveTaskService, ICompanyService, IDatabaseService, IBackupRestoreService,
        IConfigurationService, IContentUploadService, IPackageDownloadService, IPretestService, IFileService,
        ICertificateService, ICertificateTransferService
    {
        /// <summary>
        /// Read on every access, so each call sees whatever controller is current at that moment.
        /// </summary>
        private static AgentController Ctrl
        {
            get { return AgentController.Current; }
        }

        /// <summary>
        /// Restricted to reference types; the lookup itself is done by the controller.
        /// </summary>
        private static T Manager<T>() where T : class
        {
            return Ctrl.GetManager<T>();
        }

        /// <summary>
        /// Registers the calling console's channel of callback contract T with the helper.
        /// </summary>
        private static void Subscribe<T>(ServiceCallBackHelper helper) where T : class
        {
            // Null outside a WCF call, e.g. when invoked in process; then nothing is registered.
            OperationContext context = OperationContext.Current;
            if (context == null || helper == null) return;
            try
            {
                // GetCallbackChannel throws when the caller's channel does not provide contract T.
                // That is logged at debug level and swallowed, so the calling query still returns
                // its data.
                helper.AttachCallBackService<T>(context.GetCallbackChannel<T>());
            }
            catch (Exception ex)
            {
                LogManager.Logger.Debug("No {0} callback channel: {1}", typeof(T).Name, ex.Message);
            }
        }

        #region ITaskService

        public bool ActivateTask(string taskGuid) { return Manager<TaskManager>().ActivateTask(taskGuid); }
        public bool InactivateTask(string taskGuid) { return Manager<TaskManager>().InactivateTask(taskGuid); }
        public bool ApproveTask(string taskGuid) { return Manager<TaskManager>().ApproveTask(taskGuid); }
        public bool RejectTask(string taskGuid) { return Manager<TaskManager>().RejectTask(taskGuid); }
        public IList<TaskChannelEntity> GetTaskChannels(int taskID) { return Manager<TaskManager>().GetChannelsByTaskID(taskID); }
        public bool SaveTaskChannels(TaskEntity taskEntity) { return Manager<TaskManager>().SaveChannels(taskEntity); }
        public bool SaveTaskAllChannels(TaskEntity taskEntity) { return Manager<TaskManager>().SaveAllChannels(taskEntity); }
        public IList<ParameterEntity> GetTaskParameters(string taskGUID) { return Manager<TaskManager>().GetParametersByGUID(taskGUID); }
        public bool SaveTaskParameters(TaskEntity taskEntity) { return Manager<TaskManager>().SaveParameters(taskEntity); }
        public ScheduleEntity GetTaskSchedule(string taskGUID) { return Manager<TaskManager>().GetScheduleEntityByGUID(taskGUID); }
        public bool SaveTaskSchedule(TaskEntity taskEntity) { return Manager<TaskManager>().SaveScheduleEntity(taskEntity); }
        public bool SaveTaskSchedules(TaskEntity taskEntity) { return Manager<TaskManager>().SaveScheduleEntities(taskEntity); }
        public IList<CompanyEntity> GetCompanyListOfRunningTask(string taskGuid) { return Manager<TaskManager>().GetCompanyListOfRunningTask(taskGuid); }

        public bool IsTaskRunning(string taskGuid)
        {
            Task task = Ctrl.GetTaskByGUID(taskGuid);
            // An unknown GUID gives false rather than an exception.
            return task != null && task.IsRunning;
        }

        public IList<TaskEntity> GetRunningTasks() { return Ctrl.GetRunningTaskEntities(); }

        public IList<TaskEntity> GetAllTasks()
        {
            // Subscribes the caller to task callbacks before listing; RefreshTasks subscribes the
            // same way.
            Subscribe<ITaskCallBackService>(Ctrl.TaskCallbackHelper);
            // Cast throws InvalidCastException if any returned item is not a TaskEntity.
            return Manager<TaskManager>().GetTaskEntities().Cast<TaskEntity>().ToList();
        }

        public IList<TaskEntity> GetTasksByCategory(TaskCategory category) { return Manager<TaskManager>().GetTaskEntitiesByCat(category).Cast<TaskEntity>().ToList(); }
        public IList<TaskEntity> GetTasksByStatus(TaskStatus status) { return Manager<TaskManager>().GetTaskEntitiesByStatus(status).Cast<TaskEntity>().ToList(); }
        public IList<TaskEntity> GetTasksByPriority(TaskPriority priority) { return Manager<TaskManager>().GetTaskEntitiesByPriority(priority); }
        public TaskEntity GetTaskByGuid(string strGUID) { return Ctrl.GetTaskEntityByGUID(strGUID); }
        public long GetTasksCountByCategory(TaskCategory category) { return Manager<TaskManager>().GetTasksCountByCategory(category); }
        public long GetTasksCountByStatus(TaskStatus status) { return Manager<TaskManager>().GetTasksCountByStatus(status); }
        public long GetTasksCountByPriority(TaskPriority priority) { return Manager<TaskManager>().GetTasksCountByPriority(priority); }

        public bool RefreshTasks()
        {
            Subscribe<ITaskCallBackService>(Ctrl.TaskCallbackHelper);
            Ctrl.RefreshTasks();
            // Always true; the outcome of the refresh is not reported.
            return true;
        }

        public TaskEntity ParseTask(string taskFileName) { return TaskImporter.Current.ParseTaskFile(taskFileName); }

        public CustomizedSolutionPackageInformation ParseCustomizedSolutionPackage(string fileNameOnService, string password)
        {
            return TaskImporter.Current.ParseCustomizedSolutionPackage(fileNameOnService, password);
        }

        /// <summary>
        /// The caller chooses the source type, unlike ImportCurRequest and ImportCertificateTask,
        /// which always use Import.
        /// </summary>
        public bool ImportTaskWithFullPath(string fullFileNameOnService, TaskSourceType type) { return TaskImporter.Current.ImportTaskFile(fullFileNameOnService, type); }

        public bool ImportTask(string taskXml, IDictionary<string, string> stylesheets, string filePath)
        {
            return TaskImporter.Current.ImportTaskContent(taskXml, stylesheets, false, filePath);
        }

        #endregion

        #region ITaskExecutionService

        /// <summary>
        /// Runs the task; the calling console receives its notifications and report.
        /// </summary>
        public void ExecuteTask(string taskGuid, TaskExecutionParameters taskExecutionParameters)
        {
            Task task = Ctrl.GetTaskByGUID(taskGuid);
            // An unknown GUID is rejected with a TaskNotExist remote error before anything runs.
            if (task == null)
                throw new RemoteException(ServiceErrorCode.TaskNotExist);
            OperationContext context = OperationContext.Current;
            // The caller's callback channel is set on the task before execution starts, so
            // notifications raised during the run can reach it. Without an operation context the
            // task's existing callback is left as it is.
            if (context != null)
                task.CallbackHelper.TaskServiceCallback = context.GetCallbackChannel<ITaskExecutionServiceCallback>();
            // Execution goes through the controller by GUID, not through the Task object fetched
            // above.
            Ctrl.ExecuteTask(taskGuid, taskExecutionParameters);
        }

        public bool CancelTask(string taskGuid) { return Manager<TaskManager>().CancelTask(taskGuid); }

        #endregion

        #region IUserService

        /// <summary>
        /// The client IP from the session manager is passed along with the check.
        /// </summary>
        public bool CheckUserPassword(string userName, string password) { return Manager<UserManager>().CheckUserPassword(userName, password, SessionManager.GetClientIP()); }
        public IList<UserEntity> GetUserList() { return Manager<UserManager>().GetUserList(); }

        public bool LogOn(string userName, string password, ClientType clientType)
        {
            System.Net.IPAddress ip = SessionManager.GetClientIP();
            // A failed logon returns false and leaves sessions untouched.
            if (!Manager<UserManager>().LogOn(userName, password, ip))
                return false;
            // Session validation runs before the new session is created, with the same client
            // type.
            SessionManager.Instance.ValidateSession(true, clientType);
            SessionManager.Instance.CreateSession(userName, password, clientType, ip);
            return true;
        }

        public bool LogOff(string userName, ClientType clientType)
        {
            SessionManager.Instance.ClearSession(userName, clientType);
            // Always true; the result of clearing the session is not reported.
            return true;
        }

        public bool SaveUser(UserEntity user) { return Manager<UserManager>().SaveUser(user); }
        public bool DeleteUser(string userName) { return Manager<UserManager>().DeleteUser(userName); }

        /// <summary>
        /// Three ChangePassword paths exist: against database credentials, against the agent
        /// password, and at first logon without the old password. Only the first two pass the
        /// client IP.
        /// </summary>
        public bool ChangePasswordAgainstDatabase(string userName, string dbUserName, string dbPassword, string newPassword)
        {
            return Manager<UserManager>().ChangePassword(userName, dbUserName, dbPassword, newPassword, SessionManager.GetClientIP());
        }

        public bool ChangePasswordAgainstRSP(string userName, string password, string newPassword)
        {
            return Manager<UserManager>().ChangePassword(userName, password, newPassword, SessionManager.GetClientIP());
        }

        public bool ChangePasswordFirstLogin(string userName, string password) { return Manager<UserManager>().ChangePassword(userName, password); }
        public bool ClearLogonHistory() { return Manager<UserManager>().ClearLogonHistory(); }
        public StringBuilder ExportLogonHistoryToCsv() { return Manager<UserManager>().ExportLogonHistoryToCsv(); }
        public List<LogonHistory> GetLogonHistory() { return Manager<UserManager>().GetLogonHistory(); }
        public bool CheckPasswordPolicy(string userName, string password) { return Manager<UserManager>().CheckPasswordPolicy(userName, password); }
        public string GetCurrentUser() { return SessionManager.Instance.GetCurrentLoggedOnUserName(); }

        private static UserEntity CurrentUser()
        {
            // A fresh provider is opened for each lookup and disposed afterwards. The result is
            // null when no user has the current session's name.
            using (UserProvider provider = new UserProvider())
            {
                return provider.GetUserByName(SessionManager.Instance.GetCurrentLoggedOnUserName());
            }
        }

        public string GetCurrentUserRole()
        {
            UserEntity user = CurrentUser();
            // Empty string when no user is found; otherwise the group name as text.
            return user == null ? string.Empty : user.GroupName.ToString();
        }

        public bool IsUserNew()
        {
            UserEntity user = CurrentUser();
            // An unknown user counts as not new.
            return user != null && user.IsRequirePasswordReset;
        }

        public string IsUserAccountLock()
        {
            UserEntity user = CurrentUser();
            // bool.ToString gives "True" or "False"; an empty string means no user was found.
            return user == null ? string.Empty : user.IsUserLock.ToString();
        }

        public DateTime GetPasswordModifyDate()
        {
            UserEntity user = CurrentUser();
            // DateTime.MinValue marks an unknown user.
            return user == null ? DateTime.MinValue : user.PasswordModifyDate;
        }

        #endregion

        #region IResultService / ICorrectiveTaskService

        public bool ConfirmAllResults(params ResultStatus[] resultStatusList) { return Manager<ResultManager>().ConfirmAllResults(resultStatusList); }
        public bool ConfirmResultByID(int resultID) { return Manager<ResultManager>().ConfirmResultByID(resultID); }
        public void DeleteResult(ResultEntity resultEntity) { Manager<ResultManager>().DeleteResult(resultEntity); }
        public ResultEntity GetLastResultByStatus(int taskID, ResultStatus status) { return Manager<ResultManager>().GetLastResultByStatus(taskID, status); }

        /// <summary>
        /// The newest fixing result of the healing task on the database.
        /// </summary>
        public ResultEntity GetLatestFixingRecord(int taskID, string companyDbName, int taskVersion)
        {
            // Picks the newest result by CreateTime; null when the history is empty.
            return Ctrl.GetHealingFixingHistory(taskID, companyDbName, taskVersion).OrderByDescending(r => r.CreateTime).FirstOrDefault();
        }

        public StringBuilder GetResultByPath(ResultEntity result) { return Manager<ResultManager>().GetResultByPath(result); }
        public long GetResultCountByStatus(ResultStatus status) { return Manager<ResultManager>().GetResultCountByStatus(status); }
        /// <summary>
        /// Wraps the single result in an array so it shares the multi-result rendering used by
        /// GetMultipleResultsHtml.
        /// </summary>
        public string GetResultHtml(ResultEntity result) { return Manager<ResultManager>().GetResultHtml(new[] { result }); }

        public string GetResultFileContent(string filePath)
        {
            // Empty string for a missing file; otherwise the whole file is read at once.
            return File.Exists(filePath) ? File.ReadAllText(filePath) : string.Empty;
        }

        public string GetMultipleResultsHtml(ResultEntity[] results) { return Manager<ResultManager>().GetResultHtml(results); }
        public string GetResultHtml(ResultEntity result, string applicant) { return Manager<ResultManager>().GetResultHtml(result, applicant); }
        public ResultEntity GetResultByID(int resultID) { return Ctrl.GetResultsByID(resultID); }
        public List<ResultEntity> GetResultsByTaskGuid(string taskGuid) { return Manager<ResultManager>().GetResultsByTaskGuid(taskGuid); }
        public List<ResultEntity> GetResultsByStatus(params ResultStatus[] statusList) { return Ctrl.GetResultsByStatus(statusList); }

        public List<ResultEntity> GetPagedResultsByStatus(int pageSize, int pageIndex, string sortColumn, bool ascending, params ResultStatus[] statusList)
        {
            return Manager<ResultManager>().GetResultsByStatus(pageSize, pageIndex, sortColumn, ascending, statusList);
        }

        public bool RejectResultByID(int ID) { return Manager<ResultManager>().RejectResultByID(ID); }
        public UploadResultReport UploadResultByID(params int[] ID) { return Ctrl.UploadResultByID(ID); }
        public bool UpdateResultStatus(ResultEntity result, ResultStatus newStatus) { return Ctrl.UpdateResultStatus(result, newStatus); }
        public bool UpdateResultStatusByID(int resultID, ResultStatus newStatus) { return Manager<ResultManager>().UpdateResultStatusByID(resultID, newStatus); }
        public string GetDatabaseAddress(ResultEntity resultEntity) { return Manager<ResultManager>().GetDatabaseAddress(resultEntity); }

        /// <summary>
        /// True when the healing task has already fixed the database (a fixing result exists).
        /// </summary>
        public bool IsHealingTaskFPExecuted(string healingTaskGuid, string companyDbName)
        {
            TaskEntity task = Ctrl.GetTaskEntityByGUID(healingTaskGuid);
            // Uses the stored task's own ID and VersionNumber, so only fixes recorded for that
            // version count. An unknown GUID gives false.
            return task != null && Ctrl.GetHealingFixingHistory(task.ID, companyDbName, task.VersionNumber).Count > 0;
        }

        /// <summary>
        /// True when the healing task has a schedule, i.e. runs repeatedly.
        /// </summary>
        public bool IsTaskRepetitiveEnabled(string healingTaskGuid)
        {
            TaskEntity task = Ctrl.GetTaskEntityByGUID(healingTaskGuid);
            // A schedule counts only when its recurrence is neither None nor Disabled. Schedules
            // [None, Disabled] give false, and adding any other recurrence type makes it true.
            // Null schedules give false.
            return task != null && task.Schedules != null && task.Schedules.Any(s => s.RecurrenceType != RecurrenceType.None && s.RecurrenceType != RecurrenceType.Disabled);
        }

        public IList<ResultEntity> GetHealingFixingHistory(int taskID, string companyDbName, int taskVersion) { return Ctrl.GetHealingFixingHistory(taskID, companyDbName, taskVersion); }

        #endregion
    }
}
