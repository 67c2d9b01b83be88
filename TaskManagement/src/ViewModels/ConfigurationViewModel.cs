/*
 * Loads, compares, saves and tests the settings held in the Config objects, all through one shared
 * instance. When a page is loaded or saved, GetValues takes a string snapshot of it.
 * IsConfigChanged compares that snapshot with the current values, and
 * SaveConfigurationWithoutPrompt saves only the pages that differ. The Databases and WebDAV pages
 * share one stored connection setting, so loading or saving either page reads or writes both. A
 * page has to be refreshed before its edits can count as changes.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.TaskManagement.Models;
using BELTARIA.TaskManagement.Utilities;
using BELTARIA.TaskManagement.ViewModels.Config;
using JalteVel;
using SeldeRex.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The configuration pages of the app: General (language), Account (users and logon rules),
    /// Databases and WebDAV (the connection setting the studio shares, see
    /// WebDavConnectionSettingUtility) and Reporting (the reporting service's port).
    /// </summary>
    public class ConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// Created once, when the type is first used. The constructor is private, so Instance is
        /// the only way to reach it.
        /// </summary>
        private static readonly ConfigurationViewModel instance = new ConfigurationViewModel();

        /// <summary>
        /// What each page held when it was last loaded or saved; a page whose values differ has
        /// unsaved edits.
        /// </summary>
        private readonly Dictionary<UIConfigType, string> loadedValues = new Dictionary<UIConfigType, string>();

        private int selectedConfigIndex;
        private CultureInfo currentCulture;

        public static ConfigurationViewModel Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Reads the saved language and the connection setting but takes no snapshots, so no page
        /// counts as changed until RefreshConfiguration has run for it.
        /// </summary>
        private ConfigurationViewModel()
        {
            // The page passes a ConnectionCategory name as the command parameter, and
            // TestConnection parses it.
            TestConnectionCommand = new ViewModelCommand("TestConnection", TestConnection);
            // If the saved Language setting is not a known culture name, the CultureInfo
            // constructor throws, and the single instance cannot be created.
            currentCulture = new CultureInfo(Properties.Settings.Default.Language);
            // The reset dialog of the login window tests the database credentials against this server.
            LoadConnectionSetting();
        }

        public ViewModelCommand TestConnectionCommand { get; private set; }

        public UIAccountConfig StudioAccountConfiguration { get; } = new UIAccountConfig();

        public UIDatabaseConfig StudioDatabaseConfiguration { get; } = new UIDatabaseConfig();

        public UIWebDAVConfig StudioWebDAVConfiguration { get; } = new UIWebDAVConfig();

        public UIReportingConfig StudioReportingConfiguration { get; } = new UIReportingConfig();

        /// <summary>
        /// The language the app's resources are shown in.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get { return currentCulture; }
            set { Set(ref currentCulture, value, "CurrentCulture"); }
        }

        /// <summary>
        /// The open page: 0 General, 1 Account, 2 Databases, 3 WebDAV, 4 Reporting.
        /// </summary>
        public int SelectedConfigIndex
        {
            get { return selectedConfigIndex; }
            set { Set(ref selectedConfigIndex, value, "SelectedConfigIndex"); }
        }

        public UIConfigType SelectedConfigType
        {
            // Turns the page index into a one-bit flag: index 0 gives 1 and index 3 gives 8. This
            // relies on the UIConfigType values being successive powers of two in page order.
            get { return (UIConfigType)(1 << selectedConfigIndex); }
        }

        /// <summary>
        /// The certificate picked for the WebDAV client; its serial number is what is stored.
        /// </summary>
        public UICertificate UICertificate
        {
            // The property is write-only. Setting it to null clears the serial number, which
            // CreateConnectionSetting then reads as no client certificate.
            set
            {
                StudioWebDAVConfiguration.WebDAVConfig.WebdavCertificateSerialNumber = value == null ? null : value.SerialNumber;
            }
        }

        #region Refresh

        /// <summary>
        /// Passes refreshOthers as false for each type, so the overload does not call back into
        /// this method.
        /// </summary>
        public void RefreshConfiguration()
        {
            foreach (UIConfigType type in Enum.GetValues(typeof(UIConfigType)))
            {
                RefreshConfiguration(type, false);
            }
        }

        /// <summary>
        /// Reloads one page from where it is stored, dropping its edits; with refreshOthers every
        /// page is reloaded.
        /// </summary>
        public void RefreshConfiguration(UIConfigType configType, bool refreshOthers)
        {
            // With refreshOthers set, configType is ignored, because the full reload covers it.
            if (refreshOthers)
            {
                RefreshConfiguration();
                return;
            }

            switch (configType)
            {
                case UIConfigType.General:
                    // Discards an unsaved language choice by reading the saved setting again.
                    CurrentCulture = new CultureInfo(Properties.Settings.Default.Language);
                    break;
                // Returns rather than breaking, because RefreshAccountConfiguration records the
                // Account snapshot itself.
                case UIConfigType.Account:
                    RefreshAccountConfiguration();
                    return;
                // Both pages read the same stored setting, so refreshing either one reloads the
                // fields of both. Only the requested page's snapshot is taken again below.
                case UIConfigType.Database:
                case UIConfigType.WebDAV:
                    LoadConnectionSetting();
                    break;
                case UIConfigType.Reporting:
                    StudioReportingConfiguration.Load();
                    break;
            }
            // The snapshot is taken after loading, so the page counts as unchanged until the user
            // edits it.
            loadedValues[configType] = GetValues(configType);
        }

        /// <summary>
        /// Reloads the users and the logon rules, and the name of the logged-in user.
        /// </summary>
        public void RefreshAccountConfiguration()
        {
            // The users come from the user manager and the logon rules from the general settings
            // provider, which is disposed once the rules are read.
            StudioUserManager userManager = new StudioUserManager();
            StudioAccountConfiguration.Users = userManager.GetAllUsers();
            StudioAccountConfiguration.CurrentUserName = userManager.GetLoginUserName();
            using (GeneralSettingsProvider provider = new GeneralSettingsProvider())
            {
                GeneralSettingsEntity settings = provider.GetGeneralSettings();
                StudioAccountConfiguration.FailedLogonLimit = settings.FailedLogonLimit;
                StudioAccountConfiguration.PasswordExpiryDays = settings.PasswordExpiryDays;
                StudioAccountConfiguration.HistoricalPasswordsCount = settings.HistoricalPasswordsCount;
                StudioAccountConfiguration.InitialPasswordExpiry = settings.InitialPasswordExpiry;
                StudioAccountConfiguration.LogRetentionPeriodCount = settings.LogRetentionPeriodCount;
                // LockPermanently is stored as text. bool.Parse accepts "True" or "False" in any
                // case and throws for anything else, including null.
                StudioAccountConfiguration.LockPermanently = bool.Parse(settings.LockPermanently);
                StudioAccountConfiguration.AutoUnlockTime = settings.AutoUnlockTime;
            }
            // Users and CurrentUserName are auto-properties that bypass Set, so their change
            // notices are raised here.
            StudioAccountConfiguration.UpdatePropertyChanged("Users");
            StudioAccountConfiguration.UpdatePropertyChanged("CurrentUserName");
            loadedValues[UIConfigType.Account] = GetValues(UIConfigType.Account);
        }

        private void LoadConnectionSetting()
        {
            ConnectionSetting setting = WebDavConnectionSettingUtility.Load();
            // When nothing is stored, the page fields keep whatever they held before.
            if (setting == null)
                return;

            StudioDatabaseConfiguration.DataBase_Server = setting.DatabaseServer;
            StudioDatabaseConfiguration.DataBase_UserName = setting.DatabaseUsername;
            StudioDatabaseConfiguration.DataBase_Password = setting.DatabasePassword;
            StudioDatabaseConfiguration.TrustedConnection = setting.TrustedConnection;

            WebDAVConfig webDav = StudioWebDAVConfiguration.WebDAVConfig;
            webDav.WebdavAddress = setting.Root;
            // A missing credential sets the user name and password to null instead of keeping the
            // old values.
            webDav.WebdavUserName = setting.Credential == null ? null : setting.Credential.UserName;
            webDav.WebdavPassword = setting.Credential == null ? null : setting.Credential.Password;
            // Only the first client certificate's serial number is shown and saved back.
            webDav.WebdavCertificateSerialNumber = setting.ClientCertificates.Count > 0 ? setting.ClientCertificates[0].GetSerialNumberString() : null;
        }

        #endregion

        #region Changes and saving

        public bool IsConfigChanged(UIConfigType configType)
        {
            string loaded;
            // A page with no snapshot yet counts as unchanged, so SaveConfigurationWithoutPrompt
            // skips any page that was never loaded.
            return loadedValues.TryGetValue(configType, out loaded) && loaded != GetValues(configType);
        }

        private string GetValues(UIConfigType configType)
        {
            // The values are joined with "|". string.Join writes null as an empty string, so a
            // null field and an empty field compare equal, and bools appear as "True" or "False".
            // Example: server "db1", user "sa", a null password and trusted false give
            // "db1|sa||False".
            switch (configType)
            {
                case UIConfigType.General:
                    return CurrentCulture.Name;
                case UIConfigType.Account:
                    UIAccountConfig a = StudioAccountConfiguration;
                    return string.Join("|", a.FailedLogonLimit, a.PasswordExpiryDays, a.HistoricalPasswordsCount, a.InitialPasswordExpiry,
                                       a.LogRetentionPeriodCount, a.LockPermanently, a.AutoUnlockTime);
                case UIConfigType.Database:
                    UIDatabaseConfig d = StudioDatabaseConfiguration;
                    return string.Join("|", d.DataBase_Server, d.DataBase_UserName, d.DataBase_Password, d.TrustedConnection);
                case UIConfigType.WebDAV:
                    WebDAVConfig w = StudioWebDAVConfiguration.WebDAVConfig;
                    return string.Join("|", w.WebdavAddress, w.WebdavUserName, w.WebdavPassword, w.WebdavCertificateSerialNumber);
                // Reporting, and any other value, is compared by the port alone.
                default:
                    return StudioReportingConfiguration.Port.ToString();
            }
        }

        /// <summary>
        /// Saves every page with unsaved edits. On failure the error is shown and false returned,
        /// and the page keeps its edits.
        /// </summary>
        public bool SaveConfigurationWithoutPrompt()
        {
            try
            {
                // Pages are saved in enum order. If one save throws, the pages before it stay
                // saved with fresh snapshots, and that page and the ones after it keep their
                // edits.
                foreach (UIConfigType type in Enum.GetValues(typeof(UIConfigType)))
                {
                    if (IsConfigChanged(type))
                    {
                        SaveConfiguration(type);
                        // The snapshot is taken again only after the save succeeds, so a page
                        // whose save failed still counts as changed.
                        loadedValues[type] = GetValues(type);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The details of the error go only to the log; the user sees the general error
                // text.
                LogManager.Logger.Error("Save configuration failed", ex);
                BELTARIAMessageBox.ShowError(GeneralResources.General_Error);
                return false;
            }
        }

        private void SaveConfiguration(UIConfigType configType)
        {
            switch (configType)
            {
                // The language is saved to the user settings, then ComboBoxUtility.Refresh is
                // called.
                case UIConfigType.General:
                    Properties.Settings.Default.Language = CurrentCulture.Name;
                    Properties.Settings.Default.Save();
                    ComboBoxUtility.Refresh();
                    break;
                case UIConfigType.Account:
                    UIAccountConfig a = StudioAccountConfiguration;
                    using (GeneralSettingsProvider provider = new GeneralSettingsProvider())
                    {
                        // Loads the stored entity first and overwrites only the seven page fields,
                        // so its other values are saved unchanged.
                        GeneralSettingsEntity settings = provider.GetGeneralSettings();
                        settings.FailedLogonLimit = a.FailedLogonLimit;
                        settings.PasswordExpiryDays = a.PasswordExpiryDays;
                        settings.HistoricalPasswordsCount = a.HistoricalPasswordsCount;
                        settings.InitialPasswordExpiry = a.InitialPasswordExpiry;
                        settings.LogRetentionPeriodCount = a.LogRetentionPeriodCount;
                        // Written as "True" or "False", the form bool.Parse reads back on refresh.
                        settings.LockPermanently = a.LockPermanently.ToString();
                        settings.AutoUnlockTime = a.AutoUnlockTime;
                        provider.SaveGeneralSettings(settings);
                    }
                    break;
                case UIConfigType.Database:
                // Both pages save the whole connection setting, so when both have changed the same
                // content is written twice.
                case UIConfigType.WebDAV:
                    WebDavConnectionSettingUtility.Save(CreateConnectionSetting());
                    break;
                case UIConfigType.Reporting:
                    StudioReportingConfiguration.Save();
                    break;
            }
        }

        /// <summary>
        /// The connection setting as the Databases and WebDAV pages show it; the proxy is kept from
        /// the stored setting.
        /// </summary>
        private ConnectionSetting CreateConnectionSetting()
        {
            WebDAVConfig webDav = StudioWebDAVConfiguration.WebDAVConfig;
            bool enableCert = !string.IsNullOrEmpty(webDav.WebdavCertificateSerialNumber);
            // The stored setting is loaded only to carry its proxy over, because the pages have no
            // proxy field.
            ConnectionSetting stored = WebDavConnectionSettingUtility.Load();
            // enableCert goes to the constructor and also decides below whether a certificate is
            // added.
            ConnectionSetting setting = new ConnectionSetting(webDav.WebdavAddress, enableCert);
            // A credential is always set, even when the user name and password are empty.
            setting.Credential = new NetworkCredential(webDav.WebdavUserName, webDav.WebdavPassword);
            if (enableCert)
            {
                setting.ClientCertificates.Add(CertificateUtility.GetCertificateBySerialNumber(webDav.WebdavCertificateSerialNumber));
            }
            if (stored != null)
            {
                setting.Proxy = stored.Proxy;
            }
            setting.DatabaseServer = StudioDatabaseConfiguration.DataBase_Server;
            setting.DatabaseUsername = StudioDatabaseConfiguration.DataBase_UserName;
            setting.DatabasePassword = StudioDatabaseConfiguration.DataBase_Password;
            setting.TrustedConnection = StudioDatabaseConfiguration.TrustedConnection;
            return setting;
        }

        #endregion

        /// <summary>
        /// Tests the database or the WebDAV connection as the page shows it; the parameter names the
        /// ConnectionCategory.
        /// </summary>
        private void TestConnection(object parameter)
        {
            // Enum.Parse throws for a name that is not a ConnectionCategory, and because this runs
            // before the try, that error is not caught here.
            ConnectionCategory category = (ConnectionCategory)Enum.Parse(typeof(ConnectionCategory), parameter.ToString());
            bool success = false;
            try
            {
                // Any category other than Database tests the WebDAV connection.
                if (category == ConnectionCategory.Database)
                {
                    UIDatabaseConfig d = StudioDatabaseConfiguration;
                    // The database test always uses the MSSQL helper.
                    success = DataAccesserFactory.DatabaseHelper(DbServerType.MSSQL)
                        .TestConnection(d.DataBase_Server, d.TrustedConnection, d.DataBase_UserName, d.DataBase_Password);
                }
                else
                {
                    WebDAVConfig w = StudioWebDAVConfiguration.WebDAVConfig;
                    success = WebDavUtility.TestWebDAVConnectionWithoutCheckFolder(w.WebdavAddress, w.WebdavUserName, w.WebdavPassword,
                                                                                   w.WebdavCertificateSerialNumber, null);
                }
            }
            catch (Exception ex)
            {
                // A thrown error leaves success false, so after it is logged the user sees the
                // failure message.
                LogManager.Logger.Error("Connection test failed", ex);
            }

            if (category == ConnectionCategory.Database)
            {
                if (success)
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Config_Info_DbConnectSuccess);
                else
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_ConnectToDbFailed);
            }
            else
            {
                if (success)
                    BELTARIAMessageBox.ShowInfo(GeneralResources.Config_Info_PartnerConnect_S);
                else
                    BELTARIAMessageBox.ShowError(GeneralResources.Config_Error_ConnToPartner_F);
            }
        }
    }
}
