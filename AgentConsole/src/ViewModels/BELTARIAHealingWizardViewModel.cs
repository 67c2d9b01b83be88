/*
 * Runs the healing tasks chosen for one company's corruption flags and builds a live execution
 * report for a wizard. The constructor turns the company's corruption flags into selectable items
 * in Corruptions. BeginFixingTasks starts a worker thread for ExecuteFixingTasks, which checks
 * that the company exists and switches a Simple recovery mode to Full. It then marks the company
 * InUse, runs each selected task one at a time, and finally restores mode and status. The task
 * execution callback overrides update ExecutionReport through the dispatcher and clear Running,
 * which ends each per-task wait. Database connection, user confirmation and disk space events
 * block the calling thread on an AutoResetEvent until the UI calls the matching Notify method or
 * CancelExecuteTask releases all three.
 */
namespace BELTARIA.Agent.Console.ViewModels
{
    #region System

    using BELTARIA.Agent.Common.Logging;
    using BELTARIA.Agent.Console.Globalization;
    using BELTARIA.Agent.Console.RSPAgentServiceClient;
    using BELTARIA.Agent.Console.Utility;
    using JalteVel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;

    #endregion

    /// <summary>
    /// Running does two jobs here: it is the busy flag behind EnableCloseButton, and it is the
    /// per-task completion signal that WaitUntilFinished polls and that the TaskNotified callback
    /// clears.
    /// </summary>
    public class BELTARIAHealingWizardViewModel : RSPAbstractTaskWizardViewModel
    {
        #region Members
        /// <summary>
        /// Flag indicating whether backup failed or not
        /// </summary>
        private bool backupFailedFlag;
        /// <summary>
        /// Restore failed flag indication
        /// </summary>
        private bool restoreFailedFlag;
        /// <summary>
        /// Contains the healing task alert messages
        /// </summary>
        private Dictionary<string, List<string>> alertMessages = new Dictionary<string, List<string>>();
        /// <summary>
        /// Starts true and is set false only in ExecuteFixingTasks, when the company existence
        /// check throws; callers read it through CompanyExists after ExecutionFinished fires.
        /// </summary>
        private bool companyExists = true;
        /// <summary>
        /// Signals pending healing task execution actions
        /// </summary>
        private AutoResetEvent dbCheckEvent = new AutoResetEvent(false);
        /// <summary>
        /// Blocks WaitForUserConfirmation until NotifyUserConfirmation or CancelExecuteTask sets
        /// it; as an AutoResetEvent, one Set releases one wait and then resets.
        /// </summary>
        private AutoResetEvent userConfirmEvent = new AutoResetEvent(false);
        /// <summary>
        /// Blocks WaitForDiskSpaceConfirmation until NotifyDiskSpaceConfirmation or
        /// CancelExecuteTask sets it.
        /// </summary>
        private AutoResetEvent diskSpaceConfirmEvent = new AutoResetEvent(false);
        /// <summary>
        /// A specific healing task to be executed
        /// </summary>
        private string specificHealingTaskGuid;
        /// <summary>
        /// Flag indicating whether healing is activated or not
        /// </summary>
        private bool running;
        /// <summary>
        /// Number of successful tasks during healing execution
        /// </summary>
        private int succeededTaskCount;
        /// <summary>
        /// Number of failed tasks during healing execution
        /// </summary>
        private int failedTaskCount;

        /// <summary>
        /// Filled by InitializeContent; an item's Selected flag decides whether ExecuteFixingTasks
        /// runs its healing task.
        /// </summary>
        private ObservableCollection<UICorruptionTaskItem> corruptions = new ObservableCollection<UICorruptionTaskItem>();
        /// <summary>
        /// Flat list holding task rows and step rows in the order they arrive; a step row follows
        /// its task and is linked to it by TaskName, and every lookup below scans it front to back.
        /// </summary>
        private ObservableCollection<UIHealingReportItem> executionReport = new ObservableCollection<UIHealingReportItem>();
        private CompanyEntity companyEntity;
        /// <summary>
        /// Formatted once in InitializeContent from the company names and the number of corruptions
        /// left after filtering.
        /// </summary>
        private string welcomeMessage = string.Empty;
        // for healing
        private ObservableCollection<DbSessionMemoryEntity> connections = new ObservableCollection<DbSessionMemoryEntity>();

        /// <summary>
        /// Flag indicating whether the healing execution was cancelled
        /// </summary>
        public bool IsCanceled;
        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets a value which indicates whether backup failed
        /// </summary>
        public bool BackupFailedFlag
        {
            get
            {
                return backupFailedFlag;
            }
            set
            {
                backupFailedFlag = value;
            }
        }

        /// <summary>
        /// Gets/Sets a value which indicates whether restore failed
        /// </summary>
        public bool RestoreFailedFlag
        {
            get
            {
                return restoreFailedFlag;
            }
            set
            {
                restoreFailedFlag = value;
            }
        }

        /// <summary>
        /// The setter does not raise PropertyChanged; the worker thread writes the field directly
        /// when the existence check fails.
        /// </summary>
        public bool CompanyExists
        {
            get
            {
                return companyExists;
            }

            set
            {
                companyExists = value;
            }
        }

