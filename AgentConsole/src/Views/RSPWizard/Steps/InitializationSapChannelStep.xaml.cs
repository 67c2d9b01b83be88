/*
 * Backs the SAP channel wizard step. Each move next tests the SAP connection with certificate
 * handling. A failed test blocks navigation by throwing RSPWizardNavigateFailedException, and the
 * view model's config is saved only once the test passes. Two radio buttons choose between a
 * license file and license info, and their handlers write UseLicenseFile into the view model. A
 * UseLicenseFile change raised by the view model is mirrored back onto both buttons.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GeneralResources = BELTARIA.Agent.Console.Globalization.GeneralResources;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    public partial class InitializationSapChannelStep : RSPWizardContentBase
    {
        private SapChannelViewModel viewModel;

        public InitializationSapChannelStep()
        {
            InitializeComponent();
        }

        /// <summary>
        /// There is no tested flag here, so the connection test repeats on every attempt.
        /// </summary>
        private void MovingNext(object sender, RoutedEventArgs e)
        {
            ConnectionResult connectionResult = TestConnectionUtility.TestSAPChannelCertificate(viewModel.SUser, viewModel.Password, viewModel.SAPBackendAuthType, viewModel.B1Config, viewModel.GeneralConfig);
            switch (connectionResult.Status)
            {
                case TestConnectionStatus.Failed:
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_ConnToSAP_F);
                    throw new RSPWizardNavigateFailedException();
                case TestConnectionStatus.Succeed:
                    break;
                // Other statuses show the certificate identified by Data; an explicit OK installs
                // it, and a plain retest then decides whether the step can be left.
                default:
                    Window window = new RSPCertificateDialog(connectionResult.Data.ToString());
                    window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    var result = window.ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        AgentConsoleController.Instance.CertificateService.InstallCertificateFromId(connectionResult.Data.ToString());
                    }

                    bool testResult = TestConnectionUtility.TestSAPChannel(viewModel.SUser, viewModel.Password, viewModel.B1Config, viewModel.GeneralConfig);

                    if (testResult == false)
                    {
                        BELTARIAMessageBox.ShowInfo(GeneralResources.Config_Error_ConnToSAP_F);
                        throw new RSPWizardNavigateFailedException();
                    }
                    break;
            }

            // Reached only after a passing test, so a failed connection leaves the config unsaved.
            viewModel.SaveConfig();
        }

        public SapChannelViewModel ViewModel
        {
            get => viewModel;
            set
            {
                // Re-assigning the same model is skipped to avoid a duplicate subscription.
                if (viewModel != value)
                {
                    if (viewModel != null)
                    {
                        viewModel.PropertyChanged -= PropertyChanged;
                    }

                    value.PropertyChanged += PropertyChanged;

                    viewModel = value;

                    DataContext = value;
                }
            }
        }

        /// <summary>
        /// Keeps the two radio buttons in step when UseLicenseFile changes, checking exactly one of
        /// them.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "UseLicenseFile")
            {
                useLicenseFile.IsChecked = viewModel.UseLicenseFile;
                useLicenseInfo.IsChecked = !viewModel.UseLicenseFile;
            }
        }

        /// <summary>
        /// An existing path is re-validated when switching back to file mode; an empty path is left
        /// for the user to browse.
        /// </summary>
        private void useLicenseFile_Checked(object sender, RoutedEventArgs e)
        {
            viewModel.UseLicenseFile = true;
            btnBrowse.IsEnabled = true;

            if (!string.IsNullOrEmpty(viewModel.LicenseFilePath))
            {
                viewModel.ValidateLicenseFile();
            }
        }

        /// <summary>
        /// Switching to license info disables Browse and clears the system and installation
        /// numbers; the license file path is not touched.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            viewModel.UseLicenseFile = false;
            btnBrowse.IsEnabled = false;
            viewModel.SystemNumber = string.Empty;
            viewModel.InstallationNumber = string.Empty;
        }
    }
}
