/*
 * Backs a task-execution wizard: when built it opens task-execution and file service clients,
 * loads the companies on online connections and marks each as compatible or not with the task,
 * with a reason for the first failed check. The user then ticks companies; the tick state feeds a
 * shared tri-state "select all" flag. BeginExecuteTask sends the chosen companies and parameters
 * to the execution service, whose callbacks reach the virtual handlers through the two listeners
 * once RegisterListener has been called. UploadFile streams a local file to the file service in
 * chunks, and Close releases both clients.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Data;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Base view model for the task wizards
    /// </summary>
    public abstract class RSPAbstractTaskWizardViewModel : RSPBasicViewModel
    {
        #region fields

        private bool isFinished;
        private TaskEntity task = new TaskEntity();
        private ObservableCollection<B1InstanceCompanyEntity> taskExecutionB1InstanceCompanyList = new ObservableCollection<B1InstanceCompanyEntity>();
        private ListCollectionView taskExecutionB1InstanceCompanyView;
        private bool saveParameterAsDefaultValue;
        /// <summary>
        /// Caches, per connection entity, whether the HANA backup service answered; it is cleared
        /// at the start of every CalcAvailableCompanies run, so each connection is queried at most
        /// once per run.
        /// </summary>
        private Dictionary<B1ConnectionEntity, bool> backupServiceConnections = new Dictionary<B1ConnectionEntity, bool>();

        /// <summary>
        /// Both channels are created in CalcAvailableCompanies, not in the field initializers, and
        /// are closed by Close.
        /// </summary>
        protected ITaskExecutionServiceChannel taskExecutionService;
        protected ICompanyServiceChannel companyService;
        /// <summary>
        /// Assigned in CalcAvailableCompanies; it stays null if that method throws before reaching
        /// the assignment, and SaveParameter then does nothing.
        /// </summary>
        protected ITaskService taskService;
        protected IFileServiceChannel fileService;

        /// <summary>
        /// Created in the constructor before CalcAvailableCompanies, because the service clients
        /// are built around these listeners to receive callbacks.
        /// </summary>
        protected TaskExecutionCallbackListener taskExecutionCallbackListener;
        protected FileCallbackListener fileCallbackListener;

        #endregion fields

        #region constructor

        /// <summary>
        /// Task must be assigned before CalcAvailableCompanies, since the compatibility checks read
        /// its category, validity, guid and parameters.
        /// </summary>
        public RSPAbstractTaskWizardViewModel(TaskEntity taskEntity)
        {
            this.taskExecutionCallbackListener = new TaskExecutionCallbackListener();
            this.fileCallbackListener = new FileCallbackListener();
            Task = taskEntity;
            CalcAvailableCompanies();
        }

        #endregion constructor

        #region properties

        public bool IsFinished
        {
            get { return isFinished; }
            set
            {
                isFinished = value;
                OnPropertyChanged("IsFinished");
            }
        }

        public TaskEntity Task
        {
            get { return task; }
            set { task = value; OnPropertyChanged("Task"); }
        }

        /// <summary>
        /// The getter builds a fresh collection on each read, holding only the ReadWrite parameters
        /// of Task. The setter matches the given items to Task.parameters by name and copies each
        /// value onto every parameter with that name, so names absent from Task are ignored.
        /// </summary>
        public ObservableCollection<ParameterEntity> DisplayParameterList
        {
            get
            {
                ObservableCollection<ParameterEntity> parameterEntities = new ObservableCollection<ParameterEntity>();
                foreach (var item in Task.parameters)
                {
                    if (item.visibility == VisibilityType.ReadWrite)
                    {
                        parameterEntities.Add(item);
                    }
                }
                return parameterEntities;
            }
            set
            {
                foreach (var item in value)
                {
                    foreach (var it in Task.parameters)
                    {
                        if (item.name == it.name)
                        {
                            it.value = item.value;
                        }
                    }
                }
                OnPropertyChanged("DisplayParameterList");
            }
        }

        /// <summary>
        /// The setter keeps only the companies whose IsMonitored is true and hooks each kept one to
        /// company_ComanyMonitioredChanged. It does not rebuild TaskExecutionB1InstanceCompanyView;
        /// CalcAvailableCompanies creates the view right after setting the list.
        /// </summary>
        public ObservableCollection<B1InstanceCompanyEntity> TaskExecutionB1InstanceCompanyList
        {
            get
            {
                return taskExecutionB1InstanceCompanyList;
            }
            set
            {
                ObservableCollection<B1InstanceCompanyEntity> companyList = new ObservableCollection<B1InstanceCompanyEntity>();
                foreach (var companyEntity in value.Where((company) =>
                {
                    return company.IsMonitored;
                }))
                {
                    companyList.Add(companyEntity);
                    companyEntity.ComanyMonitioredChanged += new ComanyMonitioredChangedHandler(company_ComanyMonitioredChanged);

                }
                taskExecutionB1InstanceCompanyList = companyList;

                OnPropertyChanged("TaskExecutionB1InstanceCompanyList");
                OnPropertyChanged("TaskExecutionB1InstanceCompanyView");
            }
        }

        public ListCollectionView TaskExecutionB1InstanceCompanyView
        {
            get { return taskExecutionB1InstanceCompanyView; }
            set
            {
                taskExecutionB1InstanceCompanyView = value;
                OnPropertyChanged("TaskExecutionB1InstanceCompanyView");
            }
        }

        public bool SaveParameterAsDefaultValue
        {
            get { return saveParameterAsDefaultValue; }
            set
            {
                saveParameterAsDefaultValue = value;
                OnPropertyChanged("SaveParameterAsDefaultValue");
            }
        }

        #endregion properties

        #region public functions
        /// <summary>
        /// Only rows that are both Compatible and Online are ticked; incompatible or offline rows
        /// keep their current state.
        /// </summary>
        public virtual void OnSelectedAll()
        {
            if (taskExecutionB1InstanceCompanyList != null)
            {
                foreach (var item in taskExecutionB1InstanceCompanyList.Where((it) => it.Compatible && it.ServerStatus == ServerStatus.Online))
                {
                    item.IsMonitored = true;
                }
            }
        }

        public virtual void OnUnSelectedAll()
        {
            if (taskExecutionB1InstanceCompanyList != null)
            {
                foreach (var item in taskExecutionB1InstanceCompanyList.Where((it) => it.Compatible && it.ServerStatus == ServerStatus.Online))
                {
                    item.IsMonitored = false;
                }
            }
        }

        /// <summary>
        /// Keeps the shared "select all" flag in three states over the Compatible and Online rows:
        /// true when all are ticked, false when none are, null when mixed. If no row is eligible,
        /// the first All check passes on the empty set and the flag becomes true. Each branch also
        /// raises NextButtonEnable.
        /// </summary>
        void company_ComanyMonitioredChanged(int id, int commonDBId, string b1CommonVersion, bool isMonitiored)
        {
            if (taskExecutionB1InstanceCompanyList.Where((it) => it.Compatible && it.ServerStatus == ServerStatus.Online).All((it) => it.IsMonitored))
            {
                SelectedAllViewModel.Instance.TaskExecutionDatabasesSelectedAll = true;
                OnPropertyChanged("NextButtonEnable");
            }
            else if (taskExecutionB1InstanceCompanyList.Where((it) => it.Compatible && it.ServerStatus == ServerStatus.Online).All((it) => !it.IsMonitored))
            {
                SelectedAllViewModel.Instance.TaskExecutionDatabasesSelectedAll = false;
                OnPropertyChanged("NextButtonEnable");
            }
            else
            {
                SelectedAllViewModel.Instance.TaskExecutionDatabasesSelectedAll = null;
                OnPropertyChanged("NextButtonEnable");
            }
        }

        //set <a>Compatible</a> properties of all b1 Instance company and Parameters field to make sure whether valid to execute task
        public void CalcAvailableCompanies()
        {
            // New clients are created on every call, wired to the listeners made in the
            // constructor.
            taskExecutionService = AgentConsoleController.Instance.CreateTaskExecutionClient(taskExecutionCallbackListener);
            fileService = AgentConsoleController.Instance.CreateFileClient(fileCallbackListener);
            try
            {
                // The backup cache is cleared so that availability is asked again for this pass.
                this.backupServiceConnections.Clear();
                RSPAgentConsoleData.Instance.OnReloadB1Connection();
                // Connections are reloaded first, so the list is built from the current online
                // connections; the list setter then drops every company that is not monitored.
                this.TaskExecutionB1InstanceCompanyList = RSPData.ExchangeToB1InstanceCompanyEntity(RSPAgentConsoleData.Instance.B1ConnectionEntities.Where(it => it.serverStatus == ServerStatus.Online).ToList());
                TaskExecutionB1InstanceCompanyView = new ListCollectionView(TaskExecutionB1InstanceCompanyList);
                // The flag starts as true when at least one company is listed and false for an
                // empty list.
                SelectedAllViewModel.Instance.TaskExecutionDatabasesSelectedAll = TaskExecutionB1InstanceCompanyList.Count != 0;

                taskService = AgentConsoleController.Instance.TaskService;
                var backupRestoreService = AgentConsoleController.Instance.BackupRestoreService;
                companyService = AgentConsoleController.Instance.CompanyService;

                // With no task there is nothing to check against, so the companies stay listed but
                // have no compatibility data; the finally block still disposes companyService.
                if (Task == null)
                {
                    return;
                }

                // Each monitored company starts as Compatible and every later check ANDs its
                // result in. compatibilityDescription keeps only the first failure reason, because
                // every later check writes only while it is still empty. Example: a HANA company
                // for a Healing task with no backup service gets the backup reason, and a version
                // failure afterwards changes Compatible but not the text.
                foreach (var entity in RSPAgentConsoleData.Instance.CompanyEntities.Where((it) => it.IsMonitored))
                {
                    string compatibilityDescription = "";
                    entity.Compatible = true;
                    B1ConnectionEntity b1ConnectionEntity = RSPAgentConsoleData.Instance.GetB1ConnectionEntityByCompanyId(entity.id);

                    // Companies whose connection is Offline skip every check, so their list rows
                    // keep their defaults.
                    if (b1ConnectionEntity.serverStatus != ServerStatus.Offline)
                    {
                        switch (b1ConnectionEntity.dbServerType)
                        {
                            case DbServerType.HANA:
                                // The backup availability call is made first in the condition, so
                                // HANA connections are queried and cached for any task category,
                                // not only for Healing.
                                if (!IsAvailableBackupService(b1ConnectionEntity) && task.category == TaskCategory.Healing)
                                {
                                    entity.Compatible = false;
                                    compatibilityDescription = GeneralResources.Backup_Service_is_not_available;
                                }
                                // This assignment is not guarded by the empty-description test, so
                                // for a ContentUploadRequest task on HANA this reason replaces any
                                // earlier one.
                                if (task.category == TaskCategory.ContentUploadRequest)
                                {
                                    entity.Compatible = false;
                                    compatibilityDescription = GeneralResources.Task_Compatib_DBNotSupported;
                                }
                                break;
                            default:
                                break;
                        }

                        bool lCheckSingleCompanyCompatibility = companyService.IsTaskValidForCompany(this.task, entity);
                        if (compatibilityDescription.Length == 0 && !lCheckSingleCompanyCompatibility)
                        {
                            compatibilityDescription = GeneralResources.Task_Compatibility_DbType;
                        }
                        entity.Compatible &= lCheckSingleCompanyCompatibility;

                        // The company version must fall inside the task's validity range from
                        // companyVersionFrom to companyVersionTo; the "00" argument is passed
                        // through to ValidateVersion unchanged.
                        bool isVersionOK = BELTARIA.Agent.Common.Utilities.Utility.ValidateVersion(Task.validity.companyVersionFrom, Task.validity.companyVersionTo, entity.version, "00");
                        if (compatibilityDescription.Length == 0 && !isVersionOK)
                        {
                            compatibilityDescription = GeneralResources.Task_Compatibility_Version;
                        }
                        entity.Compatible &= isVersionOK;

                        // Companies with useSpecificSystemID must have the task assigned to them
                        // directly; the others only need the task assigned to the agent.
                        if (entity.useSpecificSystemID)
                        {
                            bool isCompanyInAssignedList = companyService.IsTaskAssignedToCompany(this.Task, entity);
                            if (compatibilityDescription.Length == 0 && !isCompanyInAssignedList)
                            {
                                compatibilityDescription = GeneralResources.Task_Compatib_NotAssignedToComp;
                            }
                            entity.Compatible &= isCompanyInAssignedList;
                        }
                        else
                        {
                            bool isAgentInAssignedList = companyService.IsTaskAssignedToAgent(this.Task);
                            if (compatibilityDescription.Length == 0 && !isAgentInAssignedList)
                            {
                                compatibilityDescription = GeneralResources.Task_Compatib_NotAssignedToAgent;
                            }
                            entity.Compatible &= isAgentInAssignedList;
                        }

                        // Only for the task with this fixed guid is a pretest check done against
                        // the package in its parameters.
                        if (Task.guid == "0001223455")
                        {
                            using (IPretestServiceChannel pretestService = AgentConsoleController.Instance.PretestService)
                            {
                                // Because of the break, only the first PackageId parameter is
                                // checked. A non-numeric value makes Int32.Parse throw, which the
                                // general catch handles, ending the pass for all remaining
                                // companies.
                                foreach (var pair in Task.parameters.Where(item => item.name == "PackageId"))
                                {
                                    bool isPair = pretestService.CanPretestForPair(Int32.Parse(pair.value), entity.id);
                                    if (compatibilityDescription.Length == 0 && !isPair)
                                    {
                                        compatibilityDescription = GeneralResources.Task_Compatibility_PretestFailed + pair.value;
                                    }
                                    entity.Compatible &= isPair;
                                    break;
                                }
                            }
                        }

                        // The result is copied onto the matching list row by ID, so a company
                        // missing from the list (for example one not monitored) is checked but not
                        // shown. SingleOrDefault throws if two rows share an ID, and the general
                        // catch handles that too.
                        entity.IsSelected = entity.IsMonitored && entity.Compatible;
                        var companyVM = taskExecutionB1InstanceCompanyList.SingleOrDefault((c) => c.ID == entity.id);
                        if (companyVM != null)
                        {
                            companyVM.IsMonitored = entity.isSelected;
                            companyVM.Compatible = entity.Compatible;
                            companyVM.CompatibilityViolation = compatibilityDescription;
                        }
                    }
                }
            }
            catch (FaultException<RSPFault> faultEx)
            {
                // Service faults and all other exceptions are reported to the UI rather than
                // rethrown, so construction succeeds even when the checks fail part way.
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                // companyService is disposed after each pass and obtained again at the start of
                // the next one.
                if (companyService != null)
                {
                    companyService.Dispose();
                }
            }
        }

        /// <summary>
        /// Closes the two clients from the latest CalcAvailableCompanies call; either may be null
        /// and is then skipped.
        /// </summary>
        public void Close()
        {
            if (taskExecutionService != null)
            {
                taskExecutionService.Close();
            }

            if (fileService != null)
            {
                fileService.Close();
            }
        }

        /// <summary>
        /// Saves the current parameters as the task's defaults only when the user asked for it and
        /// the task service was obtained.
        /// </summary>
        public void SaveParameter()
        {
            if (SaveParameterAsDefaultValue && this.taskService != null)
            {
                this.taskService.SaveTaskParameters(this.Task);
            }
        }

        /// <summary>
        /// Does nothing when the client or Task is missing. The IsManualExec runtime entry is
        /// applied after the task parameters in PrepareExecution, so it overrides a task parameter
        /// of the same name.
        /// </summary>
        public void BeginExecuteTask(ObservableCollection<int> companyIds = null)
        {
            if (this.taskExecutionService != null && this.Task != null)
            {
                Dictionary<string, string> dicRuntimeParameters = new Dictionary<string, string>();
                dicRuntimeParameters.Add("IsManualExec", AlertMessageConstants.ToValue(true));
                this.taskExecutionService.ExecuteTask(this.Task.guid, PrepareExecution(dicRuntimeParameters, companyIds));
            }
        }

        public virtual void CancelExecuteTask()
        {
            if (this.taskExecutionService != null && this.Task != null)
            {
                this.taskExecutionService.CancelTask(this.Task.guid);
            }
        }

        /// <summary>
        /// Must run before execution starts for the virtual handlers to see callbacks;
        /// UnregisterListener removes the same handlers, since delegates built from the same target
        /// and method compare equal.
        /// </summary>
        public virtual void RegisterListener()
        {
            this.taskExecutionCallbackListener.DatabaseNotified += new DatabaseNotificationEventHandler(TaskExecutionServiceCallbackListener_DatabaseNotified);
            this.taskExecutionCallbackListener.ExceptionOccured += new RemoteExceptionEventHandler(TaskExecutionServiceCallbackListener_ExceptionOccured);
            this.taskExecutionCallbackListener.ExternalView += new ExternalViewEventHandler(TaskExecutionServiceCallbackListener_ExternalView);
            this.taskExecutionCallbackListener.MessageAlerted += new MessageAlertEventHandler(TaskExecutionServiceCallbackListener_MessageAlerted);
            this.taskExecutionCallbackListener.SpecialEvent += new SpecialEventEventHandler(TaskExecutionServiceCallbackListener_SpecialEvent);
            this.taskExecutionCallbackListener.SqlNotified += new SqlNotificationEventHandler(TaskExecutionServiceCallbackListener_SqlNotified);
            this.taskExecutionCallbackListener.StepNotified += new StepNotificationEventHandler(TaskExecutionServiceCallbackListener_StepNotified);
            this.taskExecutionCallbackListener.TaskExecutionFinished += new TaskExecutionReportEventHandler(TaskExecutionServiceCallbackListener_TaskExecutionFinished);
            this.taskExecutionCallbackListener.TaskNotified += new TaskNotificationEventHandler(TaskExecutionServiceCallbackListener_TaskNotified);

            this.fileCallbackListener.FileTransfer += new FileTransferEventHandler(fileCallbackListener_FileTransfer);
        }

        public virtual void UnregisterListener()
        {
            this.taskExecutionCallbackListener.DatabaseNotified -= new DatabaseNotificationEventHandler(TaskExecutionServiceCallbackListener_DatabaseNotified);
            this.taskExecutionCallbackListener.ExceptionOccured -= new RemoteExceptionEventHandler(TaskExecutionServiceCallbackListener_ExceptionOccured);
            this.taskExecutionCallbackListener.ExternalView -= new ExternalViewEventHandler(TaskExecutionServiceCallbackListener_ExternalView);
            this.taskExecutionCallbackListener.MessageAlerted -= new MessageAlertEventHandler(TaskExecutionServiceCallbackListener_MessageAlerted);
            this.taskExecutionCallbackListener.SpecialEvent -= new SpecialEventEventHandler(TaskExecutionServiceCallbackListener_SpecialEvent);
            this.taskExecutionCallbackListener.SqlNotified -= new SqlNotificationEventHandler(TaskExecutionServiceCallbackListener_SqlNotified);
            this.taskExecutionCallbackListener.StepNotified -= new StepNotificationEventHandler(TaskExecutionServiceCallbackListener_StepNotified);
            this.taskExecutionCallbackListener.TaskExecutionFinished -= new TaskExecutionReportEventHandler(TaskExecutionServiceCallbackListener_TaskExecutionFinished);
            this.taskExecutionCallbackListener.TaskNotified -= new TaskNotificationEventHandler(TaskExecutionServiceCallbackListener_TaskNotified);

            this.fileCallbackListener.FileTransfer -= new FileTransferEventHandler(fileCallbackListener_FileTransfer);
        }

        #endregion public functions

        #region protected functions

        /// <summary>
        /// When companyIds is given it replaces the database list as it is; otherwise the list
        /// holds the IDs of rows that are Online and ticked. Only dirty parameters are sent, except
        /// for the fixed pretest guid, where every parameter is sent. Example: parameters A (dirty)
        /// and B (clean) with runtime IsManualExec give the keys A and IsManualExec.
        /// </summary>
        protected virtual TaskExecutionParameters PrepareExecution(IEnumerable<KeyValuePair<string, string>> runtimeParameters, ObservableCollection<int> companyIds = null)
        {
            TaskExecutionParameters taskExecutionParameters = new TaskExecutionParameters();
            taskExecutionParameters.DatabaseList = new ObservableCollection<int>();
            taskExecutionParameters.Parameters = new Dictionary<string, string>();
            if (companyIds != null)
            {
                taskExecutionParameters.DatabaseList = companyIds;
            }
            else
            {
                foreach (B1InstanceCompanyEntity companyViewModel
                in this.TaskExecutionB1InstanceCompanyList.Where(
                (company) => company.ServerStatus == ServerStatus.Online
                                && company.IsMonitored))
                {
                    taskExecutionParameters.DatabaseList.Add(companyViewModel.ID);
                }
            }

            foreach (var parameter in this.Task.parameters)
            {
                if (parameter.IsDirty || this.task.guid == "0001223455")
                {
                    taskExecutionParameters.Parameters[parameter.name] = parameter.value;
                }
            }

            ApplyRuntimeParameters(runtimeParameters, taskExecutionParameters);

            return taskExecutionParameters;
        }

        /// <summary>
        /// Runtime entries are written by key with the indexer, so they add new keys or overwrite
        /// existing ones instead of throwing on duplicates.
        /// </summary>
        protected virtual void ApplyRuntimeParameters(IEnumerable<KeyValuePair<string, string>> runtimeParameters, TaskExecutionParameters taskExecutionParameters)
        {
            foreach (var parameter in runtimeParameters)
            {
                taskExecutionParameters.Parameters[parameter.Key] = parameter.Value;
            }
        }

        /// <summary>
        /// Returns false when the local file is missing or any chunk upload fails, true after the
        /// whole file is sent. fileNameOnServer is passed by ref on every chunk, so a name returned
        /// by the service carries into later calls.
        /// </summary>
        protected bool UploadFile(FileCategory category, string consoleFileName, ref string fileNameOnServer, bool overwriteExistingFile)
        {
            FileInfo fileInfo = new FileInfo(consoleFileName);
            if (!fileInfo.Exists)
            {
                return false;
            }
            long startPosition = 0;
            int readBytesLength = 0;
            using (FileStream fs = new FileStream(consoleFileName, FileMode.Open, FileAccess.Read))
            {
                do
                {
                    // A new buffer of MaximumBufferSize is made for each chunk. Example with a
                    // buffer of B bytes and a file of 2.5B: chunks of B at 0, B at B, a trimmed
                    // 0.5B at 2B, then a final call with null data at 2.5B, after which the loop
                    // stops.
                    byte[] data = new byte[BELTARIA.Agent.Common.Utilities.Utility.MaximumBufferSize];

                    readBytesLength = fs.Read(data, 0, BELTARIA.Agent.Common.Utilities.Utility.MaximumBufferSize);

                    // An empty read sends null data for that last call, so the service is always
                    // called once more after the final real chunk.
                    if (readBytesLength == 0)
                    {
                        data = null;
                    }
                    else if (readBytesLength < data.Length)
                    {
                        // The last partial chunk is trimmed to the bytes actually read, so no
                        // trailing zeros from the buffer are sent.
                        byte[] tmpData = new byte[readBytesLength];
                        for (int i = 0; i < readBytesLength; i++)
                        {
                            tmpData[i] = data[i];
                        }
                        data = tmpData;
                    }
                    if (!fileService.UploadFile(category, data, startPosition, fileInfo.Name, ref fileNameOnServer, overwriteExistingFile))
                    {
                        LogManager.Logger.Error(string.Format("Failed to upload data chunk to service side, file Name:{0}, Start Position = {1}, Data Length = {2}", consoleFileName, startPosition, readBytesLength));
                        return false;
                    }
                    // The offset advances by the bytes read, so each chunk's start position equals
                    // the sum of the earlier chunk lengths.
                    startPosition += readBytesLength;
                }
                while (readBytesLength > 0);
            }
            LogManager.Logger.Info(string.Format("File {0} uploaded", consoleFileName));
            return true;
        }

        #endregion protected functions

        #region File service callback functions

        /// <summary>
        /// event handler for delegate FileTransferServiceCallbackListener.FileTransfer
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="totalBytes">total bytes of the file</param>
        /// <param name="transferedBytes">bytes that has been transfered</param>
        protected virtual void fileCallbackListener_FileTransfer(string fileName, long totalBytes, long transferedBytes)
        {
            //Nothing to do
        }

        #endregion File service callback functions

        #region Task execution service callback functions

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.TaskNotified
        /// </summary>
        /// <param name="taskName">task name</param>
        /// <param name="executionStatus">execution status</param>
        protected virtual void TaskExecutionServiceCallbackListener_TaskNotified(string taskName, ExecutionStatus executionStatus)
        {
        }

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.TaskExecutionFinished
        /// </summary>
        /// <param name="report">Task execution report</param>
        protected virtual void TaskExecutionServiceCallbackListener_TaskExecutionFinished(TaskReport report)
        {
        }

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.StepNotified
        /// </summary>
        /// <param name="stepName">step name</param>
        /// <param name="notificationType">notification type</param>
        /// <param name="properties">notification properties: additional properties based on notification type</param>
        protected virtual void TaskExecutionServiceCallbackListener_StepNotified(string stepName, StepNotificationEventType notificationType, Dictionary<string, string> properties)
        {
        }

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.SqlNotified
        /// </summary>
        /// <param name="taskName">task name</param>
        /// <param name="content">sql content</param>
        protected virtual void TaskExecutionServiceCallbackListener_SqlNotified(string taskName, string content)
        {
        }

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.SpecialEvent
        /// </summary>
        /// <param name="specialEventType">event type</param>
        /// <returns>event result</returns>
        protected virtual int TaskExecutionServiceCallbackListener_SpecialEvent(SpecialEventType specialEventType)
        {
            // The default answer to a special event is 0; derived wizards override this to return
            // something else.
            return 0;
        }

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.MessageAlerted
        /// </summary>
        /// <param name="message">the message to be promoted</param>
        protected virtual void TaskExecutionServiceCallbackListener_MessageAlerted(string message)
        {
            // Alerts from the service are shown as warnings by default.
            BELTARIAMessageBox.ShowWarning(message);
        }

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.ExternalView
        /// </summary>
        /// <param name="fileName">file path to be displayed</param>
        /// <returns>value will be ignored</returns>
        protected virtual int TaskExecutionServiceCallbackListener_ExternalView(string fileName)
        {
            // The default ignores external view requests and returns 0.
            return 0;
        }

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.ExceptionOccured
        /// </summary>
        /// <param name="ex">Exception message</param>
        protected virtual void TaskExecutionServiceCallbackListener_ExceptionOccured(RSPFault ex)
        {
            // Every remote fault is shown as a localized error. When the fault is an exclusive-run
            // failure, this wizard's view model is also removed from the manager by the task guid.
            BELTARIAMessageBox.ShowError(ResourceHelper.Instance.GetRemotingExceptionMessage(ex.ErrorCode));
            if (ex.ErrorCode == Utility.ErrorCodes.ExclusiveTaskRunFailed)
            {
                RSPDatabaseTaskWizardViewModelManager.Instance.RemoveTaskViewModel(this.Task.guid);
            }
        }

        /// <summary>
        /// event handler for delegate TaskExecutionServiceCallbackListener.DatabaseNotified
        /// </summary>
        /// <param name="companyID">Company id </param>
        /// <param name="executionStatus">Execution status</param>
        protected virtual void TaskExecutionServiceCallbackListener_DatabaseNotified(int companyID, ExecutionStatus executionStatus)
        {
        }

        #endregion Task execution service callback functions

        #region back up service functions
        /// <summary>
        /// A connection counts as available when the HANA backup check returns a non-empty string;
        /// the result is cached under the connection entity so repeated companies on one connection
        /// reuse it.
        /// </summary>
        private bool IsAvailableBackupService(B1ConnectionEntity connectioEntity)
        {
            bool result = false;
            if (backupServiceConnections.TryGetValue(connectioEntity, out result))
                return result;

            result = !string.IsNullOrEmpty(AgentConsoleController.Instance.BackupRestoreService.CheckHANABackupAvailability(connectioEntity));
            backupServiceConnections.Add(connectioEntity, result);
            return result;

        }
        #endregion
    }
}
