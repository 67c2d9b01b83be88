/*
 * Backs the email channel wizard step. The setter binds an EmailChannelViewModel as DataContext
 * and subscribes to its PropertyChanged, and every property change clears isTested. When the user
 * moves next with the channel enabled, Validate checks the mandatory SMTP fields, the agent
 * address and the recipients in that order. On the first failure it warns, focuses the field where
 * there is one, and throws RSPWizardNavigateFailedException. Otherwise, unless isTested is set,
 * the view model saves its config.
 */
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GeneralResources = BELTARIA.Agent.Console.Globalization.GeneralResources;
using ValidateUtility = BELTARIA.Agent.Console.Utility.ValidateUtility;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    public partial class InitializationEmailChannelStep : RSPWizardContentBase
    {
        /// <summary>
        /// Cleared on load and on any view model property change; while set, MovingNext returns
        /// before saving.
        /// </summary>
        private bool isTested;

        private EmailChannelViewModel viewModel;

        public InitializationEmailChannelStep()
        {
            InitializeComponent();
        }

        public EmailChannelViewModel ViewModel
        {
            get => viewModel;

            // Unsubscribes the previous model first so only the current one resets isTested; a
            // null value throws at the subscription.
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
            isTested = false;
        }

        /// <summary>
        /// A disabled channel skips validation and is saved as is.
        /// </summary>
        private void MovingNext(object sender, RoutedEventArgs e)
        {
            if (viewModel.Enabled)
            {
                Validate();

                if (isTested)
                {
                    return;
                }
            }

            viewModel.SaveConfig();
        }

        private void Validate()
        {
            // Basic auth also needs a password and OAuth needs both client ID and secret; a port
            // of zero or below counts as missing.
            if (string.IsNullOrEmpty(viewModel.SmtpServer)
                || viewModel.SmtpPort <= 0
                || string.IsNullOrEmpty(viewModel.SmtpUserName)
                || (viewModel.IsSmtpBasicAuthEnabled && string.IsNullOrEmpty(viewModel.SmtpPassword))
                || (viewModel.IsSmtpOAuthEnabled && (string.IsNullOrEmpty(viewModel.ClientID) || string.IsNullOrEmpty(viewModel.ClientSecret))))
            {
                BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Error_MandatoryParam);

                throw new RSPWizardNavigateFailedException();
            }

            string agentEmail = viewModel.AgentEmail;
            if (string.IsNullOrEmpty(agentEmail))
            {
                BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Error_MandatoryParam);

                txtAgentEmail.Focus();

                throw new RSPWizardNavigateFailedException();
            }

            string recipients = viewModel.RecipientsString;
            if (string.IsNullOrEmpty(recipients))
            {
                BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Error_MandatoryParam);

                txtRecipients.Focus();

                throw new RSPWizardNavigateFailedException();
            }

            //validate the email addresses.
            if (!ValidateUtility.ValidateEmail(agentEmail))
            {
                BELTARIAMessageBox.ShowWarning(GeneralResources.Email_Error_InvalidFormat);

                txtAgentEmail.Focus();

                throw new RSPWizardNavigateFailedException();
            }

            // Both addresses are checked for emptiness before either format, so a missing
            // recipient list is reported before a malformed agent address.
            if (!ValidateUtility.ValidateEmailRecipients(recipients))
            {
                BELTARIAMessageBox.ShowWarning(GeneralResources.Email_Error_InvalidFormat);

                txtRecipients.Focus();

                throw new RSPWizardNavigateFailedException();
            }
        }

        private void RSPWizardContentBase_Loaded(object sender, RoutedEventArgs e)
        {
            isTested = false;
        }
    }
}
