/*
 * Backs the software update step. Changes to SUser and Password on the bound
 * SoftwareUpdateViewModel clear isTested. Moving next with downloads enabled runs the view model's
 * connection test once until those credentials change.
 */
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GeneralResources = BELTARIA.Agent.Console.Globalization.GeneralResources;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    public partial class InitializationUpdateStep : RSPWizardContentBase
    {
        private SoftwareUpdateViewModel viewModel;
        /// <summary>
        /// Set after any test, pass or fail, so a failed test warns once and the next Next press
        /// proceeds without retesting unless SUser or Password changes.
        /// </summary>
        private bool isTested;

        public InitializationUpdateStep()
        {
            InitializeComponent();
        }

        public SoftwareUpdateViewModel ViewModel
        {
            get => viewModel;

            set
            {
                if (viewModel != null)
                {
                    viewModel.PropertyChanged -= viewModel_PropertyChanged;
                }

                value.PropertyChanged += viewModel_PropertyChanged;

                viewModel = value;

                DataContext = value;
            }
        }

        private void viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes keep the previous test result.
            if (e.PropertyName == "SUser" || e.PropertyName == "Password")
            {
                isTested = false;
            }
        }

        private void MovingNext(object sender, RoutedEventArgs e)
        {
            if (viewModel.DownloadEnabled && !isTested)
            {
                bool result = viewModel.TestConnection();
                isTested = true;
                if (!result)
                {
                    BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Error_ConnToDownload_F);
                    throw new RSPWizardNavigateFailedException();
                }
            }
        }
    }
}
