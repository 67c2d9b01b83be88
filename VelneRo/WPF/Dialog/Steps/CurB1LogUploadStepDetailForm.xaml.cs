/*
 * Edits a step's list of machine log entries in a dialog bound to
 * CurB1LogUploadStepDetailViewModel. Each entry holds a machine name with a from date and a to
 * date. The constructor stores the step, builds the view model, sets it as data context and then
 * calls BindPCNames. Add either appends a new entry or, after a Yes answer, replaces the entry
 * with the same machine name in place. Add and Remove both call ControlToEntity right after
 * changing the list, and OK calls it again, setting the dialog result only on success.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.Dialog.Ratings;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.Steps;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;
using System.Windows.Controls;
using System.Linq;
using System.Collections.ObjectModel;

namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    public partial class CurB1LogUploadStepDetailForm : FixedWindow
    {
        private CurB1LogUploadStepDetailViewModel logUploadViewModel;
        protected StepEntity stepEntity = null;

        public CurB1LogUploadStepDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            // Stored before InitializeComponent; the Ratings and Parameters handlers check it for
            // null before opening their dialogs.
            this.stepEntity = stepEntity;
            InitializeComponent();
            logUploadViewModel = new CurB1LogUploadStepDetailViewModel(stepEntity, stepList);
            this.DataContext = logUploadViewModel;
            // Called once, after the view model has become the data context.
            logUploadViewModel.BindPCNames();
        }

        #region Event Handling methods

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            String pcName = logUploadViewModel.PCName;

            // An empty name does nothing and shows no message. A whitespace-only name passes here
            // but is not added in the new-entry path below.
            if (!string.IsNullOrEmpty(pcName))
            {

                // The order check applies only when both dates are set. For example, a From of 10
                // March and a To of 5 March shows the date error and returns before any change.
                if (logUploadViewModel.FromDate != null && logUploadViewModel.ToDate != null)
                {
                    if (logUploadViewModel.ToDate.Value < logUploadViewModel.FromDate.Value)
                    {
                        BELTARIAMessageBox.ShowError(GeneralResources.Studio_Steps_Log_Date_Err);
                        return;
                    }
                }

                int count = logUploadViewModel.Logs.Count;
                bool hasExisted = false;
                int index = -1;
                // The loop does not break, so if several entries share the name, index ends on the
                // last one. The match is exact against the untrimmed input, so "PC1 " does not
                // match a stored "PC1".
                for (int i = 0; i < count; i++)
                {
                    if (logUploadViewModel.Logs[i].MachineName == pcName)
                    {
                        hasExisted = true;
                        index = i;
                    }
                }
                if (hasExisted)
                {
                    // Answering No falls through to the end of the method with no change and no
                    // ControlToEntity call.
                    if (MessageBox.Show(string.Format(GeneralResources.MESSAGE_UPDATEPCNAME, pcName), "Question", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // Removing and then inserting at the same index keeps the row's position
                        // in the grid. A missing date is stored as DateTime.MinValue here, while
                        // the new-entry path adds nothing unless both dates are set.
                        if (index >= 0 && index < logUploadViewModel.Logs.Count)
                        {
                            //remove index at grid
                            logUploadViewModel.Logs.RemoveAt(index);
                            //add a new one
                            logUploadViewModel.Logs.Insert(index, new MachineLogEntry { MachineName = pcName?.Trim(), DateFrom = logUploadViewModel.FromDate.HasValue ? logUploadViewModel.FromDate.Value : DateTime.MinValue, DateTo = logUploadViewModel.ToDate.HasValue ? logUploadViewModel.ToDate.Value : DateTime.MinValue });
                        }
                        logUploadViewModel.ControlToEntity();
                        return;
                    }
                }
                else
                {
                    // A new entry needs a non-blank name and both dates. Otherwise nothing is
                    // added, but ControlToEntity still runs.
                    if (!string.IsNullOrWhiteSpace(pcName))
                    {
                        if (logUploadViewModel.FromDate != null && logUploadViewModel.ToDate != null)
                        {
                            logUploadViewModel.Logs.Add(new MachineLogEntry { MachineName = pcName.Trim(), DateFrom = logUploadViewModel.FromDate.Value, DateTo = logUploadViewModel.ToDate.Value });
                        }
                    }
                    logUploadViewModel.ControlToEntity();
                }
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgSelectedLog.SelectedItem != null)
            {
                // The as-cast gives null for any row that is not a MachineLogEntry, and that
                // selection is ignored.
                var selectedItem = this.dgSelectedLog.SelectedItem as MachineLogEntry;

                if (selectedItem != null)
                {
                    // Removes from the grid's bound collection only when ItemsSource is an
                    // ObservableCollection<MachineLogEntry>. Otherwise the removal is skipped, but
                    // ControlToEntity still runs.
                    var logEntries = this.dgSelectedLog.ItemsSource as ObservableCollection<MachineLogEntry>;

                    logEntries?.Remove(selectedItem);

                    logUploadViewModel.ControlToEntity();
                }
            }
        }

        private void btnRatings_Click(object sender, RoutedEventArgs e)
        {
            if (stepEntity != null)
            {
                Window window = new StepRatingsForm(stepEntity);
                window.Owner = this;
                window.ShowDialog();
            }
        }

        private void btnParameters_Click(object sender, RoutedEventArgs e)
        {
            if (stepEntity != null)
            {
                Window window = new StepParametersForm(stepEntity);
                window.Owner = this;
                window.ShowDialog();
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // ControlToEntity also runs after each Add and Remove; here its result decides whether
            // DialogResult becomes true and the dialog closes.
            bool isSuccess = logUploadViewModel.ControlToEntity();
            if (isSuccess)
            {
                DialogResult = true;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog returns false. Changes already
            // passed on by ControlToEntity during Add or Remove are not undone here.
            Close();
        }
        #endregion



    }
}
