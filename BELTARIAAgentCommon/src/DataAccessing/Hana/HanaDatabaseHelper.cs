/*
 * Answers database-level questions for HANA over ODBC. Connection strings come from the HANA
 * connection helper supplied by the factory. Session lists run a query against M_CONNECTIONS
 * through a data accesser, and connection and privilege checks open a short-lived OdbcConnection
 * to the helper's system database. The user-mode switches only log, because there is nothing to
 * switch. Every check that can fail returns false and logs a warning instead of throwing. Comment
 * trimming is handed to the SQL Server helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.DataAccessing.Hana
{
    /// <summary>
    /// HANA side of IDatabaseHelper over ODBC. HANA has no single-user mode; sessions come from
    /// M_CONNECTIONS and the sysadmin check is the SYSTEM/DATA ADMIN privilege.
    /// </summary>
    public class HanaDatabaseHelper : IDatabaseHelper
    {
        /// <summary>
        /// Lists other clients whose current schema equals the single ? parameter. OWN = 'FALSE'
        /// excludes the querying connection itself.
        /// </summary>
        private const string SessionsQuery =
            "SELECT CLIENT_APPLICATION, CLIENT_HOST, USER_NAME, CONNECTION_STATUS FROM SYS.M_CONNECTIONS " +
            "WHERE CURRENT_SCHEMA_NAME = ? AND OWN = 'FALSE' AND CONNECTION_STATUS <> ''";

        private static HanaConnectionHelper NewHelper()
        {
            // The cast throws InvalidCastException if the factory's helper for HANA is not a
            // HanaConnectionHelper.
            return (HanaConnectionHelper)DbConnectionHelperFactory.GetHelper(DbServerType.HANA);
        }

        public void ClearPools()
        {
            OdbcConnection.ReleaseObjectPool();
        }

        public DbConnectionStringBuilder GetConnectionString(string server, string databaseName, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            return NewHelper().PrepareDBConnectionStringBuilder(server, databaseName, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }

        public string ParseDatabaseName(DbConnectionStringBuilder builder)
        {
            object value;
            return builder.TryGetValue("Database", out value) ? Convert.ToString(value) : string.Empty;
        }

        public string ParseServerName(DbConnectionStringBuilder builder)
        {
            object value;
            // Servernode is the HANA ODBC key for host:port. If the key is missing, the result is
            // an empty string rather than null.
            return builder.TryGetValue("Servernode", out value) ? Convert.ToString(value) : string.Empty;
        }

        public IList<DbSessionMemoryEntity> GetSessions(B1ConnectionEntity b1ConnectionEntity, CompanyEntity companyEntity)
        {
            // Queries through the system-database accesser of the B1 connection, filtering on the
            // company's schema. The using block disposes the accesser after the list is built.
            using (DataAccesser accesser = DataAccesserFactory.CreateSystemDataAccesser(b1ConnectionEntity))
            {
                return ReadSessions(accesser, companyEntity.DbName);
            }
        }

        public IList<DbSessionMemoryEntity> GetSessions(DbContentDetails dbContentDetails)
        {
            using (DataAccesser accesser = DataAccesserFactory.CreateDataAccesser(dbContentDetails))
            {
                return ReadSessions(accesser, dbContentDetails.DatabaseName);
            }
        }

        private static IList<DbSessionMemoryEntity> ReadSessions(DataAccesser accesser, string schema)
        {
            List<DbSessionMemoryEntity> sessions = new List<DbSessionMemoryEntity>();
            List<DbParameter> parameters = new List<DbParameter> { new OdbcParameter("schema", schema) };
            using (DataSetResult result = accesser.ExecuteScript(SessionsQuery, parameters))
            {
                // No result table gives an empty list. Each row maps by column position, so the
                // column order in SessionsQuery must stay as it is.
                if (result.Dataset.Tables.Count == 0) return sessions;
                foreach (DataRow row in result.Dataset.Tables[0].Rows)
                {
                    sessions.Add(new DbSessionMemoryEntity
                    {
                        ProgramName = Convert.ToString(row[0]),
                        HostName = Convert.ToString(row[1]),
                        LoginUserName = Convert.ToString(row[2]),
                        Status = Convert.ToString(row[3])
                    });
                }
            }
            return sessions;
        }

        public void SetMultipleUserMode(DataAccesser dataAccesser)
        {
            LogManager.Logger.Debug("HANA has no user mode; multiple user mode is always on");
        }

        public void SetSingleUserMode(DataAccesser dataAccesser)
        {
            LogManager.Logger.Debug("HANA has no single user mode; nothing to switch");
        }

        public bool TestConnection(string server, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            try
            {
                HanaConnectionHelper helper = NewHelper();
                // Connects to the helper's system database, so the test checks server, credentials
                // and TLS settings without needing any particular schema.
                DbConnectionStringBuilder builder = helper.PrepareDBConnectionStringBuilder(server, helper.SystemDbName, useTrustedConnection, userName, password, instance, tenant, sslHostName);
                using (OdbcConnection connection = new OdbcConnection(builder.ConnectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a bad host, a bad login or a missing driver, is logged
                // and reported as false.
                LogManager.Logger.Warning("Test connection to " + server + " failed", ex);
                return false;
            }
        }

        public string TrimDbScriptComments(string script)
        {
            // HANA scripts are trimmed with the SQL Server helper's rules, so only comment forms
            // that helper recognises are removed.
            return new Sql.SqlDatabaseHelper().TrimDbScriptComments(script);
        }

        public bool ValidateSysAdmin(string server, string userName, string password, bool useTrustedConnection, string instance = "", string tenant = "", string sslHostName = "")
        {
            // Reorders the arguments: isTrusted comes second in IsUserHasSysAdminRule. The
            // logging-in user checks its own privileges.
            return IsUserHasSysAdminRule(server, useTrustedConnection, userName, password, userName, instance, tenant, sslHostName);
        }

        public bool IsUserHasSysAdminRule(string sqlServer, bool isTrusted, string userName, string password, string verifyUserName, string instance = "", string tenant = "", string sslHostName = "")
        {
            try
            {
                HanaConnectionHelper helper = NewHelper();
                // Logs in as userName but checks verifyUserName. One account can therefore check
                // another, if it may read that account's rows in EFFECTIVE_PRIVILEGES.
                DbConnectionStringBuilder builder = helper.PrepareDBConnectionStringBuilder(sqlServer, helper.SystemDbName, isTrusted, userName, password, instance, tenant, sslHostName);
                using (OdbcConnection connection = new OdbcConnection(builder.ConnectionString))
                using (OdbcCommand command = new OdbcCommand("SELECT COUNT(*) FROM SYS.EFFECTIVE_PRIVILEGES WHERE USER_NAME = ? AND PRIVILEGE IN ('DATA ADMIN', 'USER ADMIN')", connection))
                {
                    // The name is uppercased to match how HANA stores unquoted user names; for
                    // example, "admin" is looked up as ADMIN. A null name becomes an empty string,
                    // which matches no user.
                    command.Parameters.Add(new OdbcParameter("user", (verifyUserName ?? string.Empty).ToUpperInvariant()));
                    connection.Open();
                    // True if the user holds at least one of DATA ADMIN or USER ADMIN. A count of
                    // 0, or any failure, gives false.
                    return Convert.ToInt64(command.ExecuteScalar()) > 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Check admin privileges of " + verifyUserName + " failed", ex);
                return false;
            }
        }
    }
}
