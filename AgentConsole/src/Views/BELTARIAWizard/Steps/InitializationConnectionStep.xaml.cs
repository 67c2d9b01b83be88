/*
 * Wizard step for internet connection settings that tests connectivity before the user can move
 * on. A failed test shows a warning, blocks Next and sets isTest. A second Next with unchanged
 * settings then passes without another test. Any property change on the view model clears isTest,
 * so edited settings are tested again.
 */
namespace BELTARIA.Agent.Console.Views.BELTARIAWizard.Steps
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using BELTARIA.Agent.Console.Globalization;

    using BELTARIA.Agent.Console.RSPAgentServiceClient;

    using BELTARIA.Agent.Console.Utility;
    using System.ComponentModel;
    using BELTARIA.Agent.Console.ViewModels;

    public partial class InitializationConnectionStep : JalteVel.RSPWizardContentBase
    {
     

        /// <summary>
        /// True only right after a failed test; while set, MovingNext lets navigation through
        /// without testing.
        /// </summary>
        bool isTest;

        private ProxyConfigViewModel viewModel;

        public ProxyConfigViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
            set
            {
                // Unhooks the previous model so its property changes no longer clear isTest.
                if (viewModel != null)
                {
                    viewModel.PropertyChanged -= new PropertyChangedEventHandler(IsTestedChanged);
                }

                viewModel = value;
                viewModel.PropertyChanged += new PropertyChangedEventHandler(IsTestedChanged);
                this.DataContext = value;
            }
        }


        /// <summary>
        /// Raised for any property of the model, not just one, so any edit forces a new test.
        /// </summary>
        private void IsTestedChanged(object sender, EventArgs e)
        {
            isTest = false;
        }

        public InitializationConnectionStep()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Trace: the first Next fails the test, shows the warning, sets isTest and throws, so the
        /// step stays. A second Next with no edits returns early and navigation proceeds. An edit
        /// in between clears isTest, so the test runs again.
        /// </summary>
        private void MovingNext(object sender, RoutedEventArgs e)
        {
            if (isTest)
            {
                return;
            }

            if (!TestConnectionUtility.TestInternet(viewModel.Enabled, viewModel.UseDefault, viewModel.ServerAddress, viewModel.ServerPort, viewModel.UserName, viewModel.Password))
            {
                JalteVel.BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Error_ConnToInternet_F);
                isTest = true;
                throw new JalteVel.BELTARIAWizardNavigateFailedException();
            }        
        }
    }
}
