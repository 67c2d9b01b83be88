/*
 * Generic step detail dialog that edits a StepEntity through StepDetailFormBaseViewModel. It opens
 * the ratings and parameters dialogs on the same entity instance, so their changes go straight
 * onto it. OK closes the dialog with success only when the view model's ControlToEntity returns
 * true, and Cancel closes it with false.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.Dialog.Ratings;
using BELTARIA.Studio.WPF.ViewModel.Steps;
using JalteVel;
using System.Collections.Generic;
using System.Windows;

namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    /// <summary>
    /// StepDetailFormBase.xaml 的交互逻辑
    /// </summary>
    public partial class StepDetailFormBase : FixedWindow
    {
        StepDetailFormBaseViewModel viewModel;
        protected StepEntity stepEntity;

        public StepDetailFormBase(StepEntity stepEntity, List<StepEntity> stepList)
        {
            InitializeComponent();
            this.stepEntity = stepEntity;
            viewModel = new StepDetailFormBaseViewModel(stepEntity, stepList);
            this.DataContext = viewModel;
        }

        private void btnRatings_Click(object sender, RoutedEventArgs e)
        {
            StepRatingsForm stepRatingForm = new StepRatingsForm(this.stepEntity);
            stepRatingForm.Owner = this;
            stepRatingForm.ShowDialog();
        }

        private void btnParameters_Click(object sender, RoutedEventArgs e)
        {
            StepParametersForm stepParametersForm = new StepParametersForm(this.stepEntity);
            stepParametersForm.Owner = this;
            stepParametersForm.ShowDialog();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // On false DialogResult is not set, so the window stays open for correction.
            if (viewModel.ControlToEntity())
            {
                this.DialogResult = true;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
