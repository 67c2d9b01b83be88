/*
 * Builds and hands out WCF client channels that the console uses to reach an agent service over
 * net.tcp. One shared controller holds a channel factory per service, and every service property
 * calls CreateChannel on one of them. AgentConsoleConfig must therefore be set, and
 * InitializeServiceClient must have run, before any service property is read. Initialization loads
 * the WCF configuration path and tries a short ping with the stored domain credentials, keeping
 * them only if it succeeds. It then rebuilds every factory and runs a version check, which on a
 * security negotiation failure asks for new credentials and starts over. Each endpoint address
 * comes from the selected configured server, or from the local agent address and port when no
 * server name matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.CallbackListener;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Communication;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// Shared controller that owns the service factories and raises PropertyChanged. Its
    /// constructor is private, so callers go through Instance.
    /// </summary>
    public class AgentConsoleController : INotifyPropertyChanged
    {
        #region Static Property
        /// <summary>
        /// Created when the type initializes, so Instance normally returns this object without
        /// building another.
        /// </summary>
        private static AgentConsoleController models = new AgentConsoleController();
        public static AgentConsoleController Instance
        {
            get
            {
                if (models == null)
                {
                    models = new AgentConsoleController();
                }
                return models;
            }
        }

        /// <summary>
        /// Shared, writable layout direction for the console; it starts as left-to-right.
        /// </summary>
        public static FlowDirection ColsoleFlowDirection = FlowDirection.LeftToRight;
        #endregion

        #region constants

        private const string DualHttpBindingConfigurationName = "RSP_WSDualHttpBinding";
        private const string HttpBindingConfigurationName = "RSP_WSHttpBinding";
        private const string TcpBindingConfigurationName = "RSP_TcpBinding";
        /// <summary>
        /// Each service name below becomes the last path segment of its endpoint URI in
        /// InitializeEndpointAddress, for example .../RSP/CompanyService.
        /// </summary>
        private const string CompanyServiceName = "CompanyService";
        /// <summary>
        /// Used by the CertificateTransferService property. The CertificateService property uses
        /// CertServiceName instead.
        /// </summary>
        private const string CertificateServiceName = "CertificateService";
        private const string ContentUploadServiceName = "ContentUploadService";
        private const string CorrectiveTaskServiceName = "CorrectiveTaskService";
        private const string ConfigurationServiceName = "ConfigurationService";
        private const string DatabaseServiceName = "DatabaseService";
        private const string FileServiceName = "FileService";
        private const string GeneralSerivceName = "GeneralSerivce";
        private const string PackageDownloadServiceName = "PackageDownloadService";
        private const string ResultServiceName = "ResultService";
        private const string TaskExecutionServiceName = "TaskExecutionService";
        private const string TaskServiceName = "TaskService";
        private const string UserServiceName = "UserService";
        private const string CertServiceName = "CertService";
        private const string BackupRestoreServiceName = "BackupRestoreService";
        private const string PretestServiceName = "PretestService";

        #endregion

        #region members

        /// <summary>
        /// Path of the WCF configuration file that every factory is built from.
        /// InitializeServiceClient sets it before calling CreateService, and that order is needed.
        /// </summary>
        private string WcfConfigurationFilePath = string.Empty;
        private BELTARIA.Agent.Console.Views.RSPAgentConsole currentMainConsole;
        private AgentConsoleConfig agentConsoleConfig;
        private ChannelFactory<ICompanyServiceChannel> companyService;
        private ChannelFactory<ICertificateTransferServiceChannel> certificateTransferService;
        /// <summary>
        /// Public callback listener. Channels from contentUploadService that are created without
        /// their own InstanceContext deliver server callbacks to this object.
        /// </summary>
        public UploadServiceCallBackListener ContentUoloadCallBack;
        private DuplexChannelFactory<IContentUploadServiceChannel> contentUploadService;
        /// <summary>
        /// Cached upload channel. It is created on the first read of ContentUploadService and then
        /// shared by every caller.
        /// </summary>
        private IContentUploadServiceChannel contentUploadServiceChannel;
        
        private ChannelFactory<ICorrectiveTaskServiceChannel> correctiveTaskService;
        private ChannelFactory<IConfigurationServiceChannel> configurationService;
        private ChannelFactory<IDatabaseServiceChannel> databaseService;
        private FileCallbackListener fileServiceCallback;
        private DuplexChannelFactory<IFileServiceChannel> fileService;
        private ChannelFactory<IGeneralSerivceChannel> generalService;
        public PackageServiceCallBackListener PackageDownloadCallBack;
        private DuplexChannelFactory<IPackageDownloadServiceChannel> packageDownloadService;
        private IPackageDownloadServiceChannel packageDownloadServiceChannel;
        private ChannelFactory<IResultServiceChannel> resultService;
        private ChannelFactory<IUserServiceChannel> userService;
        public TaskCallBackListener taskCallBack;
        private DuplexChannelFactory<ITaskServiceChannel> taskService;
        private ITaskServiceChannel taskServiceChannel;
        private TaskExecutionCallbackListener taskExecutionServiceCallback;
        private DuplexChannelFactory<ITaskExecutionServiceChannel> taskExecutionService;
        private ChannelFactory<ICertificateServiceChannel> certService;
        private ChannelFactory<IBackupRestoreServiceChannel> backupRestoreService;
        private ChannelFactory<IPretestServiceChannel> pretestService;

        #endregion

        #region constructor

        /// <summary>
        /// Leaves the config and every factory null. The service properties only work after
        /// AgentConsoleConfig is assigned and InitializeServiceClient is called.
        /// </summary>
        private AgentConsoleController()
        {
        }

        #endregion

        #region public interface

        #region service operation


        /// <summary>
        /// Gets the RSP version.
        /// </summary>
        /// <value>The RSP version.</value>
        public string RSPVersion
        {
            // Taken from the shared utility's version number, not from the connected server.
            get { return global::BELTARIA.Agent.Common.Utilities.Utility.VersionNumber.ToString(); }
        }

        public Views.RSPAgentConsole CurrentMainConsole
        {
            get
            {
                return currentMainConsole;
            }
            set
            {
                currentMainConsole = value;
            }
        }

        public AgentConsoleConfig AgentConsoleConfig
        {
            get
            { return agentConsoleConfig; }
            set
            { agentConsoleConfig = value; }
        }

        /// <summary>
        /// Resolves the selected server host through DNS. Returns true if any of its addresses
        /// equals one of this machine's addresses or the IPv4 loopback.
        /// </summary>
        public bool IsConsoleServiceSameMachine
        {
            get
            {
                // GetHostEntry throws on an unresolvable host, and nothing here catches it, so the
                // exception reaches the caller.
                IPAddress[] serverAddress = GetServerAddress();
                if (serverAddress != null)
                {
                    List<IPAddress> localAddresses = new List<IPAddress>();
                    localAddresses.AddRange(Dns.GetHostAddresses(Dns.GetHostName()));
                    // The IPv4 loopback is added explicitly because the host-name lookup may not
                    // list it.
                    localAddresses.Add(IPAddress.Loopback);
                    foreach (IPAddress local in localAddresses)
                    {
                        foreach (IPAddress sa in serverAddress)
                        {
                            if (local.Equals(sa))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Tells whether a server or server\instance name points at this machine. Any error counts
        /// as not local.
        /// </summary>
        public bool IsLocalInstance(string instance)
        {
            try
            {
                // Keeps the part before the first backslash: "DBHOST\INST1" gives "DBHOST", and a
                // name with no backslash is used whole. Because the test is > 0, a leading
                // backslash leaves the string unchanged.
                string serverName = instance.IndexOf(@"\") > 0 ? instance.Substring(0, instance.IndexOf(@"\")) : instance;
                List<IPAddress> localAddresses = new List<IPAddress>();
                localAddresses.AddRange(Dns.GetHostAddresses(Dns.GetHostName()));
                localAddresses.Add(IPAddress.Loopback);
                if (Dns.GetHostAddresses(serverName).Any(localAddresses.Contains))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Failures, including a null instance that makes IndexOf throw, are logged and
                // reported as not local.
                LogManager.Logger.Error(ex);
            }
            return false;
        }

        private IPAddress[] GetServerAddress()
        {
            return Dns.GetHostEntry(GetServerHost()).AddressList;
        }

        /// <summary>
        /// Returns the ServiceAddress of the first configured server whose Name equals SelectAgent,
        /// otherwise LocalAgentAddress. InitializeEndpointAddress matches servers the same way, so
        /// this is the host that channels connect to.
        /// </summary>
        private string GetServerHost()
        {
            for (int i = 0; i < AgentConsoleConfig.ConfiguredBELTARIAServer.Count; i = i + 1)
            {
                if (AgentConsoleConfig.ConfiguredBELTARIAServer[i].Name == AgentConsoleConfig.SelectAgent)
                {
                    return AgentConsoleConfig.ConfiguredBELTARIAServer[i].ServiceAddress;
                }
            }
            return AgentConsoleConfig.LocalAgentAddress;
        }

        /// <summary>
        /// Uncached properties like this one return a new channel on every read, and the caller
        /// owns it. CheckAuthentication, for example, disposes the GeneralService channel it took.
        /// </summary>
        public ICompanyServiceChannel CompanyService
        {
            get { return companyService.CreateChannel(InitializeEndpointAddress(CompanyServiceName)); }
        }
        /// <summary>
        /// Uses the "CertificateService" path segment, while the CertificateService property below
        /// uses "CertService".
        /// </summary>
        public ICertificateTransferServiceChannel CertificateTransferService
        {
            get { return certificateTransferService.CreateChannel(InitializeEndpointAddress(CertificateServiceName)); }
        }
        public IContentUploadServiceChannel ContentUploadService
        {
            // Later reads return this same object whatever its state. InitializeServiceClient does
            // not clear it, so a second initialization keeps the channel built from the earlier
            // factory.
            get { return contentUploadServiceChannel ?? (contentUploadServiceChannel = contentUploadService.CreateChannel(InitializeEndpointAddress(ContentUploadServiceName))); }
        }

        public ICorrectiveTaskServiceChannel CorrectiveTaskService
        {
            get { return correctiveTaskService.CreateChannel(InitializeEndpointAddress(CorrectiveTaskServiceName)); }
        }

        public IConfigurationServiceChannel ConfigurationService
        {
            get { return configurationService.CreateChannel(InitializeEndpointAddress(ConfigurationServiceName)); }
        }
        public IDatabaseServiceChannel DatabaseService
        {
            get { return databaseService.CreateChannel(InitializeEndpointAddress(DatabaseServiceName)); }
        }

        public IFileServiceChannel FileService
        {
            // The factory's InstanceContext was bound to fileServiceCallback, so server callbacks
            // on this channel go to that shared listener.
            get { return fileService.CreateChannel(InitializeEndpointAddress(FileServiceName)); }
        }

        public IGeneralSerivceChannel GeneralService
        {
            get
            {
                IGeneralSerivceChannel generalSerivceChannel = generalService.CreateChannel(InitializeEndpointAddress(GeneralSerivceName));
                // Every call on a GeneralService channel gets a one-minute operation timeout. The
                // two authentication checks lower it to ten seconds on the channel they ping with.
                generalSerivceChannel.OperationTimeout = TimeSpan.FromMinutes(1);
                return generalSerivceChannel;
            }
        }

        public IPackageDownloadServiceChannel PackageDownloadService
        {
            get
            {
                // Cached like ContentUploadService; callbacks go to PackageDownloadCallBack.
                return packageDownloadServiceChannel ?? (packageDownloadServiceChannel = packageDownloadService.CreateChannel(InitializeEndpointAddress(PackageDownloadServiceName)));
            }
        }

        public IResultServiceChannel ResultService
        {
            get { return resultService.CreateChannel(InitializeEndpointAddress(ResultServiceName)); }
        }

        public IUserServiceChannel UserService
        {
            get { return userService.CreateChannel(InitializeEndpointAddress(UserServiceName)); }
        }


        public ITaskServiceChannel TaskService
        {
            get
            {
                // Cached like ContentUploadService; callbacks go to taskCallBack.
                return taskServiceChannel ?? (taskServiceChannel = taskService.CreateChannel(InitializeEndpointAddress(TaskServiceName)));
            }
        }
        public ITaskExecutionServiceChannel TaskExecutionService
        {
            // A new channel on each read, with callbacks going to the shared
            // taskExecutionServiceCallback. CreateTaskExecutionClient gives a caller its own
            // listener instead.
            get { return taskExecutionService.CreateChannel(InitializeEndpointAddress(TaskExecutionServiceName)); }
        }
        
        public ICertificateServiceChannel CertificateService
        {
            get { return certService.CreateChannel(InitializeEndpointAddress(CertServiceName)); }
        }

        public IBackupRestoreServiceChannel BackupRestoreService
        {
            get { return backupRestoreService.CreateChannel(InitializeEndpointAddress(BackupRestoreServiceName)); }
        }

        public IPretestServiceChannel PretestService
        {
            get { return pretestService.CreateChannel(InitializeEndpointAddress(PretestServiceName)); }
        }

        /// <summary>
        /// Steps run in a fixed order. It reads the config path first, then decides on credentials
        /// with a ping, then rebuilds all factories, and finally runs the version check. It returns
        /// that check's result, which may come from a nested run after the user re-enters
        /// credentials.
        /// </summary>
        public bool InitializeServiceClient()
        {
            LogManager.Logger.Info("Start initializing service client");
            // The Remoting section's Config.FilePath names the WCF file that every factory loads.
            // It must be set before CheckAuthenticationWithNoPopup builds its test factory.
            RSPConfiguration remotConfig = ConfigurationManager.getConfiguration("RSP.Agent.Console", "Remoting");
            WcfConfigurationFilePath = remotConfig.Config.FilePath;

            string userDomain = String.Empty;
            string userName = string.Empty;
            string userPassword = string.Empty;

            // Stored credentials are used only if a ping with them succeeds within ten seconds.
            // Otherwise user, password and domain stay empty strings for every factory.
            if (CheckAuthenticationWithNoPopup())
            {
                // The domain can come back null when DomainUser has no '@' or '\' separator.
                GetDomainUser(out userDomain, out userName);
                userPassword = this.AgentConsoleConfig.DomainPassword;
            }

            // One behavior instance is shared by all plain factories, while each duplex factory
            // below gets its own.
            var consoleProxy = new AgentConsoleBehavior();
            companyService = this.CreateService<ICompanyServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            certificateTransferService = this.CreateService<ICertificateTransferServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            correctiveTaskService = this.CreateService<ICorrectiveTaskServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            configurationService = this.CreateService<IConfigurationServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            databaseService = this.CreateService<IDatabaseServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            // Replaces the test factory that CheckAuthenticationWithNoPopup left in generalService
            // with one that carries the credentials chosen above.
            generalService = this.CreateService<IGeneralSerivceChannel>(userName, userPassword, userDomain, consoleProxy);
            resultService = this.CreateService<IResultServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            userService = this.CreateService<IUserServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            certService = this.CreateService<ICertificateServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            backupRestoreService = this.CreateService<IBackupRestoreServiceChannel>(userName, userPassword, userDomain, consoleProxy);
            pretestService = this.CreateService<IPretestServiceChannel>(userName, userPassword, userDomain, consoleProxy);

            // Each run creates new listener objects. Handlers attached to listeners from an
            // earlier run do not move to the new factories. Each duplex factory binds its listener
            // through an InstanceContext, and CreateChannel(address) channels send callbacks
            // there.
            taskCallBack = new TaskCallBackListener();
            taskService = new RSPDuplexChannelFactory<ITaskServiceChannel>(WcfConfigurationFilePath, new InstanceContext(taskCallBack));
            taskService.Endpoint.Behaviors.Add(new AgentConsoleBehavior());

            taskExecutionServiceCallback = new TaskExecutionCallbackListener();
            taskExecutionService = new RSPDuplexChannelFactory<ITaskExecutionServiceChannel>(WcfConfigurationFilePath, new InstanceContext(taskExecutionServiceCallback));
            taskExecutionService.Endpoint.Behaviors.Add(new AgentConsoleBehavior());
            PackageDownloadCallBack = new PackageServiceCallBackListener();
            packageDownloadService = new RSPDuplexChannelFactory<IPackageDownloadServiceChannel>(WcfConfigurationFilePath, new InstanceContext(PackageDownloadCallBack));
            packageDownloadService.Endpoint.Behaviors.Add(new AgentConsoleBehavior());
            ContentUoloadCallBack = new UploadServiceCallBackListener();
            contentUploadService = new RSPDuplexChannelFactory<IContentUploadServiceChannel>(WcfConfigurationFilePath, new InstanceContext(ContentUoloadCallBack));
            contentUploadService.Endpoint.Behaviors.Add(new AgentConsoleBehavior());

            fileServiceCallback = new FileCallbackListener();
            fileService = new RSPDuplexChannelFactory<IFileServiceChannel>(WcfConfigurationFilePath, new InstanceContext(fileServiceCallback));
            fileService.Endpoint.Behaviors.Add(new AgentConsoleBehavior());
            
            // Duplex factories are constructed without credentials, so the same Windows credential
            // values are assigned here after construction.
            taskService.Credentials.Windows.ClientCredential.Domain = userDomain;
            taskService.Credentials.Windows.ClientCredential.UserName = userName;
            taskService.Credentials.Windows.ClientCredential.Password = userPassword;
            fileService.Credentials.Windows.ClientCredential.Domain = userDomain;
            fileService.Credentials.Windows.ClientCredential.UserName = userName;
            fileService.Credentials.Windows.ClientCredential.Password = userPassword;
            taskExecutionService.Credentials.Windows.ClientCredential.Domain = userDomain;
            taskExecutionService.Credentials.Windows.ClientCredential.UserName = userName;
            taskExecutionService.Credentials.Windows.ClientCredential.Password = userPassword;
            packageDownloadService.Credentials.Windows.ClientCredential.Domain = userDomain;
            packageDownloadService.Credentials.Windows.ClientCredential.UserName = userName;
            packageDownloadService.Credentials.Windows.ClientCredential.Password = userPassword;
            contentUploadService.Credentials.Windows.ClientCredential.Domain = userDomain;
            contentUploadService.Credentials.Windows.ClientCredential.UserName = userName;
            contentUploadService.Credentials.Windows.ClientCredential.Password = userPassword;


            // Runs with the factories just built and may re-enter this method after prompting for
            // new credentials.
            return CheckAuthentication();
        }

        /// <summary>
        /// Splits DomainUser. "op@corp" gives user "op" and domain "corp", while "CORP\op" gives
        /// domain "CORP" and user "op". A plain name leaves the domain null. '@' is checked before
        /// '\', and a null DomainUser throws.
        /// </summary>
        private void GetDomainUser(out string domain, out string userName)
        {
            userName = this.AgentConsoleConfig.DomainUser;
            domain = null;
            int separatorIndex = userName.IndexOf('@');
            if (separatorIndex >= 0)
            {
                domain = userName.Substring(separatorIndex + 1);
                userName = userName.Substring(0, separatorIndex);
            }
            else
            {
                separatorIndex = userName.IndexOf('\\');
                if (separatorIndex >= 0)
                {
                    domain = userName.Substring(0, separatorIndex);
                    userName = userName.Substring(separatorIndex + 1);
                }
            }

        }

        /// <summary>
        /// Builds a factory from the WCF file with the given behavior and a Windows
        /// NetworkCredential. The endpoint address is supplied per channel later, through
        /// InitializeEndpointAddress.
        /// </summary>
        private ChannelFactory<T> CreateService<T>(string userName, string password, string domain, IEndpointBehavior behavior)
        {
            var rspChannelFactory = new RSPChannelFactory<T>(WcfConfigurationFilePath)
                                        {
                                            Endpoint = { Behaviors = { behavior } },
                                            Credentials = { Windows = { ClientCredential = new NetworkCredential(userName, password, domain) } }
                                        };
            return rspChannelFactory;
        }

        /// <summary>
        /// Pings with the stored domain credentials and ten-second timeouts. Returns true only when
        /// PingRSPService returns zero or more, and any exception is logged and gives false without
        /// prompting. As a side effect, generalService becomes this test factory until
        /// InitializeServiceClient replaces it.
        /// </summary>
        private bool CheckAuthenticationWithNoPopup()
        {
            IGeneralSerivceChannel generalSerivceChannel = null;
            try
            {
                string userDomain, userName;
                GetDomainUser(out userDomain, out userName);
                string userPassword = this.AgentConsoleConfig.DomainPassword;
                // Assigned to the field because GeneralService below creates its channel from
                // generalService.
                generalService = this.CreateService<IGeneralSerivceChannel>(userName, userPassword, userDomain, new AgentConsoleBehavior());

                Binding binding = generalService.Endpoint.Binding;
                TimeSpan pingTimeout = TimeSpan.FromSeconds(10);
                binding.SendTimeout = pingTimeout;
                binding.OpenTimeout = pingTimeout;
                binding.CloseTimeout = pingTimeout;
                binding.ReceiveTimeout = pingTimeout;
                // Goes through GeneralService so the channel gets its endpoint address. Its
                // one-minute timeout is then overridden.
                generalSerivceChannel = GeneralService;
                generalSerivceChannel.OperationTimeout = pingTimeout;
                return generalSerivceChannel.PingRSPService() >= 0;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
            finally
            {
                try
                {
                    // Disposing a faulted channel can throw. That error is ignored so that the
                    // ping result, or false, is still returned.
                    if (generalSerivceChannel != null) { generalSerivceChannel.Dispose(); }
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Lowers the general binding's timeouts to ten seconds, runs
        /// VersionCheckUtility.CheckRSPService on a fresh channel, puts back the saved timeouts
        /// once the check returns, and returns IsOK. A security negotiation failure leads to a
        /// credential prompt. Other errors are shown to the user and give false.
        /// </summary>
        private bool CheckAuthentication()
        {
            IGeneralSerivceChannel generalSerivceChannel = null;
            try
            {
                Binding binding = generalService.Endpoint.Binding;
                TimeSpan oldSend = binding.SendTimeout;
                TimeSpan oldClose = binding.CloseTimeout;
                TimeSpan oldOpen = binding.OpenTimeout;
                TimeSpan oldReceive = binding.ReceiveTimeout;
                TimeSpan pingTimeout=TimeSpan.FromSeconds(10);
                binding.SendTimeout = pingTimeout;
                binding.OpenTimeout = pingTimeout;
                binding.CloseTimeout = pingTimeout;
                binding.ReceiveTimeout = pingTimeout;

                generalSerivceChannel = GeneralService;
                generalSerivceChannel.OperationTimeout = pingTimeout;
                var ret = VersionCheckUtility.CheckRSPService(generalSerivceChannel, false).IsOK();

                binding.SendTimeout = oldSend;
                binding.OpenTimeout = oldOpen;
                binding.CloseTimeout = oldClose;
                binding.ReceiveTimeout = oldReceive;

                return ret;
            }
            catch (System.ServiceModel.Security.SecurityNegotiationException sne)
            {
                // Authentication failed, request for new credentials
                LogManager.Logger.Error(sne);
                // The prompt is prefilled with the server host and the stored values. On OK the
                // new values are saved and the whole initialization runs again, so each further
                // negotiation failure prompts again until the user cancels, which returns false.
                RSPAuthForm authForm = new RSPAuthForm(GetServerHost(),this.AgentConsoleConfig.DomainUser,this.AgentConsoleConfig.DomainPassword);
                if (authForm.ShowDialog() == true)
                {
                    this.AgentConsoleConfig.DomainUser = authForm.UserName;
                    this.AgentConsoleConfig.DomainPassword = authForm.Password;
                    agentConsoleConfig.SaveConfig();
                    return InitializeServiceClient();
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                // Non-authentication errors are logged, shown through UIExceptionHandler, and
                // reported as false.
                UIExceptionHandler.HandleUIException(ex);
                return false;
            }
            finally
            {
                try
                {
                    if (generalSerivceChannel != null) { generalSerivceChannel.Dispose(); }
                }
                catch { }
            }
        }
        #endregion

        #region Task service and File service

        /// <summary>
        /// Creates a task execution client. Start a task, to ensure complete communication for the task execution operation, 
        /// a exclusive communication channel should be created for the task execution operation
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <returns>The proxy for the server</returns>
        public ITaskExecutionServiceChannel CreateTaskExecutionClient(TaskExecutionCallbackListener callback)
        {
            // Each call gets its own channel bound to the given callback instead of the shared
            // listener, so notifications for one execution reach only that listener.
            return taskExecutionService.CreateChannel(new InstanceContext(callback), InitializeEndpointAddress(TaskExecutionServiceName));
        }

        /// <summary>
        /// Creates a file client.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <returns>The proxy for the server</returns>
        public IFileServiceChannel CreateFileClient(FileCallbackListener callback)
        {
            // Same per-caller callback binding as CreateTaskExecutionClient, but for the file
            // service.
            return fileService.CreateChannel(new InstanceContext(callback), InitializeEndpointAddress(FileServiceName));
        }

        private EndpointAddress InitializeEndpointAddress(string serviceName)
        {
            try
            {
                RSPServer currentRSPServer = new RSPServer
                {
                    Name = GeneralResources.General_Text_Default,
                    ServiceAddress = AgentConsoleConfig.LocalAgentAddress,
                    ServicePort = AgentConsoleConfig.LocalAgentPort
                };
                for (int i = 0; i < AgentConsoleConfig.ConfiguredBELTARIAServer.Count; i = i + 1)
                {
                    if (AgentConsoleConfig.ConfiguredBELTARIAServer[i].Name == AgentConsoleConfig.SelectAgent)
                    {
                        currentRSPServer = AgentConsoleConfig.ConfiguredBELTARIAServer[i];
                        break;
                    }
                }
                string hostServiceAddress = string.Format("net.tcp://{0}:{1}/RSP", currentRSPServer.ServiceAddress,
                                                          currentRSPServer.ServicePort);
                return new EndpointAddress(new Uri(string.Format("{0}/{1}", hostServiceAddress, serviceName)), new SpnEndpointIdentity(""));
            }
            catch (global::System.Exception e)
            {
                LogManager.Logger.Error("Initialize endpoint address failed.");
                LogManager.Logger.Error(e);
                return null;
            }
        }

        public void HandleFaultException(System.ServiceModel.FaultException exception)
        {
        }
        #endregion
        #endregion

        #region public methods

        #region properity change
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate first so a handler removed on another thread between the check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #endregion

    }

    /// <summary>
    /// Server entry used both for configured servers and for the local-agent default built in
    /// InitializeEndpointAddress. The port is kept as a string and inserted into the URI as it is.
    /// </summary>
    [Serializable]
    public class RSPServer
    {
        private string name = string.Empty;
        private string serviceAddress = string.Empty;
        private string servicePort = string.Empty;
        private bool isLocalAgent = false;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the service address.
        /// </summary>
        /// <value>The service address.</value>
        public string ServiceAddress
        {
            get { return serviceAddress; }
            set { serviceAddress = value; }
        }

        /// <summary>
        /// Gets or sets the service port.
        /// </summary>
        /// <value>The service port.</value>
        public string ServicePort
        {
            get { return servicePort; }
            set { servicePort = value; }
        }

        public bool IsLocalAgent
        {
            get { return isLocalAgent; }
            set { isLocalAgent = value; }
        }
    }
}
