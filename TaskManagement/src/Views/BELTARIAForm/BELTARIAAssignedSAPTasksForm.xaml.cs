/*
 * Shows the tasks assigned to one customer, identified by a system number, and lets the user mark
 * each one approved or rejected before publishing. The constructor takes the shared view model
 * Instance, sets its system number, loads its content and binds it as DataContext. The two
 * select-all handlers push a header choice down to the rows, and the row handler recomputes the
 * header flags from the rows. Publishing saves every row, reassigns the checked ones, starts a
 * background PMR refresh and closes the dialog with DialogResult true. Assign opens a child dialog
 * listing tasks not yet assigned, then reloads the view model.
 */
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.Studio.Class.Task;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.TaskManagement.Views.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Threading;

namespace BELTARIA.TaskManagement.Views.BELTARIAForm
{
    /// <summary>
    /// Provides interaction logic for BELTARIAAssignedSAPTasksForm.xaml
    /// </summary>
    public partial class BELTARIAAssignedSAPTasksForm : FixedWindow
    {
        /// <summary>
        /// Refers to the view model's shared Instance rather than a new per-form object, so
        /// SystemNumber and the loaded content live on that shared object.
        /// </summary>
        BELTARIAAssignedSAPTasksViewModel BELTARIAAssignedSAPTasksViewModel;
        public BELTARIAAssignedSAPTasksForm(string systemNumber)
        {
            InitializeComponent();
            BELTARIAAssignedSAPTasksViewModel = BELTARIAAssignedSAPTasksViewModel.Instance;
            BELTARIAAssignedSAPTasksViewModel.SystemNumber = systemNumber;
            BELTARIAAssignedSAPTasksViewModel.InitializeContent();

            // Binds ConfigCommand to this window with the command's own executed and can-execute
            // handlers, so controls inside the form that raise the command are handled here.
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(BELTARIAAssignedSAPTasksViewModel.ConfigCommand, BELTARIAAssignedSAPTasksViewModel.ConfigCommand.ExecutedEventHandler, BELTARIAAssignedSAPTasksViewModel.ConfigCommand.CanExecuteEventHandler));
            this.DataContext = BELTARIAAssignedSAPTasksViewModel;
        }

        /// <summary>
        /// Reads the customer straight from the view model, so it is whatever InitializeContent
        /// last loaded; btnAssign_Click dereferences it without a null check and any exception
        /// there is caught and shown.
        /// </summary>
        public Customer Customer
        {
            get { return BELTARIAAssignedSAPTasksViewModel.Customer; }
        }

        /// <summary>
        /// Handles the Click event of the chkSelectAllReject control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chkSelectAllReject_Click(object sender, RoutedEventArgs e)
        {
            // Turning reject-all on forces approve-all off; turning it off leaves approve-all
            // unchanged, because the value assigned is the negation of true.
            if (BELTARIAAssignedSAPTasksViewModel.IsSelectRejectAll)
                BELTARIAAssignedSAPTasksViewModel.IsSelectApproveAll = !BELTARIAAssignedSAPTasksViewModel.IsSelectRejectAll;

            // Rows whose CanChangeReject is false are skipped. Example: with three rows and one
            // locked, checking reject-all rejects the two open rows and clears their approval;
            // unchecking it clears only their rejection and leaves approval as it was.
            BELTARIAAssignedSAPTasksViewModel.AssignedTasks.ToList()
                .ForEach(listItem =>
                {
                    if (listItem.CanChangeReject)
                    {
                        listItem.CheckedRejected = BELTARIAAssignedSAPTasksViewModel.IsSelectRejectAll;
                        if (BELTARIAAssignedSAPTasksViewModel.IsSelectRejectAll)
                            listItem.CheckedApproved = false;
                    }
                });
        }

        /// <summary>
        /// Handles the Click event of the chkSelectAllApprove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chkSelectAllApprove_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the reject handler: turning approve-all on forces reject-all off, and
            // turning it off leaves reject-all unchanged.
            if (BELTARIAAssignedSAPTasksViewModel.IsSelectApproveAll)
                BELTARIAAssignedSAPTasksViewModel.IsSelectRejectAll = !BELTARIAAssignedSAPTasksViewModel.IsSelectApproveAll;

