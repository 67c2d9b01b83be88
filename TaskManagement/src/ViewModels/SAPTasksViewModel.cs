/*
 * Singleton list behind the vendor task tab, holding FromSAP tasks wrapped as SAPTaskItem rows and
 * optionally narrowed by DefaultApproval. Three commands act on it. Config opens the per-system
 * approval dialog. Assign approves the selected rows, saves them, and publishes settings on a
 * background thread. Refresh pulls tasks from WebDAV on a background thread. While
 * RefreshingSAPTasksFromWebDAV is true, none of the commands can run. Every change of filter,
 * dialog result or assignment reloads the rows from the task store.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.TaskManagement.Views;
using BELTARIA.TaskManagement.Views.BELTARIAControl.TaskManagement;
using BELTARIA.TaskManagement.Views.RSPForm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using StudioTask = BELTARIA.Studio.Class.Task.Task;
using Customer = BELTARIA.Studio.Class.Task.Customer;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The vendor task tab: the tasks the customers' agents reported through WebDAV, filtered by
    /// their generic approval state.
    /// </summary>
    public class SAPTasksViewModel : SearchableListViewModel<SAPTaskItem>
    {
        private static readonly SAPTasksViewModel instance = new SAPTasksViewModel();
        /// <summary>
        /// Null means no approval filter. It is read inside InitializeContent's query, so the
        /// setter assigns it before reloading.
        /// </summary>
        private ApprovalStatus? selectTaskStatus;

        public static SAPTasksViewModel Instance
        {
            get { return instance; }
        }

        private SAPTasksViewModel()
            : base(i => new[] { i.Task.TaskID, i.Task.TaskName, i.Task.Category.ToString(), i.Task.Priority.ToString() })
        {
            // Config and Assign both need a selected row and no refresh in progress; Refresh needs
            // only the latter.
            ConfigCommand = new ViewModelCommand("Config", p => Configure(), p => SelectedTaskItem != null && !RefreshingSAPTasksFromWebDAV);
            AssignCommand = new ViewModelCommand("Assign", p => ApproveSelectedForAllSystems(), p => SelectedTaskItem != null && !RefreshingSAPTasksFromWebDAV);
            RefreshCommand = new ViewModelCommand("Refresh", p => Refresh(), p => !RefreshingSAPTasksFromWebDAV);
        }

        public SAPTasksControl ParentUIControl { get; set; }

        public IList SelectedTaskItems { get; set; }

        public SAPTaskItem SelectedTaskItem
        {
            // Only the first selected row counts here, as an SAPTaskItem. If the grid has no
            // selection list yet, or it is empty, the result is null, which disables Config and
            // Assign.
            get { return SelectedTaskItems != null && SelectedTaskItems.Count > 0 ? SelectedTaskItems[0] as SAPTaskItem : null; }
        }

        public ViewModelCommand ConfigCommand { get; private set; }

        public ViewModelCommand AssignCommand { get; private set; }

        public ViewModelCommand RefreshCommand { get; private set; }

        /// <summary>
        /// The progress bar of a running refresh, null otherwise.
        /// </summary>
        public ProgressBarWrapper RefreshProgress { get; private set; }

        public bool RefreshingSAPTasksFromWebDAV { get; set; }

        /// <summary>
        /// Shows only the tasks with this generic approval; null shows all.
        /// </summary>
        public ApprovalStatus? SelectTaskStatus
        {
            get { return selectTaskStatus; }
            // Every assignment reloads the list, even when the same status is set again.
            set
            {
                selectTaskStatus = value;
                InitializeContent();
            }
        }

        public void InitializeContent()
        {
            // Example: with the filter set to Approved, a FromSAP task whose DefaultApproval is
            // Rejected is left out; with the filter null it is shown.
            SetItems(StudioTask.LoadTasks().Values
                .Where(t => t.FromSAP && (selectTaskStatus == null || t.DefaultApproval == selectTaskStatus.Value))
                .Select(t => new SAPTaskItem(t)).ToList());
        }

        /// <summary>
        /// Opens the approvals of the selected task per customer system.
        /// </summary>
        private void Configure()
        {
            // The dialog works on the task object of the row itself, and the list is reloaded only
            // when the dialog returns true.
            RSPManageSAPTaskForm form = new RSPManageSAPTaskForm(SelectedTaskItem.Task);
            form.Owner = Window.GetWindow(ParentUIControl);
            if (form.ShowDialog() == true)
                InitializeContent();
        }

        /// <summary>
        /// Approves the selected tasks for every system and publishes the approvals to the
        /// customers that have them.
        /// </summary>
        private void ApproveSelectedForAllSystems()
        {
            // Customers are collected across all selected tasks and kept unique by SystemNumber.
            // If two selected tasks are both assigned to system 100, that customer is refreshed
            // once.
            List<Customer> customers = new List<Customer>();
            foreach (SAPTaskItem item in SelectedTaskItems.OfType<SAPTaskItem>().ToList())
            {
                // Each task is loaded fresh by its ID before DefaultApproval is changed and saved,
                // instead of editing the row's own copy.
                StudioTask task = StudioTask.LoadTask(item.Task.TaskID, true);
                task.DefaultApproval = ApprovalStatus.Approved;
                task.SaveGenericApproval();
                foreach (Assignment assignment in task.Assignments)
                {
                    if (!customers.Exists(c => c.SystemNumber == assignment.Customer.SystemNumber))
                        customers.Add(assignment.Customer);
                }
            }

            // Publishing to the customers runs off the UI thread and reports to a progress bar
            // from the shared manager. A failure there is only logged.
            new Thread(() =>
            {
                try
                {
                    using (ProgressBarWrapper bar = RSPManagementViewModel.Instance.ProgressBarManager.RequestProgressBar())
                    {
                        TaskManagementUtility.RefreshPMRSettings(customers, bar);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Publishing approvals failed", ex);
                }
            }).Start();
            // This runs right after the background thread starts and does not wait for publishing.
            // The approvals were already saved above, so the reloaded rows reflect them.
            InitializeContent();
        }

        /// <summary>
        /// Refreshes the vendor tasks from WebDAV in the background with its own progress bar.
        /// </summary>
        private void Refresh()
        {
            // This is set on the UI thread before the thread starts, so the commands report they
            // cannot execute while the refresh is under way.
            RefreshingSAPTasksFromWebDAV = true;
            new Thread(() =>
            {
                try
                {
                    // RefreshProgress stays readable as a property while the refresh runs and is
                    // disposed when the using block ends.
                    using (RefreshProgress = RSPManagementViewModel.Instance.ProgressBarManager.RequestProgressBar())
                    {
                        TaskManagementUtility.RefreshSAPTasksFromWebDAV(RefreshProgress);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Refresh vendor tasks failed", ex);
                }
                finally
                {
                    // This runs on success and failure alike. InvalidateRequerySuggested is raised
                    // through the dispatcher so WPF re-queries the commands on the UI thread and
                    // enables them again.
                    RefreshProgress = null;
                    RefreshingSAPTasksFromWebDAV = false;
                    Application.Current.Dispatcher.Invoke(new Action(System.Windows.Input.CommandManager.InvalidateRequerySuggested));
                }
            }).Start();
        }
    }
}
