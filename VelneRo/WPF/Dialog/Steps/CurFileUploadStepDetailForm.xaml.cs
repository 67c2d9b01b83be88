/*
 * Edits a step's list of file extensions in a dialog bound to CurFileUploadStepDetailViewModel,
 * which the constructor builds from the step and the step list. Add appends the typed extension to
 * FileExtensions when it is not already present, clears the input and calls ControlToEntity; a
 * repeated extension shows a warning instead. Remove deletes the selected value and also calls
 * ControlToEntity. OK runs ControlToEntity again and sets DialogResult to true only on success.
 * Ratings and Parameters open modal dialogs on the stored step.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.ViewModel.Steps;
using JalteVel;
using System.Collections.Generic;
using System.Windows;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Agent.Console.Globalization;
using System.Windows.Controls;
using BELTARIA.Studio.WPF.Dialog.Ratings;

namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    public partial class CurFileUploadStepDetailForm : FixedWindow
    {
        private CurFileUploadStepDetailViewModel fileUploadViewModel;
        protected StepEntity stepEntity = null;

        public CurFileUploadStepDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            this.stepEntity = stepEntity;
            InitializeComponent();
            fileUploadViewModel = new CurFileUploadStepDetailViewModel(stepEntity, stepList);
            this.DataContext = fileUploadViewModel;
        }

        #region Event Handling methods

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            string fileExtension = fileUploadViewModel.InputFileExtension;

            // Only empty input is skipped. The extension is stored as typed, so ".log" and "log"
            // become two separate entries.
            if (!string.IsNullOrEmpty(fileExtension))
            {
                if (fileUploadViewModel.FileExtensions.Contains(fileExtension) == false)
                {
                    fileUploadViewModel.FileExtensions.Add(fileExtension);
                    fileUploadViewModel.InputFileExtension = string.Empty;
                    fileUploadViewModel.ControlToEntity();
                }
                else
                {
                    // The duplicate is reported through the database-name message resource,
                    // formatted with the extension.
                    MessageHelper.ShowWarning(string.Format(GeneralResources.MESSAGE_DBNAMEEXIST, fileExtension));
                }

            }

        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (this.lbAddedFileExtension.SelectedItem != null)
            {
                // Removal goes by value, so Remove takes out the first matching entry in
                // FileExtensions, whichever row was picked.
                string inputValue = this.lbAddedFileExtension.SelectedItem as string;
                fileUploadViewModel.FileExtensions.Remove(inputValue);
                // Runs even when the selected item was not a string and nothing was removed.
                fileUploadViewModel.ControlToEntity();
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
            // When ControlToEntity returns false, DialogResult stays unset and the dialog stays
            // open.
            bool isSuccess = fileUploadViewModel.ControlToEntity();
            if (isSuccess == true)
            {
                DialogResult = true;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog returns false; changes already
            // passed on by ControlToEntity during Add or Remove stay as they are.
            Close();
        }

        #endregion

    }
}