            BELTARIAAssignedSAPTasksViewModel.AssignedTasks.ToList()
                .ForEach(listItem =>
                {
                    // Rows whose CanChangeApprove is false keep their state; on the others
                    // approval follows the header, and rejection is cleared only when approve-all
                    // is on.
                    if (listItem.CanChangeApprove)
                    {
                        listItem.CheckedApproved = BELTARIAAssignedSAPTasksViewModel.IsSelectApproveAll;
                        if (BELTARIAAssignedSAPTasksViewModel.IsSelectApproveAll)
                            listItem.CheckedRejected = false;
                    }
                });
        }

        private void btnPublish_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var tasks = BELTARIAAssignedSAPTasksViewModel.AssignedTasks.ToList();
                tasks.ForEach(listItem =>
                {
                    // Every row is written back, checked or not: the value from GetAssignment is
                    // stored in Approval first so that SaveTaskConfig persists the current choice.
                    listItem.Assignment.Approval = listItem.GetAssignment();
                    listItem.Assignment.SaveTaskConfig();
                    // Only rows marked approved or rejected are sent back to the customer through
                    // AssignTask; unmarked rows are saved but not reassigned.
                    if (listItem.CheckedApproved || listItem.CheckedRejected)
                    {
                        listItem.Assignment.Customer.AssignTask(listItem.Assignment.Task.TaskID, false, listItem.Assignment.Approval, false);
                    }
                });

                // Refresh PMR settings.
                new Thread(() =>
                {
                    // Exceptions on this thread are caught and handed to the UI dispatcher, since
                    // the error dialog must run on the UI thread and an unhandled exception on a
                    // background thread would end the process.
                    try
                    {
                    // A null customer skips the direct refresh and leaves the list below empty, so
                    // the utility call then has nothing to refresh.
                    if (null != BELTARIAAssignedSAPTasksViewModel.Customer)
                        BELTARIAAssignedSAPTasksViewModel.Customer.RefreshPMRSettings();

                    // The progress bar comes from the management view model's manager and is
                    // released by the using block even if the refresh throws.
                    using (ProgressBarWrapper monitor = ViewModels.RSPManagementViewModel.Instance.ProgressBarManager.RequestProgressBar())
                    {
                        IList<Customer> customers = new List<Customer>();
                        if (null != BELTARIAAssignedSAPTasksViewModel.Customer)
                            customers.Add(BELTARIAAssignedSAPTasksViewModel.Customer);

                        TaskManagementUtility.RefreshPMRSettings<Customer>(customers, monitor);
                    }
                    }
                    catch (Exception threadEx)
                    {
                        Dispatcher.BeginInvoke(new Action(() => App.ShowErrorMsg(threadEx)));
                    }
                }).Start();

                // The success message and DialogResult come right after Start, without waiting, so
                // the dialog can close while the PMR refresh is still running.
                BELTARIAMessageBox.ShowInfo(GeneralResources.MessageBox_AssignSuccess);
                // Setting DialogResult on a window opened with ShowDialog also closes it.
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                App.ShowErrorMsg(ex);
            }
        }

        private void btnAssign_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The tasks offered are those not yet assigned to this customer.
                assignTaskList = new ObservableCollection<AssignTask>(Task.LoadTasks().Values.Where(t => !Customer.AssignedTasks.ContainsKey(t.TaskID)).Select(t => new AssignTask(t)));
                // The child dialog receives the filtered list and the customer; it is owned by
                // this window so it stays in front of it.
                RSPForm.RSPCustomerAssignTaskForm customerAssignTaskForm = new RSPForm.RSPCustomerAssignTaskForm(assignTaskList, BELTARIAAssignedSAPTasksViewModel.Customer);
                customerAssignTaskForm.Owner = this;
                customerAssignTaskForm.ShowDialog();
                // Reloads after the child dialog closes, whatever its result, so newly assigned
                // tasks appear in the list.
                BELTARIAAssignedSAPTasksViewModel.InitializeContent();
            }
            catch (Exception ex)
            {
                App.ShowErrorMsg(ex);
            }
        }

        /// <summary>
        /// Rebuilt on each Assign click; holds only the tasks that were unassigned at that moment.
        /// </summary>
        private ObservableCollection<AssignTask> assignTaskList;

        /// <summary>
        /// Refreshes the select all chkbxs.
        /// </summary>
        private void RefreshSelectAllChkbxs()
        {
            // With no rows both header flags are cleared; otherwise a flag is true only when every
            // row has that box checked. Example: two rows, both approved, give approve-all true
            // and reject-all false.
            if (BELTARIAAssignedSAPTasksViewModel.AssignedTasks.Count > 0)
            {
                BELTARIAAssignedSAPTasksViewModel.IsSelectApproveAll = !BELTARIAAssignedSAPTasksViewModel.AssignedTasks.Any(o => !o.CheckedApproved);
                BELTARIAAssignedSAPTasksViewModel.IsSelectRejectAll = !BELTARIAAssignedSAPTasksViewModel.AssignedTasks.Any(o => !o.CheckedRejected);
            }
            else
            {
                BELTARIAAssignedSAPTasksViewModel.IsSelectApproveAll = BELTARIAAssignedSAPTasksViewModel.IsSelectRejectAll = false;
            }
        }

        /// <summary>
        /// Lines the CheckBox_ checked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void LineCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Each row click recomputes both header check boxes from the rows' current state.
            RefreshSelectAllChkbxs();
        }
    }
}
