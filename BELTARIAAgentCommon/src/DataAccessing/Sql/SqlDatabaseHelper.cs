/*
 * Carries out the SQL Server database helper operations. Connection strings come from the
 * SqlConnectionHelper that DbConnectionHelperFactory returns for MSSQL, and database and server
 * names are read back by re-parsing a builder with SqlConnectionStringBuilder. Session listing
 * opens a DataAccesser from DataAccesserFactory, runs one parameterized query against
 * sys.dm_exec_sessions and maps each row. TestConnection, ValidateSysAdmin and
 * IsUserHasSysAdminRule each open their own SqlConnection to the helper's system database, logging
 * any exception as a warning and returning false. TrimDbScriptComments is a self-contained scanner
 * over script text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.DataAccessing.Sql
{
    /// <summary>
    /// SQL Server side of IDatabaseHelper: connection strings, sessions on a database, user modes,
    /// connection tests and sysadmin checks.
    /// </summary>
    public class SqlDatabaseHelper : IDatabaseHelper
    {
        private const string SessionsQuery =
            "SELECT s.program_name, s.host_name, s.login_name, s.status FROM sys.dm_exec_sessions s " +
            "WHERE s.database_id = DB_ID(@dbName) AND s.session_id <> @@SPID";

        /// <summary>
        /// Looked up again on each access. The cast throws InvalidCastException if the factory
        /// returns another helper type for MSSQL.
        /// </summary>
        private static SqlConnectionHelper Helper
        {
            get { return (SqlConnectionHelper)DbConnectionHelperFactory.GetHelper(DbServerType.MSSQL); }
        }

        public void ClearPools()
        {
            // Empties every SqlClient pool in the process, not only the pools for connections this
            // helper made.
            SqlConnection.ClearAllPools();
        }

        public DbConnectionStringBuilder GetConnectionString(string server, string databaseName, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            return Helper.PrepareDBConnectionStringBuilder(server, databaseName, useTrustedConnection, userName, password, instance, tenant, sslHostName);
        }

        public string ParseDatabaseName(DbConnectionStringBuilder builder)
        {
            // For example, a string holding "Database=Sales" gives "Sales", the same as "Initial
            // Catalog=Sales".
            return new SqlConnectionStringBuilder(builder.ConnectionString).InitialCatalog;
        }

        public string ParseServerName(DbConnectionStringBuilder builder)
        {
            return new SqlConnectionStringBuilder(builder.ConnectionString).DataSource;
        }

        public IList<DbSessionMemoryEntity> GetSessions(B1ConnectionEntity b1ConnectionEntity, CompanyEntity companyEntity)
        {
            // Connects through the B1 connection's system accesser but asks about the company's
            // own database. The accesser is disposed once ReadSessions has copied the rows into a
            // list.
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

        private static IList<DbSessionMemoryEntity> ReadSessions(DataAccesser accesser, string dbName)
        {
            List<DbSessionMemoryEntity> sessions = new List<DbSessionMemoryEntity>();
            List<DbParameter> parameters = new List<DbParameter> { new SqlParameter("@dbName", dbName) };
            using (DataSetResult result = accesser.ExecuteScript(SessionsQuery, parameters))
            {
                // A result with no table gives an empty list, never null.
                if (result.Dataset.Tables.Count == 0) return sessions;
                foreach (DataRow row in result.Dataset.Tables[0].Rows)
                {
                    // Convert.ToString turns DBNull into an empty string, so a NULL column becomes
                    // "" and Trim does not throw.
                    sessions.Add(new DbSessionMemoryEntity
                    {
                        ProgramName = Convert.ToString(row[0]).Trim(),
                        HostName = Convert.ToString(row[1]).Trim(),
                        LoginUserName = Convert.ToString(row[2]).Trim(),
                        Status = Convert.ToString(row[3]).Trim()
                    });
                }
            }
            return sessions;
        }

        public void SetMultipleUserMode(DataAccesser dataAccesser)
        {
            // Each "]" is doubled so the bracketed name stays closed; for example, a]b becomes
            // [a]]b]. This undoes SetSingleUserMode.
            dataAccesser.ExecuteNonQueryScript("ALTER DATABASE [" + dataAccesser.DbName.Replace("]", "]]") + "] SET MULTI_USER");
        }

        public void SetSingleUserMode(DataAccesser dataAccesser)
        {
            // ROLLBACK IMMEDIATE rolls back the open transactions of other sessions and
            // disconnects them, so the switch does not wait for them to finish.
            dataAccesser.ExecuteNonQueryScript("ALTER DATABASE [" + dataAccesser.DbName.Replace("]", "]]") + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
        }

        public bool TestConnection(string server, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            try
            {
                // Connects to the system database, so success shows only that the server is
                // reachable and the login is accepted, not access to any particular database.
                DbConnectionStringBuilder builder = GetConnectionString(server, Helper.SystemDbName, useTrustedConnection, userName, password, instance);
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                {
                    // Opening the connection is the whole test. Disposal then returns the
                    // connection to the pool.
                    connection.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Test connection to " + server + " failed", ex);
                return false;
            }
        }

        /// <summary>
        /// Removes "--" line comments and "/* */" block comments outside string literals and
        /// bracketed names.
        /// </summary>
        public string TrimDbScriptComments(string script)
        {
            if (string.IsNullOrEmpty(script)) return script;
            StringBuilder sb = new StringBuilder(script.Length);
            int i = 0;
            while (i < script.Length)
            {
                char c = script[i];
                if (c == '\'' || c == '[' || c == '"')
                {
                    // A doubled closing character is an escape. In 'it''s' the first quote after
                    // "it" is followed by another, so end jumps two places and scanning goes on to
                    // the real closing quote.
                    char close = c == '[' ? ']' : c;
                    int end = i + 1;
                    while (end < script.Length)
                    {
                        if (script[end] == close)
                        {
                            if (end + 1 < script.Length && script[end + 1] == close) { end += 2; continue; }
                            break;
                        }
                        end++;
                    }
                    // For an unterminated quote, end runs to script.Length and is clamped to the
                    // last index, so the rest of the script is copied. For example, "'ab" gives
                    // end = min(3, 2) = 2 and all three characters are kept.
                    end = Math.Min(end, script.Length - 1);
                    sb.Append(script, i, end - i + 1);
                    i = end + 1;
                }
                else if (c == '-' && i + 1 < script.Length && script[i + 1] == '-')
                {
                    while (i < script.Length && script[i] != '\n' && script[i] != '\r') i++;
                }
                else if (c == '/' && i + 1 < script.Length && script[i + 1] == '*')
                {
                    int end = script.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? script.Length : end + 2;
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            // The "--" branch stops at the line break and keeps it. Trim then strips the leading
            // and trailing whitespace, so "SELECT 1 -- x" becomes "SELECT 1".
            return sb.ToString().Trim();
        }

        public bool ValidateSysAdmin(string server, string userName, string password, bool useTrustedConnection, string instance = "", string tenant = "", string sslHostName = "")
        {
            try
            {
                DbConnectionStringBuilder builder = GetConnectionString(server, Helper.SystemDbName, useTrustedConnection, userName, password, instance);
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                using (SqlCommand command = new SqlCommand("SELECT IS_SRVROLEMEMBER('sysadmin')", connection))
                {
                    connection.Open();
                    // IS_SRVROLEMEMBER checks the login that opened this connection, so the
                    // credentials passed in are the ones tested.
                    object value = command.ExecuteScalar();
                    // The function returns 1, 0 or NULL. Only 1 counts as sysadmin.
                    return value != null && value != DBNull.Value && Convert.ToInt32(value) == 1;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Validate sysadmin on " + server + " failed", ex);
                return false;
            }
        }

        public bool IsUserHasSysAdminRule(string sqlServer, bool isTrusted, string userName, string password, string verifyUserName, string instance = "", string tenant = "", string sslHostName = "")
        {
            try
            {
                DbConnectionStringBuilder builder = GetConnectionString(sqlServer, Helper.SystemDbName, isTrusted, userName, password, instance);
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                using (SqlCommand command = new SqlCommand("SELECT IS_SRVROLEMEMBER('sysadmin', @login)", connection))
                {
                    // Here the login being checked, verifyUserName, can differ from the one
                    // connecting. A null verifyUserName is replaced so the parameter always
                    // carries a value.
                    command.Parameters.AddWithValue("@login", verifyUserName ?? string.Empty);
                    connection.Open();
                    object value = command.ExecuteScalar();
                    // The same rule applies as in ValidateSysAdmin: 0 or NULL gives false.
                    return value != null && value != DBNull.Value && Convert.ToInt32(value) == 1;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Check sysadmin role of " + verifyUserName + " failed", ex);
                return false;
            }
        }
    }
}
