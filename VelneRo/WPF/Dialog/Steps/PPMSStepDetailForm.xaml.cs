/*
 * Dialog for editing a PPMS step. Besides opening the shared ratings and parameters dialogs, it
 * keeps a list of base versions, each with a six-character version, a patch level, a mode and a
 * note. Add checks the input fields held on the view model, appends a BaseVersions row and resets
 * the inputs; Remove deletes the selected grid row. The child dialogs work directly on the same
 * StepEntity instance. OK relies on ControlToEntity to write the view model back and closes only
 * when it returns true.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Dialog.Ratings;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel.Steps;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.Dialog.Steps
{
    /// <summary>
    /// PPMSStepDetailForm.xaml 的交互逻辑
    /// </summary>
    public partial class PPMSStepDetailForm : FixedWindow
    {
        PPMSStepDetailViewModel viewModel;
        /// <summary>
        /// Shared with the child ratings and parameters dialogs, so their edits go straight onto
        /// this entity.
        /// </summary>
        protected StepEntity stepEntity;

        public PPMSStepDetailForm(StepEntity stepEntity, List<StepEntity> stepList)
        {
            InitializeComponent();
            this.stepEntity = stepEntity;
            viewModel = new PPMSStepDetailViewModel(stepEntity, stepList);
            this.DataContext = viewModel;
        }

        private void btnAdvanced_Click(object sender, RoutedEventArgs e)
        {
            // Opens the pretest settings modally, owned by this window, on the view model's ppms
            // object.
            B1PretestForm b1PretestForm = new B1PretestForm(viewModel.ppms);
            b1PretestForm.Owner = this;
            b1PretestForm.ShowDialog();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(viewModel.BaseMode))
            {
                MessageHelper.ShowError(GeneralResources.Mode_Not_Empty);
                return;
            }
            // The length is checked on the untrimmed text, so "880000" passes and "88000" fails.
            if (viewModel.BaseVersion.Length != 6)
            {
                MessageHelper.ShowError(GeneralResources.Invalid_Input_Version);
                return;
            }

            // For six-digit versions string.Compare gives the same order as numbers: "900000" is
            // at or above "880000", and "870000" is below it. For B1 update tasks on a version at
            // or above 880000, the patch level must be one or two digits, such as "5" or "12".
            if (TaskHelper.Instance.Task.Category == TaskCategory.B1Update && string.Compare(viewModel.BaseVersion, "880000") >= 0)
            {
                if (!Regex.IsMatch(viewModel.PatchLevel, @"^\d{1,2}$"))
                {
                    MessageHelper.ShowError(GeneralResources.Specify_Valid_PL_Number);
                    return;
                }
            }

            string newVersion = viewModel.BaseVersion.Trim();
            string newPatchNumber = viewModel.PatchLevel.Trim();
            viewModel.BaseVersionItems.Add(new BaseVersions { Version = newVersion, PatchNumber = newPatchNumber, Mode = viewModel.BaseMode, Note = viewModel.BaseDescription });
            this.ResetInputArea();
        }

        private void ResetInputArea()
        {
            viewModel.BaseVersion = string.Empty;
            viewModel.PatchLevel = string.Empty;
            // After each add the mode goes back to PRN instead of staying blank.
            viewModel.BaseMode = UpgradeMode.PRN.ToString();
            viewModel.BaseDescription = string.Empty;
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            BaseVersions selectedStep = (BaseVersions)this.dgBaseVersion.SelectedItem;
            if (selectedStep != null && viewModel.BaseVersionItems != null)
            {
                viewModel.BaseVersionItems.Remove(selectedStep);
            }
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
            // ControlToEntity decides success. When it returns false, DialogResult stays unset and
            // the window stays open.
            if (viewModel.ControlToEntity())
            {
                this.DialogResult = true;
            }
        }
    }
}
