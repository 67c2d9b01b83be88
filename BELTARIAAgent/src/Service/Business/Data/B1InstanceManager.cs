/*
 * Lists the databases (schemas) on one database server whose names start with a given prefix, and
 * turns each name into a B1 common-database entity or an agent-database entity. Subclasses for SQL
 * Server and Hana supply the listing query and the common-database prefix. GetDatabases opens a
 * system data accesser for the connection, formats QueryDatabasesLike with the prefix and reads
 * the first column of each row. The three public methods build on it and log failures instead of
 * throwing. DetectB1Instance also updates the connection entity's DriverInstalled and
 * ServerStatus. The two B1CommonDatabaseManager subclasses hold each server's SQL texts: SQL
 * Server's use named @ parameters, Hana's positional ? markers in the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Business.Data
{
    /// <summary>
    /// Finds on one database server the B1 instances (their common databases) and the agent
    /// databases. The server-specific part is the query listing the databases by name pattern.
    /// </summary>
    internal abstract class B1InstanceManager : IB1InstanceManager
    {
        /// <summary>
        /// May be null. The Detect methods check for null before reading or writing it, but
        /// GetDatabases passes it unchecked to the data accesser factory.
        /// </summary>
        protected readonly B1ConnectionEntity connection;

        protected B1InstanceManager(B1ConnectionEntity connection)
        {
            this.connection = connection;
        }

        /// <summary>Names of the databases (schemas) on the server whose name starts with {0}.</summary>
        protected abstract string QueryDatabasesLike { get; }

        protected abstract string CommonDatabasePrefix { get; }

        /// <summary>
        /// Every database whose name starts with these letters counts as an agent database, e.g.
        /// the prefix produces LIKE 'RSP%' in the listing query.
        /// </summary>
        protected const string AgentDatabasePrefix = "RSP";

        /// <summary>
        /// The using blocks dispose the reader, then the query result, then the accesser. Names are
        /// trimmed, and a DBNull value becomes an empty string through Convert.ToString.
        /// </summary>
        protected List<string> GetDatabases(string prefix)
        {
            List<string> names = new List<string>();
            using (DataAccesser dao = DataAccesserFactory.CreateSystemDataAccesser(connection))
            using (QueryDataResult result = dao.ExecuteQueryScript(string.Format(QueryDatabasesLike, prefix)))
            using (IDataReader reader = result.Reader)
            {
                // A null reader is treated as an empty result, so the method returns an empty list
                // instead of throwing.
                while (reader != null && reader.Read())
                    names.Add(Convert.ToString(reader[0]).Trim());
            }
            return names;
        }

        public List<B1CommonDBEntity> DetectB1Instance()
        {
            // GetDatabases finishes before any entity is built, so a failed listing returns an
            // empty list.
            List<B1CommonDBEntity> instances = new List<B1CommonDBEntity>();
            try
            {
                foreach (string name in GetDatabases(CommonDatabasePrefix))
                {
                    B1CommonDBEntity commonDB = new B1CommonDBEntity();
                    commonDB.CommonDBName = name;
                    // The listed name is used both as the common-database name and as the database
                    // to connect to.
                    commonDB.DataBaseName = name;
                    if (connection != null)
                        commonDB.B1ConnectionID = connection.ID;
                    instances.Add(commonDB);
                }
                if (connection != null)
                {
                    // The server answered through its client driver.
                    connection.DriverInstalled = true;
                    // Online is set as soon as the listing query succeeds, even when it finds no
                    // common database.
                    connection.ServerStatus = ServerStatus.Online;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to detect B1 instances on {0}", connection == null ? string.Empty : connection.Address), ex);
                if (connection != null)
                {
                    // SQL Server's client is part of the framework; a HANA driver counts as installed only once it connected.
                    connection.DriverInstalled = connection.DbServerType == DbServerType.MSSQL;
                    connection.ServerStatus = ServerStatus.Offline;
                }
            }
            return instances;
        }

        /// <summary>
        /// Unlike DetectB1Instance, this method leaves the connection's driver and server status
        /// untouched, whatever the outcome.
        /// </summary>
        public List<RSPInfoEntity> DetectRSPInstance()
        {
            List<RSPInfoEntity> instances = new List<RSPInfoEntity>();
            try
            {
                foreach (string name in GetDatabases(AgentDatabasePrefix))
                {
                    RSPInfoEntity info = new RSPInfoEntity();
                    info.RSPDBName = name;
                    info.DataBaseName = name;
                    if (connection != null)
                        info.B1ConnectionID = connection.ID;
                    instances.Add(info);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to detect agent databases on {0}", connection == null ? string.Empty : connection.Address), ex);
            }
            return instances;
        }

        /// <summary>
        /// True when the server's instances could be listed.
        /// </summary>
        public bool RefreshB1Instance()
        {
            try
            {
                // The names are discarded; the result depends only on whether the listing query
                // runs without an exception. Connection status is not updated here.
                GetDatabases(CommonDatabasePrefix);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to refresh B1 instances", ex);
                return false;
            }
        }
    }
}

namespace BELTARIA.Agent.Service.Business.Data.Sql
{
    internal class SqlB1InstanceManager : B1InstanceManager
    {
        public SqlB1InstanceManager(B1ConnectionEntity connection) : base(connection) { }

        protected override string QueryDatabasesLike
        {
            // In sys.databases, state 0 means ONLINE, so offline or restoring databases are left
            // out. Example: the prefix SBO-COMMON gives LIKE 'SBO-COMMON%'.
            get { return "SELECT \"name\" FROM \"sys\".\"databases\" WHERE \"name\" LIKE '{0}%' AND \"state\" = 0"; }
        }

        protected override string CommonDatabasePrefix
        {
            get { return "SBO-COMMON"; }
        }
    }

    /// <summary>
    /// Queries of the B1 common database (SBO-COMMON) on SQL Server.
    /// </summary>
    internal class SqlB1CommonDatabaseManager : B1CommonDatabaseManager
    {
        public SqlB1CommonDatabaseManager(B1CommonDBEntity entity) : base(entity) { }
        public SqlB1CommonDatabaseManager(B1LogContentDetails details) : base(details) { }

        public override string getQueryCheckPL
        {
            // INFORMATION_SCHEMA is scoped to the current database, so a count above zero means
            // that database's SINF table has a PatchLevel column.
            get { return "SELECT COUNT(*) AS \"iCount\" FROM \"INFORMATION_SCHEMA\".\"COLUMNS\" WHERE \"TABLE_NAME\" = 'SINF' AND \"COLUMN_NAME\" = 'PatchLevel'"; }
        }

        public override string strProcedureRefreshB1CompanyList
        {
            // The same procedure name is used on both server types.
            get { return "TmSp_RefreshCompanyList"; }
        }

        public override string getQueryLogItems
        {
            // Both date bounds are inclusive, and @from and @to must be supplied as named
            // parameters.
            get { return "SELECT \"LogKey\", \"LogDate\", \"LogSize\", \"CompName\" FROM \"SLOGR\" WHERE \"LogDate\" >= @from AND \"LogDate\" <= @to ORDER BY \"LogDate\""; }
        }

        public override string getQueryLogItems4PC
        {
            get { return "SELECT \"LogKey\", \"LogDate\", \"LogSize\", \"CompName\" FROM \"SLOGR\" WHERE \"CompName\" = @pcname AND \"LogDate\" >= @from AND \"LogDate\" <= @to ORDER BY \"LogDate\""; }
        }

        /// <summary>{0}: company database, {1}: days a disk record stays valid.</summary>
        public override string getQueryGetDiskSpaceInfoList
        {
            // The table is read from the dbo schema of the given company database. DATEADD counts
            // back from GETDATE(), including the time of day. Example: {1} = 7 keeps records
            // updated in the last seven days up to now.
            get { return "SELECT \"MachineNam\", \"TotDskSpac\", \"FreDskSpac\", \"UseDskSpac\" FROM \"{0}\".\"dbo\".\"ODSK\" WHERE \"UpdateDate\" >= DATEADD(day, -{1}, GETDATE())"; }
        }
    }
}

namespace BELTARIA.Agent.Service.Business.Data.Hana
{
    internal class HanaB1InstanceManager : B1InstanceManager
    {
        public HanaB1InstanceManager(B1ConnectionEntity connection) : base(connection) { }

        protected override string QueryDatabasesLike
        {
            // This query has no state filter, so every schema whose name starts with the prefix is
            // listed.
            get { return "SELECT \"SCHEMA_NAME\" FROM \"SYS\".\"SCHEMAS\" WHERE \"SCHEMA_NAME\" LIKE '{0}%'"; }
        }

        protected override string CommonDatabasePrefix
        {
            get { return "SBOCOMMON"; }
        }
    }

    /// <summary>
    /// Queries of the B1 common schema (SBOCOMMON) on HANA (ODBC: positional parameters).
    /// </summary>
    internal class HanaB1CommonDatabaseManager : B1CommonDatabaseManager
    {
        public HanaB1CommonDatabaseManager(B1CommonDBEntity entity) : base(entity) { }
        public HanaB1CommonDatabaseManager(B1LogContentDetails details) : base(details) { }

        public override string getQueryCheckPL
        {
            // CURRENT_SCHEMA limits the check to the schema of the session running the query.
            get { return "SELECT COUNT(*) AS \"iCount\" FROM \"SYS\".\"TABLE_COLUMNS\" WHERE \"SCHEMA_NAME\" = CURRENT_SCHEMA AND \"TABLE_NAME\" = 'SINF' AND \"COLUMN_NAME\" = 'PatchLevel'"; }
        }

        public override string strProcedureRefreshB1CompanyList
        {
            get { return "TmSp_RefreshCompanyList"; }
        }

        public override string getQueryLogItems
        {
            // Positional markers: the from date is bound first, then the to date.
            get { return "SELECT \"LogKey\", \"LogDate\", \"LogSize\", \"CompName\" FROM \"SLOGR\" WHERE \"LogDate\" >= ? AND \"LogDate\" <= ? ORDER BY \"LogDate\""; }
        }

        public override string getQueryLogItems4PC
        {
            // Parameters must be bound in the order company name, from date, to date, matching the
            // SQL Server query's named parameters.
            get { return "SELECT \"LogKey\", \"LogDate\", \"LogSize\", \"CompName\" FROM \"SLOGR\" WHERE \"CompName\" = ? AND \"LogDate\" >= ? AND \"LogDate\" <= ? ORDER BY \"LogDate\""; }
        }

        public override string getQueryGetDiskSpaceInfoList
        {
            // The schema is given directly, without dbo. ADD_DAYS counts back from CURRENT_DATE,
            // which has no time part. Example: with {1} = 7, records from midnight seven days ago
            // onward are kept, unlike the time-of-day cut-off in the SQL Server query.
            get { return "SELECT \"MachineNam\", \"TotDskSpac\", \"FreDskSpac\", \"UseDskSpac\" FROM \"{0}\".\"ODSK\" WHERE \"UpdateDate\" >= ADD_DAYS(CURRENT_DATE, -{1})"; }
        }
    }
}
