/*
 * Adapts a GeneralConfig for binding on the general settings page. Language, SSL and certificate
 * options, proxy settings and notification recipients are all read and written through the wrapped
 * object. Assigning GeneralConfig rebuilds the UICertificate wrapper and announces every property,
 * and it must happen before any other member is read, since those members dereference it. Some
 * setters also raise notices for derived values such as SelectedCertificateButtonEnable and
 * MandatoryVisibility. TestConnectionCommand checks the current proxy settings through the general
 * service and reports the outcome in a message box.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Extensions;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIGeneralConfig : RSPData
    {
        ObservableCollection<string> supportedLanguages = new ObservableCollection<string>();

        GeneralConfig generalConfig;

        UICertificate uiCertificate;

        Visibility configVisibility;

        public UICertificate UICertificate
        {
            get { return uiCertificate; }
            set
            {
                // The certificate's serial number is copied into GeneralConfig.serialNumber, which
                // Compare later checks. A null certificate leaves the stored serial number as it
                // was.
                uiCertificate = value;
                if (value != null)
                {
                    GeneralConfig.serialNumber = value.SerialNumber;
                }
                OnPropertyChanged("UICertificate");
            }
        }

        public bool IsEnableSSL
        {
            get { return GeneralConfig.sslEnabled; }
            set
            {
                GeneralConfig.sslEnabled = value;
                OnPropertyChanged("IsEnableSSL");
                // SelectedCertificateButtonEnable mirrors this flag, so its binding must be
                // notified too.
                OnPropertyChanged("SelectedCertificateButtonEnable");
            }
        }
        public bool IsHttpsValidationEnabled
        {
            get
            {
                // Reading this property also pushes the flag into the shared
                // CertificateValidationCallback instance. Every read, including one made from
                // Compare on another instance, therefore reapplies that instance's flag.
                CertificateValidationCallback.CurrentInstance.GlobalValidationCallback(GeneralConfig.certificateValidationEnabled);
                return GeneralConfig.certificateValidationEnabled;
            }
            set
            {
                GeneralConfig.certificateValidationEnabled = value;
                OnPropertyChanged("IsHttpsValidationEnabled");
                // The shared callback is updated after the notice, once the new value is already
                // stored.
                CertificateValidationCallback.CurrentInstance.GlobalValidationCallback(GeneralConfig.certificateValidationEnabled);
            }
        }
        public bool SelectedCertificateButtonEnable
        {
            get { return this.IsEnableSSL; }
        }

        public ObservableCollection<string> SupportedLanguages
        {
            get { return supportedLanguages; }
            set
            {
                supportedLanguages = value;
                OnPropertyChanged("SupportedLanguages");
            }
        }

        public string SelectedLanguage
        {
            get { return MultiLanguageHelper.SupportedLanguages[GeneralConfig.language]; }
            set
            {
                // This loop stops at the first language whose text matches. Unknown text leaves
                // the language key unchanged but still raises the notice.
                foreach (var language in MultiLanguageHelper.SupportedLanguages)
                {
                    if (language.Value == value)
                    {
                        GeneralConfig.language = language.Key;
                        break;
                    }
                }
                OnPropertyChanged("SelectedLanguage");
            }
        }

        public string Recipients
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Each non-empty notification address is followed by a semicolon, so two addresses
                // read back as "a@x;b@y;".
                foreach (string mail in GeneralConfig.notification.recipients)
                {
                    if (!string.IsNullOrEmpty(mail))
                    {
                        sb.Append(mail + ";");
                    }
                }
                return sb.ToString();
            }
            set
            {
                ObservableCollection<string> recipientsList = new ObservableCollection<string>();
                // The value must not be null. Empty pieces are dropped, so "a@x;;" stores a single
                // address.
                foreach (string recipient in value.Split(';'))
                {
                    if (!string.IsNullOrEmpty(recipient))
                    {
                        recipientsList.Add(recipient);
                    }
                }
                GeneralConfig.notification.recipients = recipientsList;
                OnPropertyChanged("Recipients");
            }
        }

        public GeneralConfig GeneralConfig
        {
            get { return generalConfig; }
            set
            {
                generalConfig = value;
                // The backing field is set first because the UICertificate setter writes the
                // serial number into GeneralConfig. The value must not be null, since its
                // selectedCertificate is read.
                UICertificate = new UICertificate(value.selectedCertificate);
                // Every page value reads through it, so all of them are announced.
                OnPropertyChanged(string.Empty);
            }
        }

        public bool ProxyDefault
        {
            get { return GeneralConfig.proxy.useDefaultSettings; }
            set
            {
                GeneralConfig.proxy.useDefaultSettings = value;
                OnPropertyChanged("ProxyDefault");
                // MandatoryVisibility depends on both proxy flags, so the setters for both flags
                // raise it.
                OnPropertyChanged("MandatoryVisibility");
            }
        }

        public bool ProxyEnabled
        {
            get { return GeneralConfig.proxy.enabled; }
            set
            {
                GeneralConfig.proxy.enabled = value;
                OnPropertyChanged("ProxyEnabled");
                OnPropertyChanged("MandatoryVisibility");
            }
        }

        public Visibility ConfigVisibility
        {
            get { return configVisibility; }
            set
            {
                configVisibility = value;
                OnPropertyChanged("ConfigVisibility");
            }
        }

        public RelayCommand TestConnectionCommand { get; private set; }

        public UIGeneralConfig()
        {
            // The command parameter is ignored, and the test uses the proxy values currently held
            // in GeneralConfig.
            TestConnectionCommand = new RelayCommand(_ => { TestInternetConnection(); });

            foreach (string language in MultiLanguageHelper.SupportedLanguages.Values)
            {
                SupportedLanguages.Add(language);
            }
        }

        void TestInternetConnection()
        {
            // The result starts as false, so an exception from the service call is only logged and
            // ends in the same warning as a failed test.
            bool result = false;
            try
            {
                // This call blocks until the service answers. It passes host, port and credentials
                // even when the proxy is disabled or uses default settings.
                result = AgentConsoleController.Instance.GeneralService.TestConnectionProxyServer(
                    GeneralConfig.proxy.enabled,
                    GeneralConfig.proxy.useDefaultSettings,
                    GeneralConfig.proxy.host,
                    GeneralConfig.proxy.port,
                    GeneralConfig.proxy.userName,
                    GeneralConfig.proxy.password);
            }
            catch(Exception ex)
            {
                LogManager.Logger.Error("Testing internet connection failed, ", ex);
            }
            if (result)
            {
                JalteVel.BELTARIAMessageBox.ShowInfo(GeneralResources.Config_Info_ConnToInternet_S);
            }
            else
            {
                JalteVel.BELTARIAMessageBox.ShowWarning(GeneralResources.Config_Error_ConnToInternet_F);
            }
        }

        public Visibility MandatoryVisibility
        {
            get
            {
                // The element is Visible only when the proxy is enabled and uses default settings.
                // Any other combination gives Hidden, which keeps the element's layout space.
                if (ProxyEnabled && ProxyDefault)
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
        }

        public bool Compare(object obj)
        {
            if (obj is UIGeneralConfig)
            {
                UIGeneralConfig generalConfig = (UIGeneralConfig)obj;
                bool boolResult = true;
                // Language is compared by its display text and recipients by the joined string, so
                // the order of addresses matters.
                boolResult &= this.SelectedLanguage == generalConfig.SelectedLanguage;
                boolResult &= this.GeneralConfig.proxy.enabled == generalConfig.GeneralConfig.proxy.enabled;
                boolResult &= this.GeneralConfig.proxy.useDefaultSettings == generalConfig.GeneralConfig.proxy.useDefaultSettings;
                boolResult &= this.GeneralConfig.proxy.host == generalConfig.GeneralConfig.proxy.host;
                boolResult &= this.GeneralConfig.proxy.port == generalConfig.GeneralConfig.proxy.port;
                boolResult &= this.GeneralConfig.proxy.userName == generalConfig.GeneralConfig.proxy.userName;
                boolResult &= this.GeneralConfig.proxy.password == generalConfig.GeneralConfig.proxy.password;
                boolResult &= this.GeneralConfig.notification.enabled == generalConfig.GeneralConfig.notification.enabled;
                boolResult &= this.Recipients == generalConfig.Recipients;
                // The other side is read through IsEnableSSL and IsHttpsValidationEnabled. The
                // second getter also applies the other instance's validation flag to the shared
                // callback.
                boolResult &= this.GeneralConfig.sslEnabled == generalConfig.IsEnableSSL;
                boolResult &= this.GeneralConfig.certificateValidationEnabled == generalConfig.IsHttpsValidationEnabled;
                // The serial number check runs only when this instance has a certificate wrapper.
                // It compares that serial number with the other instance's stored serial number,
                // not with its wrapper.
                if (this.UICertificate != null)
                {
                    boolResult &= this.UICertificate.SerialNumber.Compare(generalConfig.GeneralConfig.serialNumber, true);
                }
                return boolResult;
            }
            // Non-matching types and null give false.
            return false;
        }
    }
}
