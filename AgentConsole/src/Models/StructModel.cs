/*
 * Holds the console's bindable company model and a set of plain configuration sections that mirror
 * the service client's settings objects. B1InstanceCompanyEntity raises a property-change notice
 * from every setter, including notices for the derived display properties. It also turns server
 * status changes into its own online and offline events, which toggle CompanyIsEnable.
 * ConfigurationTemplate is built from an InitializationWizardModel by creating one section per
 * non-null part of the model; each section copies fields from the service object and encrypts any
 * password with the symmetric cryptographer. The sections' write-back methods (SetConfig,
 * SetProxy, SetConifg) copy the values into service objects again and decrypt the passwords, so a
 * template taken from one model can later be applied to another.
 */
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Common.Utilities.Security;
using Cryptographer = BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using JalteVel;
using System.Collections.Generic;
using System.Linq;

namespace BELTARIA.Agent.Console.Models
{
    /// <summary>
    /// Bindable row for one company database. Each setter stores the value and then raises
    /// PropertyChanged through OnPropertyChanged from RSPData. Setters that feed a derived property
    /// also raise that property's name, so bound views read it again.
    /// </summary>
    public class B1InstanceCompanyEntity : RSPData
    {
        /// <summary>
        /// Raised from the IsMonitored setter with the entity id, instance id,
        /// CommonInstanceCurrentVersion and the new flag. The constructor attaches a handler, so
        /// invoking the event does not find it null.
        /// </summary>
        public event ComanyMonitioredChangedHandler ComanyMonitioredChanged;
        /// <summary>
        /// Raised when ServerStatus is set to Online; the constructor's handler then sets
        /// CompanyIsEnable to true.
        /// </summary>
        public event CompanyOnlineChangedHandler CompanyOnline;
        /// <summary>
        /// Raised when ServerStatus is set to Offline; the constructor's handler then sets
        /// CompanyIsEnable to false.
        /// </summary>
        public event CompanyOfflineChangedHandler CompanyOffline;

        /// <summary>
        /// Composes the status text from WholeDbServer, DbServerType and ServerStatus on each read.
        /// The ServerStatus, Address and InstanceName setters raise this name, so the text
        /// refreshes when one of them changes.
        /// </summary>
        public string B1ConnectionDisplayMessage
        {
            get
            {
                return AgentStringHelper.GetServerStatus(WholeDbServer, DbServerType, ServerStatus);
            }
        }

        /// <summary>
        /// Appends the version in parentheses only when it has visible text. CommonDBName "COMMON"
        /// with CommonVersion "X" gives "COMMON (X)", while a null, empty or whitespace version
        /// gives just "COMMON".
        /// </summary>
        public string CommonDBNameAndVersion
        {
            get
            {
                if (string.IsNullOrWhiteSpace(CommonVersion))
                    return CommonDBName;
                else
                    return string.Format("{0} ({1})", CommonDBName, CommonVersion);
            }
        }

        /// <summary>
        /// Derived from WholeDbServer on each read, so the Address and InstanceName setters raise
        /// GroupName as well.
        /// </summary>
        public string GroupName
        {
            get
            {
                return AgentStringHelper.GetServerFullName(WholeDbServer);
            }
        }

        private ServerStatus serverStatus;
        /// <summary>
        /// The field is assigned before the status events fire, so their handlers read the new
        /// value. Online and Offline raise the matching event, which sets CompanyIsEnable; any
        /// other status leaves CompanyIsEnable as it was. Setting the same status again still
        /// raises the event and both notifications.
        /// </summary>
        public ServerStatus ServerStatus
        {
            get => serverStatus;
            set
            {
                serverStatus = value;
                switch (serverStatus)
                {
                    case ServerStatus.Online:
                        CompanyOnline();
                        break;
                    case ServerStatus.Offline:
                        CompanyOffline();
                        break;
                    default:
                        break;
                }
                // The notifications come after the events, so PropertyChanged listeners find the
                // CompanyIsEnable change already applied.
                OnPropertyChanged("ServerStatus");
                OnPropertyChanged("B1ConnectionDisplayMessage");
            }
        }