        /// <summary>
        /// A flag indicating whether there is corruption selected of not
        /// </summary>
        public bool IsCorruptionSelected
        {
            get
            {
                // Returns at the first selected item; an empty collection gives false.
                foreach (UICorruptionTaskItem item in this.Corruptions)
                {
                    if (item.Selected)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets/Sets detected corruption collection
        /// </summary>
        public ObservableCollection<UICorruptionTaskItem> Corruptions
        {
            get
            {
                return this.corruptions;
            }
            set
            {
                // Replacing the collection raises the change so bindings pick up the new instance;
                // additions and removals inside it are reported by ObservableCollection itself.
                this.corruptions = value;
                this.OnPropertyChanged(@"Corruptions");
            }
        }

        /// <summary>
        /// Gets/Sets execution report as an collection of report items
        /// </summary>
        public ObservableCollection<UIHealingReportItem> ExecutionReport
        {
            get
            {
                return this.executionReport;
            }
            set
            {
                this.executionReport = value;
                this.OnPropertyChanged(@"ExecutionReport");
            }
        }

        /// <summary>
        /// Gets/Sets flag indicating whether healing is activated or not
        /// </summary>
        public bool Running
        {
            get
            {
                return this.running;
            }
            set
            {
                // Raises EnableCloseButton, which is computed from this flag; no change is raised
                // under the name Running. The setter is called both from the worker thread and
                // from the callbacks.
                this.running = value;
                this.OnPropertyChanged("EnableCloseButton");
            }
        }

        /// <summary>
        /// Gets/Sets number of succeeded tasks
        /// </summary>
        public int SucceededTaskCount
        {
            get
            {
                return this.succeededTaskCount;
            }
            set
            {
                this.succeededTaskCount = value;
                this.OnPropertyChanged("SucceededTaskCount");
            }
        }

        /// <summary>
        /// Gets/Sets number of failed tasks
        /// </summary>
        public int FailedTaskCount
        {
            get
            {
                return this.failedTaskCount;
            }
            set
            {
                this.failedTaskCount = value;
                this.OnPropertyChanged("FailedTaskCount");
            }
        }

        /// <summary>
        /// Gets summary message for execution report
        /// </summary>
        public string HealingSummaryMessage
        {
            get
            {
                // Total, succeeded and failed are passed in that order, e.g. 3 succeeded and 1
                // failed give arguments (4, 3, 1). OnHealingTaskCompleted increments the fields
                // without the setters, so this text only refreshes when OnHealingExecutionFinished
                // raises its change.
                return string.Format(GeneralResources.Healing_Label_FinishMessage, (this.SucceededTaskCount + this.FailedTaskCount), this.SucceededTaskCount, this.FailedTaskCount);
            }
        }

        /// <summary>
        /// Gets/Sets the company to heal
        /// </summary>
        public CompanyEntity CompanyEntity
        {
            get
            {
                return this.companyEntity;
            }
            set
            {
                this.companyEntity = value;
                this.OnPropertyChanged("CompanyEntity");
            }
        }

        /// <summary>
        /// Gets/Sets welcome message for healing wizard
        /// </summary>
        public string WelcomeMessage
        {
            get
            {
                return welcomeMessage;
            }
            set
            {
                welcomeMessage = value;
                OnPropertyChanged("WelcomeMessage");
            }
        }

        /// <summary>
        /// Set/Get the current selected database connections
        /// </summary>
        public ObservableCollection<DbSessionMemoryEntity> Connections
        {
            get
            {
                return this.connections;
            }
            set
            {
                this.connections = value;
                this.OnPropertyChanged("Connections");
            }
        }

        public bool EnableCloseButton
        {
            get
            {
                // The Close button is enabled exactly while no healing run or task is active.
                return !this.running;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The event will be fired when we need to start checking the 
        /// connections to heal a corruption
        /// </summary>
        public event EventHandler DatabaseConnectionChecking;

        /// <summary>
        /// Called to get the result of the database connection check
        /// </summary>
        public event UserConfirmationHandler DatabaseConnectionChecked;

        /// <summary>
        /// Raised on the thread that runs WaitForUserConfirmation, before it blocks; UserConfirmed
        /// then supplies the integer returned to the task service.
        /// </summary>
        public event EventHandler UserConfirming;
        public event UserConfirmationHandler UserConfirmed;

        /// <summary>
        /// Raised before WaitForDiskSpaceConfirmation blocks; DiskSpaceConfirmed supplies its
        /// answer.
        /// </summary>
        public event EventHandler DiskSpaceConfirming;
        public event UserConfirmationHandler DiskSpaceConfirmed;

        /// <summary>
        /// Called when the healing has finished.
        /// </summary>
        public event ExecutionFinishedHandler ExecutionFinished;

        #endregion


        #region Constructors

        /// <summary>
        /// The base receives null; all content is built by InitializeContent, which calls the task
        /// service once for each corruption flag during construction.
        /// </summary>
        public BELTARIAHealingWizardViewModel(CompanyEntity company, string specificHealingTaskGuid) : base(null)
        {
            InitializeContent(company, specificHealingTaskGuid);
        }
        #endregion

        public override void CancelExecuteTask()
        {
            // Clearing Running lets WaitUntilFinished leave its loop on its next one-second poll.
            this.Running = false;
            // notify possibly waiting actions
            IsCanceled = true;
            // IsCanceled is set before the three events are released, so a thread blocked in any
            // Wait method sees it after waking and returns -1 without raising the confirmed event.
            this.NotifyDatabaseConnection();
            this.NotifyUserConfirmation();
            this.NotifyDiskSpaceConfirmation();
        }
        public void BeginFixingTasks()
        {
            // Fresh events discard any signal left by an earlier cancel; an event left set with
            // nobody waiting would otherwise release the next wait at once.
            this.dbCheckEvent = new AutoResetEvent(false);
            this.userConfirmEvent = new AutoResetEvent(false);
            this.diskSpaceConfirmEvent = new AutoResetEvent(false);
            IsCanceled = false;
            // Set before the thread starts, so the Close button is disabled as soon as the run
            // begins.
            this.Running = true;
            // The worker blocks on polling and on the wait events; UI changes it causes go through
            // the dispatcher in the On... methods.
            Thread thread = new Thread(this.ExecuteFixingTasks);
            thread.Start();
        }
        /// <summary>
        /// Fix the corruption in a separate task
        /// </summary>
        public void ExecuteFixingTasks()
        {
            // Takes a snapshot of the selected items at start, so selection changes during the run
            // do not affect it.
            ObservableCollection<UICorruptionTaskItem> selectedCorruptions = new ObservableCollection<UICorruptionTaskItem>();
            foreach (UICorruptionTaskItem task in this.Corruptions)
            {
                if (task.Selected)
                {
                    selectedCorruptions.Add(task);
                }
            }
            // With nothing selected the run ends here: Running is cleared, but ExecutionFinished
            // is not raised and the company is not touched.
            if (selectedCorruptions.Count < 1)
            {
                LogManager.Logger.Warning("No corruptions selected");
                this.Running = false;
                return;
            }

            ICompanyServiceChannel companyService = null;
            try
            {
                // The existence check must pass before anything is changed; any failure is
                // reported, CompanyExists becomes false, and ExecutionFinished is raised directly,
                // without the summary, the error boxes or IsFinished.
                companyService = AgentConsoleController.Instance.CompanyService;
                companyService.CheckCompanyExistence(CompanyEntity);
            }
            catch (System.ServiceModel.FaultException<RSPFault> faultEx)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
                companyExists = false;
                if (this.ExecutionFinished != null)
                {
                    this.ExecutionFinished();
                }
                Running = false;
                return;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                companyExists = false;
                if (this.ExecutionFinished != null)
                {
                    this.ExecutionFinished();
                }

                Running = false;
                return;
            }
            finally
            {
                // Runs on both the success and the failure path, so the channel used for the check
                // is disposed either way.
                if (companyService != null)
                {
                    companyService.Dispose();
                }
            }
            IDatabaseServiceChannel databaseService = null;
            // Starts as Full so that, if reading the mode throws, the finally block leaves the
            // mode as it is.
            DatabaseRecoveryMode originalRecoveryMode = DatabaseRecoveryMode.Full;
            try
            {
                databaseService = AgentConsoleController.Instance.DatabaseService;
                // Remembers the mode so the finally block can put it back; only Simple is
                // switched, to Full, for the duration of the run.
                originalRecoveryMode = databaseService.GetDatabaseRecoveryMode(this.CompanyEntity);
                if (originalRecoveryMode == DatabaseRecoveryMode.Simple)
                {
                    databaseService.SetDatabaseRecoveryMode(this.CompanyEntity, DatabaseRecoveryMode.Full);
                }

                // The company is shown as InUse while healing; the finally block sets it to
                // Enabled whatever status it had before.
                CompanyEntity.status = CompanyStatus.InUse;
                companyService = AgentConsoleController.Instance.CompanyService;
                companyService.SaveCompanyStatus(CompanyEntity.id, CompanyEntity.status);

                // Tasks run strictly one after another because FixCorruption blocks until its task
                // ends; IsCanceled is checked only between tasks, so a cancel skips the remaining
                // tasks.
                foreach (UICorruptionTaskItem task in selectedCorruptions)
                {
                    if (IsCanceled)
                    {
                        break;
                    }
                    this.FixCorruption(task);
                }

                // Covers the case where Running is still set after the loop, e.g. when the loop
                // broke on cancel.
                this.WaitUntilFinished();

            }
            catch (System.ServiceModel.FaultException<RSPFault> faultEx)
            {
                // Errors are logged and shown, but not rethrown; the finally block still restores
                // the mode and status and reports completion.
                LogManager.Logger.Error("Failed to execute healing tasks", faultEx);
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to execute healing tasks", ex);
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                // Restoring state has its own try, so a failure here is reported separately and
                // Running and OnHealingExecutionFinished still run afterwards.
                try
                {
                    if (originalRecoveryMode == DatabaseRecoveryMode.Simple)
                    {
                        if (databaseService == null)
                        {
                            // A new channel is taken if the outer try failed before it obtained
                            // one.
                            databaseService = AgentConsoleController.Instance.DatabaseService;
                        }
                        // Puts back Simple only when that was the mode read at the start.
                        databaseService.SetDatabaseRecoveryMode(CompanyEntity, originalRecoveryMode);
                    }
                    CompanyEntity.status = CompanyStatus.Enabled;
                    if (companyService == null)
                    {
                        companyService = AgentConsoleController.Instance.CompanyService;
                    }
                    companyService.SaveCompanyStatus(CompanyEntity.id, CompanyEntity.status);
                }
                catch (System.ServiceModel.FaultException<RSPFault> faultEx)
                {
                    LogManager.Logger.Error("Failed to restore database recovery mode", faultEx);
                    UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
                }
                catch (System.Exception ex)
                {
                    LogManager.Logger.Error("Failed to restore database recovery mode", ex);
                    UIExceptionHandler.HandleUIException(ex);
                }
                finally
                {
                    // Both channels are disposed only after the status has been saved.
                    if (databaseService != null)
                    {
                        databaseService.Dispose();
                    }
                    if (companyService != null)
                    {
                        companyService.Dispose();
                    }
                }
                // Running is cleared before completion is reported, so the Close button is already
                // enabled when ExecutionFinished handlers run.
                this.Running = false;

                this.OnHealingExecutionFinished();
            }
        }


        /// <summary>
        /// Stops executing the fix task
        /// </summary>
        public void CancelFixingTasks()
        {
            ObservableCollection<UICorruptionTaskItem> selectedCorruptions = new ObservableCollection<UICorruptionTaskItem>();
            foreach (UICorruptionTaskItem task in this.Corruptions)
            {
                if (task.Selected)
                {
                    selectedCorruptions.Add(task);
                }
            }
        }


        /// <summary>
        /// Starts one healing task and blocks until the TaskNotified callback clears Running or the
        /// database server stops answering the ping in WaitUntilFinished.
        /// </summary>
        private void FixCorruption(UICorruptionTaskItem corruption)
        {
            try
            {
                // Set through the property, so the EnableCloseButton change is raised for each
                // task; the callback that ends the task clears it again through Running, which
                // WaitUntilFinished then sees.
                this.Running = true;

                // Creates or resets the task row before the task starts, so the step callbacks
                // that follow find an in-process task row to attach their steps to.
                this.OnHealingTaskStarted(corruption.HealingTaskName);

                TaskExecutionParameters executonParam = new TaskExecutionParameters();
                executonParam.Entry = 1;
                executonParam.FullBackup = true;
                executonParam.DatabaseList = new ObservableCollection<int>();
                // The task runs against this one company, identified by its id, with a full backup
                // and no extra parameters.
                executonParam.DatabaseList.Add(this.CompanyEntity.id);
                executonParam.Parameters = new Dictionary<string, string>();

                // After this call, results come back only through the callback overrides below;
                // the wait that follows depends on them clearing Running.
                taskExecutionService.ExecuteTask(corruption.HealingTaskGuid, executonParam);
                this.WaitUntilFinished();
            }
            catch (Exception ex)
            {
                // Clearing Running keeps later waits from hanging; the exception is reported, not
                // rethrown, so the loop in ExecuteFixingTasks goes on to the next task.
                this.Running = false;
                UIExceptionHandler.HandleUIException(ex);
            }
        }
        
        /// <summary>
        /// Initializes all page content
        /// </summary>
        /// <param name="company">Company to work with</param>
        /// <param name="specificHealingTaskGuid">A specific healing task to be executed</param>
        private void InitializeContent(CompanyEntity company, string specificHealingTaskGuid)        
        {
            // Set through the properties so bindings receive the change notifications.
            this.CompanyEntity = company;
            this.specificHealingTaskGuid = specificHealingTaskGuid;

            this.Corruptions = new ObservableCollection<UICorruptionTaskItem>();
            // A flag whose healing task is not found is skipped silently; a flag whose lookup or
            // item creation throws is reported and skipped, and the remaining flags are still
            // processed.
            foreach (CorruptionFlagEntity corruption in this.CompanyEntity.corruptionFlags)
            {
                try
                {
                    TaskEntity healingTask = this.taskService.GetTaskByGuid(corruption.healingTaskGUID);
                    if (healingTask == null)
                    {
                        continue;
                    }

                    UICorruptionTaskItem corruptionBinding = new UICorruptionTaskItem(corruption, healingTask);
                    // IsRepetitive is only called for items that start selected. A repetitive task
                    // keeps its selection; otherwise selection follows SecurityCodeVerified, e.g.
                    // Selected true, not repetitive, not verified gives Selected false.
                    if (corruptionBinding.Selected && !IsRepetitive(corruptionBinding))
                    {
                        // Main program is allowing the execution of the corruption.
                        // Disable it only in case the security code has not been verified
                        corruptionBinding.Selected = corruptionBinding.SecurityCodeVerified;
                    }
                    // Adds to the same collection the Corruptions property returns, since the
                    // property was just set to a new empty one.
                    this.corruptions.Add(corruptionBinding);
                }
                catch (System.Exception ex)
                {
                    UIExceptionHandler.HandleUIException(ex);
                }
            }

            // When one specific task was asked for, every item with another GUID is removed; if
            // none matches, Corruptions ends up empty.
            if (!string.IsNullOrEmpty(specificHealingTaskGuid))
            {
                // Walks backwards so RemoveAt does not shift the indices still to be visited.
                for (int nCorruptionIndex = corruptions.Count - 1; nCorruptionIndex >= 0; nCorruptionIndex--)
                {
                    if (Corruptions[nCorruptionIndex].HealingTaskGuid != specificHealingTaskGuid)
                    {
                        Corruptions.RemoveAt(nCorruptionIndex);
                    }
                }
            }

            // The count used is taken after filtering, so a specific-task wizard reports 1 or 0.
            WelcomeMessage = string.Format(GeneralResources.Wizard_Content_Welcome,
                CompanyEntity.dbName,
                CompanyEntity.name,
                Corruptions.Count);
            
        }

        /// <summary>
        /// Checks whether healing task is repetetive
        /// </summary>
        /// <param name="corruptionBinding"></param>
        /// <returns></returns>
        public bool IsRepetitive(UICorruptionTaskItem corruptionBinding)
        {
            // Returns true when the task is marked repetitive or when IsHealingTaskFPExecuted
            // reports false for this company's database; the second call is skipped if the first
            // already gives true. Any exception is reported and the result is false.
            ICorrectiveTaskServiceChannel correctiveService = null;
            try
            {
                correctiveService = AgentConsoleController.Instance.CorrectiveTaskService;
                if (correctiveService.IsTaskRepetitiveEnabled(corruptionBinding.HealingTask.guid))
                {
                    return true;
                }

                if (!correctiveService.IsHealingTaskFPExecuted(corruptionBinding.HealingTask.guid, CompanyEntity.dbName))
                {
                    return true;
                }
            }
            catch (System.ServiceModel.FaultException<RSPFault> faultEx)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            finally
            {
                if (correctiveService != null)
                {
                    correctiveService.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// Takes a fresh channel, pings the database server and disposes the channel; any exception
        /// is reported and counts as unavailable.
        /// </summary>
        private bool IsServiceAvailable()
        {
            IDatabaseServiceChannel databaseServiceClient = null;
            try
            {
                databaseServiceClient = AgentConsoleController.Instance.DatabaseService;
                return databaseServiceClient.PingDatabaseServer();
            }
            catch (System.ServiceModel.FaultException<RSPFault> faultEx)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(faultEx);
                return false;
            }
            catch (System.Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return false;
            }
            finally
            {
                if (databaseServiceClient != null)
                {
                    databaseServiceClient.Dispose();
                }
            }
        }

        /// <summary>
        /// Waits until the running healing task has finished.
        /// </summary>
        private void WaitUntilFinished()
        {
            // Polls the field once per second. Every fifth pass it pings the server, and a failed
            // ping ends the wait even though running is still true. Tracing from the start: the
            // first ping comes after four sleeps, about four seconds in, and then one follows
            // every five seconds.
            int nWaitCounter = 0;
            while (this.running)
            {
                nWaitCounter++;
                if (nWaitCounter == 5)
                {                    
                    if (!this.IsServiceAvailable())
                    {
                        break;
                    }
                    nWaitCounter = 0;
                }

                Thread.Sleep(1000);
            }
        }

        #region Callback

        protected override void TaskExecutionServiceCallbackListener_DatabaseNotified(Int32 companyID, ExecutionStatus executionStatus)
        {
            // Passes the notification through to the base class with no extra handling here.
            base.TaskExecutionServiceCallbackListener_DatabaseNotified(companyID, executionStatus);
        }

        protected override void TaskExecutionServiceCallbackListener_ExceptionOccured(RSPFault ex)
        {
            // Passes the fault through to the base class with no extra handling here.
            base.TaskExecutionServiceCallbackListener_ExceptionOccured(ex);
        }

        /// <summary>
        /// Calls the toolkit view command to opent the specified report with an external applicaation
        /// </summary>
        /// <param name="fileName"></param>
        protected override int TaskExecutionServiceCallbackListener_ExternalView(string fileName)
        {
            base.TaskExecutionServiceCallbackListener_ExternalView(fileName);

            // Opens the report file after the base handling; the callback returns 0.
            ResultUtility.ViewHTMLReport(fileName);
            return 0;
        }

        /// <summary>
        /// A generic alert message call back
        /// </summary>
        /// <param name="message">The alert message to present</param>
        protected override void TaskExecutionServiceCallbackListener_MessageAlerted(string message)
        {
            base.TaskExecutionServiceCallbackListener_MessageAlerted(message);

            // Shows the alert as a warning box after the base handling; unlike SQL notifications,
            // it is not recorded in alertMessages.
            BELTARIAMessageBox.ShowWarning(message);
        }

        protected override int TaskExecutionServiceCallbackListener_SpecialEvent(SpecialEventType specialEventType)
        {
            // The returned integer goes back to the caller of the callback. Backup and restore
            // failures are only recorded here and shown at the end of the run. The three wait
            // cases block the calling thread until the UI answers or the run is cancelled, and
            // return -1 on cancel. Any other event type returns 0.
            switch (specialEventType)
            {
                case SpecialEventType.BackupFailed:
                    this.BackupFailedFlag = true;
                    break;
                case SpecialEventType.RestoreFailed:
                    this.RestoreFailedFlag = true;
                    break;
                case SpecialEventType.CheckDbConnection:
                    // for healing
                    return WaitForDatabaseConnection();
                case SpecialEventType.UserConfirmation:
                    // healing should have a confirmation step
                    return WaitForUserConfirmation();
                case SpecialEventType.CheckDiskspace:
                    return WaitForDiskSpaceConfirmation();
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// A SQL notification event handler, is an SQL statement has a notification part
        /// </summary>
        /// <param name="taskName"></param>
        /// <param name="content"></param>
        protected override void TaskExecutionServiceCallbackListener_SqlNotified(string taskName, string content)
        {
            base.TaskExecutionServiceCallbackListener_SqlNotified(taskName, content);

            // Turns the notification into an alert record keyed by task name; this later changes
            // the task's final status to one of the WithAlert variants.
            this.OnHealingTaskNotified(taskName, content);
        }

        /// <summary>
        /// A step through a task/rule/healingtask
        /// </summary>
        /// <param name="stepName"></param>
        /// <param name="notificationType"></param>
        /// <param name="properties"></param>
        protected override void TaskExecutionServiceCallbackListener_StepNotified(string stepName, StepNotificationEventType notificationType, Dictionary<string, string> properties)
        {
            // Notification types other than these three are ignored.
            switch (notificationType)
            {
                case StepNotificationEventType.StartRunning:
                    this.OnStepStarted(stepName);
                    break;
                case StepNotificationEventType.Complete:
                    this.OnStepSucceeded(stepName, properties);
                    break;
                case StepNotificationEventType.Failed:
                    this.OnStepFailed(stepName);
                    break;
            }
        }
        /// <summary>
        /// Task execution finished event
        /// </summary>
        /// <param name="report"></param>
        protected override void TaskExecutionServiceCallbackListener_TaskExecutionFinished(TaskReport report)
        {
            // Only database reports update the report rows and the success and failure counters;
            // any other report type is dropped.
            DatabaseTaskReport databaseReport = report as DatabaseTaskReport;
            if (databaseReport == null)
            {
                return;
            }

            this.OnHealingTaskCompleted(databaseReport);
        }

        protected override void TaskExecutionServiceCallbackListener_TaskNotified(string taskName, ExecutionStatus executionStatus)
        {
            // Succeeded, Failed and Cancelled all clear Running, which ends the wait in
            // FixCorruption; the final row status comes from TaskExecutionFinished, except for
            // Cancelled, which marks the rows here. A repeated StartRunning finds the existing
            // in-process row, so no duplicate is added. Statuses not listed leave Running set.
            switch (executionStatus)
            {
                case ExecutionStatus.StartRunning:
                    this.OnHealingTaskStarted(taskName);
                    break;
                case ExecutionStatus.Succeeded:
                    this.Running = false;
                    break;
                case ExecutionStatus.Failed:
                    this.Running = false;
                    break;
                case ExecutionStatus.Cancelled:
                    this.Running = false;
                    this.OnHealingTaskCanceled(taskName);
                    break;                
            }
        }

        #endregion

        #region Healing

        private void OnHealingExecutionFinished()
        {
            // Notify UI binding that the SummaryMessage is updated
            this.OnPropertyChanged("HealingSummaryMessage");
            if (this.ExecutionFinished != null)
            {
                this.ExecutionFinished();
            }

            // The backup and restore errors are shown after ExecutionFinished handlers have run;
            // IsFinished is set only after both message boxes.
            if (this.BackupFailedFlag)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Healing_Text_BackupFailed);
            }

            if (this.RestoreFailedFlag)
            {
                BELTARIAMessageBox.ShowError(GeneralResources.Healing_Text_RestoreFailed);
            }
            this.IsFinished = true;
        }

        private void OnHealingTaskNotified(string taskName, string alertMessage)
        {
            // This method will be called by the remote service (running in a separate thread)
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (System.Windows.Forms.MethodInvoker)delegate()
            {
                // An empty task name or message is logged and dropped; it is neither shown nor
                // recorded.
                if (string.IsNullOrEmpty(taskName) || string.IsNullOrEmpty(alertMessage))
                {
                    LogManager.Logger.Warning("Empty task name or alert message got, ignored");
                    return;
                }

                LogManager.Logger.Info(string.Format("Alert message got in task {0} : {1}", taskName, alertMessage));
                BELTARIAMessageBox.ShowInfo(alertMessage);
                
                // Keeps one list per task name; repeated messages are appended, and any entry at
                // all makes OnHealingTaskCompleted choose the alert variants.
                if (!this.alertMessages.ContainsKey(taskName))
                {
                    this.alertMessages.Add(taskName, new List<string>());
                }
                this.alertMessages[taskName].Add(alertMessage);
            });
        }

        private void OnHealingTaskStarted(string taskName)
        {
            // This method will be called by the remote service (running in a separate thread)
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (System.Windows.Forms.MethodInvoker)delegate()
            {
                // An existing in-process row with this name is reset to Executing; otherwise a new
                // row is appended. Finished rows with the same name do not match, so running a
                // task again adds a new row.
                UITaskReportItem healingTaskItem = this.GetHealingTaskItem(taskName);
                if (healingTaskItem != null)
                {
                    healingTaskItem.Status = HealingReportStatus.TaskInProcess;
                    healingTaskItem.Description = GeneralResources.TaskResult_Text_Executing;
                }
                else
                {
                    this.AddNewHealingTaskItem(taskName, HealingReportStatus.TaskInProcess);
                }
            });
        }
        
        private void OnHealingTaskCanceled(string taskName)
        {
            // This method will be called by the remote service (running in a separate thread)
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (System.Windows.Forms.MethodInvoker)delegate()
            {
                // Does nothing when no task row is in process.
                UITaskReportItem currentHealingTaskItem = this.GetCurrentHealingTaskItem();
                if (currentHealingTaskItem == null)
                {
                    return;
                }
                
                foreach (UIHealingReportItem reportItem in this.ExecutionReport)
                {
                    // Every task row with this name is marked cancelled, whatever its status. Of
                    // its steps, only those still in process are marked; finished steps keep their
                    // result.
                    if (reportItem.Type == HealingReportType.Task && reportItem.Name == taskName)
                    {
                        reportItem.Status = HealingReportStatus.TaskCanceled;
                        reportItem.Description = GeneralResources.TaskResult_Text_Cancelled;
                    }

                    if (reportItem.Type == HealingReportType.Step && ((UIStepReportItem)reportItem).TaskName == taskName && reportItem.Status == HealingReportStatus.StepInProcess)
                    {
                        reportItem.Status = HealingReportStatus.TaskCanceled;
                        reportItem.Description = GeneralResources.TaskResult_Text_Cancelled;
                    }
                }
            });
        }

        private void OnHealingTaskCompleted(DatabaseTaskReport databaseReport)
        {
            // This method will be called by the remote service (running in a separate thread)
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (System.Windows.Forms.MethodInvoker)delegate()
            {
                // Only an in-process row with this task name is updated; if the row was already
                // cancelled or completed, the report is ignored and neither counter changes.
                UITaskReportItem healingTaskItem = this.GetHealingTaskItem(databaseReport.TaskEntity.name);
                if (healingTaskItem != null)
                {
                    bool containsAlert = this.alertMessages.ContainsKey(healingTaskItem.Name);
                    switch (databaseReport.ExecutionStatus)
                    {
                        case ExecutionStatus.Succeeded:
                            // The fields are incremented without their setters;
                            // HealingSummaryMessage is refreshed at the end of the run.
                            this.succeededTaskCount++;
                            healingTaskItem.Status = containsAlert ? HealingReportStatus.TaskSuccessfulWithAlert : HealingReportStatus.TaskSuccessful;
                            healingTaskItem.Description = containsAlert ? GeneralResources.Healing_Text_SucceededAlert : GeneralResources.Healing_Text_Succeeded;
                            break;
                        case ExecutionStatus.Failed:
                            this.failedTaskCount++;
                            healingTaskItem.Status = containsAlert ? HealingReportStatus.TaskFailedWithAlert : HealingReportStatus.TaskFailed;
                            healingTaskItem.Description = containsAlert ? GeneralResources.Healing_Text_FailedAlert : GeneralResources.Healing_Text_Failed;
                            break;
                        case ExecutionStatus.Cancelled:
                            healingTaskItem.Status = HealingReportStatus.TaskCanceled;
                            healingTaskItem.Description = GeneralResources.TaskResult_Text_Cancelled;
                            break;
                        // CorruptionFound counts as a failure when the fix step ran, meaning the
                        // corruption remained after fixing, and as a success when only the search
                        // step ran, as set in OnStepSucceeded.
                        case ExecutionStatus.CorruptionFound:
                            if (healingTaskItem.FixingPerformed)
                            {
                                this.failedTaskCount++;
                                healingTaskItem.Status = HealingReportStatus.TaskFailed;
                                healingTaskItem.Description = containsAlert ? GeneralResources.Healing_Text_FailedAlert : GeneralResources.Healing_Text_Failed;
                            }
                            else
                            {
                                this.succeededTaskCount++;
                                healingTaskItem.Status = HealingReportStatus.TaskSuccessful;
                                healingTaskItem.Description = containsAlert ? GeneralResources.Healing_Text_SucceededAlert : GeneralResources.Healing_Text_Succeeded;
                            }
                            break;
                    }

                    // Stores the service's result on the row whatever the execution status.
                    healingTaskItem.Result = databaseReport.Result;
                }
            });
        }

        private void OnStepStarted(string stepName)
        {
            // This method will be called by the remote service (running in a separate thread)
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (System.Windows.Forms.MethodInvoker)delegate()
            {
                // The step is attached to the current in-process task; if there is none, the
                // notification is dropped.
                UITaskReportItem healingTaskItem = this.GetCurrentHealingTaskItem();
                if (healingTaskItem != null)
                {
                    // A matching in-process or just-finished step row is reused; otherwise a new
                    // in-process step row is appended under the task.
                    UIStepReportItem healingStepItem = this.GetHealingStepItem(stepName, healingTaskItem.Name);
                    if (healingStepItem != null)
                    {
                        healingStepItem.Status = HealingReportStatus.StepInProcess;
                    }
                    else
                    {
                        this.AddNewHealingStepItem(healingTaskItem.Name, stepName, HealingReportStatus.StepInProcess);
                    }
                }
            });
        }

        private void OnStepSucceeded(string stepName, Dictionary<string, string> properties)
        {
            // This method will be called by the remote service (running in a separate thread)
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (System.Windows.Forms.MethodInvoker)delegate()
            {
                // Every successful step is first marked as a plain success; the two property
                // checks below then refine the text and status.
                UITaskReportItem healingTaskItem = this.GetCurrentHealingTaskItem();
                if (healingTaskItem != null)
                {
                    UIStepReportItem healingStepItem = this.GetHealingStepItem(stepName, healingTaskItem.Name);
                    if (healingStepItem != null)
                    {
                        healingStepItem.Description = GeneralResources.Healing_Text_Success;
                        healingStepItem.Status = HealingReportStatus.StepSuccessful;

                        //Refine execution report step description 
                        if (properties.ContainsKey("corrective.AP.location"))
                        {
                            if (properties.ContainsKey(SystemAuxiliaryProperty.this_return.ToString()))
                            {
                                int apLocation = int.Parse(properties["corrective.AP.location"]);
                                // A negative return value means the corruption is still there; 0
                                // or any positive value means it is not.
                                Boolean IsCorruptionPresistent = (int.Parse(properties[SystemAuxiliaryProperty.this_return.ToString()]) < 0);

                                // search step
                                if (apLocation == 1)
                                {
                                    this.GetCurrentHealingTaskItem().FixingPerformed = false;

                                    if (IsCorruptionPresistent)
                                    {
                                        healingStepItem.Description = GeneralResources.Healing_Text_IssueFound;
                                        healingStepItem.Status = HealingReportStatus.StepFailed;
                                    }
                                    else
                                    {
                                        healingStepItem.Description = GeneralResources.Healing_Text_IssueNotFound;
                                    }
                                }

                                // fix step
                                if (apLocation == 2)
                                {
                                    this.GetCurrentHealingTaskItem().FixingPerformed = true;
                                    if (IsCorruptionPresistent)
                                    {
                                        healingStepItem.Description = GeneralResources.Healing_Text_IssueStillExists;
                                        healingStepItem.Status = HealingReportStatus.StepFailed;
                                    }
                                    else
                                    {
                                        healingStepItem.Description = GeneralResources.Healing_Text_IssueFixed;
                                    }
                                }
                            }
                        }
                    }
                }
            });
        }

