/*
 * Runs the database work shared by the SQL Server and HANA managers and picks which manager a
 * caller gets. Each public method opens a DataAccesser, runs either a subclass's query string or a
 * fixed query through the Query and Scalar helpers, and maps the rows to entities or to a success
 * flag. There are four kinds of DataAccesser: one on a company's own database, the server's system
 * database, the agent (RSP) database, or a built connection string. Company connections come from
 * ConnectionOf, which prefers the AgentController special-mode connection. DatabaseManagerFactory
 * keeps one instance per server type and hands the same instances to every caller, so any state a
 * manager holds is shared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Services.DataContracts;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Business.Data
{
    /// <summary>
    /// What the SQL Server and HANA database managers share. The server-specific SQL (query
    /// strings, backup, restore, consistency check) is given by the subclass; the work that only
    /// differs in that SQL, and what the server's IDatabaseHelper does, is done here.
    /// </summary>
    internal abstract class DatabaseManager : IDatabaseManager
    {
        #region Server-specific members

        /// <summary>
        /// Selects the IDatabaseHelper, the provider factory that creates parameters, and whether
        /// placeholders are positional. The recovery-mode methods compare it against MSSQL.
        /// </summary>
        public abstract DbServerType dbServerType { get; }
        /// <summary>Column of the server version in the result of queryStrGetServerVersion.</summary>
        public abstract int versionColumnIndex { get; }
        /// <summary>
        /// CheckDatabaseExist connects to this database when it builds a connection string from
        /// bare server details.
        /// </summary>
        protected abstract string strSystemDBName { get; }
        /// <summary>
        /// GetAllDatabases reads column 0 as the name and an optional column 1 as the size.
        /// </summary>
        public abstract string queryStrGetAllDatabases { get; }
        /// <summary>
        /// A format string whose {0} receives the name after Literal has escaped it. The first cell
        /// is read as a count, and any value above 0 means the database exists.
        /// </summary>
        public abstract string queryStrCompanyDatabaseExists { get; }
        /// <summary>
        /// Two methods use this query. DatabaseAvailable only needs a non-null first cell, while
        /// GetB1ServerDateTime passes the same cell to Convert.ToDateTime. The query therefore has
        /// to yield a value that converts to a date, or GetB1ServerDateTime throws.
        /// </summary>
        public abstract string queryStrDatabaseAvailable { get; }
        public abstract string queryStrGetServerVersion { get; }
        /// <summary>
        /// {0} is filled with company.DbName. Each row must carry the columns AName, AddOnId, PName
        /// and AddOnVer, which GetInstalledAddOns reads by name.
        /// </summary>
        public abstract string queryStrGetInstalledAddOns { get; }
        /// <summary>
        /// GetCompanyLawset only tests whether this query's first cell is non-null before it reads
        /// CINF.LawsSet.
        /// </summary>
        public abstract string queryStrGetCompanyLawset { get; }

        /// <summary>
        /// Receives the text found at versionColumnIndex. When no row had enough columns, it
        /// receives an empty string.
        /// </summary>
        public abstract string AdjustServerVersion(string version);
        public abstract bool IsUserHasTrustedPermission(string sqlServer, bool isTrusted, string userName, string password, string verifyUserName);
        public abstract string GetDatabaseType(B1ConnectionEntity entity = null);
        public abstract string GetDefaultBackupPath(B1ConnectionEntity entity);
        public abstract string GetDatabaseRestoreScript(string databaseName, BackupInfo backupInfo, bool lastRestoreStatement);
        public abstract DbBackupInfoList GetDbBackupStatistic(CompanyEntity company);
        public abstract bool FullBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath);
        public abstract bool DifferentialBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath);
        public abstract bool TransactionLogBackup(DataAccesser dao, CompanyEntity company, out string strBackupPath);
        public abstract bool TransactionLogBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStatisticEntity, ResultEntity resultEntity = null);
        public abstract bool BackupTransactionLogWithNoRecovery(DataAccesser dao, CompanyEntity company);
        public abstract bool BackupDatabase(DataAccesser dao, string databaseName, ref string backupName, B1ConnectionEntity b1Connection);
        public abstract bool BackupDatabase(DataAccesser dao, string databaseName, ref string backupName, string userName, string password, DbContentDetails dbContentDetails);
        public abstract bool DataBaseBackup(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupType backupType, BackupStatisticEntity backupStatisticEntity);
        public abstract bool RestoreDatabase(DataAccesser dao, string databaseName, BackupInfo backupInfo, bool isLastBackup);
        public abstract IList<BackupInfo> GetFullBackupInfoList(DataAccesser dao, string databaseName);
        public abstract IList<BackupInfo> GetDifferentialBackupInfoList(DataAccesser dao, string databaseName, int lastBackupSetID);
        public abstract IList<BackupInfo> GetTransactionLogsInfoList(DataAccesser dao, string databaseName, int lastBackupSetID);
        public abstract IList<BackupInfo> GetLatestFullBackupInfo(DataAccesser dao, string databaseName);
        public abstract IList<BackupInfo> GetLatestTransactionLogBackupInfo(DataAccesser dao, string databaseName);
        public abstract bool PerforeDBCC(DataAccesser dao, DBBackupEntity dbBackupEntity, BackupStatisticEntity backupStats, out Dictionary<string, BackupResultInfo> xmlResults);
        public abstract bool ValidityDatabase(DataAccesser dao, string userName, string password, string drive, string uncPath, string backupFilePath);
        public abstract bool BackupB1Files(DBBackupEntity dbBackupEntity, IList<BackupFileStatusInfo> backupFileStatusInfos);

        #endregion

        #region Helpers

        /// <summary>
        /// Looked up from the factory on every access rather than cached, and always for this
        /// manager's own server type. TestConnection and ValiditySysAdmin take a server type of
        /// their own, so they call the factory directly.
        /// </summary>
        protected IDatabaseHelper DatabaseHelper
        {
            get { return DataAccesserFactory.DatabaseHelper(dbServerType); }
        }

        /// <summary>
        /// In special mode every company resolves to the one special-mode connection, whichever
        /// company is passed. Otherwise the connection is looked up by company.
        /// </summary>
        protected static B1ConnectionEntity ConnectionOf(CompanyEntity company)
        {
            return AgentController.Current.InSpecialMode
                ? AgentController.Current.SpecialModeConnection
                : AgentController.Current.GetB1ConnectionEntityByCompany(company);
        }

        /// <summary>
        /// Opens the company's own database (company.DbName) on the connection from ConnectionOf.
        /// The caller owns the accesser and must dispose it.
        /// </summary>
        protected static DataAccesser CreateCompanyDataAccesser(CompanyEntity company)
        {
            return DataAccesserFactory.CreateCompanyDataAccesser(ConnectionOf(company), company.DbName);
        }

        /// <summary>
        /// Runs a query and hands each row to the reader action.
        /// </summary>
        protected static void Query(DataAccesser dao, string script, Action<IDataReader> row, List<DbParameter> parameters = null)
        {
            // A null parameter list picks the overload without parameters. Both the result and the
            // reader are disposed when the loop ends, even when the row action throws.
            using (QueryDataResult result = parameters == null ? dao.ExecuteQueryScript(script) : dao.ExecuteQueryScript(script, parameters))
            using (IDataReader reader = result.Reader)
            {
                // A null reader counts as no rows, so the callback simply never runs.
                while (reader != null && reader.Read())
                    row(reader);
            }
        }

        protected static object Scalar(DataAccesser dao, string script, List<DbParameter> parameters = null)
        {
            object value = null;
            // Only the first column of the first row is kept, and later rows are still read but
            // ignored. For rows (5) and (7) the value is 5. If the first cell is SQL NULL, value
            // becomes DBNull.Value rather than null, so later rows cannot replace it either.
            Query(dao, script, reader => { if (value == null) value = reader[0]; }, parameters);
            // Callers get null both for no rows and for a SQL NULL and cannot tell the two apart.
            return value == DBNull.Value ? null : value;
        }

        protected static string Literal(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted SQL literal in a
            // string.Format script: it's becomes it''s. Null becomes an empty string.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Adds a parameter with the value and returns its placeholder in the script (HANA's ODBC
        /// takes "?", SQL Server named ones).
        /// </summary>
        protected string Parameter(List<DbParameter> parameters, object value)
        {
            // The parameter comes from the same provider factory as the accesser of this server
            // type, so the two match.
            DbParameter parameter = DataAccesserFactory.GetProviderFactory(dbServerType).CreateParameter();
            // The name is taken from the current count, so the parameters are named @p0, @p1 and
            // so on in the order they are added.
            parameter.ParameterName = "@p" + parameters.Count;
            // A null value is sent as DBNull.Value, because ADO.NET providers need DBNull to send
            // SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            parameters.Add(parameter);
            // HANA's "?" binds by position, so callers must create the parameters in the same
            // order their placeholders appear in the script.
            return dbServerType == DbServerType.HANA ? "?" : parameter.ParameterName;
        }

        #endregion

        #region Databases and servers

        /// <summary>
        /// Any exception while opening or querying is logged and returns false. No row or a NULL
        /// cell also returns false.
        /// </summary>
        public bool DatabaseAvailable(CompanyEntity company)
        {
            try
            {
                using (DataAccesser dao = CreateCompanyDataAccesser(company))
                {
                    return Scalar(dao, queryStrDatabaseAvailable) != null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Database {0} is not available: {1}", company.DbName, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs on the system database, not on the company's. Exceptions propagate, whereas
        /// CheckDatabaseExist catches them.
        /// </summary>
        public bool CompanyDatabaseExists(B1ConnectionEntity connectionInfo, string dbName)
        {
            using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser(connectionInfo))
            {
                object count = Scalar(dao, string.Format(queryStrCompanyDatabaseExists, Literal(dbName)));
                // No row or NULL gives a null count, which reads as "does not exist".
                return count != null && Convert.ToInt32(count) > 0;
            }
        }

        /// <summary>
        /// The databases of the server (name and size as the server lists them).
        /// </summary>
        public IList<DatabaseMemoryEntity> GetAllDatabases(B1ConnectionEntity entity)
        {
            // Every listed database is marked Online without its state being queried.
            List<DatabaseMemoryEntity> databases = new List<DatabaseMemoryEntity>();
            using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser(entity))
            {
                Query(dao, queryStrGetAllDatabases, reader =>
                {
                    DatabaseMemoryEntity database = new DatabaseMemoryEntity();
                    database.DatabaseName = Convert.ToString(reader[0]).Trim();
                    long size;
                    // Size keeps its default when there is no second column or the text does not
                    // parse as a long; "12.5", for example, fails TryParse.
                    if (reader.FieldCount > 1 && long.TryParse(Convert.ToString(reader[1]), out size))
                        database.Size = size;
                    database.Status = ServerStatus.Online;
                    databases.Add(database);
                });
            }
            return databases;
        }

        public IList<DbSessionMemoryEntity> GetConnections(CompanyEntity company)
        {
            // Delegates to the server's helper with the connection resolved for the company,
            // including the special-mode override.
            return DatabaseHelper.GetSessions(ConnectionOf(company), company);
        }

        public IList<DbSessionMemoryEntity> GetConnections(DbContentDetails dbContentDetails)
        {
            return DatabaseHelper.GetSessions(dbContentDetails);
        }

        /// <summary>
        /// The recovery model of a SQL Server database; HANA has none and reports Full.
        /// </summary>
        public DatabaseRecoveryMode GetDatabaseRecoveryMode(CompanyEntity company)
        {
            // Returns before any connection is opened.
            if (dbServerType != DbServerType.MSSQL)
                return DatabaseRecoveryMode.Full;
            using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser(ConnectionOf(company)))
            {
                List<DbParameter> parameters = new List<DbParameter>();
                // When no row matches or the cell is NULL, Convert.ToString of null gives an empty
                // string, so an unknown database falls to the default below.
                string model = Convert.ToString(Scalar(dao, "SELECT \"recovery_model_desc\" FROM \"sys\".\"databases\" WHERE \"name\" = " + Parameter(parameters, company.DbName), parameters));
                // The comparison is case-insensitive. Anything other than SIMPLE or BULK_LOGGED,
                // including FULL and the empty string, maps to Full.
                switch ((model ?? string.Empty).ToUpperInvariant())
                {
                    case "SIMPLE": return DatabaseRecoveryMode.Simple;
                    case "BULK_LOGGED": return DatabaseRecoveryMode.BulkLogged;
                    default: return DatabaseRecoveryMode.Full;
                }
            }
        }

        public bool SetDatabaseRecoveryMode(CompanyEntity company, DatabaseRecoveryMode recoveryMode)
        {
            // False here means "not applicable" and comes without a connection attempt, so callers
            // cannot tell it from a failed ALTER.
            if (dbServerType != DbServerType.MSSQL)
                return false;
            // Any enum value other than Simple or BulkLogged, Full included, produces FULL.
            string model = recoveryMode == DatabaseRecoveryMode.Simple ? "SIMPLE" : recoveryMode == DatabaseRecoveryMode.BulkLogged ? "BULK_LOGGED" : "FULL";
            // ALTER DATABASE takes no parameter for the name, so the name is bracket-quoted with
            // "]" doubled: a]b becomes [a]]b]. The statement runs on the system database
            // connection.
            using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser(ConnectionOf(company)))
            using (NonQueryDataResult result = dao.ExecuteNonQueryScript(string.Format("ALTER DATABASE [{0}] SET RECOVERY {1}", company.DbName.Replace("]", "]]"), model)))
            {
                // Failure is reported through result.Success rather than an exception.
                return result.Success;
            }
        }

        public string GetServerVersion(B1ConnectionEntity entity)
        {
            using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser(entity))
            {
                return GetServerVersion(dao);
            }
        }

        public string GetServerVersion(DataAccesser dao)
        {
            string version = string.Empty;
            // Only the first row that has a column at versionColumnIndex sets the version. Rows
            // that are too short are skipped, and later rows do not overwrite it.
            Query(dao, queryStrGetServerVersion, reader =>
            {
                if (version.Length == 0 && reader.FieldCount > versionColumnIndex)
                    version = Convert.ToString(reader[versionColumnIndex]);
            });
            return AdjustServerVersion(version);
        }

        /// <summary>
        /// Uses the parameterless system accesser. A failure to connect is logged and returns false
        /// instead of throwing.
        /// </summary>
        public bool PingRSPDBServer()
        {
            try
            {
                using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser())
                {
                    return dao.Ping();
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Agent database server not reachable: {0}", ex.Message);
                return false;
            }
        }

        public bool RSPDatabaseExists(string server, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            // Written fully qualified because, inside this class, DatabaseHelper names the
            // instance property, which hides the type of the same name.
            return CheckDatabaseExist(server, BELTARIA.Agent.Common.DataAccessing.DatabaseHelper.RSPDatabaseName, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }

        /// <summary>
        /// Pings the agent database itself. Any exception returns false without being logged.
        /// </summary>
        public bool RSPDatabaseExists()
        {
            try
            {
                using (DataAccesser dao = DataAccesserFactory.CreateRSPDataAccesser())
                {
                    return dao.Ping();
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 0 when the server answers with the given account, -1 when it does not.
        /// </summary>
        public int TestConnection(DbServerType dbServerType, string server, bool useSecureConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            try
            {
                // The dbServerType parameter hides the property, so the helper matches the
                // requested type, not this manager's. True maps to 0 and false to -1.
                return DataAccesserFactory.DatabaseHelper(dbServerType).TestConnection(server, useSecureConnection, userName, password, instance, tenant, sslHostName) ? 0 : -1;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Connection test of {0} failed: {1}", server, ex.Message);
                // Exceptions also yield -1, after a warning, so callers see only the two values.
                return -1;
            }
        }

        public bool ValiditySysAdmin(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName)
        {
            // There is no catch, so connection errors reach the caller.
            return DataAccesserFactory.DatabaseHelper(dbServerType).ValidateSysAdmin(server, userName, password, useTrustedConnection, instance, tenant, sslHostName);
        }

        public bool CheckDatabaseExist(string server, string databaseName, bool useTrustedConnection, string userName, string password, string databaseInstance = "", string databaseTenant = "", string sslHostName = "")
        {
            // Builds a connection to strSystemDBName on the given server with the given account.
            // The existence query runs there.
            DbConnectionStringBuilder builder = DatabaseHelper.GetConnectionString(server, strSystemDBName, useTrustedConnection, userName, password, databaseInstance, databaseTenant, sslHostName);
            return CheckDatabaseExist(builder, databaseName);
        }

        public bool CheckDatabaseExist(DbConnectionStringBuilder connectionStringBuilder, string databaseName)
        {
            try
            {
                // The accesser uses this manager's server type, so the builder must describe a
                // server of that same type.
                using (DataAccesser dao = DataAccesserFactory.CreateDataAccesser(connectionStringBuilder, dbServerType))
                {
                    // The same test as CompanyDatabaseExists, except that errors are logged and
                    // return false instead of propagating.
                    object count = Scalar(dao, string.Format(queryStrCompanyDatabaseExists, Literal(databaseName)));
                    return count != null && Convert.ToInt32(count) > 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Cannot check database {0}: {1}", databaseName, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The server as one connection; its B1 instances are found later by the company manager.
        /// </summary>
        public IList<B1ConnectionEntity> LoadAllB1Connections(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string databaseInstance = "", string databaseTenant = "", string sslHostName = "")
        {
            // No server is contacted. The inputs, password included, are copied into a
            // single-element list.
            B1ConnectionEntity connection = new B1ConnectionEntity();
            connection.DbServerType = dbServerType;
            connection.Address = server;
            connection.Trusted = useTrustedConnection;
            connection.UserName = userName;
            connection.Password = password;
            connection.InstanceName = databaseInstance;
            connection.Tenant = databaseTenant;
            connection.SslHostName = sslHostName;
            return new List<B1ConnectionEntity> { connection };
        }

        #endregion

        #region Company data

        public AddOnInfoList GetInstalledAddOns(CompanyEntity company)
        {
            AddOnInfoList addOns = new AddOnInfoList();
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                // The add-on query gets company.DbName as its {0}.
                Query(dao, string.Format(queryStrGetInstalledAddOns, company.DbName), reader =>
                {
                    AddOnInfo addOn = new AddOnInfo();
                    addOn.Name = Convert.ToString(reader["AName"]);
                    addOn.Id = Convert.ToString(reader["AddOnId"]);
                    addOn.NameSpace = Convert.ToString(reader["PName"]);
                    addOn.Version = Convert.ToString(reader["AddOnVer"]);
                    addOns.Add(addOn);
                });
            }
            return addOns;
        }

        /// <summary>
        /// Customer data of the company (OADM) with the agent's license identifiers.
        /// </summary>
        public CustomerInfo GetCustomerInfo(CompanyEntity company)
        {
            CustomerInfo info = new CustomerInfo();
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                // Each OADM row overwrites the previous one, so with several rows the last one
                // wins. With none, Name and Address keep their defaults.
                Query(dao, "SELECT \"CompnyName\", \"CompnyAddr\" FROM \"OADM\"", reader =>
                {
                    info.Name = Convert.ToString(reader["CompnyName"]);
                    info.Address = Convert.ToString(reader["CompnyAddr"]);
                });
            }
            // The license fields have their own try block, so a failure there still returns the
            // name and address already read.
            try
            {
                // When UseSpecificSystemID is set, the company's own numbers replace the
                // agent-level ones.
                info.SystemNumber = company.UseSpecificSystemID ? company.SystemNumber : AgentController.Current.GetAgentLevelSystemNumber(false);
                info.InstallNumber = company.UseSpecificSystemID ? company.InstallationNumber : AgentController.Current.GetAgentLevelInstallationNumber(false);
                // The hardware key is always the agent-level one, even when the company uses its
                // own numbers.
                info.HardwardKey = AgentController.Current.GetAgentLevelHardwareKey(false);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("License data not available: {0}", ex.Message);
            }
            return info;
        }

        /// <summary>
        /// The solution package the company's database records (CINF.SolPackage), empty when
        /// there is none.
        /// </summary>
        public SolutionPackageEntity GetSolutionPackageEntities(CompanyEntity company)
        {
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                string xml = Convert.ToString(Scalar(dao, "SELECT \"SolPackage\" FROM \"CINF\""));
                // A null or empty SolPackage gives an empty entity. Anything else is handed to
                // SolutionPackageEntity.Load.
                return string.IsNullOrEmpty(xml) ? new SolutionPackageEntity() : SolutionPackageEntity.Load(xml);
            }
        }

        /// <summary>
        /// The B1 version of the company database (CINF.Version).
        /// </summary>
        public string GetB1CompanyVersion(CompanyEntity company)
        {
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                // Returns an empty string when there is no row or the value is NULL.
                return Convert.ToString(Scalar(dao, "SELECT \"Version\" FROM \"CINF\""));
            }
        }

        public DateTime GetB1ServerDateTime(CompanyEntity company)
        {
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                // Reuses the availability query's first cell. When it is empty, the local clock of
                // the agent machine is returned, not the server's.
                object value = Scalar(dao, queryStrDatabaseAvailable);
                return value == null ? DateTime.Now : Convert.ToDateTime(value);
            }
        }

        /// <summary>
        /// Upgrade history of the company database (table SUPG: type, date, version, patch level).
        /// </summary>
        public List<CompanyHistoryEntity> GetCompanyHistory(CompanyEntity company)
        {
            List<CompanyHistoryEntity> history = new List<CompanyHistoryEntity>();
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                // Oldest upgrade first. Date is stored as text through Convert.ToString, so a date
                // column is formatted by the current culture.
                Query(dao, "SELECT \"UpgType\", \"UpgDate\", \"Version\", \"PatchLevel\" FROM \"SUPG\" ORDER BY \"UpgDate\"", reader =>
                {
                    CompanyHistoryEntity entry = new CompanyHistoryEntity();
                    entry.Type = Convert.ToString(reader["UpgType"]);
                    entry.Date = Convert.ToString(reader["UpgDate"]);
                    entry.Build = Convert.ToString(reader["Version"]);
                    entry.PatchLevel = Convert.ToString(reader["PatchLevel"]);
                    history.Add(entry);
                });
            }
            return history;
        }

        /// <summary>
        /// The lawset when the company has the digital certificate column (OADM.DigCrtPath);
        /// empty otherwise.
        /// </summary>
        public string GetCompanyLawset(CompanyEntity company)
        {
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                // Two round trips on one connection. The first only decides whether CINF.LawsSet
                // is read at all.
                if (Scalar(dao, queryStrGetCompanyLawset) == null)
                    return string.Empty;
                return Convert.ToString(Scalar(dao, "SELECT \"LawsSet\" FROM \"CINF\""));
            }
        }

        public bool SaveCertificate(CompanyEntity company, string certificateContent)
        {
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                List<DbParameter> parameters = new List<DbParameter>();
                // A null certificate is stored as an empty string. The UPDATE has no WHERE clause,
                // so every OADM row receives the value.
                string script = "UPDATE \"OADM\" SET \"DigCrtPath\" = " + Parameter(parameters, certificateContent ?? string.Empty);
                using (NonQueryDataResult result = dao.ExecuteNonQueryScript(script, parameters))
                {
                    return result.Success;
                }
            }
        }

        public string GetCertificateContent(CompanyEntity company)
        {
            using (DataAccesser dao = CreateCompanyDataAccesser(company))
            {
                // An empty string comes back when no certificate is stored.
                return Convert.ToString(Scalar(dao, "SELECT \"DigCrtPath\" FROM \"OADM\""));
            }
        }

        #endregion

        #region System properties (agent database)

        /// <summary>
        /// Reads from the agent database. A missing property comes back as an empty string.
        /// </summary>
        public string GetSystemProperty(string name)
        {
            using (DataAccesser dao = DataAccesserFactory.CreateRSPDataAccesser())
            {
                List<DbParameter> parameters = new List<DbParameter>();
                return Convert.ToString(Scalar(dao, "SELECT \"PropertyValue\" FROM \"SystemProperty\" WHERE \"PropertyName\" = " + Parameter(parameters, name), parameters));
            }
        }

        public bool SetSystemProperty(string name, string value, bool forceInsert)
        {
            using (DataAccesser dao = DataAccesserFactory.CreateRSPDataAccesser())
            {
                List<DbParameter> parameters = new List<DbParameter>();
                // With forceInsert the lookup is skipped and an INSERT always follows, even for a
                // name already present.
                object count = forceInsert ? null : Scalar(dao, "SELECT COUNT(*) FROM \"SystemProperty\" WHERE \"PropertyName\" = " + Parameter(parameters, name), parameters);
                bool exists = count != null && Convert.ToInt32(count) > 0;
                // A fresh list is required because the count query already used @p0. Reusing the
                // list would leave that stale parameter bound and start numbering at @p1, which
                // misbinds HANA's positional "?".
                parameters = new List<DbParameter>();
                string script;
                if (exists)
                {
                    // The placeholders are created in script order: the value before the name for
                    // UPDATE, the name before the value for INSERT. For UPDATE this gives @p0 =
                    // value and @p1 = name.
                    string valuePlaceholder = Parameter(parameters, value);
                    script = "UPDATE \"SystemProperty\" SET \"PropertyValue\" = " + valuePlaceholder + " WHERE \"PropertyName\" = " + Parameter(parameters, name);
                }
                else
                {
                    string namePlaceholder = Parameter(parameters, name);
                    script = "INSERT INTO \"SystemProperty\" (\"PropertyName\", \"PropertyValue\") VALUES (" + namePlaceholder + ", " + Parameter(parameters, value) + ")";
                }
                using (NonQueryDataResult result = dao.ExecuteNonQueryScript(script, parameters))
                {
                    return result.Success;
                }
            }
        }

        public bool DeleteSystemProperty(string name)
        {
            using (DataAccesser dao = DataAccesserFactory.CreateRSPDataAccesser())
            {
                List<DbParameter> parameters = new List<DbParameter>();
                // Returns the result's Success flag as it stands.
                using (NonQueryDataResult result = dao.ExecuteNonQueryScript("DELETE FROM \"SystemProperty\" WHERE \"PropertyName\" = " + Parameter(parameters, name), parameters))
                {
                    return result.Success;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// The database manager for a server type: of the agent database (Current), of a company's
    /// server or of a connection.
    /// </summary>
    internal static class DatabaseManagerFactory
    {
        /// <summary>
        /// Both managers are built once, when the type initializes, and every caller and thread
        /// shares them.
        /// </summary>
        private static readonly DatabaseManager sqlManager = new Sql.SqlDatabaseManager();
        private static readonly DatabaseManager hanaManager = new Hana.HanaDatabaseManager();

        public static DatabaseManager CurrentByType(DbServerType dbServerType)
        {
            // Any server type other than HANA gets the SQL Server manager.
            return dbServerType == DbServerType.HANA ? hanaManager : sqlManager;
        }

        public static DatabaseManager Current
        {
            // Follows the server type of the agent database.
            get { return CurrentByType(DbConnectionHelperFactory.CurrentDatabaseType); }
        }

        public static DatabaseManager CurrentByConnection(B1ConnectionEntity connection)
        {
            // A null connection falls back to the agent database's manager.
            return connection == null ? Current : CurrentByType(connection.DbServerType);
        }

        public static DatabaseManager CurrentByCompany(CompanyEntity company)
        {
            // A set special-mode connection overrides the company's own. A null company resolves
            // through a null connection to Current.
            if (AgentController.Current.InSpecialMode && AgentController.Current.SpecialModeConnection != null)
                return CurrentByConnection(AgentController.Current.SpecialModeConnection);
            return CurrentByConnection(company == null ? null : AgentController.Current.GetB1ConnectionEntityByCompany(company));
        }
    }
}