        private bool companyIsEnable;
        /// <summary>
        /// Written by the status handlers when ServerStatus becomes Online (true) or Offline
        /// (false), and can also be set directly.
        /// </summary>
        public bool CompanyIsEnable
        {
            get { return companyIsEnable; }
            set
            {
                companyIsEnable = value;
                OnPropertyChanged("CompanyIsEnable");
            }
        }

        /// <summary>
        /// Passed as the first argument of ComanyMonitioredChanged whenever IsMonitored is set.
        /// </summary>
        protected int id;
        public int ID
        {
            get => id;
            set
            {
                id = value;
                OnPropertyChanged("ID");
            }
        }

        protected int connectionID;
        public int B1ConnectionID
        {
            get => connectionID;
            set
            {
                connectionID = value;
                OnPropertyChanged("B1ConnectionID");
            }
        }

        protected int instanceID;
        public int B1InstanceID
        {
            get => instanceID;
            set
            {
                instanceID = value;
                OnPropertyChanged("B1InstanceID");
            }
        }

        private string address;
        public string Address
        {
            get => address;
            set
            {
                address = value;
                OnPropertyChanged("Address");
                OnPropertyChanged("B1ConnectionDisplayMessage");
                OnPropertyChanged("GroupName");
            }
        }

        private string instanceName;
        public string InstanceName
        {
            get => instanceName;
            set
            {
                instanceName = value;
                OnPropertyChanged("InstanceName");
                OnPropertyChanged("B1ConnectionDisplayMessage");
                OnPropertyChanged("GroupName");
            }
        }
        /// <summary>
        /// Computed on each read from DbServerType, InstanceName, Address and Tenant through
        /// AgentStringHelper, with no backing field. MonitoredDatabasesConfig stores and compares
        /// this text to match saved entries back to entities.
        /// </summary>
        public string WholeDbServer
        {
            get { return AgentStringHelper.ResolveServerName(DbServerType, InstanceName, Address, Tenant); }
        }

        private DbServerType dbServerType;

