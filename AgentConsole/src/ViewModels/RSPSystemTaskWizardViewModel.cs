/*
 * Tracks a single system task's run on a wizard page. Execution notifications reach the override
 * below, which calls the base handler first and then ignores the StartRunning and None states. For
 * any other state it switches to the UI thread, replaces the progress text with a final status,
 * hides the progress bar and shows the report link only on success. It then marks the wizard
 * finished. ViewResult later asks the result service for this task's results and opens the one
 * created last.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Runs a system task (no company selection) through ITaskExecutionService and shows its
    /// progress, its end state and a link to its result.
    /// </summary>
    public class RSPSystemTaskWizardViewModel : RSPAbstractTaskWizardViewModel
    {
        private string processInfo = GeneralResources.Progress_Info;
        private Visibility processInfoVisibility = Visibility.Visible;
        /// <summary>
        /// Starts collapsed, and the notification handler below only ever collapses it, so any code
        /// that shows the bar must call the setter.
        /// </summary>
        private Visibility progressBarVisibility = Visibility.Collapsed;
        private Visibility resultReportVisibility = Visibility.Collapsed;

        public RSPSystemTaskWizardViewModel(TaskEntity taskEntity)
            : base(taskEntity)
        {
        }

        public string ProcessInfo
        {
            // The setters raise PropertyChanged on every assignment, even when the value does not
            // change.
            get { return processInfo; }
            set
            {
                processInfo = value;
                OnPropertyChanged("ProcessInfo");
            }
        }

        public Visibility ProcessInfoVisibility
        {
            get { return processInfoVisibility; }
            set
            {
                processInfoVisibility = value;
                OnPropertyChanged("ProcessInfoVisibility");
            }
        }

        public Visibility ProgressBarVisibility
        {
            get { return progressBarVisibility; }
            set
            {
                progressBarVisibility = value;
                OnPropertyChanged("ProgressBarVisibility");
            }
        }

        public Visibility ResultReportVisibility
        {
            get { return resultReportVisibility; }
            set
            {
                resultReportVisibility = value;
                OnPropertyChanged("ResultReportVisibility");
            }
        }

        /// <summary>
        /// Opens the newest result the task produced.
        /// </summary>
        public void ViewResult()
        {
            try
            {
                // If several results share the newest createTime, the first one the service
                // returned wins, because OrderByDescending is a stable sort. With no results
                // FirstOrDefault gives null and nothing opens.
                ResultEntity result = AgentConsoleController.Instance.ResultService.GetResultsByTaskGuid(this.Task.guid)
                    .OrderByDescending(r => r.createTime).FirstOrDefault();
                if (result != null)
                {
                    ResultUtility.ViewHTMLReport(result);
                }
            }
            catch (Exception ex)
            {
                // Failures of the service call or of opening the report are shown to the user and
                // not passed on to the view.
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        protected override void TaskExecutionServiceCallbackListener_TaskNotified(string taskName, ExecutionStatus executionStatus)
        {
            // The base handler runs before the page state changes here.
            base.TaskExecutionServiceCallbackListener_TaskNotified(taskName, executionStatus);
            // StartRunning and None are not end states, so the progress text stays. Every other
            // status falls through and is treated as the end of the run.
            if (executionStatus == ExecutionStatus.StartRunning || executionStatus == ExecutionStatus.None)
            {
                return;
            }
            // Invoke is synchronous, so the callback thread waits until the bound properties have
            // been updated on the UI thread.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                // For example, Succeeded shows the success text and Failed shows the failed text.
                // Any other status that passed the filter above shows the error text.
                ProcessInfo = executionStatus == ExecutionStatus.Succeeded ? GeneralResources.TaskReport_Status_Success
                    : executionStatus == ExecutionStatus.Failed ? GeneralResources.TaskReport_Status_Failed
                    : GeneralResources.TaskReport_Status_Error;
                ProgressBarVisibility = Visibility.Collapsed;
                ResultReportVisibility = executionStatus == ExecutionStatus.Succeeded ? Visibility.Visible : Visibility.Collapsed;
                // IsFinished is set last, after the status text and visibilities are already in
                // place.
                IsFinished = true;
            }));
        }
    }
}
