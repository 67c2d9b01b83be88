/*
 * Holds the agent's general settings (language, shared folder, mail notification, proxy, SSL and
 * client certificate options) and maps them to and from the string entries of the "generalConfig"
 * section. ConfigToObject parses each entry into the private fields. It decrypts the proxy
 * credentials and certificate serial number, and when a serial is present it looks up the matching
 * certificate to fill SelectedCertificate. ObjectToConfig turns the fields back into strings and
 * encrypts the same secrets. Most public setters hand their value to the inherited UpdateProperty
 * rather than writing the field, while the interval and size values change only by loading.
 */
using System;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Common.Utilities;
using SeldeRex.Entities;
using System.Security.Cryptography.X509Certificates;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public class GeneralConfig : ConfigEntity
    {
        /// <summary>
        /// This field, sumLogfileLimitedMaxSize and rejectedResultMaxSize have only getters, so
        /// they change only when ConfigToObject reads the section; the initial values hold until
        /// then.
        /// </summary>
        private int fullBackupInterval = 0;

        // Default attribute values.
        private int sumLogfileLimitedMaxSize = 100;
        private string language = "en-US";
        private string sharedFolder = null;
        private Notification notification = new Notification();
        private Proxy proxy = new Proxy();
        private bool showInitializeWizard = false;
        private bool initialized = false;
        private int rejectedResultMaxSize = 0;
        /// <summary>
        /// No initializer, so SSL reads as false until a load sets it.
        /// </summary>
        private bool sslEnabled;
        private bool certificateValidationEnabled = true;
        private string serialNumber = string.Empty;
        /// <summary>
        /// Assigned only by a successful certificate lookup in ConfigToObject or by the
        /// SelectedCertificate setter; null until one of those runs.
        /// </summary>
        private X509CertificateItem selectedCertificate;

        public int FullBackupInterval
        {
            get { return this.fullBackupInterval; }
        }

        public int SumLogfileLimitedMaxSize
        {
            get { return sumLogfileLimitedMaxSize; }
        }

        public string Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.UpdateProperty("language", value);
            }
        }

        public string SharedFolder
        {
            get
            {
                return this.sharedFolder;
            }
            set
            {
                this.UpdateProperty("sharedFolder", value);
            }
        }

        /// <summary>
        /// 邮件通知设置
        /// </summary>
        public Notification Notification
        {
            get
            {
                return this.notification;
            }
        }

        /// <summary>
        /// 代理服务器设置
        /// </summary>
        public Proxy Proxy
        {
            get
            {
                return this.proxy;
            }
        }

        public bool ShowInitializeWizard
        {
            get
            {
                return this.showInitializeWizard;
            }
            set
            {
                this.UpdateProperty("showInitializeWizard", value);
            }
        }

        public int RejectedResultMaxSize 
        {
            get
            {
                return this.rejectedResultMaxSize;
            }
        }

        public bool Initilized
        {
            get
            {
                return this.initialized;
            }
            set
            {
                this.UpdateProperty("Initilized", value);
            }
        }

        public bool SslEnabled
        {
            get { return sslEnabled; }
            set { this.UpdateProperty("SslEnabled", value); }
        }

        public bool CertificateValidationEnabled
        {
            get { return certificateValidationEnabled; }
            set { this.UpdateProperty("certificateValidationEnabled", value); }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { UpdateProperty("SerialNumber", value); }
        }

        public X509CertificateItem SelectedCertificate
        {
            get { return selectedCertificate; }
            // Writes the field directly instead of going through UpdateProperty. ObjectToConfig
            // never stores this object; it stores only the serial number.
            set { selectedCertificate = value; }
        }

        protected override string ConfigName
        {
            get
            {
                return "General";
            }
        }

        protected override string ConfigSectionName
        {
            get
            {
                return "generalConfig";
            }
        }

        protected override void ConfigToObject()
        {
            // int.Parse and bool.Parse throw on a missing or malformed entry, so every key read
            // this way must be present for the load to finish, unlike UseDefaultSettings and
            // Proxy.Port, which tolerate blanks.
            fullBackupInterval = int.Parse(this.Section["FullBackupInterval"]);
            sumLogfileLimitedMaxSize = int.Parse(this.Section["SumLogfileLimitedMaxSize"]);
            sharedFolder = this.Section["SharedFolder"];
            language = this.Section["Language"];
            this.notification.Enabled = bool.Parse(this.Section["Notification.Enabled"]);
            this.notification.Recipients = StringUtility.ParseStringList(this.Section["Notification.Recipients"]);
            proxy.Enabled = bool.Parse(this.Section["Proxy.Enabled"]);
            // Reset to false first, so a missing or unparsable UseDefaultSettings entry leaves it
            // false rather than keeping an earlier value.
            proxy.UseDefaultSettings = false;
            bool result;
            if (bool.TryParse(this.Section["Proxy.UseDefaultSettings"], out result))
                proxy.UseDefaultSettings = result;
            proxy.Host = this.Section["Proxy.Host"];
            // An empty or missing port becomes 0, which ObjectToConfig writes back as "0" and a
            // later load parses to 0 again.
            proxy.Port = string.IsNullOrEmpty(this.Section["Proxy.Port"]) ? 0 : int.Parse(this.Section["Proxy.Port"]);

            // When decryption returns null or empty, the stored text itself becomes the user name;
            // the password on the following lines has no such fallback.
            string decryptString = ProtectedDataCryptographer.Decrypt(this.Section["Proxy.User"]);
            proxy.UserName = string.IsNullOrEmpty(decryptString) ? this.Section["Proxy.User"] : decryptString;
            proxy.Password = ProtectedDataCryptographer.Decrypt(this.Section["Proxy.Password"]);

            this.rejectedResultMaxSize = int.Parse(this.Section["RejectedResultMaxSize"]);
            this.showInitializeWizard = bool.Parse(this.Section["ShowInitializeWizard"]);
            this.initialized = bool.Parse(this.Section["Initialized"]);

            this.sslEnabled = bool.Parse(this.Section["SSLEnabled"]);
            this.certificateValidationEnabled = bool.Parse(this.Section["CertificateValidationEnabled"]);

            // Same fallback as the proxy user: an empty decryption result leaves the stored serial
            // text as the serial number.
            string decryptSerialNumber = ProtectedDataCryptographer.Decrypt(this.Section["CertSerialNumber"]);
            serialNumber = string.IsNullOrEmpty(decryptSerialNumber) ? this.Section["CertSerialNumber"] : decryptSerialNumber;
            // The lookup runs only for a non-empty serial; if no certificate comes back,
            // selectedCertificate keeps whatever it held before.
            if (!string.IsNullOrEmpty(serialNumber))
            {
                // Any failure in the lookup or in building the item is logged and swallowed, so
                // the settings already assigned above stay in effect.
                try
                {
                    X509Certificate2 cert = CertificateUtility.GetCertificateBySerialNumber(serialNumber);
                    
                    if (cert != null)
                    {
                        // The two dates are the certificate's date strings parsed back through
                        // DateTime.Parse, and Hash holds the raw certificate hash bytes.
                        selectedCertificate = new X509CertificateItem
                        {
                            Name = cert.FriendlyName,
                            IssuedTo = cert.GetNameInfo(X509NameType.SimpleName, false),
                            IssuedBy = cert.GetNameInfo(X509NameType.SimpleName, true),
                            ExpirationDate = DateTime.Parse(cert.GetExpirationDateString()),
                            EffectiveDate = DateTime.Parse(cert.GetEffectiveDateString()),
                            SerialNumber = cert.GetSerialNumberString(),
                            Hash = cert.GetCertHash()
                        };
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error(String.Format("Proxy certificate not found: {0}", ex.Message));
                }
            }
        }

        protected override void ObjectToConfig()
        {
            // Booleans are written with ToString as "True" or "False", which bool.Parse in
            // ConfigToObject reads back. SumLogfileLimitedMaxSize and the selected certificate
            // object are not written here.
            this.Section["FullBackupInterval"] = fullBackupInterval.ToString();
            this.Section["SharedFolder"] = sharedFolder;
            this.Section["Language"] = this.language;
            this.Section["Notification.Enabled"] = this.notification.Enabled.ToString();
            this.Section["Notification.Recipients"] = StringUtility.MergeStringList(this.notification.Recipients);
            Section["Proxy.Enabled"] = proxy.Enabled.ToString();
            Section["Proxy.UseDefaultSettings"] = proxy.UseDefaultSettings.ToString();
            Section["Proxy.Host"] = proxy.Host;
            Section["Proxy.Port"] = proxy.Port.ToString();
            // A null or empty user name is stored as an empty string without encryption; the
            // password is always passed to Encrypt.
            Section["Proxy.User"] = string.IsNullOrEmpty(proxy.UserName) ? string.Empty : ProtectedDataCryptographer.Encrypt(proxy.UserName);
            Section["Proxy.Password"] = ProtectedDataCryptographer.Encrypt(proxy.Password);
            Section["RejectedResultMaxSize"] = rejectedResultMaxSize.ToString();
            Section["ShowInitializeWizard"] = showInitializeWizard.ToString();
            Section["Initialized"] = initialized.ToString();
            // Blank serials stay blank and any other serial is encrypted, which pairs with the
            // decrypt-with-fallback read in ConfigToObject.
            Section["CertSerialNumber"] = string.IsNullOrEmpty(serialNumber) ? string.Empty : ProtectedDataCryptographer.Encrypt(serialNumber);
            Section["SSLEnabled"] = sslEnabled.ToString();
            Section["CertificateValidationEnabled"] = certificateValidationEnabled.ToString();
        }

        /// <summary>
        /// The copy receives only the shared folder, language and clones of the notification and
        /// proxy objects. Its other fields keep a fresh instance's initial values, such as
        /// sumLogfileLimitedMaxSize of 100 and a null selected certificate.
        /// </summary>
        public override object Clone()
        {
            GeneralConfig config = new GeneralConfig();
            config.sharedFolder = this.sharedFolder;
            config.language = this.language;
            config.notification = (Notification)this.notification.Clone();
            config.proxy = (Proxy)this.proxy.Clone();

            return config;
        }
    }
}
