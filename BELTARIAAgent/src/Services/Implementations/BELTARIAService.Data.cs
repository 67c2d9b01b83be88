/*
 * Implements the company, database, backup and configuration operations of the agent service. Most
 * methods forward to Ctrl, to a manager obtained through Manager<T>(), to a database manager
 * picked by connection, company or server type, or to an SLD proxy. Two private helpers are
 * shared: Connection builds a B1ConnectionEntity from flat connection parameters for the detection
 * and test calls, and StoreStrategy copies a sent backup strategy onto the entity the agent
 * already holds. Many methods that return bool return true unconditionally, so their failures
 * reach the caller only as exceptions from the called code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;
using SLDProxyClient = BELTARIA.Agent.Service.Business.SLDProxy.SLDProxy;

namespace BELTARIA.Agent.Services.Implementations
{
    public partial class BELTARIAService
    {
        #region ICompanyService

        public void CheckCompanyExistence(CompanyEntity company) { Manager<CompanyManager>().CheckCompanyExistence(company); }
        public IList<CompanyEntity> GetAllCompanies() { return Ctrl.GetCompanies(); }
        public IList<CompanyEntity> GetAllSelectedCompanies() { return Ctrl.FindSelectedCompanies(); }
        public CompanyEntity GetCompanyByID(int companyID) { return Ctrl.GetCompanyByID(companyID); }
        public void RefreshCompanies() { Ctrl.RefreshCompanies(); }
        public void SaveCompany(CompanyEntity companyEntity) { Ctrl.Save(companyEntity); }
        public void SaveCompanies(IEnumerable<CompanyEntity> companies) { Ctrl.SaveCompanies(companies); }

        /// <summary>
        /// The result is always true; a failed save can only surface as an exception from
        /// SaveStatus.
        /// </summary>
        public bool SaveCompanyStatus(int companyId, CompanyStatus status)
        {
            Manager<CompanyManager>().SaveStatus(companyId, status);
            return true;
        }

        /// <summary>
        /// The single secure-connection flag is routed by server type. For MSSQL it sets Trusted;
        /// for any other type it sets TLSEnabled, and the other flag keeps its default. The ID is
        /// not set here.
        /// </summary>
        private static B1ConnectionEntity Connection(DbServerType dbServerType, string address, string instanceName, bool useSecureConnection,
            string userName, string password, string tenant, string sslHostname)
        {
            B1ConnectionEntity connection = new B1ConnectionEntity();
            connection.DbServerType = dbServerType;
            connection.Address = address;
            connection.InstanceName = instanceName;
            if (dbServerType == DbServerType.MSSQL)
                connection.Trusted = useSecureConnection;
            else
                connection.TLSEnabled = useSecureConnection;
            connection.UserName = userName;
            connection.Password = password;
            connection.Tenant = tenant;
            connection.SslHostName = sslHostname;
            return connection;
        }

        public B1ConnectionEntity DetectB1InstancesByB1Connection(DbServerType dbServerType, string address, string instanceName, bool useSecureConnection, string userName, string password, string tenant, string sslHostname)
        {
            // The entity built here keeps the default ID, whereas DetectExistB1Instances below
            // sets the connection's ID before detecting.
            return Manager<CompanyManager>().DetectB1InstancesByB1Connection(Connection(dbServerType, address, instanceName, useSecureConnection, userName, password, tenant, sslHostname));
        }

        public B1ConnectionEntity DetectExistB1Instances(int connectionID, DbServerType dbServerType, string address, string instanceName, bool useSecureConnection, string userName, string password, string tenant, string sslHostname)
        {
            B1ConnectionEntity connection = Connection(dbServerType, address, instanceName, useSecureConnection, userName, password, tenant, sslHostname);
            connection.ID = connectionID;
            return Manager<CompanyManager>().DetectExistB1Instances(connection);
        }

        public bool DeleteB1Instances(int b1ConnectionID) { return Manager<CompanyManager>().DeleteB1Instances(b1ConnectionID); }

        public IList<B1ConnectionEntity> RefreshAllB1Instances()
        {
            // Companies are refreshed first. The list returned is whatever CompanyManager holds in
            // B1InstanceConnections after that refresh.
            Ctrl.RefreshCompanies();
            return Manager<CompanyManager>().B1InstanceConnections;
        }

        public void UpdateConnection(int connectionID, string address, string instanceName, bool trusted, string userName, string password, IDictionary<int, bool> monitorStatus)
        {
            // Uses the flat-field overload of SaveConnection, which also receives the monitor
            // flags. SaveConnection(connection) below passes true as the second argument, while
            // UpdateConnectionBackupStrategy passes false.
            Manager<CompanyManager>().SaveConnection(connectionID, address, instanceName, trusted, userName, password, monitorStatus);
        }

        public void SaveConnection(B1ConnectionEntity connection) { Manager<CompanyManager>().SaveConnection(connection, true); }
        public IList<B1ConnectionEntity> GetAllB1Connections() { return Manager<CompanyManager>().B1InstanceConnections; }
        public bool SetCorruptionFlag(CompanyEntity company, CorruptionFlagEntity cfEntity) { return Ctrl.SetCorruptionFlag(company, cfEntity); }
        public bool ResetCorruptionFlag(string healingTaskGuid) { return Ctrl.ResetCorruptionFlag(healingTaskGuid); }
        public bool ResetCorruptionFlag(CompanyEntity company, string healingTaskGuid) { return Ctrl.ResetCorruptionFlag(company, healingTaskGuid); }
        public bool SaveTaskXCompany(TaskXCompanyEntity relation) { return Manager<CompanyManager>().SaveTaskXCompany(relation); }
        public void ResetTaskLevelX(TaskEntity task) { Ctrl.ResetTaskLevelX(task); }
        public void ResetAgentLevelX() { Ctrl.ResetAgentLevelX(); }
        public void ResetCompanyLevelX(CompanyEntity company) { Ctrl.ResetCompanyLevelX(company); }
        public bool IsTaskAssigned(TaskEntity task) { return Ctrl.IsTaskAssigned(task); }
        public bool IsTaskAssignedToAgent(TaskEntity task) { return Ctrl.IsTaskAssignedToAgent(task, false); }
        /// <summary>
        /// The company is matched by its SystemNumber, so a null company throws before the check.
        /// Like the agent check above, false is passed as the last argument.
        /// </summary>
        public bool IsTaskAssignedToCompany(TaskEntity task, CompanyEntity company) { return Ctrl.IsTaskAssignedToCompany(task, company.SystemNumber, false); }

        /// <summary>
        /// False (and the reason logged) when the task's validity rules exclude the company.
        /// </summary>
        public bool IsTaskValidForCompany(TaskEntity task, CompanyEntity company)
        {
            try
            {
                // Any exception from the validator is turned into false and logged at Info level
                // with the task name, company database name and message. Otherwise the validator's
                // own result is returned.
                return ValidationService.Instance.ValidateSystemCompany(task, company, false);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Info("Task {0} not valid for {1}: {2}", task.Name, company.DbName, ex.Message);
                return false;
            }
        }

        public IList<TaskXCompanyEntity> GetAllTaskXCompanyList() { return Manager<CompanyManager>().GetAllTaskXCompanyList(); }
        public bool DeleteTaskXCompany(TaskXCompanyEntity relation) { return Manager<CompanyManager>().DeleteTaskXCompany(relation); }
        public bool ValidateBackupPath(string backupPath, CompanyEntity company) { return Manager<CompanyManager>().ValidateBackupPath(backupPath, company); }

        #endregion

        #region IDatabaseService

        /// <summary>
        /// The current database manager is asked with a null connection. The next method instead
        /// picks the manager by connection and passes that connection along.
        /// </summary>
        public IList<DatabaseMemoryEntity> GetAllDatabases() { return DatabaseManagerFactory.Current.GetAllDatabases(null); }
        public IList<DatabaseMemoryEntity> GetDatabasesByB1Connection(B1ConnectionEntity connection) { return DatabaseManagerFactory.CurrentByConnection(connection).GetAllDatabases(connection); }
        public DatabaseRecoveryMode GetDatabaseRecoveryMode(CompanyEntity company) { return DatabaseManagerFactory.CurrentByCompany(company).GetDatabaseRecoveryMode(company); }
        public string GetDatabaseServerType(B1ConnectionEntity connection) { return Ctrl.GetDatabaseType(connection); }
        public IList<DbSessionMemoryEntity> GetDatabaseConnections(CompanyEntity company) { return Ctrl.GetDbConnections(company); }
        /// <summary>
        /// The manager is selected by the server type in the content details' connection
        /// configuration.
        /// </summary>
        public IList<DbSessionMemoryEntity> GetDBConnections(DbContentDetails dbContentDetails) { return DatabaseManagerFactory.CurrentByType(dbContentDetails.DbConnectionConfig.Type).GetConnections(dbContentDetails); }
        public bool PingDatabaseServer() { return Ctrl.PingDbServer(); }

        public bool RSPDatabaseExists(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName)
        {
            return DatabaseManagerFactory.CurrentByType(dbServerType).RSPDatabaseExists(server, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }

        public bool SetDatabaseRecoveryMode(CompanyEntity company, DatabaseRecoveryMode recoveryMode) { return DatabaseManagerFactory.CurrentByCompany(company).SetDatabaseRecoveryMode(company, recoveryMode); }

        public int TestConnection(DbServerType dbServerType, string server, bool useSecureConnection, string userName, string password, string instance, string tenant, string sslHostName)
        {
            return Ctrl.TestDbConnection(dbServerType, server, useSecureConnection, userName, password, instance, tenant, sslHostName);
        }

        /// <summary>
        /// The server answers and holds at least one B1 common database.
        /// </summary>
        public bool TestConnectionAndCommonDBConnection(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName)
        {
            // A negative result from TestConnection means failure. For example, -1 returns false
            // without detection, while 0 goes on to build a connection and look for common
            // databases. The trusted flag becomes Trusted for MSSQL and TLSEnabled for other
            // types, as in Connection.
            if (TestConnection(dbServerType, server, useTrustedConnection, userName, password, instance, tenant, sslHostName) < 0)
                return false;
            B1ConnectionEntity connection = Connection(dbServerType, server, instance, useTrustedConnection, userName, password, tenant, sslHostName);
            return B1InstanceManagerFactory.CreateB1InstanceManager(connection).DetectB1Instance().Count > 0;
        }

        public bool ValidateSystemAdmin(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName)
        {
            return DatabaseManagerFactory.CurrentByType(dbServerType).ValiditySysAdmin(dbServerType, server, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }

        /// <summary>
        /// The landscape server answers and lists at least one database instance.
        /// </summary>
        public bool TestSLDAndSLDCommonDBConnection(string sldUrl, string user, string password, bool useProxy)
        {
            // The proxy is created with Ctrl's proxy settings only when useProxy is set, and with
            // null otherwise.
            SLDProxyClient proxy = new SLDProxyClient(sldUrl, user, password, useProxy ? Ctrl.GetProxy() : null);
            List<B1ConnectionEntity> instances = new List<B1ConnectionEntity>();
            // Both conditions must hold. A successful call that lists zero instances still returns
            // false, as does any error code even when instances came back.
            return proxy.GetB1InstanceInformation(ref instances, sldUrl, user, password) == Service.Business.SLDProxy.ERROR_INFO.ERROR_SUCCEED && instances.Count > 0;
        }

        public string GetSystemProperty(string name) { return DatabaseManagerFactory.Current.GetSystemProperty(name); }
        public bool SetSystemProperty(string name, string value, bool forceInsert) { return DatabaseManagerFactory.Current.SetSystemProperty(name, value, forceInsert); }
        public bool DeleteSystemProperty(string name) { return DatabaseManagerFactory.Current.DeleteSystemProperty(name); }

        /// <summary>
        /// The configured SLD account still logs on to the given landscape server.
        /// </summary>
        public bool TestExistingConnectionFutureSLD(string sldUrl, bool useProxy)
        {
            SLDConfig config = Ctrl.SLDConfig;
            // Only the URL and proxy choice come from the caller. The user name and password are
            // the ones already stored in Ctrl's SLD configuration.
            return new SLDProxyClient(sldUrl, config.UserName, config.Password, useProxy ? Ctrl.GetProxy() : null).TestSLDConnection(sldUrl, config.UserName, config.Password);
        }

        #endregion

        #region IBackupRestoreService

        public long GetBackupHistoryCountByServerDatabaseDate(string server, string dbName, bool allDate, params string[] dateList)
        {
            // All filters, including the params date list, are passed through unchanged.
            return Manager<BackupRestoreManager>().GetBackupHistoryCountByServerDatabaseDate(server, dbName, allDate, dateList);
        }

        public IList<string> GetAllServers() { return Manager<BackupRestoreManager>().GetAllServers(); }

        public IList<BackupStatisticEntity> GetPagedBackupHistoriesByServerDatabaseDate(int pageSize, int pageIndex, string sortColumn, bool ascending, string server, string dbName, bool allDate, params string[] dateList)
        {
            // Forwards the paging and sorting arguments to the manager's
            // GetBackupHistoriesByServerDatabaseDate.
            return Manager<BackupRestoreManager>().GetBackupHistoriesByServerDatabaseDate(pageSize, pageIndex, sortColumn, ascending, server, dbName, allDate, dateList);
        }

        public IList<string> GetAllDbNames(string server) { return Manager<BackupRestoreManager>().GetAllDbNames(server); }

        /// <summary>
        /// The three strategy saves store the settings sent on the agent's own entity (the one sent where it holds
        /// none) and reschedule that entity's backups.
        /// </summary>
        public bool UpdateCompanyDBBackupStrategy(CompanyEntity dbBackupEntity)
        {
            // The held company with the same ID receives only the sent BackupStrategy and is saved
            // through Ctrl.Save. That held entity, not the sent one, is then rescheduled. For
            // example, with sent ID 7 and strategy S, company 7 gets S and every other field of
            // the sent entity is ignored.
            Manager<BackupRestoreManager>().UpdateCompanyDBBackupStrategy(StoreStrategy(dbBackupEntity, Ctrl.GetCompanyByID(dbBackupEntity.ID), Ctrl.Save));
            return true;
        }

        public bool UpdateCommonDBBackupStrategy(B1CommonDBEntity dbBackupEntity)
        {
            // Searches the common databases of every connection and takes the first with a
            // matching ID. When none matches, the sent entity itself is saved and rescheduled.
            B1CommonDBEntity own = Ctrl.GetB1Connections().SelectMany(c => c.B1Instances).FirstOrDefault(i => i.ID == dbBackupEntity.ID);
            Manager<BackupRestoreManager>().UpdateCommonDBBackupStrategy(StoreStrategy(dbBackupEntity, own, e => Manager<CompanyManager>().SaveCommonDBs(new[] { e })));
            return true;
        }

        public bool UpdateRSPDBBackupStrategy(RSPInfoEntity dbBackupEntity)
        {
            // Same lookup as for common databases, over each connection's RSP instances.
            RSPInfoEntity own = Ctrl.GetB1Connections().SelectMany(c => c.RSPInstances).FirstOrDefault(i => i.ID == dbBackupEntity.ID);
            Manager<BackupRestoreManager>().UpdateRSPDBBackupStrategy(StoreStrategy(dbBackupEntity, own, e => Manager<CompanyManager>().SaveRSPDBs(new[] { e })));
            return true;
        }

        /// <summary>
        /// The held object is changed in place, so every other reference to it sees the new
        /// strategy. When own is null, sent is used, the copy is a no-op, and the whole sent entity
        /// is saved. The returned object is the one saved, so the reschedule works on the stored
        /// state.
        /// </summary>
        private static T StoreStrategy<T>(T sent, T own, Action<T> save) where T : DBBackupEntity
        {
            own = own ?? sent;
            own.BackupStrategy = sent.BackupStrategy;
            save(own);
            return own;
        }

        /// <summary>
        /// Unlike UpdateConnectionBackupStrategy below, this only reschedules and saves nothing.
        /// </summary>
        public bool UpdateInstanceBackupStrategy(B1ConnectionEntity dbBackupEntity) { Manager<BackupRestoreManager>().UpdateInstanceBackupStrategy(dbBackupEntity); return true; }

        /// <summary>
        /// Stores the connection's backup settings and reschedules its instance backup.
        /// </summary>
        public bool UpdateConnectionBackupStrategy(B1ConnectionEntity dbBackupEntity)
        {
            // The connection is saved before the instance backup is rescheduled.
            Manager<CompanyManager>().SaveConnection(dbBackupEntity, false);
            Manager<BackupRestoreManager>().UpdateInstanceBackupStrategy(dbBackupEntity);
            return true;
        }

        /// <summary>
        /// Each Run method returns true whatever the manager does; failures surface only as
        /// exceptions.
        /// </summary>
        public bool RunCompanyBackupStrategy(CompanyEntity dbBackupEntity) { Manager<BackupRestoreManager>().RunBackupStrategy(dbBackupEntity); return true; }
        public bool RunB1CommonDBBackupStrategy(B1CommonDBEntity dbBackupEntity) { Manager<BackupRestoreManager>().RunBackupStrategy(dbBackupEntity); return true; }
        public bool RunRSPDBBackupStrategy(RSPInfoEntity dbBackupEntity) { Manager<BackupRestoreManager>().RunBackupStrategy(dbBackupEntity); return true; }
        public bool RunInstanceBackupStrategy(B1ConnectionEntity dbBackupEntity) { Manager<BackupRestoreManager>().RunInstanceBackupStrategy(dbBackupEntity); return true; }

        /// <summary>
        /// The version of the agent's landscape-server interface (the SLD backup service calls).
        /// </summary>
        public int GetRSPSLDInterfaceVersion()
        {
            // The enum value FUTURE_VERSION is returned as its integer value.
            return (int)SLDVersion.FUTURE_VERSION;
        }

        public string CheckHANABackupAvailability(B1ConnectionEntity dbConnection)
        {
            // The manager receives the address from GetFullAddress(true), and its string answer is
            // returned as it is.
            return Manager<SLDManager>().IsHanaBackupAvailable(dbConnection.GetFullAddress(true));
        }

        #endregion

        #region IConfigurationService

        private static ConfigurationManager Config
        {
            // The manager is fetched on every access, so each get and set below goes through
            // whatever Manager<ConfigurationManager>() returns at that moment.
            get { return Manager<ConfigurationManager>(); }
        }

        public GeneralConfig GetGeneralConfig() { return Config.GeneralConfig; }
        public void SetGeneralConfig(GeneralConfig config) { Config.GeneralConfig = config; }
        public B1ServerConfig GetB1ServerConfig() { return Config.B1ServerConfig; }
        public void SetB1ServerConfig(B1ServerConfig config) { Config.B1ServerConfig = config; }
        public DatabaseBackupConfig GetDatabaseBackupConfig() { return Config.DatabaseBackupConfig; }
        public void SetDatabaseBackupConfig(DatabaseBackupConfig config) { Config.DatabaseBackupConfig = config; }
        public ApprovalConfig GetApprovalConfig() { return Config.ApprovalConfig; }
        public void SetApprovalConfig(ApprovalConfig config) { Config.ApprovalConfig = config; }
        public LastRecordConfig GetLastRecordConfig() { return Config.LastRecordConfig; }
        public void SetLastRecordConfig(LastRecordConfig config) { Config.LastRecordConfig = config; }
        public DbConnectionConfig GetDatabaseConnectionConfig() { return Config.DatabaseConnectionConfig; }
        public void SetDatabaseConnectionConfig(DbConnectionConfig config) { Config.DatabaseConnectionConfig = config; }
        public B1CompanyConfig GetCompaniesConfig() { return Config.CompaniesConfig; }
        public void SetCompaniesConfig(B1CompanyConfig config) { Config.CompaniesConfig = config; }
        public ChannelConfig GetChannelConfig() { return Config.ChannelConfig; }
        public void SetChannelConfig(ChannelConfig config) { Config.ChannelConfig = config; }
        public DownloadConfig GetDownloadConfig() { return Config.DownloadConfig; }
        /// <summary>
        /// Unlike the neighbouring members, the folder size comes from Ctrl, not from the
        /// configuration manager.
        /// </summary>
        public int GetDownloadFolderSize() { return Ctrl.GetDownloadFolderSize(); }
        public void SetDownloadConfig(DownloadConfig config) { Config.DownloadConfig = config; }
        public UploadConfig GetUploadConfig() { return Config.UploadConfig; }
        public void SetUploadConfig(UploadConfig config) { Config.UploadConfig = config; }
        public LogonConfig GetLogonConfig() { return Config.LogonConfig; }
        public void SetLogonConfig(LogonConfig config) { Config.LogonConfig = config; }
        /// <summary>
        /// The B1 connection configuration is stored in the manager's ConnectionsConfig property.
        /// </summary>
        public B1ConnectionConfig GetB1ConnectionConfig() { return Config.ConnectionsConfig; }
        public void SetB1ConnectionConfig(B1ConnectionConfig b1ConnectionConfig) { Config.ConnectionsConfig = b1ConnectionConfig; }
        public SLDConfig GetSLDConfig() { return Config.SLDConfig; }
        public void SetSLDConfig(SLDConfig config) { Config.SLDConfig = config; }

        #endregion
    }
}
