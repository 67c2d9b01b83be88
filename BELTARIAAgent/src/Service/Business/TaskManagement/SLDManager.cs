/*
 * Wraps a lazily built proxy client for the landscape server and turns its failures into logged
 * fallback values. The client is created on first use through Client, which calls ReStart to read
 * the current configuration and build the URL. Stop drops the client, so the next call rebuilds
 * it. Calls that start a backup job go through Call, which yields Guid.Empty on an exception. On
 * failure, status queries fall back to Failed, the installation type to OnPremise and the backup
 * link to an empty string.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.SLDProxy;
using SeldeRex.Entities;
using Proxy = BELTARIA.Agent.Service.Business.SLDProxy.SLDProxy;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// The agent's access to the landscape server (SLD) set in the SLD configuration: database
    /// instances, license sell-out data and the HANA backup service. Failures are logged and
    /// answered with empty results (Guid.Empty, None, empty lists), which the callers check.
    /// </summary>
    internal class SLDManager : IManager
    {
        /// <summary>
        /// Null until first use and again after Stop; Client rebuilds it on demand.
        /// </summary>
        private Proxy proxy;
        /// <summary>
        /// The URL the proxy was built with, also passed again with the instance query.
        /// </summary>
        private string url;
        /// <summary>
        /// Configuration captured by ReStart; its user name and password accompany the instance
        /// query.
        /// </summary>
        private SLDConfig config;

        private Proxy Client
        {
            get
            {
                // ReStart also refreshes url and config, which GetB1InstanceInformation reads
                // after it has evaluated Client as the call target.
                if (proxy == null)
                    ReStart();
                return proxy;
            }
        }

        /// <summary>
        /// Builds the client again from the current SLD configuration (after it changed).
        /// </summary>
        public void ReStart()
        {
            config = AgentController.Current.SLDConfig;
            // A null address becomes empty so that Contains does not throw.
            string address = config.Address ?? string.Empty;
            // An address that already carries a scheme is used verbatim. Otherwise https is
            // assumed and a positive port is appended, e.g. address srv with port 8443 gives the
            // https form of srv:8443, while port 0 leaves the port out.
            url = address.Contains("://") ? address
                : string.Format("https://{0}{1}", address, config.Port > 0 ? ":" + config.Port : string.Empty);
            proxy = new Proxy(url, config.UserName, config.Password, AgentController.Current.GetProxy());
            LogManager.Logger.Info("SLD manager uses {0}", url);
        }

        public bool GetB1InstanceInformation(ref List<B1ConnectionEntity> instances)
        {
            // Returns false without contacting the server when the feature is switched off in the
            // live configuration.
            if (!AgentController.Current.SLDConfig.SLDEnable)
                return false;
            ERROR_INFO result = Client.GetB1InstanceInformation(ref instances, url, config.UserName, config.Password);
            // Only failures are logged, with the result code and the proxy's last error text.
            if (result != ERROR_INFO.ERROR_SUCCEED)
                LogManager.Logger.Error("Failed to get instances from SLD ({0}): {1}", result, Client.GetLastError());
            return result == ERROR_INFO.ERROR_SUCCEED;
        }

        public void GetLicenseSelloutInfo(out List<LicenseFile> licenseFiles, out List<Customer> customers, out List<Tenants> tenants)
        {
            // Empty lists are assigned first so the outputs are set even when the first call
            // throws; a failure on a later call keeps the lists already fetched.
            licenseFiles = new List<LicenseFile>();
            customers = new List<Customer>();
            tenants = new List<Tenants>();
            try
            {
                licenseFiles = Client.GetLicenseFiles();
                customers = Client.GetCustomers();
                tenants = Client.GetTenants();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get license sell-out information from SLD", ex);
            }
        }

        public Proxy.InstallationType GetInstallationType()
        {
            try
            {
                return Client.GetInstallationType();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get installation type from SLD", ex);
                // A failed query is treated as an on-premise installation.
                return Proxy.InstallationType.OnPremise;
            }
        }

        public bool TestConnection(string sldUrl, string userName, string password)
        {
            // Tests the address and credentials given as arguments, through the client built from
            // the configuration.
            return Client.TestSLDConnection(sldUrl, userName, password);
        }

        /// <summary>
        /// The link of the instance's backup service; empty when it cannot be reached.
        /// </summary>
        public string IsHanaBackupAvailable(string instance)
        {
            try
            {
                return Client.GetBackupServiceLink(instance);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("HANA backup service of " + instance + " not available", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Shared wrapper for the operations that start a backup-service job: it returns the
        /// server's job id, or Guid.Empty after logging "&lt;what&gt; failed" when the operation
        /// throws.
        /// </summary>
        private Guid Call(Func<Guid> operation, string what)
        {
            try
            {
                return operation();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(what + " failed", ex);
                return Guid.Empty;
            }
        }

        public Guid HanaBackupDatabase(string instance, string schema, EnableZip compress)
        {
            // Uses KillOtherSessions.Ingnore when no session handling is given.
            return HanaBackupDatabase(instance, schema, compress, KillOtherSessions.Ingnore);
        }

        public Guid HanaBackupDatabase(string instance, string schema, EnableZip compress, KillOtherSessions killOtherSessions)
        {
            // EnableZip is turned into a bool, so only EnableZip.Yes asks the server to compress.
            return Call(() => Client.BackupDatabase(instance, schema, compress == EnableZip.Yes, killOtherSessions), "HANA backup of " + schema);
        }

        public Guid HanaBackupInstance(string instance, bool deleteBackups)
        {
            return Call(() => Client.BackupInstance(instance, deleteBackups), "HANA instance backup of " + instance);
        }

        public Guid HanaUploadBackup(string instance, string schema, string shareServer, string subFolder, string userName, string password, string filePath)
        {
            return Call(() => Client.UploadBackup(instance, schema, shareServer, subFolder, userName, password, filePath), "HANA backup copy of " + schema);
        }

        public Guid HanaRestoreBackup(string instance, string schema, string backupFolder, string backupName)
        {
            return Call(() => Client.RestoreBackup(instance, schema, backupFolder, backupName), "HANA restore of " + schema);
        }

        public Proxy.BackupServiceStatus HanaGetDatabaseStatus(string instance, Guid operation, ref RSPStatus status)
        {
            // The database status passes a null schema; the upload status below passes its schema,
            // and both go through GetStatus.
            return GetStatus(instance, operation, null, ref status);
        }

        public Proxy.BackupServiceStatus HanaGetUploadStatus(string instance, string schema, Guid operation, ref RSPStatus status)
        {
            return GetStatus(instance, operation, schema, ref status);
        }

        private Proxy.BackupServiceStatus GetStatus(string instance, Guid operation, string schema, ref RSPStatus status)
        {
            try
            {
                return Client.GetStatus(instance, operation, schema, ref status);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to get HANA backup status", ex);
                // An exception is reported as a Failed status.
                return Proxy.BackupServiceStatus.Failed;
            }
        }

        public bool Start(ManagerMode mode)
        {
            LogManager.Logger.Info("SLD manager started");
            return true;
        }

        public bool Stop()
        {
            // The next Client access rebuilds the proxy from the configuration current at that
            // time.
            proxy = null;
            LogManager.Logger.Info("SLD manager stopped");
            return true;
        }

        public bool Initialize()
        {
            return true;
        }

        public void Dispose()
        {
        }
    }
}
