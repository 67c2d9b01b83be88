using System;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.DataAccessing.Hana;
using BELTARIA.Agent.Common.DataAccessing.Sql;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIA.Agent.Common.DataAccessing
{
    /// <summary>
    /// Chooses the connection helper for a database type and remembers which type the agent is
    /// configured for.
    /// </summary>
    public static class DbConnectionHelperFactory
    {
        #region public property

        /// <summary>
        /// Use this property to reset/get Current Database Type should be used
        /// </summary>
        private static DbServerType currentDatabaseType = DbServerType.MSSQL;

        /// <summary>
        /// flag to mark whether we have detected the database type from configuration
        /// </summary>
        private static bool databaseServerTypeDetected = false;

        /// <summary>
        /// Get detected database type
        /// defaultly, will use MSSQL if cannot find the configuration for database type
        /// </summary>
        /// <returns></returns>
        private static bool DetectDatabaseServerType()
        {
            // isDetected is never set, so this method always returns false, and callers use
            // databaseServerTypeDetected instead.
            bool isDetected = false;

            try
            {
                //always return MSSQL if failed to detect/missing db type configuration
                currentDatabaseType = DbServerType.MSSQL;
                //reload database connection setting
                var rspConfigSection = ParseRSPDatabaseConnectionConfiguration();
                //update database server type
                currentDatabaseType = (DbServerType)Enum.Parse(typeof(DbServerType), rspConfigSection["DbType"]);

                // The flag is set only after a successful parse, so a failed detection is retried
                // on every CurrentDatabaseType read.
                databaseServerTypeDetected = true;
            }
            catch (Exception ex)
            {
                // The type was reset to MSSQL before parsing, so any failure, such as a missing
                // DbType or unknown name, leaves MSSQL.
                LogManager.Logger.Error(@"Failed to get database server type from configuration, assume it as MSSQL", ex);
            }
            return isDetected;
        }

        /// <summary>
        /// Get/Set Current Database Type should be used
        /// </summary>
        public static DbServerType CurrentDatabaseType
        {
            get
            {
                //try to detect database type before return it
                if (!databaseServerTypeDetected)
                   DetectDatabaseServerType();

                // The value is read after detection, so a successful detect replaces the default.
                return currentDatabaseType;
            }
            set
            {
                currentDatabaseType = value;
                // Setting the type marks it detected, so a later read never overrides an explicit
                // choice with configuration.
                databaseServerTypeDetected = true;
            }
        }

        /// <summary>
        /// Current Studio Database Type
        /// </summary>
        private static DbServerType currentStudioDatabaseType = DbServerType.MSSQL;

        /// <summary>
        /// Get/Set Current Studio Database Type
        /// </summary>
        public static DbServerType CurrentStudioDatabaseType
        {
            get
            {
                return currentStudioDatabaseType;
            }
            set
            {
                currentStudioDatabaseType = value;
            }
        }

        #region Internal data

        /// <summary>
        /// A singleton instance for HanaConnectionHelper.
        /// </summary>
        private static DbConnectionHelper hanaConnectionHelper = null;

        /// <summary>
        /// A singleton instance for SqlConnectionHelper.
        /// </summary>
        private static DbConnectionHelper sqlConnectionHelper = null;
        #endregion

        #endregion

        /// <summary>
        /// This reads CurrentDatabaseType, so the type is detected from configuration
        /// if it has not been read or set yet.
        /// </summary>
        public static DbConnectionHelper GetHelper()
        {
            return GetHelper(CurrentDatabaseType);
        }
        public static DbConnectionHelper GetHelper(B1ConnectionEntity connection)
        {
            //if not available, use the current used DbType
            DbServerType dbServerType = currentDatabaseType;
            // A null connection falls back to the current type without triggering detection.
            if (connection != null)
                dbServerType = connection.DbServerType;
            return GetHelper(dbServerType);
        }
        /// <summary>
        /// Get an instance of DbConnectionHelper.
        /// </summary>
        /// <returns>Returns DbConnectionHelper instance.</returns>
        public static DbConnectionHelper GetHelper(DbServerType databaseType)
        {
            DbConnectionHelper helper = null;
            switch (databaseType)
            {
                // A new HANA helper is created on every call, so state set on one HANA helper is
                // not seen through another.
                case DbServerType.HANA:
                    //Always return a new instance for HANA helper
                    helper = new HanaConnectionHelper();
                    break;
                case DbServerType.MSSQL:
                    // The MSSQL helper is created lazily with no lock, so concurrent first calls
                    // can each build one, and the last assignment wins.
                    if (sqlConnectionHelper == null)
                        //Reused existing instance for MSSQL helper
                        sqlConnectionHelper = new SqlConnectionHelper();
                    helper = sqlConnectionHelper;
                    break;
            }

            if (helper == null)
            {
                // The message reports currentDatabaseType rather than the requested databaseType,
                // so the two may differ.
                throw new DataAccessException("Unsupported database server type: " + DbConnectionHelperFactory.currentDatabaseType);
            }

            return helper;
        }
        
        public static RSPConfigSection ParseRSPDatabaseConnectionConfiguration()
        {
            RSPConfiguration rspConfiguration = ConfigurationManager.getConfiguration("RSP.Agent.Common", "System");
            RSPConfigSection dbConfigurationSection = rspConfiguration.getRSPConfigSection("RSPConfiguration", "dbConnection");
            // Only an exact "False" triggers the stored-credential lookup, and a blank password is
            // then replaced in the returned section.
            if (dbConfigurationSection != null && dbConfigurationSection["UseTrustedConnection"] == "False" && string.IsNullOrEmpty(dbConfigurationSection["Password"]))
            {
                DbServerType tmpDbType = dbConfigurationSection["DbType"] == "MSSQL" ? DbServerType.MSSQL : DbServerType.HANA;
                string password = WindowsCredentialProvider.RetrievePassword(tmpDbType);
                dbConfigurationSection["Password"] = password;
            }
            return dbConfigurationSection;
        }

        /// <summary>
        /// Parse RSP Database Connection Configuration File as per Work Path
        /// </summary>
        /// <returns></returns>
        public static RSPConfigSection ParseRSPDatabaseConnectionConfiguration(string workPath)
        {
            // The configuration is read relative to workPath instead of the default location.
            RSPConfiguration rspConfiguration = ConfigurationManager.GetRSPDBConfiguration(workPath,"RSP.Agent.Common", "System");
            RSPConfigSection dbConfigurationSection = rspConfiguration.getRSPConfigSection("RSPConfiguration", "dbConnection");
            if (dbConfigurationSection!=null && dbConfigurationSection["UseTrustedConnection"] == "False" && string.IsNullOrEmpty(dbConfigurationSection["Password"]))
            {
                DbServerType tmpDbType = dbConfigurationSection["DbType"] == "MSSQL" ? DbServerType.MSSQL : DbServerType.HANA;
                string password = WindowsCredentialProvider.RetrievePassword(tmpDbType);
                dbConfigurationSection["Password"] = password;
            }
            //update runtime db configuration of the SQL connection helper
            SqlConnectionHelper.SetRSPConfigSection(dbConfigurationSection);
            // This section has also been pushed into SqlConnectionHelper, so later MSSQL
            // connections use it.
            return dbConfigurationSection;
        }
    }
}
