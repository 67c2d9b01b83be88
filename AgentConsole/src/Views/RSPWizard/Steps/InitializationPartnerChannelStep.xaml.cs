/*
 * Backs the partner channel wizard step. The setter binds a PartnerChannelViewModel and clears
 * isTested on any of its property changes. On moving next with the channel enabled and untested, a
 * certificate-aware connection test runs. Failure or a certificate error shows an error and throws
 * RSPWizardNavigateFailedException, and success continues. Any other status offers a certificate
 * dialog, installs the certificate if accepted, and retries with a plain channel test.
 * ListAllCertificates lets the user pick a certificate into the view model.
 */
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;
using System;
using System.Windows;
using System.Windows.Controls;
using GeneralResources = BELTARIA.Agent.Console.Globalization.GeneralResources;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    public partial class InitializationPartnerChannelStep : RSPWizardContentBase
    {
        /// <summary>
        /// Set after a failed test, so the next Next press returns without testing again; any view
        /// model property change clears it.
        /// </summary>
        private bool isTested;

        private PartnerChannelViewModel viewModel;

        public InitializationPartnerChannelStep()
        {
            InitializeComponent();
        }

        private void MovingNext(object sender, RoutedEventArgs e)
        {
            if (viewModel.Enabled)
            {
                if (isTested)
                {
                    return;
                }

                // The auth type goes only to this first test; the retest below omits it.
                ConnectionResult connectionResult = TestConnectionUtility.TestPartnerChannelCertificate(viewModel.WebDavUrl, viewModel.UserName, viewModel.Password, viewModel.CertificateSerialNumber, viewModel.PartnerAuthType, viewModel.GeneralConfig);
                switch (connectionResult.Status)
                {
                    case TestConnectionStatus.Failed:
                        BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_ConnToPartner_F);

                        isTested = true;
                        throw new RSPWizardNavigateFailedException();
                    // Unlike Failed, a certificate error leaves isTested clear, so the next
                    // attempt tests again.
                    case TestConnectionStatus.CertificateErrored:
                        BELTARIAMessageBox.ShowError(GeneralResources.Certificate_Validation_Error);
                        throw new RSPWizardNavigateFailedException();
                    case TestConnectionStatus.Succeed:
                        break;
                    default:
                        // Data holds the certificate identifier that is both shown in the dialog
                        // and used for installation.
                        Window window = new RSPCertificateDialog(connectionResult.Data.ToString());
                        window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        var result = window.ShowDialog();
                        // ShowDialog returns a nullable bool and only an explicit true installs;
                        // the retest runs either way.
                        if (result.HasValue && result.Value)
                        {
                            AgentConsoleController.Instance.CertificateService.InstallCertificateFromId(connectionResult.Data.ToString());
                        }

                        bool testResult = TestConnectionUtility.TestPartnerChannel(viewModel.WebDavUrl, viewModel.UserName, viewModel.Password, viewModel.CertificateSerialNumber, viewModel.GeneralConfig);

                        if (testResult == false)
                        {
                            BELTARIAMessageBox.ShowInfo(GeneralResources.Config_Error_ConnToPartner_F);

                            isTested = true;
                            throw new RSPWizardNavigateFailedException();
                        }
                        break;
                }
            }
        }

        private void IsTestedChanged(object sender, EventArgs e)
        {
            isTested = false;
        }

        public PartnerChannelViewModel ViewModel
        {
            get => viewModel;

            set
            {
                // Re-assigning the same model does nothing, so no second subscription is added.
                if (viewModel != value)
                {
                    if (viewModel != null)
                    {
                        viewModel.PropertyChanged -= IsTestedChanged;
                    }

                    value.PropertyChanged += IsTestedChanged;

                    viewModel = value;

                    DataContext = value;
                }
            }
        }

        private void ListAllCertificates(object sender, RoutedEventArgs e)
        {
            var form = new CertificatesForm(ViewModel.CertificateSerialNumber);
            var result = form.ShowDialog();
            // Only an OK result copies the selected certificate; cancelling keeps the current one.
            if (result == true)
            {
                ViewModel.UICertificate = form.ViewModel.SelectedCertificate;
            }
        }
    }
}
