/*
 * Editable settings behind the configuration pages. Every setter goes through the base class's Set
 * with the property's own name. The database, WebDAV and account objects hold no storage logic:
 * ConfigurationViewModel fills them from the stored settings and writes them back.
 * UIReportingConfig reads and writes its own store through ConfigProvider, and its Save changes
 * only the port.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using System.Collections.ObjectModel;

namespace BELTARIA.TaskManagement.ViewModels.Config
{
    /// <summary>
    /// The task database server the app and its users live on (Databases page).
    /// </summary>
    public class UIDatabaseConfig : ViewModelBase
    {
        private string server;
        private string userName;
        private string password;
        /// <summary>
        /// TestConnection passes this flag to the database helper together with the user name and
        /// password, and CreateConnectionSetting stores those two whatever the flag is.
        /// </summary>
        private bool trustedConnection;

        public string DataBase_Server { get { return server; } set { Set(ref server, value, "DataBase_Server"); } }
        public string DataBase_UserName { get { return userName; } set { Set(ref userName, value, "DataBase_UserName"); } }
        public string DataBase_Password { get { return password; } set { Set(ref password, value, "DataBase_Password"); } }
        public bool TrustedConnection { get { return trustedConnection; } set { Set(ref trustedConnection, value, "TrustedConnection"); } }
    }

    /// <summary>
    /// The WebDAV server settings (WebDAV page).
    /// </summary>
    public class WebDAVConfig : ViewModelBase
    {
        private string address;
        private string userName;
        private string password;
        /// <summary>
        /// Only the serial number is kept. CreateConnectionSetting looks the certificate up by it
        /// when saving, and a null or empty value means no client certificate is attached.
        /// </summary>
        private string certificateSerialNumber;

        public string WebdavAddress { get { return address; } set { Set(ref address, value, "WebdavAddress"); } }
        public string WebdavUserName { get { return userName; } set { Set(ref userName, value, "WebdavUserName"); } }
        public string WebdavPassword { get { return password; } set { Set(ref password, value, "WebdavPassword"); } }
        public string WebdavCertificateSerialNumber { get { return certificateSerialNumber; } set { Set(ref certificateSerialNumber, value, "WebdavCertificateSerialNumber"); } }
    }

    /// <summary>
    /// The WebDAVConfig is held in a get-only property, so the instance is never replaced and
    /// bindings to its members keep pointing at the same object.
    /// </summary>
    public class UIWebDAVConfig
    {
        public WebDAVConfig WebDAVConfig { get; } = new WebDAVConfig();
    }

    /// <summary>
    /// The port the reporting service's pages are served on (Reporting page), kept where the reporting
    /// service reads it: Config/RSP.Agent.Studio.Reporting.config.
    /// </summary>
    public class UIReportingConfig : ViewModelBase
    {
        private int port;

        public int Port { get { return port; } set { Set(ref port, value, "Port"); } }

        /// <summary>
        /// Copies only the port from the stored reporting config; none of that config's other
        /// values are mirrored here.
        /// </summary>
        public void Load()
        {
            Port = new ConfigProvider<StudioReportingConfig>().GetConfig().Port;
        }

        /// <summary>
        /// Reads the whole stored config first and overwrites only Port, so the config's other
        /// values are written back unchanged.
        /// </summary>
        public void Save()
        {
            ConfigProvider<StudioReportingConfig> provider = new ConfigProvider<StudioReportingConfig>();
            StudioReportingConfig config = provider.GetConfig();
            config.Port = Port;
            provider.SetConfig(config);
        }
    }

    /// <summary>
    /// The studio users and the logon rules (Account page).
    /// </summary>
    public class UIAccountConfig : ViewModelBase
    {
        /// <summary>
        /// The logon limits are held as strings because they are copied directly to and from the
        /// string fields of the general settings entity; nothing here checks that they are numbers.
        /// </summary>
        private string failedLogonLimit;
        private string passwordExpiryDays;
        private string historicalPasswordsCount;
        private string initialPasswordExpiry;
        private string logRetentionPeriodCount;
        private bool lockPermanently;
        private string autoUnlockTime;

        /// <summary>
        /// A refresh replaces this collection rather than refilling it. As an auto-property it
        /// raises no change notice, so RefreshAccountConfiguration announces the change itself.
        /// </summary>
        public ObservableCollection<User> Users { get; set; } = new ObservableCollection<User>();
        public string CurrentUserName { get; set; }
        public string FailedLogonLimit { get { return failedLogonLimit; } set { Set(ref failedLogonLimit, value, "FailedLogonLimit"); } }
        public string PasswordExpiryDays { get { return passwordExpiryDays; } set { Set(ref passwordExpiryDays, value, "PasswordExpiryDays"); } }
        public string HistoricalPasswordsCount { get { return historicalPasswordsCount; } set { Set(ref historicalPasswordsCount, value, "HistoricalPasswordsCount"); } }
        public string InitialPasswordExpiry { get { return initialPasswordExpiry; } set { Set(ref initialPasswordExpiry, value, "InitialPasswordExpiry"); } }
        public string LogRetentionPeriodCount { get { return logRetentionPeriodCount; } set { Set(ref logRetentionPeriodCount, value, "LogRetentionPeriodCount"); } }
        public bool LockPermanently { get { return lockPermanently; } set { Set(ref lockPermanently, value, "LockPermanently"); } }
        public string AutoUnlockTime { get { return autoUnlockTime; } set { Set(ref autoUnlockTime, value, "AutoUnlockTime"); } }
    }
}
