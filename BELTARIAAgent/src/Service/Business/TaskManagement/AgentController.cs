/*
 * Holds one lazily created controller that owns a fixed, ordered list of agent managers. Start
 * initializes all of them, then starts all of them in list order, and Stop stops them in reverse
 * order. The many thin members below look up the responsible manager by type on each call and pass
 * the request through. Package calls pick the RSP or B1 package manager by category, and file
 * calls read and write chunks in folders chosen by file category. Start and Stop share one lock;
 * the forwarding members take none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// The agent service's single controller. It owns the managers, starts them in order
    /// (configuration first, the WCF hosts last) and stops them in reverse order, and hands the
    /// calls of tasks, steps and WCF services on to the manager that holds the data.
    /// </summary>
    internal class AgentController
    {
        #region Singleton

        /// <summary>
        /// Guards creation of the single instance.
        /// </summary>
        private static readonly object instanceLock = new object();
        private static AgentController current;

        public static AgentController Current
        {
            get
            {
                // Checked once without the lock for the common case and again inside it, so two
                // threads racing on first use still create only one controller.
                if (current == null)
                {
                    lock (instanceLock)
                    {
                        if (current == null)
                            current = new AgentController();
                    }
                }
                return current;
            }
        }

        #endregion

        #region Managers

        /// <summary>
        /// Held by Start and Stop, so the two cannot run at the same time.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// The order of this list is the start order, and Stop walks it backwards.
        /// </summary>
        private readonly List<IManager> managers = new List<IManager>();
        /// <summary>
        /// Keyed by each manager's exact runtime type for GetManager.
        /// </summary>
        private readonly Dictionary<Type, IManager> managerByType = new Dictionary<Type, IManager>();
        /// <summary>
        /// Full until Start records the requested mode.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;

        private AgentController()
        {
            // Kept in a local because CurRequestManager receives this same instance in its
            // constructor.
            UploadManager uploadManager = new UploadManager();

            // Start order: settings and parameters first, the data managers next, background
            // monitors after them and the WCF hosts last, so no call arrives before its manager.
            AddManager(new ConfigurationManager());
            AddManager(new ParameterManager());
            AddManager(new ConnectionStatusManager());
            AddManager(new LicenseManager());
            AddManager(new TaskActivityManager());
            AddManager(new CacheManager());
            AddManager(new SLDManager());
            AddManager(new UserManager());
            AddManager(new CompanyManager());
            AddManager(new TaskManager());
            AddManager(new ResultManager());
            AddManager(uploadManager);
            AddManager(new CurRequestManager(uploadManager));
            AddManager(new DownloadManager());
            AddManager(new RSPPackageManager());
            AddManager(new B1PackageManager());
            AddManager(new BackupRestoreManager());
            AddManager(new UpgradeManager());
            AddManager(new BackendManager());
            AddManager(new BackendCacheManager());
            AddManager(new LogRetentionManager());
            // Added last, so it starts last and stops first.
            AddManager(new ServiceHostManager());

            TaskCallbackHelper = new TaskCallbackHelper();
            UploadCallbackHelper = new UploadCallbackHelper();
            PackageCallbackHelper = new PackageCallbackHelper();
        }

        private void AddManager(IManager manager)
        {
            managers.Add(manager);
            // A second manager of the same type replaces the first in this map. Both stay in the
            // list, though, so both are initialized and started.
            managerByType[manager.GetType()] = manager;
        }

        /// <summary>
        /// The manager of the given type; null when the controller holds none.
        /// </summary>
        public T GetManager<T>() where T : class
        {
            IManager manager;
            // An exact type match is tried first. Otherwise the list is scanned in start order for
            // the first manager assignable to T, e.g. GetManager<AbstractPackageManager>() gives
            // the RSP package manager because it is added before the B1 one.
            if (managerByType.TryGetValue(typeof(T), out manager))
                return manager as T;
            return managers.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Each shortcut looks its manager up again on every use, and yields null when no such
        /// manager is registered.
        /// </summary>
        private ConfigurationManager Config { get { return GetManager<ConfigurationManager>(); } }
        private TaskManager Tasks { get { return GetManager<TaskManager>(); } }
        private CompanyManager Companies { get { return GetManager<CompanyManager>(); } }
        private ResultManager Results { get { return GetManager<ResultManager>(); } }
        private BackupRestoreManager BackupRestore { get { return GetManager<BackupRestoreManager>(); } }
        private RSPPackageManager RSPPackages { get { return GetManager<RSPPackageManager>(); } }
        private B1PackageManager B1Packages { get { return GetManager<B1PackageManager>(); } }
        private CurRequestManager CurRequests { get { return GetManager<CurRequestManager>(); } }
        private LicenseManager License { get { return GetManager<LicenseManager>(); } }

        #endregion

        #region Start / Stop / Status

        /// <summary>
        /// Written by Start and Stop under the lock, but the setter is public as well.
        /// </summary>
        public ControllerStatus Status { get; set; }

        public ManagerMode Mode
        {
            get { return mode; }
        }

        /// <summary>
        /// Initializes and starts every manager in order. A manager that fails is logged and the
        /// others still start. A controller that is already started is left as it is.
        /// </summary>
        public void Start(ManagerMode mode)
        {
            lock (syncRoot)
            {
                // Only a Started controller returns early; any other state goes through the full
                // start sequence.
                if (Status == ControllerStatus.Started)
                    return;

                Status = ControllerStatus.Starting;
                this.mode = mode;
                LogManager.Logger.Info("Agent controller is starting in {0} mode...", mode);

                // Every manager is initialized before any is started, so a manager's Start can
                // rely on the others' Initialize having run. A false result or an exception is
                // logged and the loop continues.
                foreach (IManager manager in managers)
                {
                    try
                    {
                        if (!manager.Initialize())
                            LogManager.Logger.Error("Failed to initialize {0}", manager.GetType().Name);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(string.Format("Failed to initialize {0}", manager.GetType().Name), ex);
                    }
                }

                // Each manager is started with the mode just recorded; failures are again only
                // logged.
                foreach (IManager manager in managers)
                {
                    try
                    {
                        if (!manager.Start(mode))
                            LogManager.Logger.Error("Failed to start {0}", manager.GetType().Name);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(string.Format("Failed to start {0}", manager.GetType().Name), ex);
                    }
                }

                // The status becomes Started even when some managers failed to initialize or
                // start.
                Status = ControllerStatus.Started;
                LogManager.Logger.Info("Agent controller started");
            }
        }

        /// <summary>
        /// Stops the managers in reverse start order.
        /// </summary>
        public void Stop()
        {
            lock (syncRoot)
            {
                // In these states there is nothing to stop, but the status is still set to
                // Stopped.
                if (Status == ControllerStatus.Stopped || Status == ControllerStatus.Unknow)
                {
                    Status = ControllerStatus.Stopped;
                    return;
                }

                Status = ControllerStatus.Stopping;
                // Walking backwards stops the WCF hosts first, so no call arrives while the data
                // managers behind them shut down; the configuration manager stops last.
                for (int i = managers.Count - 1; i >= 0; i--)
                {
                    try
                    {
                        // An exception is logged and the remaining managers are still stopped.
                        managers[i].Stop();
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(string.Format("Failed to stop {0}", managers[i].GetType().Name), ex);
                    }
                }
                Status = ControllerStatus.Stopped;
                LogManager.Logger.Info("Agent controller stopped");
            }
        }

        /// <summary>
        /// Ends the service process (after an agent upgrade has been handed to the installer).
        /// </summary>
        public void Exit()
        {
            LogManager.Logger.Info("Agent service exits");
            // Ends the process at once with exit code 0; Stop is not called first.
            Environment.Exit(0);
        }

        /// <summary>
        /// True when the agent system database answers. The result is also kept as the database
        /// connection status.
        /// </summary>
        public bool PingDbServer()
        {
            bool alive = false;
            try
            {
                // The accesser comes from the system factory and does not depend on any company
                // connection.
                DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser();
                alive = dao.Ping();
            }
            catch (DataAccessException)
            {
                // Data access errors are rethrown, so the connection status below is not updated
                // for them. Any other exception counts as no answer.
                throw;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Database server ping failed: {0}", ex.Message);
            }

            // Without a status manager, only the status update is skipped.
            ConnectionStatusManager statusManager = GetManager<ConnectionStatusManager>();
            if (statusManager != null)
            {
                try
                {
                    statusManager.UpdateDatabaseConnectionStatus(alive ? ConnectionStatus.Successful : ConnectionStatus.Failed);
                }
                catch (Exception ex)
                {
                    // A failure to store the status is logged at debug level and does not change
                    // the returned ping result.
                    LogManager.Logger.Debug("Database connection status not stored: {0}", ex.Message);
                }
            }
            return alive;
        }

        #endregion

        #region Callback helpers

        public TaskCallbackHelper TaskCallbackHelper { get; private set; }

        public UploadCallbackHelper UploadCallbackHelper { get; private set; }

        public PackageCallbackHelper PackageCallbackHelper { get; private set; }

        #endregion

        #region Configuration

        /// <summary>
        /// Each configuration property reads the configuration manager's current object, so an
        /// object replaced there shows up here on the next read.
        /// </summary>
        public GeneralConfig GeneralConfig { get { return Config.GeneralConfig; } }
        public ApprovalConfig ApprovalConfig { get { return Config.ApprovalConfig; } }
        public B1ServerConfig B1ServerConfig { get { return Config.B1ServerConfig; } }
        public DatabaseBackupConfig DatabaseBackupConfig { get { return Config.DatabaseBackupConfig; } }
        public ChannelConfig ChannelConfig { get { return Config.ChannelConfig; } }
        public DownloadConfig DownloadConfig { get { return Config.DownloadConfig; } }
        public UploadConfig UploadConfig { get { return Config.UploadConfig; } }
        public SLDConfig SLDConfig { get { return Config.SLDConfig; } }
        public B1CompanyConfig CompaniesConfig { get { return Config.CompaniesConfig; } }
        public B1ConnectionConfig B1ConnectionConfig { get { return Config.ConnectionsConfig; } }
        public DbConnectionConfig DbConnectionConfig { get { return Config.DatabaseConnectionConfig; } }

        public LastRecordConfig LastRecordConfig
        {
            get { return Config.LastRecordConfig; }
            // The setter stores the object in the configuration manager.
            set { Config.LastRecordConfig = value; }
        }

        /// <summary>
        /// The configuration object of the given type, read through the configuration manager's
        /// property of that type.
        /// </summary>
        public T GetConfig<T>() where T : class
        {
            // Returns the first readable ConfigurationManager property whose declared type equals
            // T exactly, e.g. GetConfig<SLDConfig>() yields Config.SLDConfig. A base type finds
            // nothing and gives null. Reflection returns properties in no guaranteed order, so if
            // two properties share a type, either may be returned.
            foreach (System.Reflection.PropertyInfo property in typeof(ConfigurationManager).GetProperties())
            {
                if (property.PropertyType == typeof(T) && property.CanRead)
                    return property.GetValue(Config, null) as T;
            }
            return null;
        }

        public ParameterManager ParameterManager { get { return GetManager<ParameterManager>(); } }

        /// <summary>
        /// The web proxy of the general configuration; null when no proxy is set.
        /// </summary>
        public WebProxy GetProxy()
        {
            // No proxy object, or a disabled one, means a direct connection, signalled by null.
            Proxy proxy = GeneralConfig.Proxy;
            if (proxy == null || !proxy.Enabled)
                return null;
            if (proxy.UseDefaultSettings)
            {
                // Default settings give an empty WebProxy that sends the credentials of the
                // account the service runs under.
                WebProxy defaultProxy = new WebProxy();
                defaultProxy.UseDefaultCredentials = true;
                return defaultProxy;
            }

            WebProxy webProxy = new WebProxy(proxy.Host, proxy.Port);
            // Credentials are set only when a user name is configured.
            if (!string.IsNullOrEmpty(proxy.UserName))
                webProxy.Credentials = new NetworkCredential(proxy.UserName, proxy.Password);
            return webProxy;
        }

        public string GetLanguage()
        {
            return GeneralConfig.Language;
        }

        #endregion

        #region Special mode

        /// <summary>
        /// Special mode runs single tasks for a maintenance report without the agent database; the
        /// values below are set by whoever starts the controller in that mode.
        /// </summary>
        public bool InSpecialMode
        {
            // Derived from the mode that Start recorded, so it reads false before Start.
            get { return mode == ManagerMode.Special; }
        }

        public B1ConnectionEntity SpecialModeConnection { get; set; }

        public string OutputFolderNameInSpecialMode { get; set; }

        public bool GenerateHtmlReportInSpecialMode { get; set; }

        public bool IgnoreBackupRestoreStepsInSpecialMode { get; set; }

        /// <summary>
        /// Stylesheets by name for special mode; a name not held is read from the reports folder.
        /// </summary>
        public IDictionary<string, string> StylesheetsInSpecialMode { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string GetStylesheetContentInSpecialMode(string xsltName)
        {
            string content;
            // Names match case-insensitively, e.g. "Report.XSLT" finds an entry stored as
            // "report.xslt".
            if (StylesheetsInSpecialMode.TryGetValue(xsltName, out content))
                return content;
            string path = Path.Combine(Utility.ReportsFolder, xsltName);
            // A file missing from the reports folder gives null rather than an exception.
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        #endregion

        #region License / system number

        /// <summary>
        /// These three members each read one field of the license that the license manager returns
        /// for the given flag.
        /// </summary>
        public string GetAgentLevelSystemNumber(bool isB1SS)
        {
            return License.GetLicense(isB1SS).SystemNumber;
        }

        public string GetAgentLevelInstallationNumber(bool reloadLicenseFile)
        {
            return License.GetLicense(reloadLicenseFile).InstallationNumber;
        }

        public string GetAgentLevelHardwareKey(bool reloadLicenseFile)
        {
            return License.GetLicense(reloadLicenseFile).HardwareKey;
        }

        internal void UpdateSmtpConnectionStatus(ConnectionStatus connectionStatus)
        {
            GetManager<ConnectionStatusManager>().UpdateSmtpConnectionStatus(connectionStatus);
        }

        #endregion

        #region Tasks

        /// <summary>
        /// The task members below forward to the task manager unchanged.
        /// </summary>
        public Task GetTaskByID(int id) { return Tasks.GetTaskByID(id); }
        public Task GetTaskByGUID(string guid) { return Tasks.GetTaskByGUID(guid); }
        public TaskEntity GetTaskEntityByID(int id) { return Tasks.GetTaskEntityByID(id); }
        public TaskEntity GetTaskEntityByGUID(string guid) { return Tasks.GetTaskEntityByGUID(guid); }
        public bool AddTask(Task task, out bool exist) { return Tasks.AddTask(task, out exist); }
        public bool ApplyNewTaskApproval(Task task, bool exist) { return Tasks.ApplyNewTaskApproval(task, exist); }
        public bool DeleteTask(string taskGuid) { return Tasks.DeleteTask(taskGuid); }
        public void RefreshTasks() { Tasks.RefreshTasks(); }
        public List<TaskEntity> GetRunningTaskEntities() { return Tasks.GetRunningTaskEntities(); }
        public List<TaskEntity> GetNonShareRunningTaskEntities() { return Tasks.GetNonShareRunningTaskEntities(); }
        /// <summary>
        /// True when the task manager reports at least one running task.
        /// </summary>
        public bool HasRunningTasks() { return GetRunningTaskEntities().Count > 0; }

        public TaskChannelEntity GetChannelseByTaskIDandType(int taskID, ChannelType type)
        {
            return Tasks.GetChannelseByTaskIDandType(taskID, type);
        }

        public TaskReport ExecuteTask(string taskGUID, TaskExecutionParameters parameters)
        {
            return Tasks.ExecuteTask(taskGUID, parameters);
        }

        public TaskReport ExecuteTaskWithCurrentThread(string taskGUID, TaskExecutionParameters parameters)
        {
            return Tasks.ExecuteTaskWithCurrentThread(taskGUID, parameters);
        }

        /// <summary>
        /// Parameters of the pretest task run for a downloaded package: the pretest step reads the
        /// package from the task parameter "PackageId".
        /// </summary>
        public TaskExecutionParameters GetExecutionParameters(int refPackageID)
        {
            TaskExecutionParameters parameters = new TaskExecutionParameters();
            // The ID is written as decimal text, e.g. 42 becomes "42".
            parameters.Parameters["PackageId"] = refPackageID.ToString();
            return parameters;
        }

        public bool SaveTaskActivity(TaskActivityEntity activity)
        {
            return GetManager<TaskActivityManager>().SaveActivity(activity);
        }

        public IList<TaskActivityEntity> GetTaskActivitiesByTaskGuid(string taskGuid, DateTime from, DateTime to)
        {
            return GetManager<TaskActivityManager>().GetActivitiesByTaskGuid(taskGuid, from, to);
        }

        /// <summary>
        /// True when the task has any assignment, to the agent or to a system number.
        /// </summary>
        public bool IsTaskAssigned(TaskEntity task)
        {
            IList<TaskXCompanyEntity> relations = Companies.GetTaskXs(task);
            // A null list from the company manager counts as unassigned.
            return relations != null && relations.Count > 0;
        }

        public bool IsTaskAssignedToAgent(TaskEntity task, bool checkTaskStatus)
        {
            // With checkTaskStatus set, a task that is not Active is reported as unassigned
            // without looking up its assignments.
            if (checkTaskStatus && task.Status != TaskStatus.Active)
                return false;
            return Companies.GetAgentLevelTaskX(task, true) != null;
        }

        public bool IsTaskAssignedToCompany(TaskEntity task, string systemNumber, bool checkTaskStatus)
        {
            if (checkTaskStatus && task.Status != TaskStatus.Active)
                return false;
            return Companies.GetCompanyLevelTaskX(task, systemNumber, true) != null;
        }

        #endregion

        #region Companies and connections

        public IList<CompanyEntity> GetCompanies() { return Companies.GetCompanies(); }
        /// <summary>
        /// Returns the same list as GetCompanies.
        /// </summary>
        public IList<CompanyEntity> FindAll() { return Companies.GetCompanies(); }
        public IList<CompanyEntity> FindSelectedCompanies() { return Companies.FindSelectedCompanies(); }
        public CompanyEntity GetCompanyByID(int companyID) { return Companies.GetCompanyByID(companyID); }
        public CompanyEntity GetCompanyBySNIN(string systemNumber, string installationNumber) { return Companies.GetCompanyBySNIN(systemNumber, installationNumber); }
        public void RefreshCompanies() { Companies.RefreshCompanies(); }
        public void Save(CompanyEntity company) { Companies.Save(company); }
        public void SaveCompanies(IEnumerable<CompanyEntity> companies) { Companies.SaveCompanies(companies); }
        public void SaveConnections(IEnumerable<B1ConnectionEntity> connections) { Companies.SaveConnections(connections); }
        public void SaveLastCcOkDate(int companyId, DateTime lastCcOkDate) { Companies.SaveLastCcOkDate(companyId, lastCcOkDate); }
        public bool SetCorruptionFlag(CompanyEntity company, CorruptionFlagEntity flag) { return Companies.SetCorruptionFlag(company, flag); }
        public bool ResetCorruptionFlag(CompanyEntity company, string healingTaskGuid) { return Companies.ResetCorruptionFlag(company, healingTaskGuid); }
        public List<RatingEntity> GetSSRTaskRatingEntity(ResultEntity result) { return Companies.GetSSRTaskRatingEntity(result); }
        public List<double> GetMonitoredB1FullVersion() { return Companies.GetAllMonitoredB1FullVersion(); }
        public void ResetAgentLevelX() { Companies.ResetAgentLevelX(); }
        public void ResetCompanyLevelX(CompanyEntity company) { Companies.ResetCompanyLevelX(company); }
        public void ResetTaskLevelX(TaskEntity task) { Companies.ResetTaskLevelX(task); }
        public void ResetCompanyLevelTaskX(TaskEntity task, string sysNum) { Companies.ResetCompanyLevelTaskX(task, sysNum); }
        public void ResetAgentLevelTaskX(TaskEntity task) { Companies.ResetAgentLevelTaskX(task); }

        /// <summary>
        /// Clears the corruption flags that the given healing task set, on every company.
        /// </summary>
        public bool ResetCorruptionFlag(string healingTaskGuid)
        {
            bool result = true;
            // &= does not short-circuit, so every company is processed even after one fails. For
            // example, with three companies where the second fails, all three are attempted and
            // the result is false.
            foreach (CompanyEntity company in Companies.GetCompanies())
                result &= Companies.ResetCorruptionFlag(company, healingTaskGuid);
            return result;
        }

        /// <summary>
        /// The connections (servers) the company manager holds; B1ConnectionConfig is built from
        /// this list.
        /// </summary>
        public IList<B1ConnectionEntity> GetAllB1ConnectionEntity()
        {
            // Returns a copy, so callers can change the returned list without altering the company
            // manager's.
            return new List<B1ConnectionEntity>(Companies.B1InstanceConnections);
        }

        public IList<B1ConnectionEntity> GetB1Connections()
        {
            return GetAllB1ConnectionEntity();
        }

        public B1ConnectionEntity GetB1ConnectionEntityByCompany(CompanyEntity company)
        {
            return Companies.FindB1ConnectionInMemoryByCompany(company);
        }

        public B1ConnectionEntity GetB1ConnectionEntityByB1CommonDB(B1CommonDBEntity common)
        {
            return Companies.FindB1ConnectionInMemoryByB1CommonDB(common);
        }

        public B1ConnectionEntity GetB1ConnectionEntityByRSPDB(RSPInfoEntity rspInfo)
        {
            return Companies.FindB1ConnectionInMemoryByRSPInfo(rspInfo);
        }

        public B1CommonDBEntity GetB1CommonDBEntityByCompany(CompanyEntity company)
        {
            return Companies.FindB1CommonInMemoryByCompany(company);
        }

        /// <summary>
        /// The connection (server) that a backup entity belongs to, whatever its level.
        /// </summary>
        public B1ConnectionEntity FindB1ConnectionEntity(DBBackupEntity dbBackupEntity)
        {
            // The checks run in this order and the first matching type wins; an entity that
            // matches none gives null.
            if (dbBackupEntity is B1ConnectionEntity)
                return (B1ConnectionEntity)dbBackupEntity;
            if (dbBackupEntity is CompanyEntity)
                return GetB1ConnectionEntityByCompany((CompanyEntity)dbBackupEntity);
            if (dbBackupEntity is B1CommonDBEntity)
                return GetB1ConnectionEntityByB1CommonDB((B1CommonDBEntity)dbBackupEntity);
            if (dbBackupEntity is RSPInfoEntity)
                return GetB1ConnectionEntityByRSPDB((RSPInfoEntity)dbBackupEntity);
            return null;
        }

        public IList<DBBackupEntity> GetAllDatabaseBackupEntities()
        {
            return BackupRestore.AllDBBackupEntities;
        }

        /// <summary>
        /// Tests each connection and marks it online or offline.
        /// </summary>
        public void TestDBConnections(IEnumerable<B1ConnectionEntity> connections)
        {
            foreach (B1ConnectionEntity connection in connections)
            {
                // Stays -1 when the test throws, which marks the connection offline.
                int status = -1;
                try
                {
                    status = DatabaseManagerFactory.CurrentByConnection(connection).TestConnection(connection.DbServerType,
                        connection.Address, connection.Trusted, connection.UserName, connection.Password,
                        connection.InstanceName, connection.Tenant, connection.SslHostName);
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Warning("Connection test of {0} failed: {1}", connection.Address, ex.Message);
                }
                // Any non-negative test result, 0 included, counts as online.
                connection.ServerStatus = status < 0 ? ServerStatus.Offline : ServerStatus.Online;
            }
        }

        public int TestDbConnection(DbServerType dbServerType, string server, bool useSecureConnection, string userName, string password, string instance, string tenant, string sslHostName)
        {
            return DatabaseManagerFactory.CurrentByType(dbServerType).TestConnection(dbServerType, server, useSecureConnection, userName, password, instance, tenant, sslHostName);
        }

        public string GetDatabaseType(B1ConnectionEntity entity)
        {
            // With no entity, the default database manager is asked with null.
            return entity == null
                ? DatabaseManagerFactory.Current.GetDatabaseType(null)
                : DatabaseManagerFactory.CurrentByConnection(entity).GetDatabaseType(entity);
        }

        /// <summary>
        /// The agent database's server, as configured.
        /// </summary>
        public string GetDatabaseServer()
        {
            return DbConnectionConfig.Server;
        }

        public IList<DbSessionMemoryEntity> GetDbConnections(CompanyEntity company)
        {
            return DatabaseManagerFactory.CurrentByCompany(company).GetConnections(company);
        }

        public void UnscheduleBackupStrategy(B1ConnectionEntity connection)
        {
            BackupRestore.UnscheduleDBBackup(connection);
        }

        #endregion

        #region Results

        /// <summary>
        /// The result members forward to the result manager unchanged.
        /// </summary>
        public List<ResultEntity> GetResultsByStatus(params ResultStatus[] statusList) { return Results.GetResultsByStatus(statusList); }
        public ResultEntity GetResultsByID(int resultID) { return Results.GetResultsByID(resultID); }
        public BackupStatisticEntity GetBackupStatisticsByResult(ResultEntity result) { return Results.GetBackupStatisticsByResult(result); }
        public List<ResultEntity> GetHealingFixingHistory(int taskID, string companyDbName, int taskVersion) { return Results.GetHealingFixingHistory(taskID, companyDbName, taskVersion); }
        public void GroomObsoleteResults(List<ResultEntity> resultList, bool manualExec) { Results.GroomObsoleteResults(resultList, manualExec); }
        public UploadResultReport UploadResultByID(params int[] id) { return Results.UploadResultByID(id); }
        public UploadResultReport UploadResults(List<ResultEntity> resultList, UploadResultReport report, bool manualUpload = false) { return Results.UploadResults(resultList, report, manualUpload); }

        public bool UpdateResultStatus(ResultEntity result, ResultStatus newStatus,
            UploadChannelStatus uploadStatusPartner = UploadChannelStatus.None,
            UploadChannelStatus uploadStatusSAP = UploadChannelStatus.None)
        {
            return Results.UpdateResultStatus(result, newStatus, uploadStatusPartner, uploadStatusSAP);
        }

        /// <summary>
        /// True for a result of a task whose SAP channel is on: only those go to the vendor
        /// backend.
        /// </summary>
        public bool CanUploadedTaskResultToSAPBackend(ResultEntity result)
        {
            // No result, no SAP channel, or a disabled channel all give false.
            if (result == null) return false;
            TaskChannelEntity channel = GetChannelseByTaskIDandType(result.TaskID, ChannelType.SAP);
            return channel != null && channel.Enabled;
        }

        #endregion

        #region Backup / restore

        /// <summary>
        /// The backup members forward to the backup/restore manager unchanged.
        /// </summary>
        public bool Backup(DBBackupEntity dbBackupEntity, BackupType backupType) { return BackupRestore.Backup(dbBackupEntity, backupType); }
        public bool BackupDatabase(DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity statistic) { return BackupRestore.BackupDatabase(dbBackupEntity, backupType, statistic); }
        public bool BackupB1Files(DBBackupEntity dbBackupEntity, IList<BackupFileStatusInfo> infos) { return BackupRestore.BackupB1Files(dbBackupEntity, infos); }
        public bool PerforeDBCC(DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStats, out Dictionary<string, BackupResultInfo> xmlResults) { return BackupRestore.PerforeDBCC(dbBackupEntity, backupStats, out xmlResults); }
        public bool ValidityDatabase(DBBackupEntity dbBackupEntity, string userName, string password, string drive, string uncPath, string backFilePath) { return BackupRestore.ValidityDatabase(dbBackupEntity, userName, password, drive, uncPath, backFilePath); }
        public void SaveBackupStatistic(DBBackupEntity dbBackupEntity, string bakPath, BackupStatisticEntity statistic) { BackupRestore.SaveBackupStatistic(dbBackupEntity, bakPath, statistic); }

        /// <summary>
        /// Connects the backup share with the given account (net use); an existing connection is
        /// kept.
        /// </summary>
        public bool MapNetworkFolder(string networkPath, string userName, string password)
        {
            // Empty paths and paths that do not start with two backslashes need no mapping and
            // report success.
            if (string.IsNullOrEmpty(networkPath) || !networkPath.StartsWith(@"\\"))
                return true;
            // Outside Windows, nothing is mapped; success just means the share path is reachable
            // as a directory.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return Directory.Exists(networkPath);
            // A trailing backslash is trimmed, e.g. \\srv\share\ becomes \\srv\share. Without a
            // user name, net use connects with the current account.
            string arguments = string.IsNullOrEmpty(userName)
                ? string.Format("use \"{0}\"", networkPath.TrimEnd('\\'))
                : string.Format("use \"{0}\" \"{1}\" /user:\"{2}\"", networkPath.TrimEnd('\\'), password, userName);
            return RunNet(arguments);
        }

        public bool UnMapNetworkFolder(string networkPath)
        {
            // Outside Windows, and for empty or non-UNC paths, there is nothing to remove and
            // success is reported.
            if (string.IsNullOrEmpty(networkPath) || !networkPath.StartsWith(@"\\")
                || Environment.OSVersion.Platform != PlatformID.Win32NT)
                return true;
            // /y answers net's confirmation prompt so the command does not wait for input.
            return RunNet(string.Format("use \"{0}\" /delete /y", networkPath.TrimEnd('\\')));
        }

        private static bool RunNet(string arguments)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("net", arguments);
                info.UseShellExecute = false;
                info.CreateNoWindow = true;
                using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(info))
                {
                    // If net has not exited after 60 seconds, reading ExitCode throws, and the
                    // catch below returns false.
                    process.WaitForExit(60000);
                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                // The arguments are logged only after passing through
                // BackupRestoreManager.ReplacePassword, since they can contain the share password.
                LogManager.Logger.Error("net " + BackupRestoreManager.ReplacePassword(arguments) + " failed", ex);
                return false;
            }
        }

        #endregion

        #region Upload requests

        /// <summary>
        /// The upload request members forward to the request manager unchanged.
        /// </summary>
        public CurUploadRequestEntity GetCurRequestByID(int requestID) { return CurRequests.GetRequestByID(requestID); }
        public CurUploadRequestEntity GetRequestByGuid(string requestGuid) { return CurRequests.GetRequestByGuid(requestGuid); }
        public bool SaveCurRequest(CurUploadRequestEntity request) { return CurRequests.SaveRequest(request); }
        public bool DeleteCurRequest(CurUploadRequestEntity request) { return CurRequests.Delete(request); }
        public void RefreshCurRequests() { CurRequests.Refresh(); }

        #endregion

        #region Packages

        private IEnumerable<AbstractPackageManager> PackageManagers
        {
            // Builds a new array on each call with the RSP manager first. That order decides which
            // manager wins in lookups by ID or version that both could answer.
            get { return new AbstractPackageManager[] { RSPPackages, B1Packages }; }
        }

        public IList<PackageEntity> GetAllRSPPackages()
        {
            return RSPPackages.Packages;
        }

        public IList<PackageEntity> GetAllB1Packages()
        {
            // The B1 manager holds both B1 and pretest packages, and the category separates them.
            return B1Packages.Packages.Where(p => p.PackageCategory == PackageCategory.B1).ToList();
        }

        public IList<PackageEntity> GetAllPretestPackages()
        {
            return B1Packages.Packages.Where(p => p.PackageCategory == PackageCategory.B1Pretest).ToList();
        }

        public PackageEntity GetPackageByID(int packageID)
        {
            // Returns the first package with the ID, searching RSP packages before B1 ones.
            return PackageManagers.SelectMany(m => m.Packages).FirstOrDefault(p => p.ID == packageID);
        }

        private AbstractPackageManager ManagerOf(PackageEntity package)
        {
            // Only RSP packages go to the RSP manager. Any other category, and a null package, go
            // to the B1 manager.
            return package != null && package.PackageCategory == PackageCategory.RSP ? (AbstractPackageManager)RSPPackages : B1Packages;
        }

        private PackageEntity FindPackage(int packageID)
        {
            PackageEntity package = GetPackageByID(packageID);
            // A missing package is logged here; the callers below then do nothing or return false.
            if (package == null)
                LogManager.Logger.Warning("Package {0} not found", packageID);
            return package;
        }

        public void RefreshPackages()
        {
            foreach (AbstractPackageManager manager in PackageManagers)
                manager.Refresh();
        }

        /// <summary>
        /// Patch download tasks are routed by the method called, not by package category.
        /// </summary>
        public List<PackageInfoObject> HandleB1PatchDownloadTasks(IEnumerable<PackageTask> tasks) { return B1Packages.HandlePatchDownloadTasks(tasks); }
        public List<PackageInfoObject> HandleBELTARIAPatchDownloadTasks(IEnumerable<PackageTask> tasks) { return RSPPackages.HandlePatchDownloadTasks(tasks); }

        public void UpdatePackageStatus(int packageID, PackageStatus newStatus)
        {
            PackageEntity package = FindPackage(packageID);
            if (package != null) ManagerOf(package).UpdatePackageStatus(package, newStatus);
        }

        public void UpdatePackagePartStatus(PackageEntity package, int part, PackagePartStatus newStatus)
        {
            ManagerOf(package).UpdatePackagePartStatus(package, part, newStatus);
        }

        public void UpdatePackageDownloadProcess(int packageID, long downloadSize, int part)
        {
            PackageEntity package = FindPackage(packageID);
            if (package != null) ManagerOf(package).UpdatePackageDownloadProcess(package, downloadSize, part);
        }

        public void UpdatePackageSize(int packageID, long packageSize)
        {
            PackageEntity package = FindPackage(packageID);
            if (package != null) ManagerOf(package).UpdatePackageSize(package, packageSize);
        }

        public void UpdatePackageErrorCode(int packageID, string errorCode)
        {
            PackageEntity package = FindPackage(packageID);
            if (package != null) ManagerOf(package).UpdatePackageErrorCode(package, errorCode);
        }

        public void UpdatePackageDownloadURL(int packageID, string url, int part)
        {
            PackageEntity package = FindPackage(packageID);
            if (package != null) ManagerOf(package).UpdatePackageDownloadURL(package, url, part);
        }

        public bool StartPackageDownload(int packageID)
        {
            PackageEntity package = FindPackage(packageID);
            return package != null && ManagerOf(package).StartPackageDownload(package);
        }

        public bool SuspendPackageDownload(int packageID)
        {
            PackageEntity package = FindPackage(packageID);
            return package != null && ManagerOf(package).SuspendPackageDownload(package);
        }

        public bool PausePackageDownload(int packageID)
        {
            PackageEntity package = FindPackage(packageID);
            return package != null && ManagerOf(package).PausePackageDownload(package);
        }

        public bool RejectPackageDownload(int packageID)
        {
            PackageEntity package = FindPackage(packageID);
            return package != null && ManagerOf(package).RejectPackageDownload(package);
        }

        public bool ResumePackageDownload(int packageID)
        {
            PackageEntity package = FindPackage(packageID);
            return package != null && ManagerOf(package).ResumePackageDownload(package);
        }

        public bool UpdatePackageIgnoreTimeLimit(int packageID, bool ignoreTimeLimit)
        {
            PackageEntity package = FindPackage(packageID);
            if (package == null) return false;
            // Returns true once the package exists, because the manager's update itself gives no
            // result.
            ManagerOf(package).UpdatePackageIgnoreTimeLimit(package, ignoreTimeLimit);
            return true;
        }

        public IList<PackageEntity> GetPackagesInProcess(PackageCategory category)
        {
            // Any category other than RSP is served by the B1 manager.
            return (category == PackageCategory.RSP ? (AbstractPackageManager)RSPPackages : B1Packages).PackagesInProcess;
        }

        public PackageEntity GetPackageByVersion(string versionNumber)
        {
            // The first non-null answer wins, and the RSP manager is asked first.
            return PackageManagers.Select(m => m.GetPackageByVersion(versionNumber)).FirstOrDefault(p => p != null);
        }

        public IList<PackageEntity> GetAllPackages()
        {
            return PackageManagers.SelectMany(m => m.Packages).ToList();
        }

        public bool ResumePackageDownload()
        {
            bool result = true;
            // Every manager is called even after one returns false, and the combined result is
            // false if any fails.
            foreach (AbstractPackageManager manager in PackageManagers)
                result &= manager.ResumePackageDownload();
            return result;
        }

        public bool ResumeFailedPackage()
        {
            bool result = true;
            foreach (AbstractPackageManager manager in PackageManagers)
                result &= manager.ResumeFailedPackage();
            return result;
        }

        public bool PauseAllPackageDownload()
        {
            bool result = true;
            foreach (AbstractPackageManager manager in PackageManagers)
                result &= manager.PauseAllPackageDownload();
            return result;
        }

        public bool PackageDownloadTimeLimitEnabled(int packageID)
        {
            PackageEntity package = FindPackage(packageID);
            // A package that is not found is passed on as null, which ManagerOf routes to the B1
            // manager, so an answer is still given.
            return ManagerOf(package).PackageDownloadTimeLimitEnabled();
        }

        public int GetB1Package(int pretestPackageId) { return RSPBizUtilities.GetB1Package(pretestPackageId); }
        public string GetPackageFileName(PackageEntity package, int part) { return RSPBizUtilities.GetPackageFileName(package, part); }

        public string GetDownloadedPackageZipFileName(string versionNumber)
        {
            PackageEntity package = PackageManagers.Select(m => m.GetPackageByVersion(versionNumber)).FirstOrDefault(p => p != null);
            // Returns an empty string when no manager knows the version.
            return package == null ? string.Empty : RSPBizUtilities.GetDownloadedPackageZipFileName(package);
        }

        public string GetPackageFileName(string versionNumber)
        {
            // Gives the same result as GetDownloadedPackageZipFileName for the version.
            return GetDownloadedPackageZipFileName(versionNumber);
        }

        /// <summary>
        /// Size of the download folder in whole megabytes.
        /// </summary>
        public int GetDownloadFolderSize()
        {
            return Utility.GetFolderSize(DownloadConfig.DownloadPath);
        }

        /// <summary>
        /// False once the download folder has reached the configured maximum size (MB).
        /// </summary>
        public bool IsAvailableSpaceInDownloadFolder()
        {
            DownloadConfig config = DownloadConfig;
            // A maximum of 0 or less means no limit. For example, with a limit of 500, a folder of
            // 499 MB still has space and one of 500 MB does not.
            return config.MaximumDirectorySize <= 0 || GetDownloadFolderSize() < config.MaximumDirectorySize;
        }

        /// <summary>
        /// True while tasks run or contents upload: an automatic upgrade waits until then.
        /// </summary>
        public bool UpgradeEnabled()
        {
            // Only upload requests in Executing status count; requests in other statuses do not.
            return HasRunningTasks() || CurRequests.GetRequestsByStatus(CurUploadRequestStatus.Executing).Count > 0;
        }

        public void RefreshBackendMonitor()
        {
            GetManager<BackendManager>().Refresh();
        }

        public string[] DoPretest(int packageID, int companyID)
        {
            // A package that is not found reaches the pretest as null.
            return new PretestImplementation().DoPretest(GetPackageByID(packageID), GetCompanyByID(companyID));
        }

        #endregion

        #region Files

        private static string FolderOf(FileCategory category)
        {
            // Support packages and patch packages each share one folder for both product lines.
            // Unlisted categories go to the general files folder.
            switch (category)
            {
                case FileCategory.Result: return Utility.ResultsFolder;
                case FileCategory.RSPSupportPackage:
                case FileCategory.B1SupportPackage: return Utility.SupportPackageFolder;
                case FileCategory.RSPPatchLevel:
                case FileCategory.B1PatchLevel: return Utility.PatchPackageFolder;
                case FileCategory.Task: return Utility.TasksFolder;
                default: return Utility.FilesFolder;
            }
        }

        /// <summary>
        /// Writes one chunk of a file sent by a console into the folder of its category, at the
        /// given position. fileNameOnService receives the full path written.
        /// </summary>
        public bool UploadFile(FileCategory category, byte[] data, long startPosition, string fileName, ref string fileNameOnService, bool overwriteExistingFile)
        {
            string folder = FolderOf(category);
            Directory.CreateDirectory(folder);
            // Only the file name part is kept, so "..\x\a.zip" is written as a.zip inside the
            // category folder.
            string path = Path.Combine(folder, Path.GetFileName(fileName));
            // The first chunk (position 0) decides what happens to an existing file. Without
            // overwrite the upload is refused; with it the old file is deleted, so no stale bytes
            // remain past the new data.
            if (startPosition == 0 && File.Exists(path))
            {
                if (!overwriteExistingFile)
                    return false;
                File.Delete(path);
            }

            // Later chunks open the existing file and write at their offset, e.g. 64 KB chunks at
            // 0, 65536 and 131072. FileShare.Read lets readers open the file meanwhile.
            using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
            {
                stream.Seek(startPosition, SeekOrigin.Begin);
                // A null chunk writes nothing but still creates the file and reports success.
                if (data != null) stream.Write(data, 0, data.Length);
            }
            // Set only when the write succeeded.
            fileNameOnService = path;
            return true;
        }

        /// <summary>
        /// Reads up to bufferSize bytes of a file from startPosition; bufferSize receives the
        /// number read (0 at the end of the file).
        /// </summary>
        public byte[] DownloadFile(string folderName, string fileName, long startPosition, ref int bufferSize)
        {
            // With no folder, the file name is used as the whole path.
            string path = string.IsNullOrEmpty(folderName) ? fileName : Path.Combine(folderName, fileName);
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Reading at or past the end returns an empty array and a bufferSize of 0, which
                // tells the caller it has reached the end.
                if (startPosition >= stream.Length)
                {
                    bufferSize = 0;
                    return new byte[0];
                }
                stream.Seek(startPosition, SeekOrigin.Begin);
                // The buffer is never larger than what remains, e.g. a 100-byte file read from
                // position 80 with bufferSize 64 gives 20 bytes.
                byte[] buffer = new byte[Math.Min((long)bufferSize, stream.Length - startPosition)];
                int read = stream.Read(buffer, 0, buffer.Length);
                bufferSize = read;
                // Read may return fewer bytes than requested, so the array is shrunk to match.
                if (read < buffer.Length)
                    Array.Resize(ref buffer, read);
                return buffer;
            }
        }

        public bool FileExists(string fileName)
        {
            // Takes a full path, unlike DownloadFile, which takes a folder and a name.
            return File.Exists(fileName);
        }

        #endregion
    }
}
