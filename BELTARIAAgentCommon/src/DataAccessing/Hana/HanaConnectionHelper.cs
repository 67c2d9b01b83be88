/*
 * Builds ODBC connection strings for SAP HANA from several sources of settings: the RSP
 * configuration, a B1ConnectionEntity, or content-detail objects. Every builder method ends in
 * PrepareDBConnectionStringBuilder, which refills one shared OdbcConnectionStringBuilder. It
 * splits a combined "@" address into server, instance and tenant, and adds TLS keys when asked.
 * FindDriver then tries each installed HANA ODBC driver against those settings and keeps the first
 * one that opens a test connection. The same builder object is returned to every caller, so each
 * call overwrites what earlier callers hold.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.DataAccessing.Hana
{
    public class HanaConnectionHelper : DbConnectionHelper
    {
        /// <summary>
        /// Shared by all calls on this helper and returned by reference, so a caller must use its
        /// result before the next Prepare call refills it.
        /// </summary>
        private OdbcConnectionStringBuilder _builder;
        public const string ApplicationName = "RSP";

        public HanaConnectionHelper()
        {
            _builder = new OdbcConnectionStringBuilder();
        }

        /// <summary>
        /// Used as the database name by the system-database builders in place of a company or
        /// common database name.
        /// </summary>
        public override string SystemDbName
        {
            get
            {
                return "SYSTEM";
            }
        }

        public override DbServerType DbServerType
        {
            get
            {
                return DbServerType.HANA;
            }
        }
        /// <summary>
        /// Sets builder.Driver to the first installed driver that can open and close a connection
        /// with the builder's current keys, trying drivers in the order GetHanaDriveName returns
        /// them. On success the builder keeps that driver name. Otherwise this method throws
        /// DataAccessException.
        /// </summary>
        private void FindDriver(OdbcConnectionStringBuilder builder)
        {
            List<OdbcDrivers.HanaDriverMatchLevel> drivers = OdbcDrivers.GetHanaDriveName();
            if (drivers.Count == 0)
            {
                throw new DataAccessException("No hana drivers found. Please install or rename HANA ODBC driver and try again.", false);
            }
            bool found = false;
            // One connection object is reused; its connection string is reassigned for each
            // candidate driver before opening.
            using (OdbcConnection con = new OdbcConnection())
            {
                foreach (OdbcDrivers.HanaDriverMatchLevel driver in drivers)
                {
                    string name = driver.name;
                    builder.Driver = name;
                    con.ConnectionString = builder.ConnectionString;
                    try
                    {
                        // Opening and closing straight away only proves the driver and settings
                        // work; no connection stays open.
                        con.Open();
                        con.Close();
                        found = true;
                        break;
                    }
                    catch (OdbcException e)
                    {
                        // Errors about the host name, authentication, the communication link, a
                        // lost connection or privileges are rethrown at once, so the remaining
                        // drivers are not tried.
                        if (e.Message.Contains("Cannot resolve host name"))
                        {
                            throw new DataAccessException(e.Message, false);
                        }
                        else if (e.Message.Contains("authentication failed"))
                        {
                            throw new DataAccessException(e.Message, false);
                        }
                        else if (e.Message.Contains("Communication link failure"))
                        {
                            throw new DataAccessException(e.Message, false);
                        }
                        else if (e.Message.Contains("not connected"))
                        {
                            throw new DataAccessException(e.Message, false);
                        }
                        else if (e.Message.Contains("insufficient privilege"))
                        {
                            throw new DataAccessException(e.Message, false);
                        }
			else if(e.Message.Contains("Specified driver could not be loaded"))
                        {
                            // A driver that cannot be loaded is logged as a warning and skipped.
                            LogManager.Logger.Warning(string.Format("SAP HANA ODBC driver \"{0}\" could not be loaded.", name), e);
                            continue;
                        }
                        // Any other ODBC error is only logged at Info level, and the loop moves on
                        // to the next driver.
                        LogManager.Logger.Info(string.Format("SAP HANA ODBC driver \"{0}\" : Info message \"{1}\".", name, e.Message));
                    }
                    catch (Exception e)
                    {
                        // Non-ODBC exceptions are logged as warnings and also let the loop
                        // continue.
                        LogManager.Logger.Warning(string.Format("Can't connect to database using {0} ODBC Driver for SAP HANA database", name), e);
                    }
                }
            }
            if (!found)
            {
                // The message lists every driver tried. With drivers A and B it reads: Following 2
                // driver(s) tried: "A", "B", (the last name also gets a trailing comma and space).
                string errorMessage = string.Format("Failed to connect to HANA instance. Following {0} driver(s) tried: ", drivers.Count);
                foreach (OdbcDrivers.HanaDriverMatchLevel driver in drivers)
                {
                    errorMessage += string.Format("\"{0}\", ", driver.name);
                }
                throw new DataAccessException(errorMessage, false);
            }
        }

        public override void ClearConnectionPool()
        {
            base.ClearConnectionPool();
        }

        protected override void InitializeConnectionPool()
        {
            base.InitializeConnectionPool();
        }

        public override DbConnectionStringBuilder PrepareRSPDBConnectionStringBuilder()
        {
            // DbServerType returns HANA in this class, so RSPTlsEnabled decides TLS here rather
            // than RSPUseTrustedConnection.
            bool isTlsEnabled = DbServerType.MSSQL == DbServerType
                ? RSPUseTrustedConnection
                : RSPTlsEnabled;

            return PrepareDBConnectionStringBuilder(RSPDBServer, RSPDBName, isTlsEnabled, RSPUserID, RSPPassword,
                RSPDBInstance, RSPDBTenant, RSPDBSslHostName);
        }

        public override DbConnectionStringBuilder PrepareRSPSystemDBConnectionStringBuilder()
        {
            bool isTlsEnabled = DbServerType.MSSQL == DbServerType
                ? RSPUseTrustedConnection
                : RSPTlsEnabled;

            // Same RSP settings as PrepareRSPDBConnectionStringBuilder, but aimed at the SYSTEM
            // database.
            return PrepareDBConnectionStringBuilder(RSPDBServer, SystemDbName,
                isTlsEnabled, RSPUserID, RSPPassword, RSPDBInstance, RSPDBTenant, RSPDBSslHostName);
        }

        public DbConnectionStringBuilder PrepareEntityConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, string dbName)
        {
            // Returns null for a missing entity or an empty database name, and the three
            // entity-based wrappers below pass that null on to their callers.
            if (b1ConnectionEntity == null || string.IsNullOrEmpty(dbName))
                return null;

            return PrepareDBConnectionStringBuilder(b1ConnectionEntity.Address, dbName,b1ConnectionEntity.TLSEnabled,
                b1ConnectionEntity.UserName, b1ConnectionEntity.Password, b1ConnectionEntity.InstanceName,
                b1ConnectionEntity.Tenant, b1ConnectionEntity.SslHostName);
        }

        public override DbConnectionStringBuilder PrepareB1CommonDBConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, B1CommonDBEntity b1CommonDBEntity)
        {
            return PrepareEntityConnectionStringBuilder(b1ConnectionEntity, b1CommonDBEntity.CommonDBName);
        }

        public override DbConnectionStringBuilder PrepareDBBackupEntityConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, SeldeRex.Entities.DBBackupEntity dBBackupEntity)
        {
            return PrepareEntityConnectionStringBuilder(b1ConnectionEntity, dBBackupEntity.DataBaseName);
        }

        public override DbConnectionStringBuilder PrepareCompanyConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity, string companyName)
        {
            return PrepareEntityConnectionStringBuilder(b1ConnectionEntity, companyName);
        }

        public override DbConnectionStringBuilder PrepareSystemDBConnectionStringBuilder(B1ConnectionEntity b1ConnectionEntity)
        {
            // Unlike PrepareEntityConnectionStringBuilder, this has no null check on the entity.
            return PrepareDBConnectionStringBuilder(b1ConnectionEntity.Address, SystemDbName, b1ConnectionEntity.TLSEnabled,
               b1ConnectionEntity.UserName, b1ConnectionEntity.Password, b1ConnectionEntity.InstanceName,
              b1ConnectionEntity.Tenant, b1ConnectionEntity.SslHostName);
        }

        public override DbConnectionStringBuilder PrepareDBConnectionStringBuilder(string server, string databaseName,
            bool useTlsConnection, string userName, string password, string instance, string tenant, string sslHostName)
        {
            // Clearing removes the driver, tenant and TLS keys left by the previous call, so they
            // cannot carry over into this connection.
            _builder.Clear();
            // An address containing "@" is parsed, and its parts replace the instance and tenant
            // arguments passed in.
            if (server.Contains("@"))
            {
                string sapServer, hanaInstance, hanaTenant;
                HanaNameResolver.ParseHana2Address(server, out sapServer, out hanaInstance, out hanaTenant);
                server = sapServer;
                instance = hanaInstance;
                tenant = hanaTenant;
            }
            // With no explicit SSL host name, the certificate is checked against the server name,
            // which is the parsed one if "@" was present.
            if (string.IsNullOrEmpty(sslHostName))
            {
                sslHostName = server;
            }
            string hanaServerName = HanaNameResolver.BuildHana2ServerName(server, tenant, instance);

            bool updateDriver = !_builder.ContainsKey("Servernode") ||
                (_builder["Servernode"] as string != hanaServerName)
                ;

            _builder["Uid"] = userName;
            _builder["Pwd"] = password;
            _builder["Servernode"] = hanaServerName;
            _builder["Database"] = databaseName;

            // DatabaseName is written only for a non-blank tenant, so single-container setups omit
            // the key.
            if (!string.IsNullOrWhiteSpace(tenant))
            {
                _builder["DatabaseName"] = tenant;
            }
            // TLS turns on encryption and certificate validation against sslHostName; when it is
            // off these keys are simply absent after Clear.
            if (useTlsConnection)
            {
                _builder["sslHostNameInCertificate"] = sslHostName;
                _builder["sslValidateCertificate"] = "TRUE";
                _builder["encrypt"] = "TRUE";
            }

            if (updateDriver)
            {
                // May open test connections and throw DataAccessException, so preparing a builder
                // can fail on network or login errors.
                FindDriver(_builder);
            }
            // Returns the shared _builder itself, not a copy.
            return _builder;
        }

        public override DbConnectionStringBuilder PreparedbContentConnectionStringBuilder(DbContentDetails dbContentDetails)
        {
            // Server, credentials, TLS, instance, tenant and SSL host all come from
            // DbConnectionConfig; only the database name comes from DatabaseName.
            return PrepareDBConnectionStringBuilder(dbContentDetails.DbConnectionConfig.Server, dbContentDetails.DatabaseName,
               dbContentDetails.DbConnectionConfig.TlsEnabled, dbContentDetails.DbConnectionConfig.UserName, dbContentDetails.DbConnectionConfig.Password,
                dbContentDetails.DbConnectionConfig.HanaInstance, dbContentDetails.DbConnectionConfig.Tenant, dbContentDetails.DbConnectionConfig.SslHostName);
        }

        public override DbConnectionStringBuilder PreparedbContentConnectionStringBuilder(B1LogContentDetails b1LogContentDetails)
        {
            // Same mapping as the DbContentDetails overload, but it connects to CommonDbName.
            return PrepareDBConnectionStringBuilder(
                 b1LogContentDetails.DbConnectionConfig.Server,
                 b1LogContentDetails.CommonDbName,
                 b1LogContentDetails.DbConnectionConfig.TlsEnabled,
                 b1LogContentDetails.DbConnectionConfig.UserName,
                 b1LogContentDetails.DbConnectionConfig.Password,
                 b1LogContentDetails.DbConnectionConfig.HanaInstance,
                 b1LogContentDetails.DbConnectionConfig.Tenant, 
                 b1LogContentDetails.DbConnectionConfig.SslHostName
                );
        }

        /// <summary>
        /// Hides the base method with new and stores the section in the base class's static field,
        /// which is shared by every helper instance.
        /// </summary>
        public static new void SetRSPConfigSection(RSPConfigSection rspConfigSection)
        {
            DbConnectionHelper.dbConfigurationSection = rspConfigSection;
        }
    }
}