        public DbServerType DbServerType
        {
            get => dbServerType;
            set
            {
                dbServerType = value;
                OnPropertyChanged("DbServerType");
                OnPropertyChanged("CompanyTypeString");
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string userName = string.Empty;
        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// Kept in plain text here, while the section classes below hold their passwords encrypted.
        /// </summary>
        private string password = string.Empty;
        public string Password
        {
            get => password;
            set
            {
                password = value;
                OnPropertyChanged("Password");
            }
        }

        private bool trusted;
        public bool Trusted
        {
            get => trusted;
            set
            {
                trusted = value;
                OnPropertyChanged("Trusted");
            }
        }

        private string commonVersion;
        public string CommonVersion
        {
            get => commonVersion;
            set
            {
                commonVersion = value;
                OnPropertyChanged("CommonVersion");
            }
        }

        private string commonDBName;
        public string CommonDBName
        {
            get => commonDBName;
            set
            {
                commonDBName = value;
                OnPropertyChanged("CommonDBName");
            }
        }


        private string name;
        public string CompanyName
        {
            get => name;
            set
            {
                name = value;
                OnPropertyChanged("CompanyName");
            }
        }

        private string dbName;
        public string DbName
        {
            get => dbName;
            set
            {
                dbName = value;
                OnPropertyChanged("DbName");
            }
        }

        private string version;
        public string Version
        {
            get => version;
            set
            {
                version = value;
                OnPropertyChanged("Version");
            }
        }

        /// <summary>
        /// Looks up the display text for the current systemType in
        /// ComboBoxUtility.CompanyStatusTypes on each read. The SystemType and DbServerType setters
        /// raise this name.
        /// </summary>
        public string CompanyTypeString
        {
            get => ComboBoxUtility.CompanyStatusTypes[systemType];
        }

        private bool isMonited;
        /// <summary>
        /// Every set, even to the same value, raises PropertyChanged first and then
        /// ComanyMonitioredChanged with id, B1InstanceID, CommonInstanceCurrentVersion and the new
        /// flag. MonitoredDatabasesConfig.SetConfig writes this property, so applying a template
        /// fires the event once for each matched entity.
        /// </summary>
        public bool IsMonitored
        {
            get => isMonited;
            set
            {
                isMonited = value;
                OnPropertyChanged("IsMonitored");
                ComanyMonitioredChanged(id, B1InstanceID, CommonInstanceCurrentVersion, value);
            }
        }

        /// <summary>
        /// Plain auto-property with no notification. ComanyMonitioredChanged receives whatever
        /// value it holds at the moment IsMonitored is set.
        /// </summary>
        public string CommonInstanceCurrentVersion { get; set; }

        private string dispalySystemNumber;
        public string DisplaySystemNumberString
        {
            get => dispalySystemNumber;
            set
            {
                dispalySystemNumber = value;
                OnPropertyChanged("DisplaySystemNumberString");
            }
        }

        private string dispalyInstallationNumber;
        public string DisplayInstallationNumberString
        {
            get => dispalyInstallationNumber;
            set
            {
                dispalyInstallationNumber = value;
                OnPropertyChanged("DisplayInstallationNumberString");
            }
        }

        private RatingValue rating;
        public RatingValue Rating
        {
            get => rating;
            set
            {
                rating = value;
                OnPropertyChanged("Rating");
            }
        }

        private System.Collections.ObjectModel.ObservableCollection<RatingEntity> ratingEntities;
        public System.Collections.ObjectModel.ObservableCollection<RatingEntity> RatingEntities
        {
            get => ratingEntities;
            set
            {
                ratingEntities = value;
                OnPropertyChanged("RatingEntities");
            }
        }

        /// <summary>
        /// Starts as an empty list, so readers can enumerate it before anything is assigned;
        /// assigning null replaces that list.
        /// </summary>
        private List<CorruptionFlagEntity> corruptionFlags = new List<CorruptionFlagEntity>();
        public List<CorruptionFlagEntity> CorruptionFlags
        {
            get => corruptionFlags;
            set
            {
                corruptionFlags = value;
                OnPropertyChanged("CorruptionFlags");
            }
        }

        private ResultEntity lastSystemStatusReport;
        public ResultEntity LastSystemStatusReport
        {
            get => lastSystemStatusReport;
            set
            {
                lastSystemStatusReport = value;
                OnPropertyChanged("LastSystemStatusReport");
            }
        }

        private bool compatible;
        /// <summary>
        /// Also raises CompatibleEnum, because that icon is derived from this flag.
        /// </summary>
        public bool Compatible
        {
            get { return compatible; }
            set
            {
                compatible = value;
                OnPropertyChanged("Compatible");
                OnPropertyChanged("CompatibleEnum");
            }
        }

        /// <summary>
        /// false maps to IconEnum.x and true to IconEnum.Finished.
        /// </summary>
        public IconEnum CompatibleEnum
        {
            get { return !Compatible ? IconEnum.x : IconEnum.Finished; }
        }

        private string systemNumber;
        public string SystemNumber
        {
            get => systemNumber;
            set
            {
                systemNumber = value;
                OnPropertyChanged("SystemNumber");
            }
        }

        private string compatibilityViolation;
        public string CompatibilityViolation
        {
            get => compatibilityViolation;
            set
            {
                compatibilityViolation = value;
                OnPropertyChanged("CompatibilityViolation");
            }
        }

        private bool useSpecificSystemID;
        public bool UseSpecificSystemID
        {
            get => useSpecificSystemID;
            set
            {
                useSpecificSystemID = value;
                OnPropertyChanged("UseSpecificSystemID");
            }
        }

        private string installationNumber;
        public string InstallationNumber
        {
            get => installationNumber;
            set
            {
                installationNumber = value;
                OnPropertyChanged("InstallationNumber");
            }
        }

        private SystemType systemType;
        /// <summary>
        /// Read by CompanyTypeString, whose name the setter also raises.
        /// MonitoredDatabasesConfig.SetConfig overwrites it from a stored template.
        /// </summary>
        public SystemType SystemType
        {
            get => systemType;
            set
            {
                systemType = value;
                OnPropertyChanged("SystemType");
                OnPropertyChanged("CompanyTypeString");
            }
        }

        private bool isFromC3;
        public bool IsFromC3
        {
            get => isFromC3;
            set
            {
                isFromC3 = value;
                OnPropertyChanged("IsFromC3");
            }
        }

        private bool isFromOP;
        public bool IsFromOP
        {
            get => isFromOP;
            set
            {
                isFromOP = value;
                OnPropertyChanged("IsFromOP");
            }
        }

        private string tenant = "";
        public string Tenant
        {
            get => tenant;
            set
            {
                tenant = value;
                OnPropertyChanged("Tenant");
            }
        }

        /// <summary>
        /// Attaches private handlers to all three events, so the setters that invoke them directly
        /// find a non-null delegate. The online and offline handlers keep CompanyIsEnable in step
        /// with ServerStatus.
        /// </summary>
        public B1InstanceCompanyEntity()
        {
            ComanyMonitioredChanged += OnSelectedChanged;
            CompanyOnline += B1InstanceCompanyEntity_CompanyOnline;
            CompanyOffline += B1InstanceCompanyEntity_CompanyOffline;
        }
        private void OnSelectedChanged(int id, int commonDBId, string b1CommonVersion, bool isMonitiored)
        {
        }
        /// <summary>
        /// Reached through CompanyOffline. Going through the property instead of the field raises
        /// CompanyIsEnable's notification.
        /// </summary>
        private void B1InstanceCompanyEntity_CompanyOffline()
        {
            CompanyIsEnable = false;
        }
        private void B1InstanceCompanyEntity_CompanyOnline()
        {
            CompanyIsEnable = true;
        }
    }

    /// <summary>
    /// Snapshot of the wizard's settings, split into sections. Any section whose source part was
    /// missing stays null.
    /// </summary>
    public class ConfigurationTemplate
    {
        public ConfigurationTemplate() { }
        /// <summary>
        /// Builds only the sections whose source part of the model is non-null, and a null model
        /// leaves every section null. Passwords end up encrypted inside the section objects.
        /// </summary>
        public ConfigurationTemplate(InitializationWizardModel model)
        {
            if (model != null)
            {
                BELTARIA.Agent.Console.RSPAgentServiceClient.GeneralConfig general = model.GeneralConfig;
                if (general != null)
                {
                    // general.proxy may be null, in which case ProxyConfig's constructor leaves
                    // its defaults. Proxy is therefore non-null whenever GeneralConfig is.
                    Proxy = new ProxyConfig(general.proxy);
                }

                BELTARIA.Agent.Console.RSPAgentServiceClient.B1ServerConfig b1Server = model.B1ServerConfig;
                if (b1Server != null)
                {
                    BOneServer = new BOneServerConfig(b1Server);
                }

                BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelConfig channel = model.ChannelConfig;
                if (channel != null)
                {
                    // The three channel sections are built whenever the channel part exists, even
                    // if one of its sub-parts is null. Each section constructor then leaves its
                    // properties at their defaults.
                    SapChannelConfig sap = new SapChannelConfig(channel.sapChannel);
                    PartnerChannelConfig partner = new PartnerChannelConfig(channel.partnerChannel);
                    EmailChannelConfig email = new EmailChannelConfig(channel.emailChannel);
                    Channels = new ChannelsConfig(sap, partner, email);
                }

                BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnection = model.DatabaseConfig;
                if (dbConnection != null)
                {
                    Database = new DatabaseConfig(dbConnection);
                }

                // MonitoredDatabasesConfig leaves Companies null for an empty collection as well
                // as for a null one.
                System.Collections.ObjectModel.ObservableCollection<B1InstanceCompanyEntity> monitoredDatabases = model.Companies;
                if (monitoredDatabases != null)
                {
                    MonitoredDatabases = new MonitoredDatabasesConfig(monitoredDatabases);
                }

                BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadConfig downloadConfig = model.SoftwareUpdateConfig;
                if (downloadConfig != null)
                {
                    SoftwareUpdate = new SoftwareUpdateConfig(downloadConfig);
                }

                // Writes the result back onto the model even when it is null, so after
                // construction the model holds this template's section.
                model.MonitoredDatabasesConfig = MonitoredDatabases;
            }
        }

        public ProxyConfig Proxy { get; set; }
        public BOneServerConfig BOneServer { get; set; }
        public ChannelsConfig Channels { get; set; }
        public DatabaseConfig Database { get; set; }
        public MonitoredDatabasesConfig MonitoredDatabases { get; set; }
        public SoftwareUpdateConfig SoftwareUpdate { get; set; }
    }

    public class ProxyConfig
    {
        public ProxyConfig()
        {
        }

        /// <summary>
        /// Copies the service proxy settings, and a null config leaves the defaults. The password
        /// is encrypted with the symmetric cryptographer; a null or empty one is stored as null.
        /// </summary>
        public ProxyConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.Proxy config)
        {
            if (config != null)
            {
                Enabled = config.enabled;
                UseDefault = config.useDefaultSettings;
                Address = config.host;
                Port = config.port;
                UserName = config.userName;
                string password = config.password;
                Password = string.IsNullOrEmpty(password) ? null : Cryptographer.SymmetricCryptographer.Encrypt(password);
            }
        }

        public bool Enabled { get; set; }

        public bool UseDefault { get; set; }

        public string Address { get; set; }

        public int Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Reverse of the constructor: writes each property into the service object and decrypts
        /// the password. A null stored password gives a null proxy password, so an empty original
        /// comes back as null rather than empty. A null proxy is ignored.
        /// </summary>
        public void SetProxy(BELTARIA.Agent.Console.RSPAgentServiceClient.Proxy proxy)
        {
            if (proxy != null)
            {
                proxy.enabled = Enabled;
                proxy.useDefaultSettings = UseDefault;
                proxy.host = Address;
                proxy.port = Port;
                proxy.userName = UserName;

                proxy.password = Password == null ? null : Cryptographer.SymmetricCryptographer.Decrypt(Password);
            }
        }
    }

