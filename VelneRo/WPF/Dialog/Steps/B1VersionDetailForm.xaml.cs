/*
 * Edits one step's list of base versions in a dialog whose data context is a
 * B1VersionDetailViewModel built from the step and the step list. Add and Remove change the view
 * model's BaseVersionItems directly. OK calls ControlToEntity and sets DialogResult to true only
 * when it reports success. Ratings and Parameters open owned modal dialogs on the same StepEntity
 * that was passed in.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.ViewModel.Steps;
using JalteVel;
using System.Collections.Generic;
using System.Windows;

namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    public partial class B1VersionDetailForm : FixedWindow
    {
        /// <summary>
        /// Built once in the constructor; every handler reads and changes the list and the input
        /// fields through it.
        /// </summary>
        private B1VersionDetailViewModel viewModel = null;
        /// <summary>
        /// Kept so the Ratings and Parameters dialogs open on the same step object this form
        /// received.
        /// </summary>
        protected StepEntity stepEntity = null;

        public B1VersionDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            InitializeComponent();

            this.stepEntity = stepEntity;

            // The view model gets both the step and the full step list, while this form keeps only
            // the step.
            viewModel = new B1VersionDetailViewModel(stepEntity, stepList);

            //Setting data context
            this.DataContext = viewModel;

        }

        /// <summary>
        /// Event handler method which closes the dialog without saving when the Cancel button is pressed.
        /// </summary>
        /// <param name="sender">Object trigeering this event.</param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Add a Base Version
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Both text fields must be non-empty, but whitespace-only input passes this check. No
            // duplicate check is made, so the same number and string can be added twice.
            if (!string.IsNullOrEmpty(viewModel.VersionNumber) && !string.IsNullOrEmpty(viewModel.VersionString) && viewModel.BaseVersionItems != null)
            {
                viewModel.BaseVersionItems.Add(new B1Versions { VersionNumber = viewModel.VersionNumber, VersionString = viewModel.VersionString });
            }
            // Runs whether or not an item was added, so incomplete input is cleared too. For
            // example, a number entered with an empty string is discarded.
            ResetInputArea();
        }

        private void ResetInputArea()
        {
            viewModel.VersionNumber = string.Empty;
            viewModel.VersionString = string.Empty;
        }

        /// <summary>
        /// Removes a Base Version
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected this gives null, and the removal below is skipped.
            B1Versions b = (B1Versions)dgBaseVersion.SelectedItem;
            if (b != null && viewModel.BaseVersionItems != null)
            {
                viewModel.BaseVersionItems.Remove(b);
            }

        }

        private void btnRatings_Click(object sender, RoutedEventArgs e)
        {
            // Shown modally and owned by this form, so this form waits until the ratings dialog
            // closes.
            Window window = new Studio.WPF.Dialog.Ratings.StepRatingsForm(stepEntity);
            window.Owner = this;
            window.ShowDialog();
        }

        private void btnParameter_Click(object sender, RoutedEventArgs e)
        {
            Window window = new Studio.WPF.Dialog.Ratings.StepParametersForm(stepEntity);
            window.Owner = this;
            window.ShowDialog();
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // When ControlToEntity returns false, DialogResult stays unset and the dialog remains
            // open.
            bool isSuccess = viewModel.ControlToEntity();
            if (isSuccess)
            {
                DialogResult = true;
            }
        }
    }
}