        private void OnStepFailed(string stepName)
        {
            // This method will be called by the remote service (running in a separate thread)
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, (System.Windows.Forms.MethodInvoker)delegate()
            {
                // A failure for a step that has no row is dropped rather than adding a new row.
                UITaskReportItem healingTaskItem = this.GetCurrentHealingTaskItem();
                if (healingTaskItem != null)
                {
                    UIStepReportItem healingStepItem = this.GetHealingStepItem(stepName, healingTaskItem.Name);
                    if (healingStepItem != null)
                    {
                        healingStepItem.Description = GeneralResources.Healing_Text_Failure;
                        healingStepItem.Status = HealingReportStatus.StepFailed;
                    }
                }
            });
        }

        /// <summary>
        /// Returns the first task row with this name that is still in process, or null.
        /// </summary>
        private UITaskReportItem GetHealingTaskItem(string name)
        {
            foreach(UIHealingReportItem reportItem in this.ExecutionReport)
            {
                if (reportItem.Type == HealingReportType.Task && reportItem.Name == name && reportItem.Status == HealingReportStatus.TaskInProcess)
                {
                    return reportItem as UITaskReportItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first in-process task row of any name; if more than one were in process, the
        /// earliest row would be chosen.
        /// </summary>
        private UITaskReportItem GetCurrentHealingTaskItem()
        {
            foreach(UIHealingReportItem reportItem in this.ExecutionReport)
            {
                if (reportItem.Type == HealingReportType.Task && reportItem.Status == HealingReportStatus.TaskInProcess)
                {
                    return reportItem as UITaskReportItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Step rows are stored indented, so names are trimmed before comparing. The first pass
        /// finds an in-process step of this task; the fallback accepts the last report entry in any
        /// status when it matches, so a second notification for the step that just finished still
        /// finds its row.
        /// </summary>
        private UIStepReportItem GetHealingStepItem(string name, string taskName)
        {
            foreach(UIHealingReportItem reportItem in this.ExecutionReport)
            {
                if (reportItem.Type == HealingReportType.Step && reportItem.Name.Trim() == name && ((UIStepReportItem)reportItem).TaskName == taskName && reportItem.Status == HealingReportStatus.StepInProcess)
                {
                    return reportItem as UIStepReportItem;
                }
            }

            if (this.ExecutionReport.Count > 0)
            {
                UIHealingReportItem lastReportEntry = this.ExecutionReport[this.ExecutionReport.Count - 1];
                if (lastReportEntry.Type == HealingReportType.Step && lastReportEntry.Name.Trim() == name && ((UIStepReportItem)lastReportEntry).TaskName == taskName)
                {
                    return lastReportEntry as UIStepReportItem;
                }
            }
            return null;
        }

        /// <summary>
        /// New task rows start with the Executing text; the status is supplied by the caller.
        /// </summary>
        private void AddNewHealingTaskItem(string name, HealingReportStatus status)
        {
            UITaskReportItem task = new UITaskReportItem();
            task.Name = name;
            task.Status = status;
            task.Description = GeneralResources.TaskResult_Text_Executing;
            this.ExecutionReport.Add(task);
        }

        private void AddNewHealingStepItem(string taskName, string stepName, HealingReportStatus status)
        {
            UIStepReportItem step = new UIStepReportItem();
            // The four-space prefix indents steps under their task in the report;
            // GetHealingStepItem trims it back off. No description is set until the step finishes.
            step.Name = string.Format("    {0}", stepName);
            step.TaskName = taskName;
            step.Status = status;

            this.ExecutionReport.Add(step);
        }
        #endregion

        #region database connection
        public event EventHandler DbConnectionRefreshed;

        public void NotifyDatabaseConnection()
        {
            // Releases one waiting WaitForDatabaseConnection; also called by CancelExecuteTask.
            this.dbCheckEvent.Set();
        }

        /// <summary>
        /// This method is called by a healing task for waiting a decision from User
        /// </summary>
        public int WaitForDatabaseConnection()
        {
            // Raised on the calling thread before it blocks, so the handler must let the UI act
            // without this thread's help.
            if (this.DatabaseConnectionChecking != null)
            {
                this.DatabaseConnectionChecking(this, new EventArgs());
            }

            this.dbCheckEvent.WaitOne();

            // On cancel, -1 is returned without asking DatabaseConnectionChecked; -1 is also
            // returned when no handler is attached.
            if (IsCanceled)
            {
                return -1;
            }

            if (this.DatabaseConnectionChecked != null)
            {
                return DatabaseConnectionChecked();
            }

            return -1;
        }

        /// <summary>
        /// Reloads the current connections of the company database
        /// </summary>
        public void RefreshConnectionList()
        {
            // With no company there is nothing to query, and Connections is left as it is.
            if (CompanyEntity == null)
            {
                return; // no company selected
            }

            try
            {
                IDatabaseServiceChannel databaseService = AgentConsoleController.Instance.DatabaseService;
                // The whole collection is replaced, which raises Connections; on an error the old
                // list is kept and the error is shown.
                this.Connections = databaseService.GetDatabaseConnections(this.CompanyEntity);
                databaseService.Close();
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        public bool HasDatabaseConnections()
        {
            this.RefreshConnectionList();
            // If the refresh failed, the answer comes from the previous list.
            return (this.connections != null && this.connections.Count > 0);
        }
        #endregion

        #region direct communication with user
        public void NotifyUserConfirmation()
        {
            // Releases one waiting WaitForUserConfirmation; also called by CancelExecuteTask.
            this.userConfirmEvent.Set();
        }

        public int WaitForUserConfirmation()
        {
            if (this.UserConfirming != null)
            {
                this.UserConfirming(this, new EventArgs());
            }

            // Blocks until NotifyUserConfirmation or a cancel; a cancel returns -1, and so does a
            // missing UserConfirmed handler.
            this.userConfirmEvent.WaitOne();

            if (IsCanceled)
            {
                return -1;
            }

            if (this.UserConfirmed != null)
            {
                return this.UserConfirmed();
            }

            return -1;
        }
        #endregion
        #region diskspace check
        public void NotifyDiskSpaceConfirmation()
        {
            // Releases one waiting WaitForDiskSpaceConfirmation; also called by CancelExecuteTask.
            this.diskSpaceConfirmEvent.Set();
        }

        public int WaitForDiskSpaceConfirmation()
        {
            if (this.DiskSpaceConfirming != null)
            {
                this.DiskSpaceConfirming(this, new EventArgs());
            }

            // Blocks until NotifyDiskSpaceConfirmation or a cancel; a cancel returns -1, and so
            // does a missing DiskSpaceConfirmed handler.
            this.diskSpaceConfirmEvent.WaitOne();

            if (IsCanceled)
            {
                return -1;
            }

            if (this.DiskSpaceConfirmed != null)
            {
                return this.DiskSpaceConfirmed();
            }

            return -1;
        }
        #endregion

    }
}
