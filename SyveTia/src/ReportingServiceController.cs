/*
 * Runs the reporting service as one process-wide instance. Start loads logging and the WebDAV,
 * reporting and database configs, then starts a config-file watcher, a WebDAV result downloader, a
 * result processor and an in-process web host for the web content. Stop shuts the same four parts
 * down in the same order. Both Start and Stop publish the stopped state to the console view model,
 * which drives the tray menus. While the service runs, the watcher reloads a config whenever one
 * of three known config files changes or appears. Other code reads the loaded configs through the
 * public properties and opens database contexts through CreateReportingDBContext.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using BELTARIAReportingContainer;
using WelriVel;
using SyveTia.ResultDownloader;
using SyveTia.ResultProcessor;
using SyveTia.ViewModel;
using System;
using System.IO;

namespace SyveTia
{
    public class ReportingServiceController
    {
        private static ReportingServiceController current;
        private static readonly object syncObject = new object();

        private IResultDownloader resultDownloader;
        private ResultProcessor.ResultProcessor resultProcessor;
        private Asp buildinAspServer;

        /// <summary>
        /// Created on first access; the private constructor leaves this property as the only way to
        /// obtain an instance.
        /// </summary>
        public static ReportingServiceController Current
        {
            get
            {
                if (current == null)
                {
                    lock (syncObject)
                    {
                        current = new ReportingServiceController();
                    }
                }
                return current;
            }
        }

        /// <summary>
        /// Null until the first Start; each Start replaces it through InitializeFileWatcher.
        /// </summary>
        private FileSystemWatcher FileWatcher { get; set; }

        private ReportingServiceController() { }

        public ConnectionSetting WebDAVConfig { get; private set; }
        public WebDavConnection WebDavConnection { get; private set; }

        public DbConnectionConfig DatabaseConfig { get; set; }

        public StudioReportingConfig ReportingConfig { get; set; }

        #region private initialize configs
        /// <summary>
        /// Errors are logged and swallowed, so Start carries on; the properties keep whatever
        /// values they held when the exception was thrown.
        /// </summary>
        private void InitializeWebDAVSetting()
        {
            lock (syncObject)
            {
                try
                {
                    this.WebDAVConfig = WebDavConnectionSettingUtility.Load();
                    this.WebDavConnection = new WebDavConnection(this.WebDAVConfig);
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("InitializeDatabaseSetting WebDav setting failed.");
                    LogManager.Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Returns false on failure, and Start uses this result alone to decide whether to start
        /// any part.
        /// </summary>
        private bool InitializeDatabaseSetting()
        {
            lock (syncObject)
            {
                try
                {
                    // get database connection config information.
                    var provider = new ConfigProvider<DbConnectionConfig>();
                    this.DatabaseConfig = provider.GetConfig();
                    return true;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("InitializeDatabaseSetting failed.", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Start ignores this result, but StartReportingContainer reads ReportingConfig.Port. A
        /// failed load with no earlier config therefore makes the container start fail and Start
        /// return false.
        /// </summary>
        private bool InitializeReportingSetting()
        {
            lock (syncObject)
            {
                try
                {
                    var provider = new ConfigProvider<StudioReportingConfig>();
                    this.ReportingConfig = provider.GetConfig();
                    LogManager.Logger.Error("Initialize BELTARIA Reporting config success.");
                    return true;
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Initialize BELTARIA Reporting config  failed.", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// reset the config when db config file changes with the given config type
        /// </summary>
        public void ResetConfigToNullValue(ConfigType configType)
        {
            lock (syncObject)
            {
                // Clears only the properties of the given type, under the same lock the loaders
                // take; the WebDAV case drops both the settings and the connection. Any other
                // ConfigType value changes nothing.
                switch (configType)
                {
                    case ConfigType.Database:
                        {
                            this.DatabaseConfig = null;
                            break;
                        }
                    case ConfigType.WebDAV:
                        {
                            this.WebDAVConfig = null;
                            this.WebDavConnection = null;
                            break;
                        }
                    case ConfigType.Reporting:
                        {
                            this.ReportingConfig = null;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// initialize the config with the given config type
        /// </summary>
        public void InitializeConfigSetting(ConfigType configType)
        {
            // Takes no lock itself, because each Initialize method locks syncObject. A type not
            // listed here does nothing.
            switch (configType)
            {
                case ConfigType.Database:
                    {
                        this.InitializeDatabaseSetting();
                        break;
                    }
                case ConfigType.WebDAV:
                    {
                        this.InitializeWebDAVSetting();
                        break;
                    }
                case ConfigType.Reporting:
                    {
                        this.InitializeReportingSetting();
                        break;
                    }
            }
        }
        #endregion

        #region file watcher
        private bool StartFileWatcher()
        {
            try
            {
                // Handlers are attached before EnableRaisingEvents is switched on, so no event is
                // raised without them.
                FileWatcher.Changed += FileWatcher_Changed;
                FileWatcher.Deleted += FileWatcher_Deleted;
                FileWatcher.Created += FileWatcher_Created;
                FileWatcher.EnableRaisingEvents = true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Start file watcher is failed", ex);
                return false;
            }
            LogManager.Logger.Info("Confige file watcher is started");
            return true;
        }

        /// <summary>
        /// Called before any Start, FileWatcher is null; the exception is caught and false is
        /// returned. Removing handlers that were never added does nothing, so a second stop is
        /// harmless.
        /// </summary>
        private bool StopFileWatcher()
        {
            try
            {
                FileWatcher.Changed -= FileWatcher_Changed;
                FileWatcher.Deleted -= FileWatcher_Deleted;
                FileWatcher.Created -= FileWatcher_Created;
                FileWatcher.EnableRaisingEvents = false;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Stop file watcher is failed", ex);
                return false;
            }
            LogManager.Logger.Info("Confige file watcher is stopped");
            return true;
        }

        /// <summary>
        /// Only *.config files directly inside the Config folder are watched; subfolders are not
        /// included. A new watcher replaces the previous one on each Start; the previous one is
        /// stopped first.
        /// </summary>
        private void InitializeFileWatcher()
        {
            if (FileWatcher != null)
            {
                // The old watcher is detached and disabled before its reference is overwritten, so
                // it raises no further events into this controller.
                StopFileWatcher();
            }
            FileWatcher = new FileSystemWatcher();
            // Setting Path throws if the Config folder does not exist. The exception reaches
            // Start's catch, which shows the failure message and returns false.
            FileWatcher.Path = PathUtility.ConfigFolder;
            FileWatcher.Filter = "*.config";
        }

        void FileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            LogManager.Logger.Info(string.Format("Config file {0} was created.", e.Name));
            this.InitializeConfigs(e.Name);
        }

        void FileWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            // A deleted config is only logged; the values already loaded stay in use.
            LogManager.Logger.Error(string.Format("Config file {0} was deleted.", e.Name));
        }

        void FileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // FileSystemWatcher raises events on a thread-pool thread, and one save can raise
            // Changed more than once, reloading the config each time.
            LogManager.Logger.Error(string.Format("Config file {0} has changed.", e.Name));
            this.InitializeConfigs(e.Name);
        }

        /// <summary>
        /// reinitialize configs when config file change
        /// </summary>
        private void InitializeConfigs(string configName)
        {
            // Matched on the exact file name; any other *.config file in the folder is ignored.
            switch (configName)
            {
                case "RSP.Agent.Studio.System.config":
                    {
                        this.InitializeConfigSetting(ConfigType.WebDAV);
                        break;
                    }
                case "RSP.Agent.Common.System.config":
                    {
                        this.InitializeConfigSetting(ConfigType.Database);
                        break;
                    }
                case "RSP.Agent.Studio.Reporting.config":
                    {
                        this.InitializeConfigSetting(ConfigType.Reporting);
                        break;
                    }
            }
        }
        #endregion

        #region reporting container
        private bool StartReportingContainer()
        {
            try
            {
                LogManager.Logger.Info("Starting reporting container.");
                // A host left from an earlier Start is stopped before a new one is created with
                // the configured port.
                if (buildinAspServer != null)
                {
                    this.StopReportingContainer();
                }
                //start web service asp host in process
                buildinAspServer = AspHost.Create
                     (this.ReportingConfig.Port, "/", PathUtility.WebContentFolder);
                // Reads ReportingConfig.Port just above; a null config throws there, which is
                // logged and returns false.
                buildinAspServer.Start();
                LogManager.Logger.Info("Reporting container started.");
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }

        private bool StopReportingContainer()
        {
            try
            {
                LogManager.Logger.Info("Stopping reporting container.");
                if (buildinAspServer != null)
                {
                    buildinAspServer.Stop();
                    buildinAspServer = null;
                }
                LogManager.Logger.Info("Reporting container stopped.");
            }
            catch (System.Runtime.Remoting.RemotingException ex)
            {
                LogManager.Logger.Error(ex);
                buildinAspServer = null;
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }
        #endregion

        #region downloader
        private bool StartResultDownloader()
        {
            try
            {
                // Stopping first makes Start repeatable: a running downloader is stopped and
                // replaced rather than left running beside the new one.
                this.StopResultDownloader();
                this.resultDownloader = new WebDavResultDownloader(PathUtility.TempResultFolder);
                resultDownloader.Start();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }

        private bool StopResultDownloader()
        {
            try
            {
                if (this.resultDownloader != null)
                {
                    this.resultDownloader.Stop();
                    this.resultDownloader = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }
        #endregion

        #region result processor
        private bool StartResultProcessor()
        {
            try
            {
                this.StopResultProcessor();
                // Stops any previous processor first, like the downloader, and is given the same
                // TempResultFolder the downloader writes to.
                this.resultProcessor = new ResultProcessor.ResultProcessor(PathUtility.TempResultFolder);
                resultProcessor.Start();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }

        private bool StopResultProcessor()
        {
            try
            {
                if (this.resultProcessor != null)
                {
                    this.resultProcessor.Stop();
                    this.resultProcessor = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }
        #endregion
        #region start program
        public bool Start()
        {
            try
            {
                bool result = true;
                LogManager.Initialize();
                InitializeFileWatcher();
                this.InitializeWebDAVSetting();
                this.InitializeReportingSetting();
                result = this.InitializeDatabaseSetting();
                // When the database config fails to load, Start returns false without starting any
                // part, changing EnableStartService or showing a message.
                if (result)
                {
                    LogManager.Logger.Info("Starting BELTARIA Reporting server.");
                    // Each part is attempted even after an earlier one failed, because &=
                    // evaluates both operands. Result is true only if all four started.
                    result &= StartFileWatcher();
                    result &= StartResultDownloader();
                    result &= StartResultProcessor();
                    result &= StartReportingContainer();
                    // Becomes true if any part failed, re-enabling the Start menu. Pressing Start
                    // again restarts every part, since each Start method replaces its old
                    // instance.
                    BELTARIAReportingConsoleViewModel.Instance.EnableStartService = !result;
                    LogManager.Logger.Info("BELTARIA Reporting server started.");
                }
                return result;
            }
            catch (Exception ex)
            {
                // Only exceptions thrown by Start's own steps reach here, such as from
                // LogManager.Initialize or a missing Config folder; a failed part returns false
                // instead.
                try { ShowStartFailed(); } catch (FileNotFoundException) { }
                LogManager.Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// The message box is WPF. It stays out of Start's body so that the console start also runs
        /// where WPF is missing (Mono); there the failure is only logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ShowStartFailed()
        {
            BELTARIAMessageBox.ShowError(GeneralResources.StartReportingServiceFailed);
        }

        /// <summary>
        /// Every part is asked to stop even if an earlier one fails. Called before any Start, it
        /// returns false because StopFileWatcher finds no watcher.
        /// </summary>
        public bool Stop()
        {
            LogManager.Logger.Info("Stoping BELTARIA Reporting server.");
            bool result = true;
            result &= StopFileWatcher();
            result &= StopResultDownloader();
            result &= StopResultProcessor();
            result &= StopReportingContainer();
            // Set to the result, so after a failed stop the Start menu stays disabled and Stop
            // stays enabled.
            BELTARIAReportingConsoleViewModel.Instance.EnableStartService = result;
            if (result)
            {
                LogManager.Logger.Info("Reporting server stoped.");
            }
            else
            {
                LogManager.Logger.Info("Reporting server stop failed.");
            }
            return result;
        }
        #endregion

        public RSPSrvEntities CreateReportingDBContext()
        {
            // Returns null when no database config is loaded, for example after
            // ResetConfigToNullValue(Database), so callers must handle a null context. The catalog
            // name is fixed; the server and credentials come from the config.
            if (this.DatabaseConfig != null)
            {
                return BELTARIASrvDBFactory.CreateDBContext(this.DatabaseConfig.Server, "BELTARIASrv", this.DatabaseConfig.UseTrustedConnection, this.DatabaseConfig.UserName, this.DatabaseConfig.Password);
            }
            return null;
        }
    }
}
