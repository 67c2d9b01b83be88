/*
 * Edits the email channel settings in place. Each property reads and writes a field of the
 * EmailChannelConfig given to the constructor; when that config is null, getters return defaults
 * and setters do nothing. Setters act only on a real change and also raise CanMoveNext, so the
 * mandatory-field check is refreshed after each edit. Changing Enabled or the authentication type
 * also refreshes the visibility and auth flags that depend on them. TestConnection sends a test
 * email with the current values once CanMoveNext holds. DataReload re-raises every property after
 * the config was changed elsewhere, and SaveConfig hands the model's channel configuration to the
 * configuration service.
 */
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands;
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Text;
using System.Windows;

using EmailChannelConfig = BELTARIA.Agent.Console.RSPAgentServiceClient.EmailChannelConfig;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class EmailChannelViewModel : RSPData
    {
        private InitializationWizardModel model;

        private EmailChannelConfig emailConfig;

        private GeneralConfig generalConfig;

        private IMessageService messageService;

        /// <summary>
        /// Cached recipients text; null means it is rebuilt from the config's list on the next
        /// read.
        /// </summary>
        private string recipients;

        public EmailChannelViewModel(InitializationWizardModel model, EmailChannelConfig emailConfig, GeneralConfig generalConfig, IMessageService messageService)
        {
            this.model = model;
            this.emailConfig = emailConfig;
            this.generalConfig = generalConfig;
            this.messageService = messageService;
            // The test-email command runs TestConnection with whatever values are currently
            // entered.
            TestConnectionCommand = new RelayCommand(new Action<object>(TestConnection), null);
        }

        /// <summary>
        /// False whenever the channel is disabled, whatever auth type is stored; raised again by
        /// the Enabled and SmtpAuthentication setters.
        /// </summary>
        public bool IsSmtpBasicAuthEnabled
        {
            get
            {
                if (Enabled)
                {
                    return emailConfig.smtpAuthType == SmtpAuthenticationType.Basic;
                }

                return false;
            }
        }

        public bool IsSmtpOAuthEnabled
        {
            get
            {
                if (Enabled)
                {
                    return emailConfig.smtpAuthType == SmtpAuthenticationType.OAuth2;
                }

                return false;
            }
        }

        /// <summary>
        /// A null config reads as disabled. The setter also raises everything that depends on this
        /// flag: CanMoveNext, MandatoryVisibility and both auth flags.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (emailConfig == null)
                {
                    return false;
                }

                return emailConfig.enabled;
            }

            set
            {
                if (emailConfig != null && emailConfig.enabled != value)
                {
                    emailConfig.enabled = value;
                    OnPropertyChanged("Enabled");
                    OnPropertyChanged("CanMoveNext");
                    OnPropertyChanged("MandatoryVisibility");
                    OnPropertyChanged("IsSmtpBasicAuthEnabled");
                    OnPropertyChanged("IsSmtpOAuthEnabled");
                }
            }
        }

        public string SmtpServer
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.smtpServer;
                }

                return null;
            }

            set
            {
                if (emailConfig != null && emailConfig.smtpServer != value)
                {
                    emailConfig.smtpServer = value;
                    OnPropertyChanged("SmtpServer");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public int SmtpPort
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.smtpPort;
                }

                // With no config the port reads as 0, which CanMoveNext treats as missing because
                // it requires a port above 0.
                return 0;
            }

            set
            {
                if (emailConfig != null && emailConfig.smtpPort != value)
                {
                    emailConfig.smtpPort = value;
                    OnPropertyChanged("SmtpPort");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public SmtpSecurityLevel SecurityLevel
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.securityLevel;
                }

                return SmtpSecurityLevel.None;
            }

            set
            {
                if (emailConfig != null && emailConfig.securityLevel != value)
                {
                    emailConfig.securityLevel = value;
                    OnPropertyChanged("SecurityLevel");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public SmtpAuthenticationType SmtpAuthentication
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.smtpAuthType;
                }

                // With no config the authentication type reads as Basic.
                return SmtpAuthenticationType.Basic;
            }

            set
            {
                if (emailConfig != null && emailConfig.smtpAuthType != value)
                {
                    emailConfig.smtpAuthType = value;
                    OnPropertyChanged("SmtpAuthentication");
                    OnPropertyChanged("IsSmtpBasicAuthEnabled");
                    OnPropertyChanged("IsSmtpOAuthEnabled");

                    // Choosing OAuth2 forces TLS, and SecurityLevel is raised in every case so the
                    // view shows the forced value. Switching back to Basic keeps whatever level is
                    // set.
                    if (SmtpAuthentication == SmtpAuthenticationType.OAuth2)
                    {
                        emailConfig.securityLevel = SmtpSecurityLevel.TLS;
                    }

                    OnPropertyChanged("SecurityLevel");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public string SmtpUserName
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.smtpUserName;
                }

                return null;
            }

            set
            {
                if (emailConfig != null && emailConfig.smtpUserName != value)
                {
                    emailConfig.smtpUserName = value;
                    OnPropertyChanged("SmtpUserName");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public string SmtpPassword
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.smtpPassword;
                }

                return null;
            }

            set
            {
                if (emailConfig != null && emailConfig.smtpPassword != value)
                {
                    emailConfig.smtpPassword = value;
                    OnPropertyChanged("SmtpPassword");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public string ClientID
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.clientID;
                }

                return null;
            }

            set
            {
                if (emailConfig != null && emailConfig.clientID != value)
                {
                    emailConfig.clientID = value;
                    OnPropertyChanged("ClientID");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public string ClientSecret
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.clientSecret;
                }

                return null;
            }

            set
            {
                if (emailConfig != null && emailConfig.clientSecret != value)
                {
                    emailConfig.clientSecret = value;
                    OnPropertyChanged("ClientSecret");
                    OnPropertyChanged("CanMoveNext");
                }
            }
        }

        public string AgentEmail
        {
            get
            {
                if (emailConfig != null)
                {
                    return emailConfig.agentEmail;
                }

                return null;
            }

            set
            {
                if (emailConfig != null)
                {
                    if (emailConfig.agentEmail != value)
                    {
                        emailConfig.agentEmail = value;
                        OnPropertyChanged("AgentEmail");
                        OnPropertyChanged("CanMoveNext");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the recipients string.
        /// </summary>
        public string RecipientsString
        {
            get
            {
                // The stored list is joined with a ';' after each entry, so ["a@x", "b@y"] reads
                // as "a@x;b@y;". The result is kept until DataReload clears it or the setter
                // replaces it.
                if (recipients != null)
                {
                    return recipients;
                }
                else
                {
                    if (emailConfig == null || emailConfig.recipients == null)
                    {
                        return null;
                    }

                    StringBuilder recipientsBuilder = new StringBuilder();
                    foreach (string recipient in emailConfig.recipients)
                    {
                        recipientsBuilder.Append(recipient).Append(';');
                    }

                    recipients = recipientsBuilder.ToString();
                }

                return recipients;
            }

            set
            {
                if (emailConfig != null)
                {
                    // The cache keeps the exact text entered, while the config receives a new list
                    // of the split entries; a null or empty value leaves that list empty.
                    recipients = value;
                    emailConfig.recipients = new ObservableCollection<string>();
                    if (string.IsNullOrEmpty(value))
                    {
                        emailConfig.recipients.Clear();
                    }
                    else
                    {
                        // Empty pieces are dropped, so "a@x;b@y;" stores two entries.
                        foreach (string recipient in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            emailConfig.recipients.Add(recipient);
                        }
                    }

                    OnPropertyChanged("RecipientsString");
                    OnPropertyChanged("CanMoveNext");
                }

            }
        }

        /// <summary>
        /// Gets a value indicating whether can move next.
        /// </summary>
        public bool CanMoveNext
        {
            get
            {
                // A disabled channel needs no settings, so the wizard may move on.
                if (Enabled)
                {
                    // Server, a port above 0, user name, sender address and recipients text are
                    // required for both auth types, so the user name is needed even with OAuth2.
                    if (!string.IsNullOrEmpty(SmtpServer) && SmtpPort > 0 && !string.IsNullOrEmpty(SmtpUserName)
                        && !string.IsNullOrEmpty(AgentEmail) && !string.IsNullOrEmpty(RecipientsString) 
                        )
                    {
                        // On top of that, Basic needs a password and OAuth2 needs both client ID
                        // and client secret. For example, OAuth2 with a client ID but an empty
                        // secret returns false.
                        if (IsSmtpBasicAuthEnabled && string.IsNullOrEmpty(SmtpPassword))
                        {
                            return false;
                        }
                        else if (IsSmtpOAuthEnabled && (string.IsNullOrEmpty(ClientID) || string.IsNullOrEmpty(ClientSecret)))
                        {
                            return false;
                        }

                        return true;
                    }

                    return false;
                }

                return true;
            }
        }


        public GeneralConfig GeneralConfig
        {
            get { return generalConfig; }
        }

        public Visibility MandatoryVisibility
        {
            get
            {
                // Mandatory-field markers are hidden while the channel is disabled.
                if (!Enabled)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public RelayCommand TestConnectionCommand { get; private set; }

        private void TestConnection(object parameter)
        {
            // The rule that gates moving on also gates the test, so an incomplete form shows the
            // mandatory-parameter error and sends nothing.
            if (!CanMoveNext)
            {
                messageService.ShowError(GeneralResources.Config_Error_MandatoryParam);
                return;
            }

            // Recipients and sender are taken from the config, the other values through the
            // properties. A true result from SendTestEmail shows the success message; any other
            // outcome shows the failure warning.
            if (messageService != null && TestConnectionUtility.SendTestEmail(emailConfig.recipients, emailConfig.agentEmail, SmtpServer, SmtpPort, SmtpUserName, SmtpPassword, SecurityLevel, generalConfig, ClientID, ClientSecret, SmtpAuthentication))
            {
                messageService.ShowInfo(GeneralResources.TestEmail_Message);
            }
            else
            {
                messageService.ShowWarning(GeneralResources.TestEmail_Message_F);
            }
        }

        /// <summary>
        /// Data reload.
        /// </summary>
        public void DataReload()
        {
            OnPropertyChanged("Enabled");
            OnPropertyChanged("MandatoryVisibility");
            OnPropertyChanged("SmtpServer");
            OnPropertyChanged("SmtpPort");
            OnPropertyChanged("SecurityLevel");
            OnPropertyChanged("SmtpAuthentication");
            OnPropertyChanged("SmtpUserName");
            OnPropertyChanged("SmtpPassword");
            OnPropertyChanged("ClientID");
            OnPropertyChanged("ClientSecret");
            OnPropertyChanged("AgentEmail");
            // Clearing the cache before raising RecipientsString makes the getter rebuild the text
            // from the reloaded list.
            recipients = null;
            OnPropertyChanged("RecipientsString");
            OnPropertyChanged("CanMoveNext");
        }

        public void SaveConfig()
        {
            // A service channel is taken from the controller for this one call and disposed
            // afterwards.
            IConfigurationServiceChannel channel = AgentConsoleController.Instance.ConfigurationService;

            try
            {
                // Sends model.ChannelConfig rather than the emailConfig field. Service faults and
                // other exceptions go to UIExceptionHandler instead of reaching the caller.
                channel.SetChannelConfig(model.ChannelConfig);
            }
            catch (FaultException<RSPFault> e)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(e);
            }
            catch (Exception e)
            {
                UIExceptionHandler.HandleUIException(e);
            }
            finally
            {
                // Any error while disposing is swallowed, so SaveConfig does not throw from the
                // cleanup.
                try
                {
                    if (channel != null)
                    {
                        channel.Dispose();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
