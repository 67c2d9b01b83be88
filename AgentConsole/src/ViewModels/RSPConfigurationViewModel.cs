/*
 * UIChannelConfig holds the channel settings page and compares two copies by serializing
 * ChannelConfig. RSPConfigurationViewModel is created once and keeps, for each page, an edited
 * object bound to the window and an original fetched by a separate service call.
 * RefreshConfiguration loads both from the configuration service. IsConfigChanged compares them,
 * and Save writes the edited settings back, then reloads that page so both copies agree again.
 * Messages go through MessageService when it is set, and otherwise to the message box. Service
 * faults and other exceptions go to UIExceptionHandler and are not thrown to callers.
 */
using System;
using System.ServiceModel;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands.Configuration;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The channel settings page (e-mail, vendor backend, partner WebDAV sub-pages).
    /// </summary>
    public class UIChannelConfig : RSPData
    {
        private int selectConfig;

        private ChannelConfig channelConfig;

        public ChannelConfig ChannelConfig
        {
            get { return channelConfig; }
            set
            {
                channelConfig = value;
                OnPropertyChanged("ChannelConfig");
            }
        }

        /// <summary>
        /// Picks the shown sub-page; Compare ignores it, so switching sub-page is not an edit.
        /// </summary>
        public int SelectConfig
        {
            get { return selectConfig; }
            set
            {
                selectConfig = value;
                OnPropertyChanged("SelectConfig");
            }
        }

        /// <summary>
        /// Same settings as <paramref name="obj"/>, compared by their serialized form.
        /// </summary>
        public bool Compare(object obj)
        {
            UIChannelConfig other = obj as UIChannelConfig;
            if (other == null)
            {
                return false;
            }
            // Two configs count as equal when their serialized bytes match. List entries are
            // written in order, so the same entries in another order compare unequal.
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(ChannelConfig));
            return Serialize(serializer, ChannelConfig) == Serialize(serializer, other.ChannelConfig);
        }

        private static string Serialize(System.Runtime.Serialization.DataContractSerializer serializer, object value)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // Base64 only turns the bytes into strings so they can be compared with ==.
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }

    /// <summary>
    /// The configuration window: one page per <see cref="UIConfigType"/>, each holding the agent's
    /// settings as edited and as last loaded, so a page knows whether it has unsaved changes.
    /// Everything is read from and written to IConfigurationService.
    /// </summary>
    public class RSPConfigurationViewModel : RSPBasicViewModel
    {
        private static readonly object lockFlag = new object();
        private static RSPConfigurationViewModel instance;

        /// <summary>
        /// A zero-based tab index; SaveConfigurationWithoutPrompt adds one to it to get a
        /// UIConfigType.
        /// </summary>
        private int selectedConfigIndex;
        /// <summary>
        /// The originals stay null until their page first loads, and IsConfigChanged reports no
        /// change while they are null.
        /// </summary>
        private UIGeneralConfig originalGeneral;
        private UIUserConfig originalAccount;
        private UIApprocalConfig originalApproval;
        private UIDatabaseServerConfig originalDatabase;
        private UIChannelConfig originalChannel;
        /// <summary>
        /// Backup has no UI wrapper; the original is the service's own DatabaseBackupConfig object.
        /// </summary>
        private DatabaseBackupConfig originalBackup;

        public static RSPConfigurationViewModel Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                        {
                            instance = new RSPConfigurationViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        private RSPConfigurationViewModel()
        {
            // The save command is handed this view model.
            SaveConfigurationCommand = new SaveConfigurationCommand(this);
        }

        public event LanguageChangedHandler OnLanguageChanged;

        /// <summary>
        /// Set from outside; while it is null, messages fall back to the message box.
        /// </summary>
        public IMessageService MessageService { get; set; }

        public SaveConfigurationCommand SaveConfigurationCommand { get; private set; }

        public int SelectedConfigIndex
        {
            get { return selectedConfigIndex; }
            set
            {
                selectedConfigIndex = value;
                OnPropertyChanged("SelectedConfigIndex");
            }
        }

        public UIGeneralConfig RSPGeneralConfiguration { get; private set; } = new UIGeneralConfig();
        public UIUserConfig BELTARIAAccountConfiguration { get; private set; } = new UIUserConfig();
        public UIApprocalConfig RSPApprovalConfiguration { get; private set; } = new UIApprocalConfig();
        public UIDatabaseServerConfig RSPDatabaseConfiguration { get; private set; } = new UIDatabaseServerConfig();
        public UIChannelConfig BELTARIAChannelConfiguration { get; private set; } = new UIChannelConfig();
        public DatabaseBackupConfig RSPDatabaseBackupConfig { get; private set; } = new DatabaseBackupConfig();

        /// <summary>
        /// Picks the message service when present, else runs the fallback.
        /// </summary>
        private void Show(Action<IMessageService> show, Action fallback)
        {
            if (MessageService != null)
            {
                show(MessageService);
            }
            else
            {
                fallback();
            }
        }

        private void Info(string text)
        {
            Show(m => m.ShowInfo(text), () => JalteVel.BELTARIAMessageBox.ShowInfo(text));
        }

        private void Error(string text)
        {
            Show(m => m.ShowError(text), () => JalteVel.BELTARIAMessageBox.ShowError(text));
        }

        public void RefreshConfiguration()
        {
            // Loads every page in UIConfigType order, each with keepSelection false.
            foreach (UIConfigType type in Enum.GetValues(typeof(UIConfigType)))
            {
                RefreshConfiguration(type, false);
            }
        }

        /// <summary>
        /// Reloads one page from the agent (edited and original copy).
        /// </summary>
        public void RefreshConfiguration(UIConfigType type, bool keepSelection)
        {
            try
            {
                IConfigurationServiceChannel service = AgentConsoleController.Instance.ConfigurationService;
                switch (type)
                {
                    case UIConfigType.General:
                        // The config is fetched twice so that the original is a separate object.
                        // If both copies held one object, every compare would find no change.
                        RSPGeneralConfiguration.GeneralConfig = service.GetGeneralConfig();
                        originalGeneral = new UIGeneralConfig() { GeneralConfig = service.GetGeneralConfig() };
                        OnPropertyChanged("RSPGeneralConfiguration");
                        break;
                    case UIConfigType.User:
                        BELTARIAAccountConfiguration.LogonConfig = service.GetLogonConfig();
                        // The user list goes only to the edited copy. The original takes the
                        // current SelectConfig so that both copies agree on the sub-page.
                        BELTARIAAccountConfiguration.AllAccounts = AgentConsoleController.Instance.UserService.GetUserList();
                        originalAccount = new UIUserConfig() { LogonConfig = service.GetLogonConfig(), SelectConfig = BELTARIAAccountConfiguration.SelectConfig };
                        OnPropertyChanged("BELTARIAAccountConfiguration");
                        break;
                    case UIConfigType.Approval:
                        RSPApprovalConfiguration.ApprovalConfig = service.GetApprovalConfig();
                        originalApproval = new UIApprocalConfig() { ApprovalConfig = service.GetApprovalConfig() };
                        OnPropertyChanged("RSPApprovalConfiguration");
                        break;
                    case UIConfigType.Database:
                        // Both copies are filled through LoadDatabase, and only the edited copy
                        // then refreshes its company list.
                        LoadDatabase(RSPDatabaseConfiguration, service);
                        originalDatabase = new UIDatabaseServerConfig();
                        LoadDatabase(originalDatabase, service);
                        RSPDatabaseConfiguration.RefreshCompanies();
                        OnPropertyChanged("RSPDatabaseConfiguration");
                        break;
                    case UIConfigType.Channel:
                        BELTARIAChannelConfiguration.ChannelConfig = service.GetChannelConfig();
                        originalChannel = new UIChannelConfig() { ChannelConfig = service.GetChannelConfig() };
                        OnPropertyChanged("BELTARIAChannelConfiguration");
                        break;
                    case UIConfigType.Backup:
                        // This replaces the bound object instead of filling it, so the property
                        // change must be announced for bindings to see it.
                        RSPDatabaseBackupConfig = service.GetDatabaseBackupConfig();
                        originalBackup = service.GetDatabaseBackupConfig();
                        OnPropertyChanged("RSPDatabaseBackupConfig");
                        break;
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        private static void LoadDatabase(UIDatabaseServerConfig config, IConfigurationServiceChannel service)
        {
            config.B1ServerConfig = service.GetB1ServerConfig();
            config.CompanyConfig = service.GetCompaniesConfig();
            config.DbConnectionConfig = service.GetDatabaseConnectionConfig();
            config.SLDConfig = service.GetSLDConfig();
            config.B1ConnectionConfig = service.GetB1ConnectionConfig();
        }

        /// <summary>
        /// True when the page holds edits not yet saved.
        /// </summary>
        public bool IsConfigChanged(UIConfigType type)
        {
            switch (type)
            {
                case UIConfigType.General:
                    // A copy that is not loaded yet counts as unchanged.
                    return originalGeneral != null && RSPGeneralConfiguration.GeneralConfig != null && !RSPGeneralConfiguration.Compare(originalGeneral);
                case UIConfigType.User:
                    return originalAccount != null && BELTARIAAccountConfiguration.LogonConfig != null && !BELTARIAAccountConfiguration.Compare(originalAccount);
                case UIConfigType.Approval:
                    return originalApproval != null && RSPApprovalConfiguration.ApprovalConfig != null && !RSPApprovalConfiguration.Compare(originalApproval);
                case UIConfigType.Database:
                    if (originalDatabase == null || RSPDatabaseConfiguration.B1ServerConfig == null)
                    {
                        return false;
                    }
                    // The current sub-page is copied into the original first, so switching
                    // sub-page alone does not count as a change.
                    originalDatabase.SelectConfig = RSPDatabaseConfiguration.SelectConfig;
                    return !RSPDatabaseConfiguration.Compare(originalDatabase);
                case UIConfigType.Channel:
                    return originalChannel != null && BELTARIAChannelConfiguration.ChannelConfig != null && !BELTARIAChannelConfiguration.Compare(originalChannel);
                case UIConfigType.Backup:
                    // Only these four fields are compared. A change to any other member of
                    // DatabaseBackupConfig is reported as no change and is not saved by
                    // SaveConfiguration.
                    return originalBackup != null && RSPDatabaseBackupConfig != null
                        && (originalBackup.BackupPath != RSPDatabaseBackupConfig.BackupPath
                            || originalBackup.EnableMSSQLBackupStrategy != RSPDatabaseBackupConfig.EnableMSSQLBackupStrategy
                            || originalBackup.EnableHANABackupStrategy != RSPDatabaseBackupConfig.EnableHANABackupStrategy
                            || originalBackup.EnableRSPBackupStrategy != RSPDatabaseBackupConfig.EnableRSPBackupStrategy);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Saves the page and tells the user; nothing to save is reported as such.
        /// </summary>
        public void SaveConfiguration(UIConfigType type)
        {
            // Nothing is sent when there is no change; the user is told so instead.
            if (!IsConfigChanged(type))
            {
                Info(GeneralResources.Config_Info_NoChange);
                return;
            }
            // Failures are already reported by the exception handler inside Save, so no extra
            // message is shown here.
            if (Save(type))
            {
                Info(GeneralResources.Config_Info_SaveSuccess);
            }
        }

        /// <summary>
        /// Saves the page now shown; false when the agent refused it.
        /// </summary>
        public bool SaveConfigurationWithoutPrompt()
        {
            // Saves without checking for changes and shows no success message. Index 0 becomes
            // UIConfigType value 1, so the tab order must follow the enum order.
            return Save((UIConfigType)(SelectedConfigIndex + 1));
        }

        private bool Save(UIConfigType type)
        {
            try
            {
                IConfigurationServiceChannel service = AgentConsoleController.Instance.ConfigurationService;
                switch (type)
                {
                    case UIConfigType.General:
                        // Read before saving because the reload after the save replaces
                        // originalGeneral. With no original, oldLanguage is null, so any non-null
                        // language raises the event.
                        string oldLanguage = originalGeneral == null ? null : originalGeneral.GeneralConfig.language;
                        service.SetGeneralConfig(RSPGeneralConfiguration.GeneralConfig);
                        if (RSPGeneralConfiguration.GeneralConfig.language != oldLanguage)
                        {
                            OnLanguageChanged?.Invoke(RSPGeneralConfiguration.GeneralConfig.language);
                        }
                        break;
                    case UIConfigType.User:
                        service.SetLogonConfig(BELTARIAAccountConfiguration.LogonConfig);
                        break;
                    case UIConfigType.Approval:
                        service.SetApprovalConfig(RSPApprovalConfiguration.ApprovalConfig);
                        break;
                    case UIConfigType.Database:
                        // Pulls the list view's edits into B1ConnectionConfig before it is sent.
                        RSPDatabaseConfiguration.UpdateB1ConnectionConfigFromListCollectionView();
                        // Five separate calls: if one throws, the settings sent before it are
                        // already stored on the agent.
                        service.SetB1ServerConfig(RSPDatabaseConfiguration.B1ServerConfig);
                        service.SetCompaniesConfig(RSPDatabaseConfiguration.CompanyConfig);
                        service.SetDatabaseConnectionConfig(RSPDatabaseConfiguration.DbConnectionConfig);
                        service.SetSLDConfig(RSPDatabaseConfiguration.SLDConfig);
                        service.SetB1ConnectionConfig(RSPDatabaseConfiguration.B1ConnectionConfig);
                        break;
                    case UIConfigType.Channel:
                        service.SetChannelConfig(BELTARIAChannelConfiguration.ChannelConfig);
                        break;
                    case UIConfigType.Backup:
                        service.SetDatabaseBackupConfig(RSPDatabaseBackupConfig);
                        break;
                }
                // Reached only when every set call succeeded; the reload makes both copies match,
                // so the page reads as unchanged.
                RefreshConfiguration(type, true);
                return true;
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
                return false;
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
                return false;
            }
        }

        /// <summary>
        /// Removes a database server and all its databases from the agent and reloads the data.
        /// </summary>
        public void DeleteB1Instances(int b1ConnectionId)
        {
            try
            {
                // The console data reloads only when the service returns true; the configuration
                // pages are not reloaded here.
                if (AgentConsoleController.Instance.CompanyService.DeleteB1Instances(b1ConnectionId))
                {
                    RSPAgentConsoleData.Instance.RefreshData();
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Tests the agent's own database connection as now edited.
        /// </summary>
        public void TestDatabaseConnection()
        {
            DbConnectionConfig db = RSPDatabaseConfiguration.DbConnectionConfig;
            try
            {
                // Tests the edited, unsaved settings, not what the agent has stored.
                bool ok = AgentConsoleController.Instance.DatabaseService.TestConnectionAndCommonDBConnection(db.type, db.server, db.useTrustedConnection, db.userName, db.password, db.hanaInstance, db.tenant, db.sslHostName);
                if (ok)
                {
                    Info(GeneralResources.Config_Info_DbConnectSuccess);
                }
                else
                {
                    Error(GeneralResources.Config_Error_ConnectToDbFailed);
                }
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Tests the landscape server as now edited; the message is shown when <paramref name="showMessage"/>.
        /// </summary>
        public bool TestConnectionSLDServer(bool showMessage)
        {
            SLDConfig sld = RSPDatabaseConfiguration.SLDConfig;
            try
            {
                // Tests the edited landscape settings as they stand, before they are saved.
                bool ok = AgentConsoleController.Instance.DatabaseService.TestSLDAndSLDCommonDBConnection(sld.address, sld.userName, sld.password, sld.useProxy);
                if (showMessage)
                {
                    if (ok)
                    {
                        Info(GeneralResources.Config_Info_SLDConnectSuccess);
                    }
                    else
                    {
                        Error(GeneralResources.Config_Error_SLDConnectFailed);
                    }
                }
                return ok;
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            // An exception gives false after the handler has reported it, so ConfigureSLDServer
            // then stores nothing.
            return false;
        }

        /// <summary>
        /// Stores the landscape server settings once they connect, and reloads the database servers
        /// they list.
        /// </summary>
        public void ConfigureSLDServer(bool showMessage)
        {
            // With showMessage false, a failed test returns without telling the user.
            if (!TestConnectionSLDServer(showMessage))
            {
                return;
            }
            try
            {
                // Only SLDConfig is saved. The console data reloads first, then the database page
                // reloads, which replaces both copies and drops any other unsaved edits on that
                // page.
                AgentConsoleController.Instance.ConfigurationService.SetSLDConfig(RSPDatabaseConfiguration.SLDConfig);
                RSPAgentConsoleData.Instance.RefreshData();
                RefreshConfiguration(UIConfigType.Database, true);
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }

        /// <summary>
        /// Discarding the page's edits: the landscape settings go back to what the agent holds.
        /// </summary>
        public void updateSLDConfigOnClosing()
        {
            if (originalDatabase != null && originalDatabase.SLDConfig != null)
            {
                // The edited page takes the original's own SLDConfig object; the next reload
                // replaces both copies.
                RSPDatabaseConfiguration.SLDConfig = originalDatabase.SLDConfig;
            }
        }

        /// <summary>
        /// Checks that the agent can write to the backup folder.
        /// </summary>
        public void TestBackupNetworkFolderConnectin()
        {
            // An empty path is rejected locally, without asking the agent.
            if (string.IsNullOrEmpty(RSPDatabaseBackupConfig.BackupPath))
            {
                Error(GeneralResources.CentralStorage_FolderEmpty);
                return;
            }
            try
            {
                // The check runs through the agent's file service with location type Service.
                if (AgentConsoleController.Instance.FileService.IsFolderWriteable(FileContentLocationType.Service, RSPDatabaseBackupConfig.BackupPath))
                {
                    Info(GeneralResources.Config_Info_NetFldConnSuccess);
                }
                else
                {
                    Error(GeneralResources.Config_Error_ConnNetFldFailed);
                }
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
        }
    }
}
