/*
 * Edits and publishes the per-customer approvals of one task. The constructor reloads the task by
 * ID and puts it and its default approval into the shared view model, setting the DataContext
 * before InitializeComponent. The checkbox handlers keep approve and reject apart for each
 * customer row, for the generic default and for the select-all boxes. Publishing saves the default
 * and every row's assignment, and assigns the task to rows that have a decision. It then starts a
 * background settings refresh for those customers and updates the caller's task from the edited
 * one.
 */
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.Studio.Class.Task;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.TaskManagement.Views.RSPForm;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using CheckBox = System.Windows.Controls.CheckBox;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPManageSAPTaskForm.xaml
    /// </summary>
    public partial class RSPManageSAPTaskForm : FixedWindow
    {
        /// <summary>
        /// assignTask is the task reloaded by ID, and all edits and saves go through it.
        /// originalTask is the caller's object, which receives the changes only through
        /// UpdateSAPTask on publish.
        /// </summary>
        Studio.Class.Task.Task originalTask = null, assignTask = null;
        RSPManageSAPTaskViewModel RSPManageSAPTaskViewModel;

        public RSPManageSAPTaskForm(Studio.Class.Task.Task task)
        {
            assignTask = Studio.Class.Task.Task.LoadTask(task.TaskID, true);
            originalTask = task;
            this.RSPManageSAPTaskViewModel = RSPManageSAPTaskViewModel.Instance;
            this.RSPManageSAPTaskViewModel.Task = this.assignTask;
            // The two generic flags mirror DefaultApproval, so NotSet leaves both false.
            this.RSPManageSAPTaskViewModel.IsGenericApproved = this.assignTask.DefaultApproval == ApprovalStatus.Approved;
            this.RSPManageSAPTaskViewModel.IsGenericRejected = this.assignTask.DefaultApproval == ApprovalStatus.Rejected;

            this.RSPManageSAPTaskViewModel.InitializeContent();
            DataContext = this.RSPManageSAPTaskViewModel;
            InitializeComponent();
            // Sets the select-all boxes from the row checks as they stand after InitializeContent.
            RefreshSelectAllChkbxs();

            CommandBindings.Add(new CommandBinding(RSPManageSAPTaskViewModel.ConfigCommand, RSPManageSAPTaskViewModel.ConfigCommand.ExecutedEventHandler, RSPManageSAPTaskViewModel.ConfigCommand.CanExecuteEventHandler));
        }

        private void chkSelectAllReject_Click(object sender, RoutedEventArgs e)
        {
            // Turning reject-all on clears approve-all, while turning it off leaves approve-all
            // unchanged.
            if (RSPManageSAPTaskViewModel.IsSelectRejectAll)
                RSPManageSAPTaskViewModel.IsSelectApproveAll = !RSPManageSAPTaskViewModel.IsSelectRejectAll;

            RSPManageSAPTaskViewModel.CustomerList.ToList().ForEach(listItem =>
                                            {
                                                // Rows whose CanChangeReject is false keep their
                                                // current state.
                                                if (listItem.CanChangeReject)
                                                {
                                                    listItem.CheckedRejected = RSPManageSAPTaskViewModel.IsSelectRejectAll;
                                                    if (RSPManageSAPTaskViewModel.IsSelectRejectAll)
                                                        listItem.CheckedApproved = false;
                                                }
                                            });
        }

        private void chkSelectAllApprove_Click(object sender, RoutedEventArgs e)
        {
            if (RSPManageSAPTaskViewModel.IsSelectApproveAll)
                RSPManageSAPTaskViewModel.IsSelectRejectAll = !RSPManageSAPTaskViewModel.IsSelectApproveAll;

            RSPManageSAPTaskViewModel.CustomerList.ToList().ForEach(listItem =>
            {
                if (listItem.CanChangeApprove)
                {
                    listItem.CheckedApproved = RSPManageSAPTaskViewModel.IsSelectApproveAll;
                    if (RSPManageSAPTaskViewModel.IsSelectApproveAll)
                        listItem.CheckedRejected = false;
                }
            });

        }

        private void genericChkbx_Click(object sender, RoutedEventArgs e)
        {
            // The clicked generic box clears its opposite only when it becomes checked, so a click
            // can leave both boxes unchecked.
            if (sender == chkGenericApprove)
            {
                if (chkGenericApprove.IsChecked.Value)
                {
                    RSPManageSAPTaskViewModel.IsGenericRejected = false;
                }
            }
            else 
            {
                if (chkGenericReject.IsChecked.Value)
                {
                    RSPManageSAPTaskViewModel.IsGenericApproved = false;
                }
            }


            // With a generic choice, every row copies it and row editing is switched off. With
            // neither box checked, rows become editable again and keep their current checks. For
            // example, checking generic approve sets each row to approved, not rejected, with
            // CanEdit false.
            bool genericChecked = chkGenericApprove.IsChecked.Value || chkGenericReject.IsChecked.Value;
            foreach (var system in RSPManageSAPTaskViewModel.CustomerList)
            {
                if (genericChecked)
                {
                    system.CheckedApproved = chkGenericApprove.IsChecked.Value;
                    system.CheckedRejected = chkGenericReject.IsChecked.Value;
                }
                
                system.CanEdit = !chkGenericApprove.IsChecked.Value && !chkGenericReject.IsChecked.Value;
                // After CanEdit changes, the view is told to re-read CanChangeApprove and
                // CanChangeReject.
                system.UpdatePropertyChanged("CanChangeApprove");
                system.UpdatePropertyChanged("CanChangeReject");
            }
            RefreshSelectAllChkbxs();
        }

        private void RefreshSelectAllChkbxs()
        {
            // Both flags start false, so an empty list shows neither box checked. Otherwise a box
            // is checked only when no row has it unchecked: three rows all approved give
            // approve-all true and reject-all false.
            RSPManageSAPTaskViewModel.IsSelectApproveAll = false;
            RSPManageSAPTaskViewModel.IsSelectRejectAll = false;
            if (RSPManageSAPTaskViewModel.CustomerList.Count > 0)
            {
                RSPManageSAPTaskViewModel.IsSelectApproveAll = !RSPManageSAPTaskViewModel.CustomerList.Any(o => o.CheckedApproved == false);
                RSPManageSAPTaskViewModel.IsSelectRejectAll = !RSPManageSAPTaskViewModel.CustomerList.Any(o => o.CheckedRejected == false);
            }
        }

        private void CheckBoxApprove_Click(object sender, RoutedEventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            if (c.IsChecked == true)
            {
                // The row's data object is carried in the checkbox Tag. Checking approve clears
                // reject, while unchecking leaves reject alone.
                CustomerUIInfo info = (CustomerUIInfo)c.Tag;
                info.CheckedRejected = !c.IsChecked.GetValueOrDefault();
            }
            RefreshSelectAllChkbxs();
        }

        private void CheckBoxReject_Click(object sender, RoutedEventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            if (c.IsChecked == true)
            {
                CustomerUIInfo info = (CustomerUIInfo)c.Tag;
                info.CheckedApproved = !c.IsChecked.GetValueOrDefault();
            }
            RefreshSelectAllChkbxs();
        }
    
        private void btnPublish_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Approved is tested first, and with neither flag set the default becomes NotSet.
                if (RSPManageSAPTaskViewModel.IsGenericApproved)
                    assignTask.DefaultApproval = ApprovalStatus.Approved;
                else if (RSPManageSAPTaskViewModel.IsGenericRejected)
                    assignTask.DefaultApproval = ApprovalStatus.Rejected;
                else
                    assignTask.DefaultApproval = ApprovalStatus.NotSet;

                assignTask.SaveGenericApproval();

                List<Studio.Class.Task.Customer> systemNumbersForPMR = new List<Studio.Class.Task.Customer>();

                RSPManageSAPTaskViewModel.CustomerList.ToList().ForEach(listItem =>
                {
                    // Each row's approval is derived from its checks and saved, even when nothing
                    // was chosen.
                    listItem.AssignmentEntity.Approval = listItem.GetAssignment();
                    listItem.AssignmentEntity.SaveTaskConfig();

                    // removes the exisintg one and adds it to the collection.
                    assignTask.Assignments.RemoveAll(o => o.Customer.SystemNumber == listItem.CustomerEntity.SystemNumber);
                    assignTask.Assignments.Add(listItem.AssignmentEntity);

                    // Only rows with an approve or reject decision get the task assigned. Those
                    // customers are queued for the settings refresh once per SystemNumber.
                    if (listItem.CheckedApproved || listItem.CheckedRejected)
                    {
                        listItem.CustomerEntity.AssignTask(listItem.AssignmentEntity.Task.TaskID, false, listItem.AssignmentEntity.Approval, false);

                        if(!systemNumbersForPMR.Exists(o => o.SystemNumber.Equals(listItem.CustomerEntity.SystemNumber)))
                        {
                            systemNumbersForPMR.Add(listItem.CustomerEntity);
                        }
                    }
                });

                
                // executed in a separate non-blocking thread...
                new Thread(() =>
                    {
                        // This body runs off the UI thread, so any error is posted back through
                        // Dispatcher.BeginInvoke before it is shown.
                        try
                        {
                        // The progress bar wrapper is disposed whether the refresh finishes or
                        // throws.
                        using (ProgressBarWrapper bar = RSPManagementViewModel.Instance.ProgressBarManager.RequestProgressBar())
                        {
                            TaskManagementUtility.RefreshPMRSettings(systemNumbersForPMR, bar);
                        }
                        }
                        catch (Exception threadEx)
                        {
                            Dispatcher.BeginInvoke(new Action(() => App.ShowErrorMsg(threadEx)));
                        }
                    }).Start();


                // The success message and the caller's task update run without waiting for the
                // background refresh to finish.
                BELTARIAMessageBox.ShowInfo(GeneralResources.MessageBox_AssignSuccess);
                originalTask.UpdateSAPTask(assignTask, true);
                // The caller's task is updated from the edited one and its counts refreshed before
                // the dialog returns true.
                originalTask.RefreshCounts();


                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                App.ShowErrorMsg(ex);
            }
        }

        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
