using System.Data.Common;
using System.Data.SqlClient;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.DataAccessing
{
    /// <summary>
    /// Provide database connection helper function.
    ///
    /// </summary>
    public abstract class DbConnectionHelper
    {

        #region Database connection pool, configuration

        /// <summary>
        /// Connection timeout in seconds.
        /// </summary>
        protected const int Default_Time_Out = 20; // in seconds

        /// <summary>
        /// Maximun connection pool.
        /// </summary>
        protected const int Default_MaxPool_Size = 5;

        /// <summary>
        /// Minimun connection pool.
        /// </summary>
        protected const int Default_MinPool_Size = 1;

        /// <summary>
        /// Shared by every helper instance and subclass, so reloading it in one helper changes what
        /// all helpers read.
        /// </summary>
        protected static RSPConfigSection dbConfigurationSection;

        #endregion Database connection pool, configuration
        /// <summary>
        /// Get System DB Name
        /// </summary>
        public abstract string SystemDbName { get; }
        public abstract DbServerType DbServerType { get; }
        public abstract DbConnectionStringBuilder PrepareRSPDBConnectionStringBuilder();
        public abstract DbConnectionStringBuilder PrepareRSPSystemDBConnectionStringBuilder();
        /// <summary>
        /// Runs once per process, before the first helper is created or a static member is used, so
        /// the stored password is fetched at most once here.
        /// </summary>
        static DbConnectionHelper ()
        {
            LoadConfigurationSection();
        }

        /// <summary>
        /// Loads the shared section, replacing any loaded before (and a password fetched into it).
        /// </summary>
        private static void LoadConfigurationSection()
        {
            RSPConfiguration rspConfiguration = ConfigurationManager.getConfiguration("RSP.Agent.Common", "System");
            DbConnectionHelper.dbConfigurationSection = rspConfiguration.getRSPConfigSection("RSPConfiguration", "dbConnection");
            // Here any value other than exactly "True" counts as not trusted, while the factory
            // needs exactly "False". A missing or differently cased flag therefore fetches the
            // credential here only, at startup and on reload.
            if (dbConfigurationSection != null && dbConfigurationSection["UseTrustedConnection"] != "True" && string.IsNullOrEmpty(dbConfigurationSection["Password"]))
            {
                // Any DbType other than exactly "MSSQL", including a missing one, is treated as
                // HANA when choosing the stored credential.
                DbServerType tmpDbType = dbConfigurationSection["DbType"] == "MSSQL" ? DbServerType.MSSQL : DbServerType.HANA;
                string password = WindowsCredentialProvider.RetrievePassword(tmpDbType);
                // Writing back into the section makes RSPPassword see the fetched value, which
                // RSPPassword then passes through Decrypt.
                dbConfigurationSection["Password"] = password;
            }
        }

        public abstract DbConnectionStringBuilder PrepareB1CommonDBConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, B1CommonDBEntity b1CommonDBEntity);
        public abstract DbConnectionStringBuilder PrepareCompanyConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, string companyName);
        public abstract DbConnectionStringBuilder PrepareSystemDBConnectionStringBuilder(B1ConnectionEntity connection);
        public abstract DbConnectionStringBuilder PrepareDBConnectionStringBuilder(string server, string databaseName, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "");
        public abstract DbConnectionStringBuilder PreparedbContentConnectionStringBuilder(DbContentDetails dbContentDetails);
        public abstract DbConnectionStringBuilder PreparedbContentConnectionStringBuilder(B1LogContentDetails b1LogContentDetails);
        public abstract DbConnectionStringBuilder PrepareDBBackupEntityConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, DBBackupEntity dBBackupEntity);

        /// <summary>
        /// Refresh database connection pool.
        /// </summary>
        public void Refresh()
        {
            // The pool is cleared before initializing, so the next connection is built from the
            // reloaded configuration.
            this.ClearConnectionPool();
            this.InitializeConnectionPool();
        }

        /// <summary>
        /// Clear connection pool.
        /// </summary>
        public virtual void ClearConnectionPool()
        {
        }

        /// <summary>
        /// Initialize connection pool manually.
        /// </summary>
        protected virtual void InitializeConnectionPool()
        {
            // This reload replaces the shared section, dropping any password fetched earlier, and
            // fetches it again whenever the flag is anything other than exactly "True", as at startup.
            LoadConfigurationSection();
        }

        #region RSP ADO.NET Data provider

        #region Configuration

        /// <summary>
        /// Get the provider type - <see cref="string"/>.
        /// </summary>
        public string ProviderType
        {
            get
            {
                // The result is null when the key is missing, unlike the Server-style getters,
                // which return an empty string.
                return DbConnectionHelper.dbConfigurationSection["ProviderType"];
            }
        }

        /// <summary>
        /// Get the command timeout - <see cref="int"/>.
        /// </summary>
        public int CommandTimeout
        {
            get
            {
                // A missing or non-numeric value yields 0.
                int timeout = 0;               
                string strVal =DbConnectionHelper. dbConfigurationSection["CommandTimeout"];

                if (strVal == null)
                    return timeout;
                else
                {
                    // the try parse will return false if the string is not valid integer
                    int.TryParse(strVal, out timeout);
                    // TryParse leaves 0 in timeout on failure, so bad text such as "abc" gives 0,
                    // not an exception.
                    return timeout;
                }
            }
        }

        /// <summary>
        /// Get the language - <see cref="string"/>.
        /// </summary>
        public string RSPSQLLogLanguage
        {
            get
            {
                return DbConnectionHelper.dbConfigurationSection["Language"];
            }
        }

        /// <summary>
        /// Get the RSP SQL Server - <see cref="string"/>.
        /// </summary>
        public string RSPDBServer
        {
            get
            {
                return DbConnectionHelper.dbConfigurationSection["Server"] != null ? DbConnectionHelper.dbConfigurationSection["Server"] : "";
            }
        }

        /// <summary>
        /// Get the RSP DB Name - <see cref="string"/>.
        /// </summary>
        public string RSPDBName
        {
            get
            {
                return DbConnectionHelper.dbConfigurationSection["Database"] != null ? DbConnectionHelper.dbConfigurationSection["Database"] : "";
            }
        }

        /// <summary>
        /// Get the RSP UseTrustedConnection - <see cref="bool"/>.
        /// </summary>
        public bool RSPUseTrustedConnection
        {
            get
            {
                // bool.Parse accepts only "True" or "False" in any case, with surrounding
                // whitespace; any other text throws FormatException.
                return (DbConnectionHelper.dbConfigurationSection["UseTrustedConnection"] != null) ? bool.Parse(DbConnectionHelper.dbConfigurationSection["UseTrustedConnection"]) : false;
            }
        }

        /// <summary>
        /// Get the RSP user id - <see cref="string"/>.
        /// </summary>
        public string RSPUserID
        {
            get
            {
                // Values that fail decryption come back empty, so plain-text user names in the
                // configuration still work.
                string decryptedUser = ProtectedDataCryptographer.Decrypt(DbConnectionHelper.dbConfigurationSection["User ID"]);
                // This fallback returns the raw stored value, so a plain user ID is used as-is.
                return string.IsNullOrEmpty(decryptedUser) ? DbConnectionHelper.dbConfigurationSection["User ID"] : decryptedUser;
            }
        }

        /// <summary>
        /// Get the RSP password - <see cref="string"/>.
        /// </summary>
        public string RSPPassword
        {
            get
            {
                // A missing password gives an empty string, while a present one is always
                // decrypted with no plain-text fallback.
                return DbConnectionHelper.dbConfigurationSection["Password"] != null ? ProtectedDataCryptographer.Decrypt(DbConnectionHelper.dbConfigurationSection["Password"]) : "";
            }
        }

        /// <summary>
        /// Get the other setting for database connection.
        /// </summary>
        public string GeneralOtherSetting
        {
            get
            {
                return DbConnectionHelper.dbConfigurationSection["Others"];
            }
        }

        /// <summary>
        /// Get the RSP DB instance
        /// </summary>
        public string RSPDBInstance
        {
            get
            {
                return DbConnectionHelper.dbConfigurationSection["Instance"] != null ? DbConnectionHelper.dbConfigurationSection["Instance"] : "";
            }
        }

        /// <summary>
        /// Get the RSP DB tenant
        /// </summary>
        public string RSPDBTenant
        {
            get
            {
                return DbConnectionHelper.dbConfigurationSection["Tenant"] != null ? DbConnectionHelper.dbConfigurationSection["Tenant"] : "";
            }
        }

        /// <summary>
        /// Get the RSP TLS cert host name
        /// </summary>
        public string RSPDBSslHostName
        {
            get
            {
                return DbConnectionHelper.dbConfigurationSection["SslHostName"] != null ? DbConnectionHelper.dbConfigurationSection["SslHostName"] : "";
            }
        }

        /// <summary>
        /// Whether TLS encryption is enabled
        /// </summary>
        public bool RSPTlsEnabled
        {
            get
            {
                // Values other than "true" or "false" throw, as with UseTrustedConnection.
                return (DbConnectionHelper.dbConfigurationSection["TlsEnabled"] != null) ? bool.Parse(DbConnectionHelper.dbConfigurationSection["TlsEnabled"]) : false;
            }
        }

        /// <summary>
        /// Get the RSP TLS key
        /// </summary>
        public string RSPDBTlsKey
        {
            get
            {
                return DbConnectionHelper.dbConfigurationSection["TlsKey"] != null ? DbConnectionHelper.dbConfigurationSection["TlsKey"] : "";
            }
        }
        #endregion Configuration
        #endregion RSP ADO.NET Data provider
    }
}
