/*
 * Edits the list of database names for one step in a dialog bound to
 * CurDbUploadStepDetailViewModel. BindDbNames is called once, after the data context is set. Add
 * appends the typed name to SelectedDatabases unless it is already there, clears the input and
 * calls ControlToEntity. Remove deletes the selected list-box row and also calls ControlToEntity.
 * OK calls it once more and sets DialogResult to true only on success, while Ratings and
 * Parameters open modal dialogs on the stored step.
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

namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    public partial class CurDbUploadStepDetailForm : FixedWindow
    {
        private CurDbUploadStepDetailViewModel dBUploadViewModel;
        protected StepEntity stepEntity = null;

        public CurDbUploadStepDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            this.stepEntity = stepEntity;
            InitializeComponent();
            dBUploadViewModel = new CurDbUploadStepDetailViewModel(stepEntity, stepList);
            this.DataContext = dBUploadViewModel;
            dBUploadViewModel.BindDbNames();

        }

        #region Event Handling methods

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            String dbName = dBUploadViewModel.DatabaseName;

            // Empty names are ignored with no message, but whitespace-only names are accepted.
            if (!string.IsNullOrEmpty(dbName))
            {
                // Contains compares the exact string, so "Sales" and "sales" count as two
                // different names.
                if (dBUploadViewModel.SelectedDatabases.Contains(dbName) == false)
                {
                    dBUploadViewModel.SelectedDatabases.Add(dbName);
                    // The input is cleared only on a successful add, so a duplicate keeps its text
                    // in the box while the warning is shown.
                    dBUploadViewModel.DatabaseName = string.Empty;
                    dBUploadViewModel.ControlToEntity();
                }
                else
                {

                    MessageHelper.ShowWarning(string.Format(GeneralResources.MESSAGE_DBNAMEEXIST, dbName));
                }

            }

        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (this.lbSelectedDatabase.SelectedItem != null)
            {
                // Removal goes by SelectedIndex, which relies on the list-box rows matching
                // SelectedDatabases position for position.
                dBUploadViewModel.SelectedDatabases.RemoveAt(this.lbSelectedDatabase.SelectedIndex);
                dBUploadViewModel.ControlToEntity();
            }
        }

        private void btnRatings_Click(object sender, RoutedEventArgs e)
        {
            if (stepEntity != null)
            {
                Window window = new StepRatingsForm(this.stepEntity);
                window.Owner = this;
                window.ShowDialog();
            }
        }

        private void btnParameters_Click(object sender, RoutedEventArgs e)
        {
            if (stepEntity != null)
            {
                Window window = new StepParametersForm(this.stepEntity);
                window.Owner = this;
                window.ShowDialog();
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool isSuccess = dBUploadViewModel.ControlToEntity();
            if (isSuccess == true)
            {
                DialogResult = true;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog returns false; earlier Add and
            // Remove clicks have already run ControlToEntity.
            Close();
        }

        #endregion



    }
}