    public class BOneServerConfig
    {
        public BOneServerConfig()
        {
        }

        /// <summary>
        /// UseCustomeLicense carries the service's useCustomSystemID flag; the other three fields
        /// copy across under matching names.
        /// </summary>
        public BOneServerConfig(B1ServerConfig config)
        {
            if (config != null)
            {
                UseCustomeLicense = config.useCustomSystemID;
                LicenseFilePath = config.licenseFilePath;
                SystemNumber = config.systemNumber;
                InstallationNumber = config.installationNumber;
            }
        }

        public bool UseCustomeLicense { get; set; }

        public string LicenseFilePath { get; set; }

        public string SystemNumber { get; set; }

        public string InstallationNumber { get; set; }

        /// <summary>
        /// Writes the four values back, and does nothing for a null config.
        /// </summary>
        public void SetConfig(B1ServerConfig config)
        {
            if (config != null)
            {
                config.useCustomSystemID = UseCustomeLicense;
                config.licenseFilePath = LicenseFilePath;
                config.systemNumber = SystemNumber;
                config.installationNumber = InstallationNumber;
            }
        }
    }

    public class ChannelsConfig
    {
        public ChannelsConfig()
        {
        }

        /// <summary>
        /// Stores the three sections as given, nulls included.
        /// </summary>
        public ChannelsConfig(SapChannelConfig sap, PartnerChannelConfig partner, EmailChannelConfig email)
        {
            SAP = sap;
            Partner = partner;
            Email = email;
        }

