/*
 * Lets the user edit one script step through a ScriptDetailViewModel bound as the DataContext. OK
 * saves only when the view model accepts the input, and Cancel reports false. The ratings and
 * parameters buttons open modal dialogs on the same step.
 */
namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    using JalteVel;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using Studio.WPF.ViewModel.Steps;
    using Agent.Common.Entities;

    public partial class ScriptDetailForm : FixedWindow
    {
        private ScriptDetailViewModel viewModel;
        protected StepEntity stepEntity;


        /// <summary>
        /// Constructor
        /// </summary>
        public ScriptDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            InitializeComponent();
            this.stepEntity = stepEntity;
            // The view model receives the sibling steps together with the step.
            this.viewModel = new ScriptDetailViewModel(stepEntity, stepList);
            this.DataContext = this.viewModel;
        }

        private void btnRatings_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other step dialogs, this one has no null check on stepEntity before
            // building the ratings dialog.
            Window ratingsForm = new BELTARIA.Studio.WPF.Dialog.Ratings.StepRatingsForm(this.stepEntity);
            ratingsForm.Owner = this;
            ratingsForm.ShowDialog();
        }

        private void btnParameters_Click(object sender, RoutedEventArgs e)
        {
            Window parametersForm = new BELTARIA.Studio.WPF.Dialog.Ratings.StepParametersForm(this.stepEntity);
            parametersForm.Owner = this;
            parametersForm.ShowDialog();
        }

        /// <summary>
        /// Handle the click event of the ok button.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // If ControlToEntity returns false the window stays open; otherwise DialogResult true
            // closes it.
            if (this.viewModel.ControlToEntity())
            {
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Handle the cancel button's click event.
        /// </summary>
        /// <param name="sender">object which triggered this event.</param> 
        /// <param name="e">event arguments.</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false closes a modal window and makes ShowDialog return
            // false.
            this.DialogResult = false;
            this.Close();
        }
    }
}
