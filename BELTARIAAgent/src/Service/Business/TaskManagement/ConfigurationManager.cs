/*
 * Holds the agent's configuration sections and moves them between callers and a ConfigProvider for
 * each section type, with the companies and connections sections going through AgentController
 * instead. The general, approval, B1 server, backup, database connection, download, upload and SLD
 * getters load once and keep the object in a private field, returning that cached object on later
 * calls. The channel, last-record and logon getters go to the provider on every call. Setters
 * normally read the dirty fields, save, write a success or failure audit entry through
 * RSPBizUtilities, and turn any save failure into a RemoteException. Several setters then push the
 * change out by restarting managers, reloading licenses or refreshing the controller's task,
 * company and package lists.
 */
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using RemotingConfig = SeldeRex.Entities.RemotingConfig;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Configuration manager that maintains all configurations.
    /// </summary>
    internal class ConfigurationManager : IManager
    {
        #region Public

        /// <summary>
        /// Start manager implementation.
        /// </summary>
        /// <param name="mode">Manager mode.</param>
        public bool Start(ManagerMode mode)
        {
            // The mode is stored and the certificate validation setting put in force; Stop,
            // Initialize and Dispose do no other work besides logging, and each returns true.
            this.mode = mode;
            // Reading GeneralConfig here loads and caches the general section on first use, so a
            // load failure surfaces from Start as a thrown RemoteException rather than a false
            // return.
            CertificateValidationCallback.CurrentInstance.GlobalValidationCallback(GeneralConfig.CertificateValidationEnabled);

            LogManager.Logger.Info("Configuration manager started");

            return true;
        }

        /// <summary>
        /// Stop manager implementation.
        /// </summary>
        public bool Stop()
        {
            LogManager.Logger.Info("Configuration manager stopped");

            return true;
        }

        /// <summary>
        /// Initialize manager implementation.
        /// </summary>
        public bool Initialize()
        {
            LogManager.Logger.Info("Configuration manager initialized");

            return true;
        }

        /// <summary>
        /// Dispose manager implementation.
        /// </summary>
        public void Dispose()
        {
            LogManager.Logger.Info("Configuration manager disposed");
        }

        /// <summary>
        /// Access General configuration.
        /// </summary>
        public GeneralConfig GeneralConfig
        {
            // Lazy load: the provider is consulted only while the cached field is null. After that
            // every call returns the same object, so changes callers make to it are visible to
            // later readers even without a save.
            get
            {
                LogManager.Logger.Debug("Getting general configuration...");

                if (generalConfig == null)
                {
                    try
                    {
                        LogManager.Logger.Info("Loading general configuration from file...");

                        ConfigProvider<GeneralConfig> configProvider = new ConfigProvider<GeneralConfig>();
                        generalConfig = configProvider.GetConfig();

                        LogManager.Logger.Info("General configuration loaded.");
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error("Loading general configuration failed.", ex);
                        // The original exception is only logged here and is not passed to the
                        // RemoteException constructor; callers see the GetConfigurationFailed
                        // code.
                        throw new RemoteException(ErrorCode.GetConfigurationFailed);
                    }
                }

                return generalConfig;
            }
            // Order of work: capture the dirty fields, save and read back, write the audit entry,
            // then apply side effects. The side effects are the remoting scheme with its restarts,
            // the culture settings and certificate validation, and they run only once the save has
            // succeeded.
            set
            {
                // Dirty fields are captured before the cache is replaced. The same string serves
                // as the audit message and later decides which side effects run.
                string msg = value.GetDirtyFields();
                LogManager.Logger.Debug("Saving general configuration...");

                generalConfig = value;

                #region Save Audit Log

                try
                {
                    ConfigProvider<GeneralConfig> configProvider = new ConfigProvider<GeneralConfig>();
                    configProvider.SetConfig(generalConfig);
                    // Reading back after saving makes the cache hold what the provider returns for
                    // the stored section, not the caller's object.
                    generalConfig = configProvider.GetConfig();

                    // If this success audit call itself throws, control moves to the catch below,
                    // which writes a second entry marked as failed.
                    RSPBizUtilities.SaveConfigurationAudit("General", msg, true);
                    LogManager.Logger.Info("General configuration saved.");
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Saving general configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("General", msg, false);
                    // The throw leaves the setter, so after a failed save the remoting, restart,
                    // culture and certificate steps below are all skipped.
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }


                #endregion  Save Audit Log
                // This is a substring test on the lowercased dirty-field text. Any field name
                // containing "serialnumber" or "sslenabled" triggers the HTTPS re-evaluation and
                // both restarts, even if the other setting did not change.
                if (msg.ToLower().Contains("serialnumber") || msg.ToLower().Contains("sslenabled"))
                {
                    // HTTPS is switched on only when SSL is enabled and a serial number is
                    // present. For example, SslEnabled true with an empty SerialNumber still gives
                    // IsHttps false.
                    if (generalConfig.SslEnabled && !String.IsNullOrEmpty(generalConfig.SerialNumber))
                    {
                        RemotingConfig.IsHttps = true;
                        // The flag is written out through ObjectToConfig in both branches, before
                        // the public service and the SLD manager are restarted below.
                        RemotingConfig.ObjectToConfig();
                    }
                    else
                    {
                        RemotingConfig.IsHttps = false;
                        RemotingConfig.ObjectToConfig();
                    }
                    // Both restarts run after the save and audit have succeeded. They sit outside
                    // any try, so an exception from either reaches the caller unwrapped and also
                    // stops the culture and certificate steps that follow.
                    AgentController.Current.GetManager<ServiceHostManager>().RestartPublicService();
                    AgentController.Current.GetManager<SLDManager>().ReStart();
                }



                // Culture settings are reloaded after every successful general save, whatever
                // fields changed.
                RSPBizUtilities.LoadCultureSettings();
                // process change for CertificateValidationEnabled
                if (msg.ToLower().Contains("certificatevalidationenabled"))
                {
                    // The validation callback is re-applied only when the dirty-field text
                    // mentions certificatevalidationenabled. It uses the cached value, which is
                    // the object read back after saving.
                    CertificateValidationCallback.CurrentInstance.GlobalValidationCallback(generalConfig.CertificateValidationEnabled);
                }
            }
        }

        /// <summary>
        /// Access approval configuration.
        /// </summary>
        public ApprovalConfig ApprovalConfig
        {
            // Same load-once pattern as GeneralConfig: the cached object is kept until the setter
            // replaces it.
            get
            {
                LogManager.Logger.Debug("Getting approval configuration...");

                if (approvalConfig == null)
                {
                    try
                    {
                        LogManager.Logger.Info("Loading approval configuration from file...");

                        ConfigProvider<ApprovalConfig> configProvider = new ConfigProvider<ApprovalConfig>();
                        approvalConfig = configProvider.GetConfig();

                        LogManager.Logger.Info("Approval configuration loaded.");
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error("Loading approval configuration failed", ex);
                        throw new RemoteException(ErrorCode.GetConfigurationFailed);
                    }
                }

                return approvalConfig;
            }
            // Saves the section and audits it under "Approvals"; no other component is notified of
            // the change.
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Debug("Saving approval configuration...");

                // Unlike the general setter there is no read-back, so after saving the cache keeps
                // the caller's own object.
                approvalConfig = value;

                try
                {
                    ConfigProvider<ApprovalConfig> configProvider = new ConfigProvider<ApprovalConfig>();
                    configProvider.SetConfig(approvalConfig);

                    RSPBizUtilities.SaveConfigurationAudit("Approvals", msg, true);
                    LogManager.Logger.Info("Approval configuration saved.");
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Saving approval configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Approvals", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }
        }

        /// <summary>
        /// Access B1 server configuration.
        /// </summary>
        public B1ServerConfig B1ServerConfig
        {
            // Load-once like the other cached sections, but a null result from the provider is
            // handled separately below.
            get
            {
                LogManager.Logger.Debug("Getting B1 server configuration...");

                if (b1ServerConfig == null)
                {
                    try
                    {
                        LogManager.Logger.Info("Loading B1 server configuration from file...");

                        ConfigProvider<B1ServerConfig> configProvider = new ConfigProvider<B1ServerConfig>();
                        b1ServerConfig = configProvider.GetConfig();

                        // A null from the provider is only logged. The null is stored, so the next
                        // get tries the file again because the null check above still passes.
                        if (b1ServerConfig == null)
                        {
                            LogManager.Logger.Error("Cannot get the B1 server configuration");
                        }
                        else
                        {
                            LogManager.Logger.Debug("The B1 license file: {0}", b1ServerConfig.LicenseFilePath);
                        }

                        LogManager.Logger.Info("B1 server configuration loaded.");
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error("Loading B1 server configuration failed", ex);
                        throw new RemoteException(ErrorCode.GetConfigurationFailed);
                    }
                }

                return b1ServerConfig;
            }
            // Order: write the section, reload the agent-level license, then audit. Nothing is
            // restarted.
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Debug("Saving B1 server configuration...");

                b1ServerConfig = value;

                try
                {
                    ConfigProvider<B1ServerConfig> configProvider = new ConfigProvider<B1ServerConfig>();
                    configProvider.SetConfig(b1ServerConfig);
                    // The license reload sits inside the same try. An error from it is audited as
                    // a failed save and reported as SetConfigurationFailed, even though SetConfig
                    // has already run.
                    AgentController.Current.GetManager<LicenseManager>().ReloadAgentLevelLicense();

                    // Audit entries for the B1 server section go under the "Connnection" category
                    // string.
                    RSPBizUtilities.SaveConfigurationAudit("Connnection", msg, true);
                    LogManager.Logger.Info("B1 server configuration saved.");
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Saving B1 server configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Connnection", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }
        }

        /// <summary>
        /// Access DatabaseBackup configuration.
        /// </summary>
        public SeldeRex.Entities.DatabaseBackupConfig DatabaseBackupConfig
        {
            get
            {
                // Here the debug message is logged only on a cache miss, whereas the general,
                // approval and B1 server getters log on every access.
                if (databaseBackupConfig == null)
                {
                    LogManager.Logger.Debug("Getting DatabaseBackup configuration...");

                    try
                    {
                        LogManager.Logger.Info("Loading DatabaseBackup configuration from file...");

                        ConfigProvider<SeldeRex.Entities.DatabaseBackupConfig> configProvider = new ConfigProvider<SeldeRex.Entities.DatabaseBackupConfig>();
                        databaseBackupConfig = configProvider.GetConfig();

                        // As with the B1 server section, a null result is logged but cached as
                        // null, so the next get retries the load.
                        if (databaseBackupConfig == null)
                        {
                            LogManager.Logger.Error("Cannot get the DatabaseBackup configuration");
                        }
                        LogManager.Logger.Info("DatabaseBackup configuration loaded.");
                    }
                    catch (RemoteException)
                    {
                        // A bare throw keeps the RemoteException's own error code and stack trace.
                        // Without this catch, the general catch below would replace it with
                        // GetConfigurationFailed.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error("Loading DatabaseBackup configuration failed", ex);
                        throw new RemoteException(ErrorCode.GetConfigurationFailed);
                    }
                }

                return databaseBackupConfig;
            }
            // Saves and audits under "databaseBackup"; no follow-up action runs after the save.
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Debug("Saving databaseBackup configuration...");

                databaseBackupConfig = value;

                try
                {
                    ConfigProvider<SeldeRex.Entities.DatabaseBackupConfig> configProvider = new ConfigProvider<SeldeRex.Entities.DatabaseBackupConfig>();
                    configProvider.SetConfig(databaseBackupConfig);

                    RSPBizUtilities.SaveConfigurationAudit("databaseBackup", msg, true);
                    LogManager.Logger.Info("DatabaseBackup configuration saved.");
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Saving databaseBackup configuration failed", ex);


                    RSPBizUtilities.SaveConfigurationAudit("databaseBackup", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }
        }

        /// <summary>
        /// Access channel configuration.
        /// </summary>
        public ChannelConfig ChannelConfig
        {
            // Nothing is kept in a field. Each get creates a provider and returns whatever its
            // GetConfig yields.
            get
            {
                LogManager.Logger.Debug("Getting channel configuration...");

                try
                {
                    LogManager.Logger.Debug("Loading channel configuration from file...");

                    ConfigProvider<ChannelConfig> configProvider = new ConfigProvider<ChannelConfig>();
                    return configProvider.GetConfig();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading channel configuration failed", ex);
                    throw new RemoteException(ErrorCode.GetConfigurationFailed);
                }
            }
            // Order: save, audit, optionally mark SMTP unavailable, then refresh the backend
            // monitor once the try has completed.
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Debug("Saving channel configuration...");

                try
                {
                    ConfigProvider<ChannelConfig> configProvider = new ConfigProvider<ChannelConfig>();
                    // The channel section has no cache field, so saving through the provider is
                    // the only state this setter changes.
                    configProvider.SetConfig(value);
                    RSPBizUtilities.SaveConfigurationAudit("Channel", msg, true);

                    LogManager.Logger.Info("Channel configuration saved.");


                    // This check runs after the success audit. An exception from it falls into the
                    // catch below, which audits a failure and rethrows.
                    if (!value.EmailChannel.Enabled)
                    {
                        // if email-channel is not enabled, we need to update the status here since there won't be any new heartbeats
                        AgentController.Current.UpdateSmtpConnectionStatus(ConnectionStatus.Unavailable);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Saving channel configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Channel", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }

                // The backend monitor is refreshed only after a save that did not throw, because
                // the catch always rethrows. A failure in the refresh itself reaches the caller
                // unwrapped.
                AgentController.Current.RefreshBackendMonitor();
            }
        }

        /// <summary>
        ///  Access LastRecord configuration
        /// </summary>
        public LastRecordConfig LastRecordConfig
        {
            // Read fresh on every get, like ChannelConfig; nothing is cached.
            get
            {
                LogManager.Logger.Debug("Getting last record configuration...");
                try
                {
                    LogManager.Logger.Debug("Loading last record configuration from file...");
                    ConfigProvider<LastRecordConfig> configProvider = new ConfigProvider<LastRecordConfig>();
                    return configProvider.GetConfig();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading last record configuration failed", ex);
                    throw new RemoteException(ErrorCode.GetConfigurationFailed);
                }
            }
            // Saves and audits under "Last record"; no follow-up action runs afterwards.
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Debug("Saving dlast record configuration...");
                try
                {
                    ConfigProvider<LastRecordConfig> configProvider = new ConfigProvider<LastRecordConfig>();
                    configProvider.SetConfig(value);
                    RSPBizUtilities.SaveConfigurationAudit("Last record", msg, true);

                    LogManager.Logger.Info("Last record configuration saved.");
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading last record configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Last record", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }

        }

        /// <summary>
        ///  Access Logon configuration
        /// </summary>
        public LogonConfig LogonConfig
        {
            // Also uncached: each get asks a new provider for the logon section.
            get
            {
                LogManager.Logger.Debug("Getting Logon configuration...");
                try
                {
                    LogManager.Logger.Debug("Loading Logon configuration from file...");
                    ConfigProvider<LogonConfig> configProvider = new ConfigProvider<LogonConfig>();
                    return configProvider.GetConfig();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading Logon configuration failed", ex);
                    throw new RemoteException(ErrorCode.GetConfigurationFailed);
                }
            }
            // Saves and audits under "Logon Config"; nothing else is notified.
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Debug("Saving Logon configuration...");
                try
                {
                    ConfigProvider<LogonConfig> configProvider = new ConfigProvider<LogonConfig>();
                    configProvider.SetConfig(value);
                    RSPBizUtilities.SaveConfigurationAudit("Logon Config", msg, true);
                    LogManager.Logger.Info("Logon configuration saved.");
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading Logon configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Logon Config", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }

        }

        /// <summary>
        /// Access database connection configuration.
        /// </summary>
        public DbConnectionConfig DatabaseConnectionConfig
        {
            // Load-once cache: after the first successful load the stored object is returned
            // without touching the provider.
            get
            {
                LogManager.Logger.Debug("Getting database connection configuration...");

                if (databaseConnectionConfig == null)
                {
                    try
                    {
                        LogManager.Logger.Debug("Loading database connection configuration from file...");

                        ConfigProvider<DbConnectionConfig> configProvider = new ConfigProvider<DbConnectionConfig>();
                        databaseConnectionConfig = configProvider.GetConfig();

                        LogManager.Logger.Info("Database connection configuration saved.");
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error("Loading database connection configuration failed", ex);
                        throw new RemoteException(ErrorCode.GetConfigurationFailed);
                    }
                }

                return databaseConnectionConfig;
            }
            // Order: skip unchanged input, update the cache, save and audit, refresh the
            // connection helper, then run four independent refreshes of controller state.
            set
            {
                string msg = value.GetDirtyFields();
                // Null or empty dirty-field text means the object is unchanged. It is dropped
                // before anything else happens: the cache is not touched, nothing is saved, no
                // audit entry is written and none of the refreshes below run.
                if (string.IsNullOrEmpty(msg))
                {
                    LogManager.Logger.Warning("Database connection configuration is not modified, ignore it");
                    return;
                }

                LogManager.Logger.Info("Saving database connection configuration...");

                databaseConnectionConfig = value;

                try
                {
                    ConfigProvider<DbConnectionConfig> configProvider = new ConfigProvider<DbConnectionConfig>();
                    configProvider.SetConfig(value);
                    RSPBizUtilities.SaveConfigurationAudit("DB Connection", msg, true);

                    LogManager.Logger.Info("Database connection configuration saved.");
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading database connection configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("DB Connection", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }

                // The helper refresh sits outside any try. An error here reaches the caller
                // unwrapped and also prevents the task, company, package and CUR refreshes that
                // follow.
                DbConnectionHelperFactory.GetHelper().Refresh(); // True refresh for any new DB changes

                // Each refresh has its own try, so a failing refresh is logged and the rest still
                // run. None of these failures is reported to the caller.
                try
                {
                    LogManager.Logger.Info("Refresh task list after database connection setting changed");

                    AgentController.Current.RefreshTasks();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to refresh tasks when applying new database connection settings", ex);
                }
                try
                {
                    LogManager.Logger.Info("Refresh company list after database connection setting changed");

                    AgentController.Current.RefreshCompanies();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to clear companies when applying new database connection settings", ex);
                }
                try
                {
                    LogManager.Logger.Info("Refresh package list after database connection setting changed");

                    AgentController.Current.RefreshPackages();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to clear package when applying new database connection settings", ex);
                }

                try
                {
                    LogManager.Logger.Info("Refresh CUR request list after database connection setting changed");

                    AgentController.Current.RefreshCurRequests();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to clear CUR requests when applying new database connection settings", ex);
                }
            }
        }

        /// <summary>
        /// Access download configuration.
        /// </summary>
        public DownloadConfig DownloadConfig
        {
            get
            {
                // The section is cached after the first successful load. The local variable below
                // shadows this field, which is why the assignments use this.
                if (downloadConfig != null) return downloadConfig;

                LogManager.Logger.Debug("Getting download configuration...");
                try
                {
                    LogManager.Logger.Info("Loading download configuration from file...");

                    ConfigProvider<DownloadConfig> configProvider = new ConfigProvider<DownloadConfig>();
                    DownloadConfig downloadConfig = configProvider.GetConfig();

                    LogManager.Logger.Info("Download configuration load successfully.");
                    this.downloadConfig = downloadConfig;
                    return this.downloadConfig;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading download configuration failed", ex);
                    throw new RemoteException(ErrorCode.GetConfigurationFailed);
                }
            }
            // Unlike the general and approval setters, this one updates the cache only at the end
            // of a successful save.
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Info("Saving download configuration...");
                try
                {
                    ConfigProvider<DownloadConfig> configProvider = new ConfigProvider<DownloadConfig>();
                    configProvider.SetConfig(value);
                    RSPBizUtilities.SaveConfigurationAudit("Download", msg, true);

                    LogManager.Logger.Info("Download configuration saved.");
                    // The cache is replaced only after SetConfig and the success audit complete.
                    // After a failed save, later gets still return the previously cached object,
                    // or reload from the provider if nothing was cached.
                    downloadConfig = value;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading download configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Download", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }
        }

        /// <summary>
        /// Access upload configuration.
        /// </summary>
        public UploadConfig UploadConfig
        {
            get
            {
                // Same early-return cache and shadowing local variable as DownloadConfig.
                if (uploadConfig != null) return uploadConfig;

                LogManager.Logger.Debug("Getting upload configuration...");
                try
                {
                    LogManager.Logger.Info("Loading upload configuration from file...");

                    ConfigProvider<UploadConfig> configProvider = new ConfigProvider<UploadConfig>();
                    UploadConfig uploadConfig = configProvider.GetConfig();

                    LogManager.Logger.Info("Upload configuration load successfully.");
                    this.uploadConfig = uploadConfig;
                    return this.uploadConfig;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading upload configuration failed", ex);
                    throw new RemoteException(ErrorCode.GetConfigurationFailed);
                }
            }
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Info("Saving upload configuration...");
                try
                {
                    ConfigProvider<UploadConfig> configProvider = new ConfigProvider<UploadConfig>();
                    configProvider.SetConfig(value);
                    RSPBizUtilities.SaveConfigurationAudit("Upload", msg, true);
                    LogManager.Logger.Info("Upload configuration saved.");
                    // As with downloads, the cache moves to the new value only after the save and
                    // the success audit. A failure leaves the old cached object in place.
                    uploadConfig = value;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading upload configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Upload", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }
        }

        /// <summary>
        /// Access SLD configuration.
        /// </summary>
        public SLDConfig SLDConfig
        {
            get
            {
                // Same early-return cache and shadowing local variable as DownloadConfig.
                if (sldConfig != null) return sldConfig;

                LogManager.Logger.Debug("Getting sld configuration...");
                try
                {
                    LogManager.Logger.Info("Loading sld configuration from file...");

                    ConfigProvider<SLDConfig> configProvider = new ConfigProvider<SLDConfig>();
                    SLDConfig sldConfig = configProvider.GetConfig();

                    LogManager.Logger.Info("sld configuration load successfully.");
                    this.sldConfig = sldConfig;
                    return this.sldConfig;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading sld configuration failed", ex);
                    throw new RemoteException(ErrorCode.GetConfigurationFailed);
                }
            }
            // Order: save and audit, update the cache, then restart the SLD manager and refresh
            // companies and packages.
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Info("Saving sld configuration...");
                try
                {
                    ConfigProvider<SLDConfig> configProvider = new ConfigProvider<SLDConfig>();
                    configProvider.SetConfig(value);
                    RSPBizUtilities.SaveConfigurationAudit("SLD", msg, true);
                    LogManager.Logger.Info("sld configuration saved.");
                    sldConfig = value;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading sld configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("SLD", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }

                // The restart and both refreshes share one try. If the restart throws, neither
                // refresh runs, and any failure here is logged without reaching the caller.
                try
                {
                    LogManager.Logger.Info("Restart SLD manager after SLD setting changed");

                    AgentController.Current.GetManager<SLDManager>().ReStart();
                    LogManager.Logger.Info("Refresh company list after SLD setting changed");

                    AgentController.Current.RefreshCompanies();
                    LogManager.Logger.Info("RSP Service is starting to refresh package list after SLD setting changed...");

                    AgentController.Current.RefreshPackages();
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to clear companies when applying new database connection settings", ex);
                }
            }
        }

        /// <summary>
        /// Access companies configuration.
        /// </summary>
        public B1CompanyConfig CompaniesConfig
        {
            // Not file-backed and not cached: each get wraps the controller's current company list
            // in a new B1CompanyConfig.
            get
            {
                LogManager.Logger.Debug("Getting companies configuration...");

                try
                {
                    LogManager.Logger.Info("Loading companies configuration from file...");

                    B1CompanyConfig ret = new B1CompanyConfig();
                    // The as cast yields null when GetCompanies returns something other than a
                    // List<CompanyEntity>, such as an array. In that case Companies is null and no
                    // exception is raised.
                    ret.Companies = AgentController.Current.GetCompanies() as List<CompanyEntity>;

                    LogManager.Logger.Info("Companies configuration loaded.");
                    return ret;
                }
                catch (RemoteException)
                {
                    // A RemoteException from the controller passes through with its own error
                    // code; only other exception types become GetConfigurationFailed.
                    throw;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading companies configuration failed", ex);
                    throw new RemoteException(ErrorCode.GetConfigurationFailed);
                }
            }
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Info("Saving companies configuration...");

                try
                {
                    // The companies are persisted by the controller, not a ConfigProvider, and
                    // nothing here keeps a copy. The audit entry is written only after
                    // SaveCompanies returns.
                    AgentController.Current.SaveCompanies(value.Companies);
                    RSPBizUtilities.SaveConfigurationAudit("Companies", msg, true);
                    LogManager.Logger.Info("Companies configuration saved.");

                }

                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading companies configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Companies", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }
        }


        /// <summary>
        /// Access connections configuration.
        /// </summary>
        public B1ConnectionConfig ConnectionsConfig
        {
            // Built on each get from the controller's connection entities, with the same
            // pass-through of RemoteException as CompaniesConfig.
            get
            {
                LogManager.Logger.Debug("Getting connections configuration...");

                try
                {
                    LogManager.Logger.Info("Loading connections configuration from file...");

                    B1ConnectionConfig ret = new B1ConnectionConfig();
                    // The same as-cast rule as CompaniesConfig applies: a result that is not a
                    // List<B1ConnectionEntity> leaves Connections null.
                    ret.Connections = AgentController.Current.GetAllB1ConnectionEntity() as List<B1ConnectionEntity>;

                    LogManager.Logger.Info("Connections configuration loaded.");
                    return ret;
                }
                catch (RemoteException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading connections configuration failed", ex);
                    throw new RemoteException(ErrorCode.GetConfigurationFailed);
                }
            }
            set
            {
                string msg = value.GetDirtyFields();
                LogManager.Logger.Info("Saving connections configuration...");

                try
                {
                    // Saving is delegated to the controller. The "Connections" audit entry is
                    // written only after SaveConnections returns.
                    AgentController.Current.SaveConnections(value.Connections);
                    RSPBizUtilities.SaveConfigurationAudit("Connections", msg, true);
                    LogManager.Logger.Info("Connections configuration saved.");

                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Loading connections configuration failed", ex);

                    RSPBizUtilities.SaveConfigurationAudit("Connections", msg, false);
                    throw new RemoteException(ErrorCode.SetConfigurationFailed);
                }
            }
        }

        /// <summary>
        /// Read-only and created on first access. ConfigToObject fills the new object, and its port
        /// is then copied into the SLD section.
        /// </summary>
        public RemotingConfig RemotingConfig
        {
            get
            {
                if (remotingConfig == null)
                {
                    remotingConfig = new RemotingConfig();
                    remotingConfig.ConfigToObject();

                    // Reading SLDConfig here loads that section if it is not yet cached. The port
                    // is set only on the in-memory SLD object and is not saved through the
                    // provider at this point.
                    SLDConfig.Port = remotingConfig.GetPort();

                }
                return remotingConfig;
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Null until the RemotingConfig getter first creates it. There is no setter, so once
        /// created it is never replaced.
        /// </summary>
        private RemotingConfig remotingConfig;

        #endregion

        #region Private

        /// <summary>
        /// Manager mode for this manager.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;

        /// <summary>
        /// General configuration for this manager.
        /// </summary>
        private GeneralConfig generalConfig = null;


        /// <summary>
        /// Approval configuration for this manager.
        /// </summary>
        private ApprovalConfig approvalConfig = null;

        /// <summary>
        /// B1 server configuration for this manager.
        /// </summary>
        private B1ServerConfig b1ServerConfig = null;

        /// <summary>
        /// DatabaseBackup configuration for this manager.
        /// </summary>
        private SeldeRex.Entities.DatabaseBackupConfig databaseBackupConfig = null;


        /// <summary>
        /// Database connection configuration for this manager.
        /// </summary>
        private DbConnectionConfig databaseConnectionConfig = null;



        /// <summary>
        /// download configuration for this manager.
        /// </summary>
        private DownloadConfig downloadConfig = null;


        /// <summary>
        /// upload configuration for this manager.
        /// </summary>
        private UploadConfig uploadConfig = null;

        /// <summary>
        /// sld configuration for this manager.
        /// </summary>
        private SLDConfig sldConfig = null;

        #endregion
    }
}