        public SapChannelConfig SAP { get; set; }

        public PartnerChannelConfig Partner { get; set; }

        public EmailChannelConfig Email { get; set; }
    }

    public class SapChannelConfig
    {
        public SapChannelConfig()
        {
        }

        /// <summary>
        /// SUser takes the service's s_Number. The password is encrypted, and a null or empty one
        /// is stored as null.
        /// </summary>
        public SapChannelConfig(SAPChannelConfig config)
        {
            if (config != null)
            {
                SUser = config.s_Number;
                string password = config.password;
                Password = string.IsNullOrEmpty(password) ? null : Cryptographer.SymmetricCryptographer.Encrypt(password);
            }
        }

        public string SUser { get; set; }

        public string Password { get; set; }

        public void SetConfig(SAPChannelConfig config)
        {
            if (config != null)
            {
                // enabled is set to true on every write, whatever the service object held before,
                // because this section stores no enabled flag of its own.
                config.enabled = true;

                config.s_Number = SUser;
                config.password = Password == null ? null : Cryptographer.SymmetricCryptographer.Decrypt(Password);
            }
        }
    }

    public class PartnerChannelConfig
    {
        public PartnerChannelConfig()
        {
        }

        /// <summary>
        /// ServerUrl carries webDavAddress. The password is encrypted like those of the other
        /// sections, while the certificate serial number is copied as text.
        /// </summary>
        public PartnerChannelConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.PartnerChannelConfig config)
        {
            if (config != null)
            {
                Enabled = config.enabled;
                ServerUrl = config.webDavAddress;
                UserName = config.userName;
                string password = config.password;
                Password = string.IsNullOrEmpty(password) ? null : Cryptographer.SymmetricCryptographer.Encrypt(password);
                CertificateSerialNumber = config.certificateSerialNumber;
            }
        }

