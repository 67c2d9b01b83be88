/*
 * Turns the agent's own settings, B1 connection entities and content-detail configs into SQL
 * Server connection strings. Every path goes through PrepareDBConnectionStringBuilder, which sets
 * the server, catalog, credentials, timeout, pool sizes and application name. The caller-specific
 * method then sets Encrypt from its own TLS flag. The RSP settings come from a static
 * configuration section shared by all helpers, and SetRSPConfigSection replaces it.
 */
using System.Data.Common;
using System.Data.SqlClient;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Entities;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.DataAccessing.Sql
{
    /// <summary>
    /// Builds SQL Server connection strings: Data Source is server[\instance], SQL logins unless
    /// a trusted connection is asked for, Encrypt when TLS is on, pool sizes and timeout from the
    /// Default_* constants. Each call returns a new builder.
    /// </summary>
    public class SqlConnectionHelper : DbConnectionHelper
    {
        /// <summary>
        /// The system database every system-level builder connects to, such as
        /// PrepareRSPSystemDBConnectionStringBuilder and PrepareSystemDBConnectionStringBuilder.
        /// </summary>
        public override string SystemDbName
        {
            get { return "master"; }
        }

        public override DbServerType DbServerType
        {
            get { return DbServerType.MSSQL; }
        }

        public override DbConnectionStringBuilder PrepareRSPDBConnectionStringBuilder()
        {
            // The cast holds because this class's PrepareDBConnectionStringBuilder always creates
            // a SqlConnectionStringBuilder. Encrypt is set afterwards because the shared builder
            // leaves TLS unset.
            SqlConnectionStringBuilder builder = (SqlConnectionStringBuilder)PrepareDBConnectionStringBuilder(RSPDBServer, RSPDBName, RSPUseTrustedConnection, RSPUserID, RSPPassword, RSPDBInstance);
            builder.Encrypt = RSPTlsEnabled;
            return builder;
        }

        public override DbConnectionStringBuilder PrepareRSPSystemDBConnectionStringBuilder()
        {
            SqlConnectionStringBuilder builder = (SqlConnectionStringBuilder)PrepareDBConnectionStringBuilder(RSPDBServer, SystemDbName, RSPUseTrustedConnection, RSPUserID, RSPPassword, RSPDBInstance);
            builder.Encrypt = RSPTlsEnabled;
            return builder;
        }

        private DbConnectionStringBuilder PrepareEntityConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, string dbName)
        {
            // A null entity or an empty database name gives null instead of a builder, so the four
            // entity-based methods below can return null.
            if (b1ConnectionEntity == null || string.IsNullOrEmpty(dbName))
                return null;

            SqlConnectionStringBuilder builder = (SqlConnectionStringBuilder)PrepareDBConnectionStringBuilder(b1ConnectionEntity.Address, dbName,
                b1ConnectionEntity.Trusted, b1ConnectionEntity.UserName, b1ConnectionEntity.Password, b1ConnectionEntity.InstanceName);
            builder.Encrypt = b1ConnectionEntity.TLSEnabled;
            return builder;
        }

        public override DbConnectionStringBuilder PrepareB1CommonDBConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, B1CommonDBEntity b1CommonDBEntity)
        {
            return PrepareEntityConnectionStringBuilder(b1ConnectionEntity, b1CommonDBEntity.CommonDBName);
        }

        public override DbConnectionStringBuilder PrepareCompanyConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, string companyName)
        {
            return PrepareEntityConnectionStringBuilder(b1ConnectionEntity, companyName);
        }

        public override DbConnectionStringBuilder PrepareSystemDBConnectionStringBuilder(B1ConnectionEntity connection)
        {
            return PrepareEntityConnectionStringBuilder(connection, SystemDbName);
        }

        public override DbConnectionStringBuilder PrepareDBBackupEntityConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, DBBackupEntity dBBackupEntity)
        {
            return PrepareEntityConnectionStringBuilder(b1ConnectionEntity, dBBackupEntity.DataBaseName);
        }

        /// <summary>
        /// tenant and sslHostName are HANA settings and are not used here.
        /// </summary>
        public override DbConnectionStringBuilder PrepareDBConnectionStringBuilder(string server, string databaseName, bool useTrustedConnection,
            string userName, string password, string instance = "", string tenant = "", string sslHostName = "")
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // Example: server "SRV" with instance "SQL1" gives "SRV\SQL1". "SRV\SQL1" with
            // instance "X" stays "SRV\SQL1", because an instance already in the server wins. An
            // empty instance gives just "SRV".
            builder.DataSource = string.IsNullOrEmpty(instance) || (server ?? string.Empty).Contains("\\") ? server : server + "\\" + instance;
            // With no database name, the catalog is left unset and the login's default database
            // applies.
            if (!string.IsNullOrEmpty(databaseName))
                builder.InitialCatalog = databaseName;
            builder.IntegratedSecurity = useTrustedConnection;
            // With a trusted connection, no UserID or Password is written, so Windows credentials
            // are used. Otherwise null values become empty strings.
            if (!useTrustedConnection)
            {
                builder.UserID = userName ?? string.Empty;
                builder.Password = password ?? string.Empty;
            }
            builder.ConnectTimeout = Default_Time_Out;
            builder.MinPoolSize = Default_MinPool_Size;
            builder.MaxPoolSize = Default_MaxPool_Size;
            // The application name marks these connections in the server's session lists.
            builder.ApplicationName = "RSP";
            return builder;
        }

        public override DbConnectionStringBuilder PreparedbContentConnectionStringBuilder(DbContentDetails dbContentDetails)
        {
            DbConnectionConfig config = dbContentDetails.DbConnectionConfig;
            SqlConnectionStringBuilder builder = (SqlConnectionStringBuilder)PrepareDBConnectionStringBuilder(config.Server, dbContentDetails.DatabaseName,
                config.UseTrustedConnection, config.UserName, config.Password, config.HanaInstance);
            builder.Encrypt = config.TlsEnabled;
            return builder;
        }

        public override DbConnectionStringBuilder PreparedbContentConnectionStringBuilder(B1LogContentDetails b1LogContentDetails)
        {
            DbConnectionConfig config = b1LogContentDetails.DbConnectionConfig;
            // Connects to the common database named in the log details rather than a company
            // database.
            SqlConnectionStringBuilder builder = (SqlConnectionStringBuilder)PrepareDBConnectionStringBuilder(config.Server, b1LogContentDetails.CommonDbName,
                config.UseTrustedConnection, config.UserName, config.Password, config.HanaInstance);
            builder.Encrypt = config.TlsEnabled;
            return builder;
        }

        public override void ClearConnectionPool()
        {
            // Empties every SqlClient pool in the process, not only the pools of strings built
            // here.
            SqlConnection.ClearAllPools();
        }

        /// <summary>
        /// Replaces the connection settings every helper reads (DbConnectionHelperFactory passes
        /// the section it parsed from a work path).
        /// </summary>
        public static void SetRSPConfigSection(RSPConfigSection rspConfigSection)
        {
            // The field is static, so the new section applies to every DbConnectionHelper instance
            // from now on. Builders created earlier keep the values they were given.
            DbConnectionHelper.dbConfigurationSection = rspConfigSection;
        }
    }
}
