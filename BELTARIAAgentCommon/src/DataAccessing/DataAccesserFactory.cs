/*
 * Turns a database server type into its ADO.NET provider factory and into a concrete accessor:
 * MSSQL maps to the SqlClient provider and SqlDataAccesser, HANA to the ODBC provider and
 * HanaDataAccesser, and any other type throws DataAccessException. Most Create methods ask
 * DbConnectionHelperFactory for a helper, let it build a connection string builder for one target
 * database, and pass the builder to CreateDataAccesser, which picks the accessor class. Provider
 * factories are looked up once per type and then reused from static fields.
 */
using System;
using System.Data.Common;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing.Sql;
using BELTARIA.Agent.Common.DataAccessing.Hana;
using BELTARIA.Agent.Common.Logging;
using SeldeRex.Entities;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.DataAccessing
{
    public static class DataAccesserFactory
    {
        /// <summary>
        /// Invariant names looked up in DbProviderFactories; GetFactory throws if the provider is
        /// not registered.
        /// </summary>
        static string sqlProviderInvariantName = "System.Data.SqlClient";
        static string odbcProviderInvariantName = "System.Data.Odbc";
        /// <summary>
        /// Filled on first use by GetProviderFactory and reused by every accessor afterwards.
        /// </summary>
        private static DbProviderFactory sqlProviderFactory = null;
        private static DbProviderFactory odbcProviderFactory = null;

        /// <summary>
        /// Called by DataAccesser for every connection, command and adapter it creates. The ??
        /// assignment fetches the factory only while the cached field is null; an unlisted type
        /// leaves factory null and throws.
        /// </summary>
        public static DbProviderFactory GetProviderFactory(DbServerType databaseType)
        {
            DbProviderFactory factory = null;
            switch (databaseType)
            {
                case DbServerType.MSSQL:
                    factory = sqlProviderFactory ?? (sqlProviderFactory = DbProviderFactories.GetFactory(sqlProviderInvariantName));
                    break;
                case DbServerType.HANA:
                    factory = odbcProviderFactory ?? (odbcProviderFactory = DbProviderFactories.GetFactory(odbcProviderInvariantName));
                    break;
            }

            if (factory == null)
            {
                throw new DataAccessException("Unsupported database server type: " + databaseType);
            }

            return factory;
        }

        /// <summary>
        /// Uses the helper chosen from the connection entity and a builder aimed at the common
        /// database, then picks the accessor class from the entity's server type.
        /// </summary>
        public static DataAccesser CreateCommonDataAccesser(B1ConnectionEntity b1ConnectionEntity,B1CommonDBEntity common)
        {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper(b1ConnectionEntity);
            DbConnectionStringBuilder builder = connectionHelper.PrepareB1CommonDBConnectionStringBuilder(b1ConnectionEntity, common);
            return CreateDataAccesser(builder, b1ConnectionEntity);
        }

        public static DataAccesser CreateCompanyDataAccesser(B1ConnectionEntity b1ConnectionEntity, string dbName)
        {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper(b1ConnectionEntity);
            DbConnectionStringBuilder builder = connectionHelper.PrepareCompanyConnectionStringBuilder(b1ConnectionEntity, dbName);
            return CreateDataAccesser(builder, b1ConnectionEntity);
        }

        /// <summary>
        /// Server type and connection settings both come from the default helper rather than from
        /// any entity.
        /// </summary>
        public static DataAccesser CreateSystemDataAccesser()
        {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper();
            DbConnectionStringBuilder builder = connectionHelper.PrepareRSPSystemDBConnectionStringBuilder();
            return CreateDataAccesser(builder, connectionHelper.DbServerType);
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless overload above, so this one is
        /// reached only with an explicit argument; null is routed to that overload, anything else
        /// builds a system-database connection string from the entity.
        /// </summary>
        public static DataAccesser CreateSystemDataAccesser(B1ConnectionEntity connection = null)
        {
            if (connection == null)
            {
                return CreateSystemDataAccesser();
            }
            else
            {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper(connection);
            DbConnectionStringBuilder builder = connectionHelper.PrepareSystemDBConnectionStringBuilder(connection);
            return CreateDataAccesser(builder, connection);
        }
        }

        /// <summary>
        /// Targets the RSP database with the default helper's server type.
        /// </summary>
        public static DataAccesser CreateRSPDataAccesser()
        {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper();
            DbConnectionStringBuilder builder = connectionHelper.PrepareRSPDBConnectionStringBuilder();
            return CreateDataAccesser(builder, connectionHelper.DbServerType);
        }

        public static DataAccesser CreateRSPDataAccesser(DbServerType dbServerType)
        {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper(dbServerType);
            DbConnectionStringBuilder builder = connectionHelper.PrepareRSPDBConnectionStringBuilder();
            return CreateDataAccesser(builder, dbServerType);
        }

        /// <summary>
        /// Builds a connection string from explicit settings instead of stored configuration; the
        /// helper for dbServerType decides how each value is used.
        /// </summary>
        public static DataAccesser CreateRSPDataAccesser(DbServerType dbServerType, string server, string DBName, bool useTrustedConnection,
                                                                string userName, string password, string instance, string tenant, string sslHostName)
        {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper(dbServerType);
            DbConnectionStringBuilder builder = connectionHelper.PrepareDBConnectionStringBuilder(
                                                                                server, DBName, useTrustedConnection,
                                                                                userName, password,
                                                                                instance, tenant, sslHostName);
            return CreateDataAccesser(builder, dbServerType);
        }

        /// <summary>
        /// Only HANA and MSSQL produce an accessor; any other value leaves it null and throws
        /// DataAccessException.
        /// </summary>
        public static DataAccesser CreateDataAccesser(DbConnectionStringBuilder builder, DbServerType dbServerType)
        {
            DataAccesser accesser = null;

            switch (dbServerType)
            {
                case DbServerType.HANA:
                    accesser = new HanaDataAccesser(builder);
                    break;
                case DbServerType.MSSQL:
                    accesser = new SqlDataAccesser(builder);
                    break;
            }

            if (accesser == null)
            {
                throw new DataAccessException("Unsupported database server type: " + dbServerType);
            }

            return accesser;
        }

        /// <summary>
        /// With a null entity the type comes from DbConnectionHelperFactory.CurrentDatabaseType;
        /// otherwise the entity's own DbServerType goes to the overload above, which does its own
        /// unsupported-type check.
        /// </summary>
        public static DataAccesser CreateDataAccesser(DbConnectionStringBuilder builder, B1ConnectionEntity b1Connection)
        {
            DataAccesser accesser = null;

            if (b1Connection == null)
            {
                switch (DbConnectionHelperFactory.CurrentDatabaseType)
                {
                    case DbServerType.HANA:
                        accesser = new HanaDataAccesser(builder);
                        break;
                    case DbServerType.MSSQL:
                        accesser = new SqlDataAccesser(builder);
                        break;
                }
            }
            else
            {
                return CreateDataAccesser(builder, b1Connection.DbServerType);
            }

            if (accesser == null)
            {
                throw new DataAccessException("Unsupported database server type: " + DbConnectionHelperFactory.CurrentDatabaseType);
            }

            return accesser;
        }


        /// <summary>
        /// The helper and the accessor class both follow the type in the content details'
        /// connection configuration.
        /// </summary>
        public static DataAccesser CreateDataAccesser(DbContentDetails dbContentDetails)
        {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper(dbContentDetails.DbConnectionConfig.Type);
            DbConnectionStringBuilder builder = connectionHelper.PreparedbContentConnectionStringBuilder(dbContentDetails);
            return CreateDataAccesser(builder, dbContentDetails.DbConnectionConfig.Type);
        }
        /// <summary>
        /// Create Data Accesser 
        /// </summary>
        /// <param name="b1ConnectionEntity">B1 Connection</param>
        /// <param name="dbBackupEntity">Destination target to save backup</param>
        /// <returns></returns>
        public static DataAccesser CreateDataAccesser(B1ConnectionEntity b1ConnectionEntity, DBBackupEntity dbBackupEntity)
        {
            // The target database for the builder comes from the backup entity, while the server
            // type always comes from the connection entity.
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper(b1ConnectionEntity.DbServerType);
            DbConnectionStringBuilder builder = connectionHelper.PrepareDBBackupEntityConnectionStringBuilder(b1ConnectionEntity, dbBackupEntity);
            return CreateDataAccesser(builder, b1ConnectionEntity.DbServerType);
        }

        /// <summary>
        /// Same flow as the DbContentDetails overload, driven by the log content details'
        /// connection configuration.
        /// </summary>
        public static DataAccesser CreateDataAccesser(B1LogContentDetails b1LogContentDetails)
        {
            DbConnectionHelper connectionHelper = DbConnectionHelperFactory.GetHelper(b1LogContentDetails.DbConnectionConfig.Type);
            DbConnectionStringBuilder builder = connectionHelper.PreparedbContentConnectionStringBuilder(b1LogContentDetails);
            return CreateDataAccesser(builder, b1LogContentDetails.DbConnectionConfig.Type);
        }

        /// <summary>
        /// Returns a new helper on each call; only HANA and MSSQL are recognized.
        /// </summary>
        public static IDatabaseHelper DatabaseHelper(DbServerType dbServerType)
        {
            switch (dbServerType)
            {
                case DbServerType.HANA:
                    return new HanaDatabaseHelper();
                case DbServerType.MSSQL:
                    return new SqlDatabaseHelper();
                default:
                    throw new DataAccessException("Unsupported database server type: " + DbConnectionHelperFactory.CurrentDatabaseType);
            }
        }

        /// <summary>
        /// Uses the current database type, so the result can differ from a given accessor's own
        /// server type.
        /// </summary>
        public static IDatabaseHelper DatabaseHelper()
        {
            return DatabaseHelper(DbConnectionHelperFactory.CurrentDatabaseType);
        }


    }
}