        public bool Enabled { get; set; }

        public string ServerUrl { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string CertificateSerialNumber { get; set; }

        /// <summary>
        /// Copies every field back and decrypts the password; a null config is ignored.
        /// </summary>
        public void SetConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.PartnerChannelConfig config)
        {
            if (config != null)
            {
                config.enabled = Enabled;
                config.webDavAddress = ServerUrl;
                config.userName = UserName;
                config.password = Password == null ? null : Cryptographer.SymmetricCryptographer.Decrypt(Password);
                config.certificateSerialNumber = CertificateSerialNumber;
            }
        }
    }

    public class EmailChannelConfig
    {
        public EmailChannelConfig() { }

        /// <summary>
        /// Only the SMTP password is encrypted here, and the other fields copy as they are. The
        /// recipient collection is flattened into one separated string.
        /// </summary>
        public EmailChannelConfig(BELTARIA.Agent.Console.RSPAgentServiceClient.EmailChannelConfig serviceEmailChannelConfig)
        {
            if (serviceEmailChannelConfig != null)
            {
                Enabled = serviceEmailChannelConfig.enabled;
                SmtpServer = serviceEmailChannelConfig.smtpServer;
                SmtpPort = serviceEmailChannelConfig.smtpPort;
                SecurityLevel = serviceEmailChannelConfig.securityLevel;
                SmtpAuthType = serviceEmailChannelConfig.smtpAuthType;
                SmtpUserName = serviceEmailChannelConfig.smtpUserName;
                string password = serviceEmailChannelConfig.smtpPassword;
                SmtpPassword = string.IsNullOrEmpty(password) ? null : Cryptographer.SymmetricCryptographer.Encrypt(password);
                ClientID = serviceEmailChannelConfig.clientID;
                ClientSecret = serviceEmailChannelConfig.clientSecret;
                AgentEmail = serviceEmailChannelConfig.agentEmail;

                // A null collection leaves Recipients null, which SetConifg turns back into a null
                // list.
                System.Collections.ObjectModel.ObservableCollection<string> recipients = serviceEmailChannelConfig.recipients;
                if (recipients != null)
                {
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    foreach (string recipient in recipients)
                    {
                        // Each address is followed by a separator, so ["a", "b"] becomes "a;b;"
                        // and an empty collection becomes an empty string.
                        builder.Append(recipient).Append(';');
                    }
                    Recipients = builder.ToString();
                }
            }
        }

        public bool Enabled { get; set; }

        public string SmtpServer { get; set; }

        public int SmtpPort { get; set; }

        public SmtpSecurityLevel SecurityLevel { get; set; }

        public SmtpAuthenticationType SmtpAuthType { get; set; }

        public string SmtpUserName { get; set; }

        public string SmtpPassword { get; set; }

        public string ClientID { get; set; }

        public string ClientSecret { get; set; }

        public string AgentEmail { get; set; }

        public string Recipients { get; set; }

