/*
 * Runs one task at a time through a fixed sequence: Execute checks for collisions with exclusive
 * tasks, validates the system, records system and task runtime properties, then calls the
 * subclass's SubExecute and finally saves the task entity and fires a change event. Within
 * SubExecute, the protected helpers do the remaining work: PrepareRuntimeParameters creates the
 * session, ExecuteSteps runs the workflow and builds the result XML, OnExecutionSucceed or
 * OnExecutionFailed save and audit a ResultEntity and decide on notification, and Distribute sends
 * it out. The isChanged flag is shared between ExecuteSteps, which compares the new XML with the
 * previous stored result, and GenerateResultEntity, which turns it into the result's Changed flag
 * and upload status. IsRunning and Enabled are set inside a static lock during the collision check
 * and cleared when Execute ends.
 */
using System.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Threading;
using BELTARIA.Agent.Service.Business.Channel;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime;
using BELTARIA.Agent.Services;
using Thread = System.Threading.Thread;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    /// <summary>
    /// Implements the scheduler entry point through Run and cancellation through Cancel; a subclass
    /// supplies only SubExecute, which Execute calls between the precondition checks and the final
    /// save.
    /// </summary>
    public abstract class Task : ISchedulable, Runnable, ICancellable
    {
        /// <summary>
        /// Filled once by InitializeSteps in the constructor from the entity's step definitions;
        /// later changes to the entity's steps are not reflected here.
        /// </summary>
        private List<Step> stepList = new List<Step>();
        /// <summary>
        /// Backing entity for nearly every property below; SaveTaskAfterExecution persists it again
        /// after each normal-mode run.
        /// </summary>
        protected TaskEntity taskEntity = null;

        public List<Step> StepList
        {
            get { return stepList; }
        }

        #region Constructors

        /// <summary>
        /// InitializeSteps runs before callbackHelper is assigned, so any step constructor called
        /// from there sees CallbackHelper as null. The entity must be non-null because
        /// InitializeSteps reads its steps and name straight away.
        /// </summary>
        public Task(TaskEntity entity)
        {
            taskEntity = entity;
            InitializeSteps();

            callbackHelper = new CallbackHelper(this);
        }

        #endregion

        #region Execution Related

        /// <summary>
        /// ExecuteSteps sets it to true, and CheckResultChanged clears it unless some column
        /// differs from the previous result. GenerateResultEntity copies it into
        /// ResultEntity.Changed, which drives the "only if changed" rules for upload and email.
        /// </summary>
        private bool isChanged = false;

        /// <summary>
        /// Assigned by code outside this class; SaveTaskAfterExecution resets it to null at the end
        /// of each normal-mode run.
        /// </summary>
        internal TaskExecutionContext executionContext = null;

        internal TaskExecutionContext ExecutionContext
        {
            get { return executionContext; }
        }

        /// <summary>
        /// Set to true together with IsRunning by CheckCollision. Run and Execute both reset it to
        /// false when they finish, so Run does nothing until something enables the task again.
        /// </summary>
        private bool enabled = false;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Execute returns early while this is true, and Cancel only acts while it is true. Within
        /// this class it is set to true only by CheckCollision.
        /// </summary>
        private bool isRunning = false;

        public bool IsRunning
        {
            get { return isRunning; }
            set { isRunning = value; }
        }

        /// <summary>
        /// Set by Execute just before the precondition checks. It appears in the audit log, in
        /// BeginTime of the result XML and through InstanceRunTime.
        /// </summary>
        protected DateTime dtBegin;

        internal DateTime InstanceRunTime
        {
            get { return dtBegin; }
        }

        /// <summary>
        /// Set by ExecuteSteps after the workflow returns, but not when the workflow was cancelled.
        /// It is used as both EndTime and GenerateTime in SpecialInfo and as the end time in the
        /// audit log.
        /// </summary>
        protected DateTime dtEnd;

        #endregion

        #region ISchedulable Members

        public int ID
        {
            get { return taskEntity.ID; }
        }

        public string Guid
        {
            get { return taskEntity.Guid; }
        }

        public string Name
        {
            get { return taskEntity.Name; }
        }

        public TaskEntity Entity
        {
            get { return taskEntity; }
        }

        /// <summary>
        /// Writes straight through to the entity, so the next SaveTaskAfterExecution persists the
        /// change.
        /// </summary>
        public TaskStatus Status
        {
            get { return taskEntity.Status; }
            set { taskEntity.Status = value; }
        }

        public TaskCategory Category
        {
            get { return taskEntity.Category; }
        }

        public ScheduleEntity ScheduleInfo
        {
            get { return taskEntity.Schedule; }
        }
        

        public string Description
        {
            get { return taskEntity.Description; }
        }

        public List<ParameterEntity> Parameters
        {
            get { return taskEntity.Parameters; }
        }

        /// <summary>
        /// Created by PrepareRuntimeParameters or CreateSessionID. Normal-mode SaveResultEntity and
        /// ResetRuntimeParameters dereference it, so one of those two must run first inside
        /// SubExecute.
        /// </summary>
        private TaskSessionEntity session = null;

        public TaskSessionEntity Session
        {
            get { return session; }
        }

        private Step currentStep = null;

        /// <summary>
        /// Guards currentStep and workflowcancelled, which the running thread and a cancelling
        /// thread read and write concurrently.
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// Separate from lockObject; it is taken only around the two task-scoped runtime property
        /// writes in Execute.
        /// </summary>
        private object lockobject = new object();

        /// <summary>
        /// Cancel reads this on every polling pass to forward the request to whichever step is
        /// active; null means no step has started yet.
        /// </summary>
        public Step CurrentStep
        {
            get
            {
                lock (lockObject)
                {
                    return currentStep;
                }
            }
            set
            {
                lock (lockObject)
                {
                    currentStep = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Execute calls this only after CheckCollision and validation succeed. A RemoteException
        /// thrown here is forwarded as is, any other exception is replaced by TaskRunFailed, and in
        /// both cases the last execution status becomes Failed.
        /// </summary>
        public abstract void SubExecute(TaskExecutionParameters taskExecutionParameters);

        #region Runnable Members

        /// <summary>
        /// Scheduler entry point. It acts only when Enabled is already true, waits 100 ms, refuses
        /// tasks whose execution mode is ManualOnly and calls Execute with default parameters.
        /// Failures are logged and not rethrown, so the scheduler thread keeps running.
        /// </summary>
        public void Run()
        {
            if (!Enabled) return;

            BELTARIA.Agent.Common.Utilities.Threading.Thread.Sleep(100);

            if (!CanSchedule())
            {
                LogManager.Logger.Warning(string.Format("[{0}] Cannot run in schedule mode.", NameForLogger));
                return;
            }

            try
            {
                LogManager.Logger.Info(string.Format("[{0}] Running in schedule mode...", NameForLogger));
                Execute(new TaskExecutionParameters());
                LogManager.Logger.Info(string.Format("[{0}] Run in schedule mode successfully.", NameForLogger));
            }
            catch (Exception e)
            {
                string preMsg = string.Format("[{0}] Failed to run in schedule mode.", NameForLogger);
                if (e is RemoteException)
                {
                    // Appends the remote error code so the log line shows which remote error
                    // stopped the scheduled run.
                    preMsg += ", RemoteException(Error Code = " + (e as RemoteException).Detail.ErrorCode + ")";
                }
                LogManager.Logger.Error(preMsg, e);
            }
            finally
            {
                // Cleared even when Execute threw, so the next Run does nothing until the task is
                // enabled again.
                Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// Determines whether task can run in schedule mode.
        /// </summary>
        private bool CanSchedule()
        {
            LogManager.Logger.Debug(string.Format("[{0}] Execution mode: {1}.", NameForLogger, taskEntity.ExecutionMode));
            // Every execution mode except ManualOnly allows a scheduled run.
            return ExecutionModeType.ManualOnly != taskEntity.ExecutionMode;
        }

        /// <summary>
        /// Initializes the before execute.
        /// </summary>
        protected virtual void InitalizationBeforeExecute()
        {
            // Clears both cancel flags left over from the previous run. It also resets the last
            // status to Succeeded, so that UpdateLastExecutionStatus during this run can only
            // record worse outcomes on top of it.
            cancelled = false;
            workflowcancelled = false;
            taskEntity.LastExecutionStatus = ExecutionStatus.Succeeded;
        }

        /// <summary>
        /// Empty hook for subclasses; nothing in this class calls it.
        /// </summary>
        protected virtual void FinializationAfterExecute()
        {
            
        }

        /// <summary>
        /// Static, so reading the running tasks and setting IsRunning in CheckCollision happen as
        /// one step across all task instances rather than per instance.
        /// </summary>
        private static object collisionObject = new object();

        /// <summary>
        /// Executes the specified task parameters.
        /// </summary>
        /// <param name="taskExecutionParameters">The task execution parameters.</param>
        public void Execute(TaskExecutionParameters taskExecutionParameters)
        {
            // While a run is in progress, a second Execute only re-fires the pooled remote events
            // to the caller. A task whose Guid equals this literal goes past the check even while
            // running.
            if (IsRunning && Guid != "0000000001")
            {
                LogManager.Logger.Warning(string.Format("Task [{0}({1}) is already started", Name, Guid));
                callbackHelper.ReFirePooledEvents();
                return;
            }

            // Events pooled by the previous run must not be re-fired for this one, so the pool is
            // emptied before this run can raise anything.
            lock (remoteEventPool)
            {
                remoteEventPool.Clear();
            }

            // Applied to whichever thread calls Execute, since it can run on a scheduler thread
            // through Run or be called directly.
            RSPBizUtilities.RefreshThreadCulture(Thread.CurrentThread);

            InitalizationBeforeExecute();
            LogManager.Logger.Info(string.Format("[{0}] Executing...", NameForLogger));
            dtBegin = DateTime.Now;
            try
            {
                #region Checking Preconditions

                // Throws RemoteException on a collision. On success it marks the task as running,
                // which is why both catch blocks below clear IsRunning again.
                CheckCollision();

                LogManager.Logger.Info(string.Format("[{0}] Validating...", NameForLogger));
                ValidationService.Instance.ValidateSystem(taskEntity);
                // System properties are global in the parameter manager. They are set again on
                // every run, so each run reads current values from AgentController rather than
                // values stored earlier.
                SetSystemRuntimeProperty(SystemRuntimeProperty.sys_system_database_name, ParameterType.String,
                    DbConnectionHelperFactory.GetHelper().SystemDbName);
                // These database names are fixed literal strings, not values read from
                // configuration.
                SetSystemRuntimeProperty(SystemRuntimeProperty.sys_common_database_name, ParameterType.String,
                    "SBO-COMMON");
                SetSystemRuntimeProperty(SystemRuntimeProperty.sys_hana_common_database_name,
                    ParameterType.String, "SBOCOMMON");
                SetSystemRuntimeProperty(SystemRuntimeProperty.sys_rsp_database_name, ParameterType.String,
                    "RSP");
                SetSystemRuntimeProperty(SystemRuntimeProperty.sys_installation_number, ParameterType.String,
                    AgentController.Current.GetAgentLevelInstallationNumber(false));
                SetSystemRuntimeProperty(SystemRuntimeProperty.sys_system_number, ParameterType.String,
                    AgentController.Current.GetAgentLevelSystemNumber(false));
                SetSystemRuntimeProperty(SystemRuntimeProperty.sys_hardware_key, ParameterType.String,
                    AgentController.Current.GetAgentLevelHardwareKey(false));
                SetSystemRuntimeProperty(SystemRuntimeProperty.sys_localization, ParameterType.String,
                    AgentController.Current.GetLanguage());

                // Entry and FullBackup are stored under this task's Guid, so this task's steps
                // read the values passed to this call.
                lock (lockobject)
                {
                    SetTaskRuntimeProperty(TaskRuntimeProperty.this_entry, ParameterType.Double,
                        taskExecutionParameters.Entry);
                    SetTaskRuntimeProperty(TaskRuntimeProperty.this_full_backup, ParameterType.Boolean,
                        taskExecutionParameters.FullBackup);
                }

                #endregion
            }
            catch (RemoteException ex)
            {
                // Remote Exception
                IsRunning = false;
                Enabled = false;
                LogManager.Logger.Error(
                    string.Format("[{0}] Failed to check precondition, the execution is stopped. RemoteException:",
                        NameForLogger), ex);
                // Precondition failures return before the finally block further down, so neither
                // SaveTaskAfterExecution nor the change event runs for this attempt.
                callbackHelper.FireRemoteExceptionEvent(ex);
                callbackHelper.FireTaskNotificationEvent(ExecutionStatus.Failed, Name);
                return;
            }
            catch (Exception e)
            {
                IsRunning = false;
                Enabled = false;
                LogManager.Logger.Error(
                    string.Format("[{0}] Failed to check precondition, the execution is stopped. Exception:",
                        NameForLogger), e);
                callbackHelper.FireTaskNotificationEvent(ExecutionStatus.Failed, Name);
                // Non-remote failures reach callers as a generic TaskRunFailed exception. Here the
                // notification event fires before the exception event; the RemoteException branch
                // above fires them in the opposite order.
                callbackHelper.FireRemoteExceptionEvent(new RemoteException(ErrorCodes.TaskRunFailed));
                return;
            }

            try
            {
                SubExecute(taskExecutionParameters);

                // Because of the rules in UpdateLastExecutionStatus, this call only replaces
                // CorruptionFixSucceeded. A Failed or CorruptionFound recorded by SubExecute stays
                // in place.
                UpdateLastExecutionStatus(ExecutionStatus.Succeeded);
            }
            catch (RemoteException reEx)
            {
                callbackHelper.FireTaskNotificationEvent(ExecutionStatus.Failed, Name);
                callbackHelper.FireRemoteExceptionEvent(reEx);
                UpdateLastExecutionStatus(ExecutionStatus.Failed);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error(string.Format("[{0}] Failed to execute task", NameForLogger), e);
                callbackHelper.FireTaskNotificationEvent(ExecutionStatus.Failed, Name);
                callbackHelper.FireRemoteExceptionEvent(new RemoteException(ErrorCodes.TaskRunFailed));
                UpdateLastExecutionStatus(ExecutionStatus.Failed);
            }
            finally
            {
                // Runs even when SubExecute throws. In special mode the entity is neither saved
                // nor announced through the change event.
                IsRunning = false;
                Enabled = false;
                if (!AgentController.Current.InSpecialMode)
                {
                    SaveTaskAfterExecution();
                    // When TaskCallbackHelper is null, no change event is fired.
                    if (AgentController.Current.TaskCallbackHelper != null)
                    {
                        AgentController.Current.TaskCallbackHelper.FireTaskChangedEvent(Entity,
                            RSPCallBackOperation.Update);
                    }
                }
            }
        }

        /// <summary>
        /// In special mode the whole check is skipped, and IsRunning and Enabled are not set by it
        /// for this run.
        /// </summary>
        private void CheckCollision()
        {
            if (AgentController.Current.InSpecialMode) return;

            LogManager.Logger.Info(string.Format("[{0}] Checking execution collision...", NameForLogger));
            lock (collisionObject)
            {
                // Reading the list and setting the flags below both happen under collisionObject,
                // so another task's check cannot interleave between them.
                List<TaskEntity> runningTasks = AgentController.Current.GetNonShareRunningTaskEntities();

                // A non-exclusive task only collides with a running exclusive task, which the
                // loop below checks.
                if (runningTasks.Count <= 0)
                {
                    // specify Enabled and IsRunning to true
                    IsRunning = true;
                    Enabled = true;
                    return;
                }
                // An exclusive task refuses to start while any task is in the list. The first
                // entry is the one named in the log.
                if (Entity.Exclusive == ExclusiveMode.True && runningTasks.Count > 0)
                {
                    LogManager.Logger.Error(
                        string.Format(
                            "[{0}] Execution is ignored, because exclusive task cannot run when another task [{1}({2})] is running.",
                            NameForLogger, runningTasks[0].Name, runningTasks[0].Guid));
                    throw new RemoteException(ErrorCodes.ExclusiveTaskRunFailed);
                }
                // A non-exclusive task is refused only when a running task is exclusive. For
                // example, running tasks A (non-exclusive) and B (exclusive) make it throw
                // ExclusiveTaskExists and name B.
                foreach (TaskEntity task in runningTasks)
                {
                    if (task.Exclusive == ExclusiveMode.True)
                    {
                        LogManager.Logger.Error(
                            string.Format(
                                "[{0}] Unable to Execute, because an exclusive task [{1}({2})] is running.",
                                NameForLogger, task.Name, task.Guid));
                        throw new RemoteException(ErrorCodes.ExclusiveTaskExists);
                    }
                }

                // Reached only when no conflict was found. The flags are set before the lock is
                // released.
                IsRunning = true;
                Enabled = true;
            }

            LogManager.Logger.Info(string.Format("[{0}] OK... No task execution collision found", NameForLogger));
        }

        /// <summary>
        /// Runs the workflow through WorkflowEngine, then builds the full result XML from task
        /// metadata, SpecialInfo and the steps' output, and adds the overview rating. In normal
        /// mode it also marks differences from the previous stored result. It returns Cancelled
        /// with empty XML when the workflow was cancelled, and rethrows the workflow's exception
        /// only after the XML has been built.
        /// </summary>
        protected ExecutionStatus ExecuteSteps(StepExecutionContext stepExecutionContext, out string taskResultXml)
        {
            // Defaults to changed. When no comparison happens (special mode, SQLSimpleTask, or no
            // earlier result with content), the new result counts as changed.
            isChanged = true;
            taskResultXml = string.Empty;
            LogManager.Logger.Info(string.Format("[{0}] Executing task steps based on task work flow...", NameForLogger));

            RuntimeContext runtimeContext = new RuntimeContext(this, stepExecutionContext);
            WorkflowEngine.Execute(runtimeContext);

            #region WorkFlow Cancel

            // Returns before dtEnd is set and before any XML is built, so taskResultXml stays
            // empty.
            if (Workflowcancelled)
                return ExecutionStatus.Cancelled;

            #endregion

            dtEnd = DateTime.Now;

            string specialResult = GetSpecialInfo(stepExecutionContext);

            // Counts as a success only if the workflow kept its success flag and recorded no
            // exception. Subclasses can remap this through RecalculateExecutionResult.
            bool overallStepExecutionStatus = runtimeContext.IsKeepSuccess && !runtimeContext.HasException;

            string incidentnumber = string.Empty;
            // Only customized tasks are searched. The first parameter named sys.incidentnumber
            // wins, and an empty value adds no attribute.
            if (taskEntity.Source == TaskSourceType.Customized)
            {
                foreach (ParameterEntity parameter in taskEntity.Parameters)
                {
                    if (parameter.Name == "sys.incidentnumber")
                    {
                        incidentnumber = parameter.Value;
                        break;
                    }
                }
            }

            ExecutionStatus executionStatus =
                RecalculateExecutionResult(stepExecutionContext, overallStepExecutionStatus);
            // Name and Description go through SecurityElement.Escape; SpecialInfo and the steps'
            // ExecuteResult are inserted as ready-made XML fragments. GUID and ReferredTaskID both
            // receive the task Guid. Placeholder 16 is either empty or an IncidentNumber attribute
            // with a leading space.
            taskResultXml =
                string.Format(
                    @"<?xml version=""1.0"" encoding=""UTF-8""?>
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
</Task>",
                    taskEntity.Guid,
                    taskEntity.Guid,
                    SecurityElement.Escape(taskEntity.Name),
                    taskEntity.Category.ToString(),
                    taskEntity.TechType.ToString(),
                    DateUtility.ToUniversalString(taskEntity.PublishDate),
                    taskEntity.Priority.ToString(),
                    taskEntity.Status.ToString(),
                    taskEntity.Version,
                    stepExecutionContext.SystemNumber,
                    Utility.Version4ResultHeader,
                    Utility.FormatBuildNumber(),
                    executionStatus.ToString(),
                    specialResult,
                    SecurityElement.Escape(taskEntity.Description),
                    runtimeContext.ExecuteResult,
                    incidentnumber == string.Empty ? "" : $" IncidentNumber=\"{incidentnumber}\"");
            // The text is parsed into an XmlDocument and serialized again, so from here on
            // taskResultXml is that document's OuterXml rather than the template text.
            taskResultXml = AddOverviewRating(stepExecutionContext, taskResultXml);

            if (!AgentController.Current.InSpecialMode)
            {
                if (Category != TaskCategory.SQLSimpleTask)
                {
                    using (ResultProvider resultProvider = new ResultProvider())
                    {
                        ResultEntity preLastResultEntity = null;
                        // A database task is compared with the latest result for the same company
                        // and task Guid; any other context is compared with the latest result for
                        // the task ID. A previous result with empty XmlContent skips the
                        // comparison, so isChanged stays true.
                        if (stepExecutionContext is DatabaseTaskStepExecutionContext)
                            preLastResultEntity =
                                resultProvider.GetLastestResultByCompany(
                                    (stepExecutionContext as DatabaseTaskStepExecutionContext).Company.ID, Guid);
                        else
                            preLastResultEntity = resultProvider.GetLatestResultByTaskID(ID);
                        if (preLastResultEntity != null && preLastResultEntity.XmlContent.Length > 0)
                            taskResultXml = CheckResultChanged(taskResultXml, preLastResultEntity);
                    }
                }
            }
            // Thrown after the comparison, so isChanged already reflects this run when the caller
            // handles the exception.
            if (runtimeContext.HasException) throw runtimeContext.Exception;
            return executionStatus;
        }

        /// <summary>
        /// Recalculates the execution result.
        /// </summary>
        protected virtual ExecutionStatus RecalculateExecutionResult(StepExecutionContext stepExecutionContext,
            bool overallStepExecutionStatus)
        {
            // Default mapping. An overriding task can return statuses such as CorruptionFound,
            // which then appear in the XML Result attribute and in the result entity.
            return overallStepExecutionStatus ? ExecutionStatus.Succeeded : ExecutionStatus.Failed;
        }

        /// <summary>
        /// Called when [execution succeed].
        /// </summary>
        /// <param name="executionResult">The execution result.</param>
        /// <param name="company">The company.</param>
        /// <param name="xmlResult">The XML result.</param>
        /// <returns></returns>
        protected ResultEntity OnExecutionSucceed(ExecutionStatus executionResult, CompanyEntity company,
            string xmlResult)
        {
            // ExecutionFinished saves and audits the result first, so the approval check sees the
            // final Status and Changed values. The notification then asks for approval of this
            // result for the given company.
            LogManager.Logger.Debug(string.Format("[{0}] Task execution succeeded...", NameForLogger));

            ResultEntity resultEntity = ExecutionFinished(executionResult, company, xmlResult);
            if (ResultApprovalNotificationNeeded(resultEntity))
                NotificationService.Instance.NotifyNewResultToApprove(Entity, resultEntity, company);
            return resultEntity;
        }

        /// <summary>
        /// Called when [execution failed].
        /// </summary>
        /// <param name="executionResult">The execution result.</param>
        /// <param name="company">The company.</param>
        /// <param name="xmlResult">The XML result.</param>
        /// <returns></returns>
        protected ResultEntity OnExecutionFailed(ExecutionStatus executionResult, string errorMessage,
            CompanyEntity company, string xmlResult)
        {
            LogManager.Logger.Debug("Task execution failed...");

            // Uses the same save path as the success case, but when a notification is needed it
            // reports the failure with errorMessage instead of asking for approval.
            ResultEntity resultEntity = ExecutionFinished(executionResult, company, xmlResult);
            if (ResultApprovalNotificationNeeded(resultEntity))
                NotificationService.Instance.NotifyTaskExecutionFailure(Name, errorMessage, company);
            return resultEntity;
        }

        /// <summary>
        /// Determines whether a result approval notification is needed to send.
        /// </summary>
        /// <param name="resultEntity">The result entity.</param>
        /// <returns>
        ///   <c>true</c> if a result approval notification is needed to send; otherwise, <c>false</c>.
        /// </returns>
        private bool ResultApprovalNotificationNeeded(ResultEntity resultEntity)
        {
            // A parameter named EnableAutoUploadResult whose value parses as true stops this
            // notification. bool.Parse throws FormatException for text other than true or false.
            var disableResultApprovalNotification = taskEntity.Parameters.FirstOrDefault(it => it.Name == "EnableAutoUploadResult");
            if (disableResultApprovalNotification != null && bool.Parse(disableResultApprovalNotification.Value)) { return false; }

            // The checks below run in order: special mode, ignored upload, healing rules, the
            // changed-only rule, then automatic approval or rejection. The first one that applies
            // decides.
            if (AgentController.Current.InSpecialMode)
            {
                LogManager.Logger.Warning("Do not send result approval email notification in SPECIAL mode");
                return false;
            }

            LogManager.Logger.Info(
                string.Format("Checking if necessary to send approval email notification, task: {0}({1})", Name, Guid));

            if (resultEntity.Status == ResultStatus.UploadIgnored)
            {
                // in this case, no needs to issue approving notification.
                LogManager.Logger.Warning("Result is ignored, no need to send approval notification");
                return false;
            }

            if (taskEntity.Category == TaskCategory.Healing)
            {
                // Reads back the task-scoped this_entry value that Execute stored as text, and
                // parses it as an int. A value of 1 forces the notification; non-integer text
                // would make int.Parse throw.
                int healingFalsePositive =
                    int.Parse(AgentController.Current.ParameterManager[TaskRuntimeProperty.this_entry.ToString(), Guid
                        , 0]);

                if (healingFalsePositive == 1) // approve healing false positive
                {
                    LogManager.Logger.Info("Healing FP executed, approval notification needed");
                    return true;
                }

                // With EmailOnlyIfIssueFound (default true), a healing result notifies only when
                // its status is CorruptionFound; a CorruptionFixSucceeded result, for example,
                // sends nothing.
                if (RSPBizUtilities.GetSpecificParameterValue(taskEntity, "EmailOnlyIfIssueFound", true))
                {
                    LogManager.Logger.Info("Healing task is configured as send email only when issue found, and result execution status is:"+ resultEntity.ExecuteStatus);
                    return (resultEntity.ExecuteStatus == ExecutionStatus.CorruptionFound);
                }
            }



            if (taskEntity.Category == TaskCategory.GenericHealthCheck || taskEntity.Category == TaskCategory.System)
            {
                // With EmailOnlyIfResultChanged (default true), an unchanged health-check or
                // system result sends nothing. Changed comes from the isChanged value set during
                // ExecuteSteps.
                if (RSPBizUtilities.GetSpecificParameterValue(taskEntity, "EmailOnlyIfResultChanged", true) && !resultEntity.Changed)
                {
                    LogManager.Logger.Warning(
                        "No need to send approval email notification, because task is configured as only send email when result is changed, but the result is not changed");
                    return false;
                }
            }

            // Results that CalculateResultStatus already approved or rejected automatically need
            // no manual decision.
            if (resultEntity.Status == ResultStatus.Approved ||
                resultEntity.Status == ResultStatus.Rejected)
            {
                LogManager.Logger.Warning(
                    "Result is approved/rejected automatically, unnecessary to send approval notification");
                return false;
            }

            LogManager.Logger.Info("Approval notification necessary");
            return true;
        }

        /// <summary>
        /// Executions the finished.
        /// </summary>
        /// <param name="executionResult">The execution result.</param>
        /// <param name="company">The company.</param>
        /// <param name="xmlResult">The XML result.</param>
        private ResultEntity ExecutionFinished(ExecutionStatus executionResult, CompanyEntity company, string xmlResult)
        {
            // company must be non-null, because its DbName and ID are read here and again below.
            // The result's status is computed inside GenerateResultEntity from the channel
            // configuration.
            ResultEntity resultEntity = GenerateResultEntity(company.DbName, executionResult, xmlResult, company.ID);

            SaveResultEntity(resultEntity);

            string resultId = "";
            if (resultEntity != null)
                resultId = resultEntity.ID.ToString();
            AuditLogService.Instance.LogTaskExecution(AuditType.Information, taskEntity.Name, taskEntity.Guid,
                dtBegin, dtEnd, company.DbName, executionResult.ToString(), resultId);

            // While the retrieval task is running, results of immediate tasks are also queued for
            // it.
            if (RetrievalTask.IsRetrievalTaskRunning && taskEntity.IsImmediateTask)
            {
                RetrievalTask.ImmeTaskResultQueue.Enqueue(resultEntity);
            }

            return resultEntity;
        }

        /// <summary>
        /// Saves the result entity.
        /// </summary>
        /// <param name="resultEntity">The result entity.</param>
        protected void SaveResultEntity(ResultEntity resultEntity)
        {
            SaveResultEntity(resultEntity, taskEntity, session);
        }

        /// <summary>
        /// Static, so a result can be saved without a Task instance. In special mode it only writes
        /// to the console and to files; otherwise the result, the session, an optional
        /// CurContentEntity and parameter consolidation all share one PersistTransaction.
        /// </summary>
        public static void SaveResultEntity(ResultEntity resultEntity, TaskEntity taskEntity,
            TaskSessionEntity session, CurContentEntity curContent = null)
        {
            LogManager.Logger.Info(string.Format("Saving task result [{0}] ...", GetNameForLogger(taskEntity)));
            if (AgentController.Current.InSpecialMode)
            {
                System.Console.WriteLine(resultEntity.XmlContent);

                // When a special-mode folder is configured, it replaces the default results folder
                // after ValidateFolderPath, and the result's file name is appended directly to it.
                string outputFolder = Utility.ResultsFolder;
                if (!string.IsNullOrEmpty(AgentController.Current.OutputFolderNameInSpecialMode))
                    outputFolder =
                        Utility.ValidateFolderPath(AgentController.Current.OutputFolderNameInSpecialMode);
                string fileName = outputFolder + resultEntity.ToFileName();
                string htmlfileName = string.Empty;

                RSPBizUtilities.WriteFile(fileName, resultEntity.XmlContent);

                // An HTML report is built from the XML file just written, and only when special
                // mode asks for one.
                if (AgentController.Current.GenerateHtmlReportInSpecialMode)
                {
                    RSPBizUtilities.TransformXmlReport2Html(fileName, ref htmlfileName, taskEntity);
                }
            }
            else
            {
                #region Save Result entity, session entity when normal

                try
                {
                    using (PersistTransaction transaction = new PersistTransaction())
                    {
                        bool saveResult = false;
                        using (ResultProvider resultProvider = new ResultProvider(transaction))
                        {
                            // The XML passes through XmlDocumentHelper.ConvertBack, and the
                            // converted text replaces the entity's XmlContent before the save.
                            resultEntity.XmlContent = XmlDocumentHelper.ConvertBack(resultEntity.XmlContent);
                            saveResult = resultProvider.Save(resultEntity, false);
                        }

                        // The session and CurContent rows point at the result through ResultID, so
                        // they are written only after the result save reports success. Parameter
                        // consolidation below runs in either case.
                        if (saveResult)
                        {
                            LogManager.Logger.Info(string.Format(
                                "Saving session, Task Guid: {0}, Session Key: {1}", session.TaskGuid,
                                session.SessionKey));

                            using (TaskSessionProvider sessionProvider = new TaskSessionProvider(transaction))
                            {
                                session.ResultID = resultEntity.ID;
                                sessionProvider.Save(session, false);
                            }

                            if (curContent != null)
                            {
                                using (var curContentProvider = new EntityProvider<CurContentEntity>(transaction))
                                {
                                    curContent.ResultID = resultEntity.ID;
                                    curContentProvider.Save(curContent, false);
                                }
                            }
                        }

                        // consolidate parameter entity
                        AgentController.Current.ParameterManager.Consolidate(taskEntity.Guid, session.SessionKey,
                            transaction);
                    }
                }
                catch (InvalidConnectionException ice)
                {
                    // A broken database connection surfaces as a RemoteException carrying the
                    // database name; other exceptions pass through unchanged.
                    LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                    throw new RemoteException(ErrorCodes.InvalidDbConnection, ice.DbName);
                }

                #endregion
            }
        }

        /// <summary>
        /// Passes this task's entity and its current isChanged flag, so the result reflects the
        /// comparison made by the latest ExecuteSteps call.
        /// </summary>
        public ResultEntity GenerateResultEntity(string dbName, ExecutionStatus executionStatus, string xmlResult,
            int? companyID)
        {
            return GenerateResultEntity(taskEntity, isChanged, dbName, executionStatus, xmlResult, companyID);
        }

        /// <summary>
        /// Changed, Status and Description are derived here. Version must be an integer string,
        /// because int.Parse throws otherwise. CompanyID keeps its default when companyID is null.
        /// </summary>
        public static ResultEntity GenerateResultEntity(TaskEntity taskEntity, bool isChanged, string dbName,
            ExecutionStatus executionStatus, string xmlResult, int? companyID)
        {
            LogManager.Logger.Info(string.Format("[{0}] Generating task result entity...", GetNameForLogger(taskEntity)));
            ResultEntity resultEntity = new ResultEntity();
            resultEntity.Changed = isChanged;
            resultEntity.TaskID = taskEntity.ID;
            resultEntity.Name = taskEntity.Name;
            resultEntity.DbName = dbName;
            resultEntity.Status = CalculateResultStatus(taskEntity, taskEntity.Name, isChanged, executionStatus, companyID);
            resultEntity.ExecuteStatus = executionStatus;
            resultEntity.Version = int.Parse(taskEntity.Version);
            resultEntity.Description = GenerateResultDescription(taskEntity, dbName, executionStatus);
            resultEntity.XmlContent = xmlResult;
            if (companyID.HasValue)
                resultEntity.CompanyID = companyID.Value;

            return resultEntity;
        }

        /// <summary>
        /// Statuses not listed in the switch keep the "some steps failed" message. System tasks
        /// leave out the database name, and the timestamp is the current time, not dtEnd.
        /// </summary>
        private static string GenerateResultDescription(TaskEntity taskEntity, string dbName,
            ExecutionStatus executionStatus, int? companyID = null)
        {
            string resultMsg = "All steps finished, but some steps failed";
            switch (executionStatus)
            {
                case ExecutionStatus.Succeeded:
                    resultMsg = "All steps succeeded";
                    break;
                case ExecutionStatus.Failed:
                    resultMsg = "All steps failed";
                    break;
                case ExecutionStatus.Cancelled:
                    resultMsg = "The execution is cancelled";
                    break;
                case ExecutionStatus.CorruptionFound:
                    resultMsg = "An issue is found";
                    break;
                case ExecutionStatus.CorruptionFixSucceeded:
                    resultMsg = "An issue is fixed";
                    break;
            }

            if (taskEntity.Category == TaskCategory.System)
                return string.Format("System task {0}({1}) finished to execute on {2}. {3}", taskEntity.Name,
                    taskEntity.Guid, DateUtility.ToLocalInternalString(DateTime.Now), resultMsg);
            else
                return string.Format("Task {0}({1}) finished to execute in database [{2}] on {3}. {4}", taskEntity.Name,
                    taskEntity.Guid, dbName, DateUtility.ToLocalInternalString(DateTime.Now), resultMsg);
        }

        /// <summary>
        /// Calculates the result status.
        /// </summary>
        private static ResultStatus CalculateResultStatus(TaskEntity taskEntity, string resultName, bool isChanged,
            ExecutionStatus executionStatus, int? companyID = null)
        {
            // Rules in order: special mode gives New; a successful healing task with
            // BackendOnlyIfIssueFound is ignored; a successful health-check or system task with
            // BackendOnlyIfResultChanged and no change is ignored. After that, the partner or SAP
            // approval policy decides.
            if (AgentController.Current.InSpecialMode) return ResultStatus.New;

            if (taskEntity.Category == TaskCategory.Healing && executionStatus == ExecutionStatus.Succeeded)
            {
                bool healingRule =
                    RSPBizUtilities.GetSpecificParameterValue(taskEntity, "BackendOnlyIfIssueFound", false);
                if (healingRule)
                {
                    LogManager.Logger.Warning(string.Format(
                        "The result of task {0}({1}) is ignored, because it is configured not to send corrective task results to backend if no issue found.",
                        taskEntity.Name, taskEntity.Guid));
                    return ResultStatus.UploadIgnored;
                }
            }

            if ((taskEntity.Category == TaskCategory.GenericHealthCheck || taskEntity.Category == TaskCategory.System) && executionStatus == ExecutionStatus.Succeeded)
            {
                if (RSPBizUtilities.GetSpecificParameterValue(taskEntity, "BackendOnlyIfResultChanged", false) &&
                    !isChanged)
                {
                    LogManager.Logger.Warning(string.Format(
                        "The result of task {0}({1}) is ignored, because it is configured not to send unchanged results.",
                        taskEntity.Name, taskEntity.Guid));
                    return ResultStatus.UploadIgnored;
                }
            }

            ChannelConfig config = AgentController.Current.ChannelConfig;
            // && binds tighter than ||, so the partner policy applies to built-in tasks, or to any
            // task when SAP is off and the partner channel is on. For example, a customized task
            // with SAP off and partner on comes here; with both off it falls through to the SAP
            // check and is rejected.
            if (taskEntity.Source == TaskSourceType.BuiltIn || !config.SapChannel.Enabled && config.PartnerChannel.Enabled)
            {
                // Only a built-in task can reach this with the partner channel off, because the
                // other branch of the condition requires it to be on.
                if (!config.PartnerChannel.Enabled)
                {
                    LogManager.Logger.Info(string.Format(
                        "Task result {0} rejected automatically because Partner channel is disabled in agent settings.",
                        resultName));
                    return ResultStatus.Rejected;
                }

                LogManager.Logger.Info("Applying task result approval policy...");

                switch (AgentController.Current.ChannelConfig.PartnerChannel.OutgoingDataApproval)
                {
                    case ApprovalType.Auto:
                        LogManager.Logger.Info(string.Format("Task result {0} approved automatically.", resultName));
                        return ResultStatus.Approved;
                    case ApprovalType.Mannual:
                        LogManager.Logger.Info(string.Format("Task result {0} needs to be approved manually.",
                            resultName));
                        return ResultStatus.New;
                    case ApprovalType.Disabled:
                        LogManager.Logger.Info(string.Format("Task result {0} rejected automatically.", resultName));
                        return ResultStatus.Rejected;
                    // Approval types not listed reject the result rather than throwing.
                    default:
                        return ResultStatus.Rejected;
                }
            }

            if (!config.SapChannel.Enabled)
            {
                LogManager.Logger.Info(string.Format(
                    "Task result {0} rejected automatically because SAP channel is disabled in agent settings.",
                    resultName));
                return ResultStatus.Rejected;
            }

            // need to check task disable setting for this customer
            CompanyEntity company = null;
            // Without a company, or when the company has no specific system ID, the check uses the
            // task's first SAP channel whose system number is either the agent-level one or empty.
            if (companyID != null)
                company = AgentController.Current.GetCompanyByID(companyID.Value);
            if (company == null || !company.UseSpecificSystemID)
            {
                var agentSystemNumber = AgentController.Current.GetAgentLevelSystemNumber(false);
                var taskChannel = taskEntity.AllChannels.FirstOrDefault(c =>
                    (c.SystemNumber == agentSystemNumber || c.SystemNumber == "")
                    && c.Type == ChannelType.SAP);
                if (taskChannel != null && !taskChannel.Enabled)
                {
                    LogManager.Logger.Info(string.Format(
                        "Task result {0} rejected automatically because SAP channel is disabled in task settings for agent level system number.",
                        resultName));
                    return ResultStatus.Rejected;
                }
            }
            else
            {
                // A company with its own system ID uses the SAP channel matching that number. In
                // both branches, finding no matching channel leaves the decision to the agent-wide
                // policy below.
                var taskChannel = taskEntity.AllChannels.FirstOrDefault(
                    c => c.SystemNumber == company.SystemNumber && c.Type == ChannelType.SAP);
                if (taskChannel != null && !taskChannel.Enabled)
                {
                    LogManager.Logger.Info(
                        string.Format(
                            "Task result {0} rejected automatically because SAP channel is disabled in task settings for system number.",
                            resultName));
                    return ResultStatus.Rejected;
                }
            }
            LogManager.Logger.Info("Applying task result approval policy...");

            // Reached only when the SAP channel is enabled globally and no matching task channel
            // disables it.
            switch (AgentController.Current.ChannelConfig.SapChannel.OutgoingDataApproval)
            {
                case ApprovalType.Auto:
                    LogManager.Logger.Info(string.Format("Task result {0} approved automatically.", resultName));
                    return ResultStatus.Approved;
                case ApprovalType.Mannual:
                    LogManager.Logger.Info(string.Format("Task result {0} needs to be approved manually.", resultName));
                    return ResultStatus.New;
                case ApprovalType.Disabled:
                    LogManager.Logger.Info(string.Format("Task result {0} rejected automatically.", resultName));
                    return ResultStatus.Rejected;
            }
            return ResultStatus.Rejected;
        }

        /// <summary>
        /// Updates the last execution status.
        /// </summary>
        /// <param name="executionStatus">The execution status.</param>
        protected void UpdateLastExecutionStatus(ExecutionStatus executionStatus)
        {
            // Keeps the worst outcome across repeated calls in one run. Failed always sets Failed,
            // and neither CorruptionFound nor Succeeded replaces it. Corruption statuses replace
            // anything except Failed. Succeeded only replaces CorruptionFixSucceeded, and statuses
            // in the default branch, such as Cancelled, always overwrite. For example,
            // CorruptionFound followed by Succeeded leaves CorruptionFound.
            switch (executionStatus)
            {
                case ExecutionStatus.Succeeded:
                    if (taskEntity.LastExecutionStatus == ExecutionStatus.CorruptionFixSucceeded)
                        taskEntity.LastExecutionStatus = ExecutionStatus.Succeeded;
                    break;
                case ExecutionStatus.Failed:
                    if (taskEntity.LastExecutionStatus != ExecutionStatus.Failed)
                        taskEntity.LastExecutionStatus = executionStatus;
                    break;
                case ExecutionStatus.CorruptionFound:
                case ExecutionStatus.CorruptionFixSucceeded:
                    if (taskEntity.LastExecutionStatus != ExecutionStatus.Failed)
                        taskEntity.LastExecutionStatus = executionStatus;
                    break;
                default:
                    taskEntity.LastExecutionStatus = executionStatus;
                    break;
            }
        }

        /// <summary>
        /// Called from the finally block of Execute in normal mode. Save errors are only logged, so
        /// they cannot replace the task's own outcome.
        /// </summary>
        protected void SaveTaskAfterExecution()
        {
            executionContext = null;
            taskEntity.LastExecutionTime = DateTime.Now;
            try
            {
                using (TaskProvider provider = new TaskProvider())
                {
                    provider.Save(taskEntity, false);
                }
            }
            catch (Exception ce)
            {
                LogManager.Logger.Error("Failed to save task after execution", ce);
            }
        }

        /// <summary>
        /// Walks the Step, Result, Row and Column elements of the new XML and matches them with the
        /// previous result by step Name, result position, row Id and column Name. A differing
        /// column gets a following comment "change:" plus the old value; a column with no
        /// counterpart gets a "new" comment.
        /// </summary>
        private string CheckResultChanged(string taskResultXml, ResultEntity previousEntity)
        {
            // Starts from unchanged; only a differing or missing column sets it back to true. For
            // example, if one column goes from 5 to 6, a "change:5" comment is inserted after it
            // and isChanged becomes true.
            isChanged = false;
            XmlDocument previousResultXml = new XmlDocument();
            XmlDocument resultXml = new XmlDocument();
            XmlDocumentHelper.LoadXmlContent(previousResultXml, previousEntity.XmlContent);
            XmlDocumentHelper.LoadXmlContent(resultXml, taskResultXml);

            XmlNodeList stepResultXmlList = resultXml.SelectNodes("/Task/Steps/Step");
            foreach (XmlNode stepResultElement in stepResultXmlList)
            {
                XmlAttribute comparable = stepResultElement.Attributes["Comparable"];
                // The "false" test ignores case. The attribute is removed from the output, and
                // such a step adds no change or new marks.
                if (comparable != null && comparable.Value.ToLower() == "false")
                {
                    stepResultElement.Attributes.Remove(comparable);
                    continue;
                }
                // Every compared Step needs a Name attribute, every Row an Id and every Column a
                // Name; if one is missing, .Value is read on null and throws
                // NullReferenceException.
                XmlNode preStepResultElement =
                    previousResultXml.SelectSingleNode(
                        string.Format("/Task/Steps/Step[@Name=\"{0}\"]", stepResultElement.Attributes["Name"].Value));
                XmlNodeList resultesultXmlList = stepResultElement.SelectNodes("./Result");
                bool isNew = false;
                int jj = 1;
                // Results are matched by position: the jj-th Result here is compared with the
                // jj-th Result of the previous step, using 1-based XPath indexes.
                foreach (XmlNode resultesultElement in resultesultXmlList)
                {
                    XmlNode preResultesultElement = preStepResultElement == null
                        ? null
                        : preStepResultElement.SelectSingleNode(string.Format("./Result[{0}]", jj++));
                    isNew = preResultesultElement == null;
                    XmlNodeList rowResultXmlList = resultesultElement.SelectNodes("./Row");
                    foreach (XmlNode rowResultElement in rowResultXmlList)
                    {
                        XmlNode preRowResultElement = preResultesultElement == null
                            ? null
                            : preResultesultElement.SelectSingleNode(string.Format("./Row[@Id=\"{0}\"]",
                                rowResultElement.Attributes["Id"].Value));
                        // isNew is overwritten for each row, so a row is new whenever the previous
                        // result has no row with the same Id, including when the whole previous
                        // Result is missing.
                        isNew = preRowResultElement == null;
                        XmlNodeList columnResultXmlList = rowResultElement.SelectNodes("./Column");
                        foreach (XmlNode columnResultElement in columnResultXmlList)
                        {
                            XmlNode preColumnResultElement = preRowResultElement == null
                                ? null
                                : preRowResultElement.SelectSingleNode(string.Format("./Column[@Name=\"{0}\"]",
                                    columnResultElement.Attributes["Name"].Value));
                            if (preColumnResultElement != null)
                            {
                                if (columnResultElement.InnerText != preColumnResultElement.InnerText)
                                {
                                    string columnValue = preColumnResultElement.InnerText;
                                    if (!string.IsNullOrEmpty(columnValue))
                                    {
                                        // An XML comment cannot contain "--" or end with "-", so
                                        // every hyphen in the old value becomes '~'; for example,
                                        // -5 is written as "change:~5".
                                        columnValue = columnValue.Replace('-', '~');
                                    }

                                    XmlComment diffcc = resultXml.CreateComment(string.Format("change:{0}",
                                        columnValue));
                                    columnResultElement.ParentNode.InsertAfter(diffcc, columnResultElement);
                                    isChanged = true;
                                }
                            }
                            else
                            {
                                // A missing previous column marks the result as changed. isNew is
                                // not reset between columns, so the later columns of the same row
                                // also receive a "new" comment.
                                isNew = true;
                                isChanged = true;
                            }

                            if (isNew)
                            {
                                XmlComment diffc = resultXml.CreateComment("new");
                                columnResultElement.ParentNode.InsertAfter(diffc, columnResultElement);
                            }
                        }
                    }
                }
            }

            // Returns the new document serialized again with the inserted comments; the previous
            // document is only read.
            taskResultXml = resultXml.OuterXml;
            return taskResultXml;
        }

        /// <summary>
        /// Creates a session for this run, loads the entity's parameters into the parameter manager
        /// under the session key, then applies caller overrides under the task Guid. This must run
        /// before any save that uses Session.
        /// </summary>
        protected void PrepareRuntimeParameters(TaskExecutionParameters taskExecutionParameters)
        {
            session = CreateSessionID(taskEntity.Guid, DateTime.Now);
            // copy all parameter values to manager, not task entity
            AgentController.Current.ParameterManager.Load(taskEntity, session.SessionKey);
            if (taskExecutionParameters.Parameters.Count > 0)
            {
                foreach (string name in taskExecutionParameters.Parameters.Keys)
                {
                    AgentController.Current.ParameterManager[Guid, name] = taskExecutionParameters.Parameters[name];
                }
            }
        }

        /// <summary>
        /// Counterpart of PrepareRuntimeParameters: it unloads the session's values and, if
        /// overrides were passed, resets the task's stateless parameters. It is skipped in special
        /// mode and needs Session to exist.
        /// </summary>
        protected void ResetRuntimeParameters(TaskExecutionParameters taskExecutionParameters)
        {
            if (AgentController.Current.InSpecialMode) return;
            AgentController.Current.ParameterManager.Unload(Guid, Session.SessionKey);
            if (taskExecutionParameters.Parameters.Count > 0)
            {
                // after execution, reset stateless parameters of the task entity
                AgentController.Current.ParameterManager.ResetTaskStatelessParameters(taskEntity.Guid);
            }
        }

        /// <summary>
        /// The value is stored as its ToString text, so a null value throws. The parameter is
        /// invisible, never asks for user input and is scoped to this task's Guid.
        /// </summary>
        public void SetTaskRuntimeProperty(TaskRuntimeProperty propertyName, ParameterType paramtype, object value)
        {
            ParameterEntity p = new ParameterEntity();
            p.Name = propertyName.ToString();
            p.Type = paramtype;
            p.UserInterposal = UserInterposalType.Never;
            p.Visibility = VisibilityType.Invisible;
            p.Value = value.ToString();

            AgentController.Current.ParameterManager.AddSystemTaskProperty(Guid, p);
        }

        /// <summary>
        /// Same shape as SetTaskRuntimeProperty, but added as a global system property with no task
        /// Guid.
        /// </summary>
        public void SetSystemRuntimeProperty(SystemRuntimeProperty propertyName, ParameterType paramtype, object value)
        {
            ParameterEntity p = new ParameterEntity();
            p.Name = propertyName.ToString();
            p.Type = paramtype;
            p.UserInterposal = UserInterposalType.Never;
            p.Visibility = VisibilityType.Invisible;
            p.Value = value.ToString();

            AgentController.Current.ParameterManager.AddSystemProperty(p);
        }

        /// <summary>
        /// add overview rating to result
        /// </summary>
        /// <param name="stepExecutionContext"></param>
        /// <param name="result"></param>
        private string AddOverviewRating(StepExecutionContext stepExecutionContext, string result)
        {
            // An Overview element is built only when the context has groups. It lists each group's
            // name and rating and carries an overall rating.
            XmlDocument resultXml = new XmlDocument();
            XmlDocumentHelper.LoadXmlContent(resultXml, result);
            RatingValue ratingValue = RatingValue.None;
            if (stepExecutionContext.GroupList.Count > 0)
            {
                XmlElement overviewElement = resultXml.CreateElement("Overview");
                XmlAttribute overviewRating = resultXml.CreateAttribute("Rating");


                foreach (GroupInfo info in stepExecutionContext.GroupList)
                {
                    XmlElement groupElement = resultXml.CreateElement("Group");

                    XmlAttribute groupName = resultXml.CreateAttribute("Name");
                    groupName.Value = info.Name;


                    XmlAttribute groupRating = resultXml.CreateAttribute("Rating");
                    // An unrated group is written out as Acceptable, although its None value still
                    // feeds the overall calculation below.
                    if (info.Rating == RatingValue.None)
                    {
                        groupRating.Value = RatingValue.Acceptable.ToString();
                    }
                    else
                    {
                        groupRating.Value = info.Rating.ToString();
                    }

                    groupElement.Attributes.Append(groupName);
                    groupElement.Attributes.Append(groupRating);

                    overviewElement.AppendChild(groupElement);

                    // The overall rating ends up as the smallest rating above None; a None value
                    // is replaced by the next group's rating. For example, ratings None, 3 and 2
                    // give a running value of None, then 3, then 2.
                    if (ratingValue == RatingValue.None)
                    {
                        ratingValue = info.Rating;
                    }
                    else
                    {
                        if (info.Rating > RatingValue.None && info.Rating < ratingValue)
                            ratingValue = info.Rating;
                    }
                }

                overviewRating.Value = ratingValue.ToString();
                overviewElement.Attributes.Append(overviewRating);

                XmlNode descriptionElement = resultXml.SelectSingleNode("/Task/Description");
                // If every group is unrated, the overall stays None and the Overview element is
                // not inserted; otherwise it goes directly after Description.
                if (ratingValue > RatingValue.None)
                {
                    resultXml.SelectSingleNode("/Task").InsertAfter(overviewElement, descriptionElement);
                }
            }

            return resultXml.OuterXml;
        }

        #region Get Special Info Content at root level

        /// <summary>
        /// Builds the SpecialInfo fragment. It needs dtEnd and a non-null schedule, and
        /// LastReportUpload stays "Start: None" in special mode or when no upload status is
        /// recorded.
        /// </summary>
        protected virtual string GetSpecialInfo(StepExecutionContext stepExecutionContext)
        {
            string uploadTime = "Start: None";
            if (!AgentController.Current.InSpecialMode &&
                AgentController.Current.LastRecordConfig.UploadResultStatus != ResultUploadStatus.None)
            {
                uploadTime =
                    "Start: " +
                    DateUtility.ToLocalInternalString(AgentController.Current.LastRecordConfig.LastUploadResultTime);
            }

            return string.Format(
                @"<BeginTime>{0}</BeginTime>
<EndTime>{1}</EndTime>
<ScheduleInfo>{2}</ScheduleInfo>
<Recurence>{3}</Recurence>
<LastReportUpload>{4}</LastReportUpload>
<GenerateTime>{5}</GenerateTime>",
                DateUtility.ToLocalInternalString(dtBegin),
                DateUtility.ToLocalInternalString(dtEnd),
                DateUtility.ToLocalInternalString(taskEntity.Schedule.StartTime),
                taskEntity.Schedule.RecurrenceType.ToString(),
                uploadTime,
                DateUtility.ToLocalInternalString(dtEnd));
        }

        #endregion

        protected void CreateSessionID(DateTime dateTime)
        {
            session = CreateSessionID(Guid, dateTime);
        }

        /// <summary>
        /// The session key is the task Guid followed by the high-precision time, right-padded with
        /// '0' to 17 characters. For example, a 14-character time gains three zeros, and a longer
        /// one is kept whole.
        /// </summary>
        public static TaskSessionEntity CreateSessionID(string taskGuid, DateTime dateTime)
        {
            string databaseTime = DateUtility.ToHighPrecisionString(dateTime);
            databaseTime = databaseTime.PadRight(17, '0');
            TaskSessionEntity ses = new TaskSessionEntity();
            ses.TaskGuid = taskGuid;
            ses.SessionKey = string.Format("{0}{1}", taskGuid, databaseTime);
            return ses;
        }

        #region Initialize Task Steps

        /// <summary>
        /// Maps each step definition to a step object: Batch, Sql and PowerShell to their own
        /// classes, and Other to a class named by TechType in the Steps namespace, created with
        /// (Task, StepEntity) arguments. Step types not listed are skipped.
        /// </summary>
        private void InitializeSteps()
        {
            LogManager.Logger.Info(string.Format("[{0}] Initializing task steps...", NameForLogger));
            if (taskEntity.Steps == null)
            {
                LogManager.Logger.Warning(string.Format("[{0}] Invalid task steps.", NameForLogger));
                return;
            }

            try
            {
                foreach (StepEntity stepEntity in taskEntity.Steps)
                {
                    switch (stepEntity.Type)
                    {
                        case StepType.Batch:
                            StepList.Add(new BatchStep(this, stepEntity));
                            break;
                        case StepType.Sql:
                            StepList.Add(new SQLStep(this, stepEntity));
                            break;
                        case StepType.PowerShell:
                            StepList.Add(new PowerShellStep(this, stepEntity));
                            break;
                        case StepType.Other:
                            // An Other step with an empty TechType is skipped without an error.
                            if (stepEntity.TechType == string.Empty)
                            {
                                continue;
                            }

                            // The type lookup ignores case and throws when the name is unknown.
                            // Any exception ends the whole loop in the catch below, so the steps
                            // added so far are kept and the rest are dropped.
                            Type t = Type.GetType("BELTARIA.Agent.Service.Business.Steps." + stepEntity.TechType, true, true);
                            Step step =
                                Activator.CreateInstance(t, new object[] {this, stepEntity}) as
                                    Step;
                            StepList.Add(step);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Warning("Convert step entity to task step object failed, task:" + Name, e);
            }
        }

        #endregion

        #region DISTRIBUTION

        /// <summary>
        /// Sends a saved result through the partner WebDAV and directory channels, and by default
        /// email, then optionally uploads it at once. A null result or special mode skips
        /// everything; all errors, including bool.Parse on parameter values, are only logged.
        /// </summary>
        protected void Distribute(ResultEntity result)
        {
            LogManager.Logger.Debug(string.Format("[{0}] Distributing the result...", NameForLogger));
            if (result == null || AgentController.Current.InSpecialMode) return;

            try
            {
                ChannelService channelService = new ChannelService();
                channelService.Register(ChannelType.PartnerWebDav);
                channelService.Register(ChannelType.Directory);


                var disableSendEmailResult =
                    taskEntity.Parameters.FirstOrDefault(it => it.Name == "EnableSendResultByEmail");

                // Email is registered unless EnableSendResultByEmail exists with a value that
                // parses as false.
                if (disableSendEmailResult == null || bool.Parse(disableSendEmailResult.Value))
                {
                    channelService.Register(ChannelType.Email);
                }

                channelService.Distribute(result, false);
                // The channel service is local to this call, and its channels are deregistered
                // after the single Distribute call.
                channelService.DeregisterAll();

                var disableAutoUploadResult = taskEntity.Parameters.FirstOrDefault(it => it.Name == "EnableAutoUploadResult");
                // With EnableAutoUploadResult set to true, the result is uploaded by ID at once;
                // the same setting suppresses the approval notification.
                if (disableAutoUploadResult != null && bool.Parse(disableAutoUploadResult.Value))
                {
                    AgentController.Current.UploadResultByID(new[] { result.ID });
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Error(string.Format("[{0}] Failed to distribute the result.", Name), e);
            }

            LogManager.Logger.Debug(string.Format("[{0}] Finish distributing the result...", NameForLogger));
        }

        #endregion

        #region Override Object Members

        /// <summary>
        /// The hash is based on the Guid alone, so tasks with equal Guids share a hash. A null
        /// entity or an empty Guid gives the empty string's hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (taskEntity == null || string.IsNullOrEmpty(Guid)) return string.Empty.GetHashCode();
            return Guid.GetHashCode();
        }

        #endregion

        protected static string GetNameForLogger(TaskEntity taskEntity)
        {
            return string.Format("{0}({1})", taskEntity.Name, taskEntity.Guid);
        }


        #region TaskException Helper Members

        protected string NameForLogger
        {
            get { return GetNameForLogger(taskEntity); }
        }

        #endregion

        #region Task Callback Helper Members

        private RemoteEventPool remoteEventPool = new RemoteEventPool();

        private CallbackHelper callbackHelper = null;

        internal RemoteEventPool RemoteEventPool
        {
            get { return remoteEventPool; }
        }

        internal CallbackHelper CallbackHelper
        {
            get { return callbackHelper; }
        }

        #endregion

        /// <summary>
        /// Returns false only when the task is not running. Otherwise it sets Cancelled and, if a
        /// step is active, calls that step's Cancel every 100 ms until it succeeds, the run ends or
        /// the workflow reports cancellation.
        /// </summary>
        public bool Cancel()
        {
            if (!IsRunning)
            {
                LogManager.Logger.Warning(string.Format("Task {0}(Guid= {1}) is not running, cannot cancel it", Name,
                    Guid));
                return false;
            }
            cancelled = true;

            if (CurrentStep == null)
            {
                LogManager.Logger.Warning(string.Format("Task {0}(Guid= {1}) is not started yet, the next step will be cancelled", Name,
                    Guid));
                return true;
            }

            while (IsRunning && !CurrentStep.Cancel() && !Workflowcancelled)
            {
                // If IsRunning is always true, then the CurrentStep is not cancelled for some reason.
                BELTARIA.Agent.Common.Utilities.Threading.Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>
        /// Reset at the start of each run by InitalizationBeforeExecute and set by Cancel.
        /// </summary>
        private bool cancelled = false;

        public bool Cancelled
        {
            get { return cancelled; }
            set { cancelled = value; }
        }

        /// <summary>
        /// ExecuteSteps reads this after the workflow engine returns; when true, it returns
        /// Cancelled without building a result. It uses the same lock as currentStep because Cancel
        /// polls it from another thread.
        /// </summary>
        private bool workflowcancelled = false;

        public bool Workflowcancelled
        {
            get
            {
                lock (lockObject)
                {
                    return workflowcancelled;
                }
            }
            set
            {
                lock (lockObject)
                {
                    workflowcancelled = value;
                }
            }
        }
    }
}
