/*
 * Three initialization-wizard view models that edit configuration objects passed in by their
 * caller. Each setter writes into the field of the given SAPChannelConfig, B1ServerConfig,
 * PartnerChannelConfig or DbConnectionConfig object and raises the change notification for its own
 * property. Each DataReload re-raises notifications for the page's bound properties, so bindings
 * pick up changes made to those objects from outside the view model. Only SapChannelViewModel
 * calls the agent in this file: ValidateLicenseFile checks the license path through the file
 * service, and SaveConfig sends the B1 server configuration through the configuration service.
 */
using System;
using System.ServiceModel;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using PartnerChannelConfig = BELTARIA.Agent.Console.RSPAgentServiceClient.PartnerChannelConfig;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Initialization wizard page of the vendor backend channel: the S-user, its password and
    /// authentication type, and the system identity (from a license file on the service or typed in).
    /// Every property writes straight through to the wizard model's configuration objects.
    /// </summary>
    public class SapChannelViewModel : RSPData
    {
        private readonly SAPChannelConfig sapConfig;
        private readonly B1ServerConfig b1Config;
        private readonly GeneralConfig generalConfig;
        private readonly IMessageService messageService;

        /// <summary>
        /// The view model keeps references to the objects it is given, so the caller holding the
        /// same objects sees every edit made through these properties.
        /// </summary>
        public SapChannelViewModel(SAPChannelConfig sapConfig, B1ServerConfig b1Config, GeneralConfig generalConfig, IMessageService messageService)
        {
            this.sapConfig = sapConfig;
            this.b1Config = b1Config;
            this.generalConfig = generalConfig;
            this.messageService = messageService;
        }

        /// <summary>
        /// Edits made directly on the returned objects raise no notification from this view model;
        /// DataReload does not cover these two properties either.
        /// </summary>
        public B1ServerConfig B1Config
        {
            get { return b1Config; }
        }

        public GeneralConfig GeneralConfig
        {
            get { return generalConfig; }
        }

        public string SUser
        {
            get { return sapConfig.s_Number; }
            set
            {
                sapConfig.s_Number = value;
                OnPropertyChanged("SUser");
            }
        }

        public string Password
        {
            get { return sapConfig.password; }
            set
            {
                sapConfig.password = value;
                OnPropertyChanged("Password");
            }
        }

        public AuthenticationType SAPBackendAuthType
        {
            get { return sapConfig.authType; }
            set
            {
                sapConfig.authType = value;
                OnPropertyChanged("SAPBackendAuthType");
            }
        }

        /// <summary>
        /// The system identity comes from a license file (true) or is typed in (false).
        /// </summary>
        public bool UseLicenseFile
        {
            // The flag is stored inverted. useCustomSystemID = true means the identity is typed
            // in, so UseLicenseFile reads false; setting UseLicenseFile to true stores false.
            get { return !b1Config.useCustomSystemID; }
            set
            {
                b1Config.useCustomSystemID = !value;
                OnPropertyChanged("UseLicenseFile");
            }
        }

        public string LicenseFilePath
        {
            get { return b1Config.licenseFilePath; }
            set
            {
                b1Config.licenseFilePath = value;
                OnPropertyChanged("LicenseFilePath");
            }
        }

        public string SystemNumber
        {
            get { return b1Config.systemNumber; }
            set
            {
                b1Config.systemNumber = value;
                OnPropertyChanged("SystemNumber");
            }
        }

        public string InstallationNumber
        {
            get { return b1Config.installationNumber; }
            set
            {
                b1Config.installationNumber = value;
                OnPropertyChanged("InstallationNumber");
            }
        }

        /// <summary>
        /// The license file is read by the service, so it must exist there.
        /// </summary>
        public bool ValidateLicenseFile()
        {
            try
            {
                // True only when the path is non-empty and the file service reports that the file
                // exists. An empty path or a missing file shows the invalid-license message and
                // returns false.
                if (!string.IsNullOrEmpty(LicenseFilePath) && AgentConsoleController.Instance.FileService.FileExists(LicenseFilePath))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A failing service call is reported through UIExceptionHandler and returns false
                // without the invalid-license message.
                UIExceptionHandler.HandleUIException(ex);
                return false;
            }
            messageService.ShowError(GeneralResources.Config_Error_InvalidLicenseFile);
            return false;
        }

        public void DataReload()
        {
            // The raised names match the bound properties of this page; B1Config and GeneralConfig
            // are not included.
            OnPropertyChanged("SUser");
            OnPropertyChanged("Password");
            OnPropertyChanged("SAPBackendAuthType");
            OnPropertyChanged("UseLicenseFile");
            OnPropertyChanged("LicenseFilePath");
            OnPropertyChanged("SystemNumber");
            OnPropertyChanged("InstallationNumber");
        }

        /// <summary>
        /// Stores the system identity on the agent; the channel itself is saved with the rest of the
        /// channel configuration at the end of the wizard.
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                // Only b1Config is sent; sapConfig is not. Failures are handled here and not
                // rethrown, so the caller cannot tell whether the save succeeded.
                AgentConsoleController.Instance.ConfigurationService.SetB1ServerConfig(b1Config);
            }
            catch (FaultException<RSPFault> e)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(e);
            }
            catch (Exception e)
            {
                UIExceptionHandler.HandleUIException(e);
            }
        }
    }

    /// <summary>
    /// Initialization wizard page of the partner (WebDAV) channel.
    /// </summary>
    public class PartnerChannelViewModel : RSPData
    {
        private readonly PartnerChannelConfig partnerConfig;
        private readonly GeneralConfig generalConfig;
        private readonly IMessageService messageService;

        public PartnerChannelViewModel(PartnerChannelConfig partnerConfig, GeneralConfig generalConfig, IMessageService messageService)
        {
            this.partnerConfig = partnerConfig;
            this.generalConfig = generalConfig;
            this.messageService = messageService;
        }

        public GeneralConfig GeneralConfig
        {
            get { return generalConfig; }
        }

        /// <summary>
        /// The channel counts as enabled once it has a WebDAV address.
        /// </summary>
        public bool Enabled
        {
            // A null or empty address means disabled. Enabled has no setter and no field of its
            // own, so the WebDavUrl setter raises its notification.
            get { return !string.IsNullOrEmpty(partnerConfig.webDavAddress); }
        }

        public string WebDavUrl
        {
            get { return partnerConfig.webDavAddress; }
            set
            {
                partnerConfig.webDavAddress = value;
                OnPropertyChanged("WebDavUrl");
                OnPropertyChanged("Enabled");
            }
        }

        public string UserName
        {
            get { return partnerConfig.userName; }
            set
            {
                partnerConfig.userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public string Password
        {
            get { return partnerConfig.password; }
            set
            {
                partnerConfig.password = value;
                OnPropertyChanged("Password");
            }
        }

        public string CertificateSerialNumber
        {
            get { return partnerConfig.certificateSerialNumber; }
            set
            {
                partnerConfig.certificateSerialNumber = value;
                OnPropertyChanged("CertificateSerialNumber");
            }
        }

        /// <summary>
        /// The client certificate chosen for the channel; the channel stores its serial number.
        /// </summary>
        public UICertificate UICertificate
        {
            get { return uiCertificate; }
            // The chosen certificate is kept only in this view model; just its serial number goes
            // into the configuration. Setting null, or an item without a Certificate, leaves the
            // stored serial number unchanged.
            set
            {
                uiCertificate = value;
                if (value != null && value.Certificate != null)
                {
                    // The value goes through the CertificateSerialNumber property, not the field,
                    // so its change notification is raised too.
                    CertificateSerialNumber = value.Certificate.SerialNumber;
                }
                OnPropertyChanged("UICertificate");
            }
        }

        private UICertificate uiCertificate;

        public AuthenticationType PartnerAuthType
        {
            get { return partnerConfig.authType; }
            set
            {
                partnerConfig.authType = value;
                OnPropertyChanged("PartnerAuthType");
            }
        }

        /// <summary>
        /// UICertificate is not re-raised here, so a serial number loaded from outside does not
        /// change the certificate shown.
        /// </summary>
        public void DataReload()
        {
            OnPropertyChanged("WebDavUrl");
            OnPropertyChanged("UserName");
            OnPropertyChanged("Password");
            OnPropertyChanged("CertificateSerialNumber");
            OnPropertyChanged("PartnerAuthType");
            OnPropertyChanged("Enabled");
        }
    }

    /// <summary>
    /// Initialization wizard page of the agent's own database server connection.
    /// </summary>
    public class DatabaseConfigViewModel : RSPData
    {
        private readonly DbConnectionConfig config;
        private readonly IMessageService messageService;

        public DatabaseConfigViewModel(DbConnectionConfig config, IMessageService messageService)
        {
            this.config = config;
            this.messageService = messageService;
        }

        public DbConnectionConfig Config
        {
            get { return config; }
        }

        public void DataReload()
        {
            // Bindings reach the connection settings through Config, so raising Config alone makes
            // the bindings beneath it re-read their values.
            OnPropertyChanged("Config");
        }
    }
}