        /// <summary>
        /// Writes the values back, decrypting the SMTP password, and rebuilds the recipient list
        /// from the flattened string.
        /// </summary>
        public void SetConifg(BELTARIA.Agent.Console.RSPAgentServiceClient.EmailChannelConfig emailChannelConfig)
        {
            if (emailChannelConfig != null)
            {
                emailChannelConfig.enabled = Enabled;
                emailChannelConfig.smtpServer = SmtpServer;
                emailChannelConfig.smtpPort = SmtpPort;
                emailChannelConfig.securityLevel = SecurityLevel;
                emailChannelConfig.smtpAuthType = SmtpAuthType;
                emailChannelConfig.smtpUserName = SmtpUserName;
                emailChannelConfig.smtpPassword = SmtpPassword == null ? null : Cryptographer.SymmetricCryptographer.Decrypt(SmtpPassword);
                emailChannelConfig.clientID = ClientID;
                emailChannelConfig.clientSecret = ClientSecret;
                emailChannelConfig.agentEmail = AgentEmail;
                if (Recipients != null)
                {
                    System.Collections.ObjectModel.ObservableCollection<string> recipientList = new System.Collections.ObjectModel.ObservableCollection<string>();
                    // RemoveEmptyEntries drops the trailing separator and any doubled ones, and
                    // Trim strips surrounding spaces, so "a; b;" yields ["a", "b"]. An empty
                    // string yields an empty list rather than null.
                    string[] recipients = this.Recipients.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (string recipient in recipients)
                    {
                        recipientList.Add(recipient.Trim());
                    }

                    emailChannelConfig.recipients = recipientList;
                }
                else
                {
                    emailChannelConfig.recipients = null;
                }
            }
        }
    }

    public class DatabaseConfig
    {
        public DatabaseConfig()
        {
        }

        /// <summary>
        /// Instance carries hanaInstance and DBType carries the service's type. The password is
        /// encrypted, and a null or empty one is stored as null.
        /// </summary>
        public DatabaseConfig(DbConnectionConfig config)
        {
            if (config != null)
            {
                DBType = config.type;
                Server = config.server;
                UseTrustedConnection = config.useTrustedConnection;
                UserName = config.userName;
                string password = config.password;
                Password = string.IsNullOrEmpty(password) ? null : Cryptographer.SymmetricCryptographer.Encrypt(password);
                Instance = config.hanaInstance;
                Tenant = config.tenant;
            }
        }

        public DbServerType DBType { get; set; }
        public string Server { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool UseTrustedConnection { get; set; }

        public string Instance { get; set; }

        public string Tenant { get; set; }

        /// <summary>
        /// Inverse of the constructor, decrypting the password on the way back; a null config is
        /// ignored.
        /// </summary>
        public void SetConfig(DbConnectionConfig config)
        {
            if (config != null)
            {
                config.type = DBType;
                config.server = Server;
                config.useTrustedConnection = UseTrustedConnection;
                config.userName = UserName;
                config.password = Password == null ? null : Cryptographer.SymmetricCryptographer.Decrypt(Password);
                config.hanaInstance = Instance;
                config.tenant = Tenant;
            }
        }
    }

    public class SoftwareUpdateConfig
    {
        public SoftwareUpdateConfig()
        {
        }

        public SoftwareUpdateConfig(DownloadConfig config)
        {
            if (config != null)
            {
                DownloadEnable = config.downloadEnable;
                SUser = config.downloadUser;
                string password = config.downloadPassword;
                Password = string.IsNullOrEmpty(password) ? null : Cryptographer.SymmetricCryptographer.Encrypt(password);
                // KeepRSPUpdate is true only when rspAction is DownloadandUpdate, and any other
                // action reads as false.
                KeepRSPUpdate = config.rspAction == DownloadAction.DownloadandUpdate;
                KeepBOneUpdate = config.b1Action == DownloadAction.PretestAndNotification || config.b1Action == DownloadAction.PretestAndDownload;
            }
        }

        public bool DownloadEnable { get; set; }

        public string SUser { get; set; }

        public string Password { get; set; }

        public bool KeepRSPUpdate { get; set; }

        public bool KeepBOneUpdate { get; set; }

