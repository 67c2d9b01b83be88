using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// The database scripts shipped in this assembly: resource "&lt;name&gt;.sql" for SQL Server and
    /// "&lt;name&gt;.HANA.sql" for HANA (batches separated by "GO--").
    /// </summary>
    internal static class DBResources
    {
        /// <summary>
        /// Returns the whole script text. When the resource for that server type is missing, it
        /// logs an error and returns an empty string, which callers treat as nothing to run.
        /// </summary>
        public static string GetScriptsFromResource(string resourceName, DbServerType dbServerType)
        {
            // HANA gets its own script and every other server type gets the SQL Server one. For
            // example, "X" becomes "X.HANA.sql" or "X.sql".
            string name = resourceName + (dbServerType == DbServerType.HANA ? ".HANA.sql" : ".sql");
            using (Stream stream = typeof(DBResources).Assembly.GetManifestResourceStream(name))
            {
                // GetManifestResourceStream gives null when no embedded resource has exactly this
                // name.
                if (stream == null)
                {
                    LogManager.Logger.Error("Database script resource {0} not found", name);
                    return string.Empty;
                }
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }

    /// <summary>
    /// The version of the agent database: system property "sys.db_version" (written by the
    /// DbVersionUpdate script); -1 when the database or the property does not exist.
    /// </summary>
    internal static class DatabaseUtility
    {
        public const string DbVersionProperty = "sys.db_version";

        /// <summary>
        /// Any failure to connect or query yields -1, the same value as a missing database or
        /// property, so callers cannot tell these cases apart.
        /// </summary>
        public static int GetDatabaseVersion(DbServerType type)
        {
            try
            {
                using (DataAccesser dao = DataAccesserFactory.CreateRSPDataAccesser(type))
                {
                    return ReadVersion(dao, type);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Agent database version not readable: {0}", ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// The int is cast to DbServerType without a range check, and the database name is always
        /// "RSP".
        /// </summary>
        public static int GetDatabaseVersion(int type, string server, bool useTrustedConnection, string userName, string password, string databaseInstance = "", string databaseTenant = "", string sslHostName = "")
        {
            try
            {
                DbConnectionStringBuilder builder = DbConnectionHelperFactory.GetHelper((DbServerType)type)
                    .PrepareDBConnectionStringBuilder(server, "RSP", useTrustedConnection, userName, password, databaseInstance, databaseTenant, sslHostName);
                using (DataAccesser dao = DataAccesserFactory.CreateDataAccesser(builder, (DbServerType)type))
                {
                    return ReadVersion(dao, (DbServerType)type);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Agent database version not readable: {0}", ex.Message);
                return -1;
            }
        }

        private static int ReadVersion(DataAccesser dao, DbServerType type)
        {
            DbParameter parameter = DataAccesserFactory.GetProviderFactory(type).CreateParameter();
            parameter.ParameterName = "@name";
            parameter.Value = DbVersionProperty;
            // The parameter is named "@name" for every server type. The HANA text uses a
            // positional "?", so the value binds there by position.
            string placeholder = type == DbServerType.HANA ? "?" : "@name";
            using (QueryDataResult result = dao.ExecuteQueryScript(
                "SELECT \"PropertyValue\" FROM \"SystemProperty\" WHERE \"PropertyName\" = " + placeholder, new List<DbParameter> { parameter }))
            using (IDataReader reader = result.Reader)
            {
                int version;
                // A null reader, no row, or a value that is not integer text all fall through to
                // -1.
                if (reader != null && reader.Read() && int.TryParse(Convert.ToString(reader[0]), out version))
                    return version;
            }
            return -1;
        }
    }
}
