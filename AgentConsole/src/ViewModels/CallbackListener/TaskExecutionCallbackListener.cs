/*
 * Implements the task execution callback contract by turning each incoming WCF callback into one
 * of nine events: task and step progress, per-database status, finished-task reports, alerts,
 * remote faults, SQL text, and two callbacks that return an int to the service. Each method first
 * checks its event for subscribers. Callbacks that arrive before a view model subscribes are
 * therefore lost, and the two int-returning methods answer 0 in that case.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System.Collections.Generic;
using System.ServiceModel;

namespace BELTARIA.Agent.Console.ViewModels.CallbackListener
{
    /// <summary>
    /// With UseSynchronizationContext off, WCF runs these methods on its own worker threads rather
    /// than the UI thread, so subscribers that touch WPF elements must marshal the work to the
    /// dispatcher themselves.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    public class TaskExecutionCallbackListener : ITaskExecutionServiceCallback
    {
        public event TaskNotificationEventHandler TaskNotified;
        public event TaskExecutionReportEventHandler TaskExecutionFinished;
        public event StepNotificationEventHandler StepNotified;
        public event DatabaseNotificationEventHandler DatabaseNotified;
        public event MessageAlertEventHandler MessageAlerted;
        public event RemoteExceptionEventHandler ExceptionOccured;
        public event SqlNotificationEventHandler SqlNotified;
        public event SpecialEventEventHandler SpecialEvent;
        public event ExternalViewEventHandler ExternalView;

        public void OnTaskNotification(string taskName, ExecutionStatus executionStatus)
        {
            if (TaskNotified == null)
            {
                return;
            }

            TaskNotified(taskName, executionStatus);
        }

        public void OnTaskExecutionReport(TaskReport report)
        {
            if (TaskExecutionFinished == null)
            {
                return;
            }

            TaskExecutionFinished(report);
        }

        public void OnStepNotification(string stepName, StepNotificationEventType notificationType, Dictionary<string, string> properties)
        {
            if (StepNotified == null)
            {
                return;
            }

            StepNotified(stepName, notificationType, properties);
        }

        public void OnDatabaseNotification(string databaseName, int companyID, ExecutionStatus executionStatus)
        {
            if (DatabaseNotified == null)
            {
                return;
            }

            // The database name is received but not passed on; subscribers get only the company ID
            // and the execution status.
            DatabaseNotified(companyID, executionStatus);
        }

        public void OnMessageAlert(string message)
        {
            if (MessageAlerted == null)
            {
                return;
            }

            MessageAlerted(message);
        }

        public void OnRemoteException(RSPFault ex)
        {
            if (ExceptionOccured == null)
            {
                return;
            }

            ExceptionOccured(ex);
        }

        public void OnSqlNotification(string taskName, string content)
        {
            if (SqlNotified == null)
            {
                return;
            }

            SqlNotified(taskName, content);
        }

        public int OnSpecialEvent(SpecialEventType specialEventType)
        {
            if (SpecialEvent == null)
            {
                return 0;
            }
            // The handler's result goes back to the service; if several handlers are attached, C#
            // returns the value from the last one invoked.
            return SpecialEvent(specialEventType);
        }

        public int OnExternalView(string fileName)
        {
            if (ExternalView == null)
            {
                return 0;
            }
            return ExternalView(fileName);
        }
    }
}