        public void SetConfig(DownloadConfig config)
        {
            if (config != null)
            {
                config.downloadEnable = DownloadEnable;
                config.downloadUser = SUser;
                config.downloadPassword = Password == null ? null : Cryptographer.SymmetricCryptographer.Decrypt(Password);
                // true writes DownloadandUpdate and false writes PretestAndDownload, which the
                // constructor reads back as false.
                config.rspAction = KeepRSPUpdate ? DownloadAction.DownloadandUpdate : DownloadAction.PretestAndDownload;
                config.b1Action = KeepBOneUpdate ? DownloadAction.PretestAndNotification : DownloadAction.PretestAndDownload;
            }
        }
    }

    /// <summary>
    /// Stores one CompanyDatabase per entity, so monitoring choices can later be matched back onto
    /// another entity list.
    /// </summary>
    public class MonitoredDatabasesConfig
    {
        public MonitoredDatabasesConfig()
        {
        }

        /// <summary>
        /// Copies the entities in order. A null or empty collection leaves Companies null rather
        /// than an empty array. Server stores the computed WholeDbServer text.
        /// </summary>
        public MonitoredDatabasesConfig(System.Collections.ObjectModel.ObservableCollection<B1InstanceCompanyEntity> b1InstanceCompanyEntities)
        {
            if (b1InstanceCompanyEntities != null && b1InstanceCompanyEntities.Count > 0)
            {
                int count = b1InstanceCompanyEntities.Count;
                Companies = new CompanyDatabase[count];

                for (int i = 0; i < count; i++)
                {
                    Companies[i] = new CompanyDatabase
                    {
                        IsMonitored = b1InstanceCompanyEntities[i].IsMonitored,
                        Name = b1InstanceCompanyEntities[i].DbName,
                        Type = b1InstanceCompanyEntities[i].SystemType,
                        Server = b1InstanceCompanyEntities[i].WholeDbServer,
                        CommonDBName = b1InstanceCompanyEntities[i].CommonDBName
                    };
                }
            }
        }

        public CompanyDatabase[] Companies { get; set; }

        /// <summary>
        /// For each stored entry, finds entities by DbName, and also by WholeDbServer and
        /// CommonDBName when the stored Server has text. Nothing happens if Companies is null or
        /// the entity collection is null or empty. Entities that match no entry are left untouched,
        /// and one entity matched by several entries ends with the last entry's values.
        /// </summary>
        public void SetConfig(System.Collections.ObjectModel.ObservableCollection<B1InstanceCompanyEntity> b1InstanceCompanyEntities)
        {
            if (b1InstanceCompanyEntities != null && b1InstanceCompanyEntities.Count > 0 && Companies != null)
            {
                for (int i = 0; i < Companies.Length; i++)
                {
                    IEnumerable<B1InstanceCompanyEntity> matchedEntities = null;

                    if (!string.IsNullOrEmpty(Companies[i].Server))
                    {
                        // ToList runs the filter at once, while i still points at the current
                        // entry. A deferred query would read i later, after the loop had moved on.
                        matchedEntities = b1InstanceCompanyEntities.Where(o => o.DbName == Companies[i].Name && o.WholeDbServer == Companies[i].Server && o.CommonDBName == Companies[i].CommonDBName).ToList();
                    }
                    else
                    {
                        // For example, a stored Name "DB1" with an empty Server updates every
                        // entity named "DB1", on every server.
                        matchedEntities = b1InstanceCompanyEntities.Where(o => o.DbName == Companies[i].Name).ToList();
                    }


                    if (matchedEntities.Count() > 0)
                    {
                        foreach (B1InstanceCompanyEntity company in matchedEntities)
                        {
                            // Setting IsMonitored raises ComanyMonitioredChanged on the entity.
                            // Because SystemType is written afterwards, that event still sees the
                            // old SystemType.
                            company.IsMonitored = Companies[i].IsMonitored;
                            company.SystemType = Companies[i].Type;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flat record of one company's monitoring choice, plus the keys used to match it again:
        /// Name, Server and CommonDBName.
        /// </summary>
        public class CompanyDatabase
        {
            public bool IsMonitored { get; set; }
            public string Name { get; set; }
            public SystemType Type { get; set; }
            public string Server { get; set; }
            public string CommonDBName { get; set; }
        }

    }
}
