/*
 * Builds an Entity Framework context for a SQL Server database from a server address, database
 * name and either Windows or SQL credentials, by combining a built connection string with entity
 * model metadata embedded in this assembly.
 */
using System;
using System.Data.SqlClient;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Reflection;

namespace WelriVel
{
    public class BELTARIASrvDBFactory
    {
        /// <summary>
        /// Resolves to the assembly containing this class, so the model resources must be embedded
        /// there.
        /// </summary>
        private static Assembly[] ExecutingAssembly = new Assembly[] { Assembly.GetExecutingAssembly() };
        /// <summary>
        /// The wildcard loads every embedded model resource found in the listed assemblies.
        /// </summary>
        private static String[] ResFiles =  new String[] {"res://*/"};

        public static RSPSrvEntities CreateDBContext(string address, string databaseName, bool isTrusted, string username, string password)
        {
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.DataSource = address;
            sqlBuilder.InitialCatalog = databaseName;

            if (isTrusted)
            {
                // With integrated security the current Windows account signs in and any given user
                // name and password are ignored.
                sqlBuilder.IntegratedSecurity = isTrusted;
            }
            else
            {
                sqlBuilder.UserID = username;
                sqlBuilder.Password = password;
            }

            // A new workspace is built on every call.
            MetadataWorkspace metaDataWorkSpace = new MetadataWorkspace(ResFiles, ExecutingAssembly);
            SqlConnection sqlConnection = new SqlConnection(sqlBuilder.ConnectionString);

            // The context is built on an unopened connection.
            return new RSPSrvEntities(new EntityConnection(metaDataWorkSpace, sqlConnection));
        }
    }
}
