/*
 * Declares the WCF contract for database work: listing databases in general or for a B1
 * connection, reading and setting a company database's recovery mode, and listing sessions. It
 * also tests connections and admin rights from raw server parameters, checks SLD connectivity, and
 * reads, writes and deletes named system properties. Each operation declares RSPFault as its typed
 * fault.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Services.Faults;
using System.Collections.Generic;
using System.ServiceModel;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// Provide WebService methods with RSP service
    /// Use the 「ServiceContract」 attribute to indicate that any class that implement this interface
    /// </summary>
    [ServiceContract(Namespace = SchemaNamespace.Uri)]
    public interface IDatabaseService
    {
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<DatabaseMemoryEntity> GetAllDatabases();

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<DatabaseMemoryEntity> GetDatabasesByB1Connection(B1ConnectionEntity connection);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        DatabaseRecoveryMode GetDatabaseRecoveryMode(CompanyEntity company);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string GetDatabaseServerType(B1ConnectionEntity connection);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<DbSessionMemoryEntity> GetDatabaseConnections(CompanyEntity company);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        IList<DbSessionMemoryEntity> GetDBConnections(DbContentDetails dbContentDetails);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool PingDatabaseServer();

        /// <summary>
        /// RSPDatabaseExists, TestConnection, TestConnectionAndCommonDBConnection and
        /// ValidateSystemAdmin share one parameter order: server type, server, a trust or secure
        /// flag, user name, password, instance, tenant and SSL host name. WCF serializes parameters
        /// under their names, so renaming one changes the wire contract for existing clients.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool RSPDatabaseExists(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool SetDatabaseRecoveryMode(CompanyEntity company, DatabaseRecoveryMode recoveryMode);

        /// <summary>
        /// This operation returns an int rather than a bool. Its flag is named useSecureConnection,
        /// where the neighbouring operations use useTrustedConnection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        int TestConnection(DbServerType dbServerType, string server, bool useSecureConnection, string userName, string password, string instance, string tenant, string sslHostName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestConnectionAndCommonDBConnection(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool ValidateSystemAdmin(DbServerType dbServerType, string server, bool useTrustedConnection, string userName, string password, string instance, string tenant, string sslHostName);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestSLDAndSLDCommonDBConnection(string sldUrl, string user, string password, bool useProxy);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        string GetSystemProperty(string name);

        /// <summary>
        /// The forceInsert flag is passed alongside name and value; GetSystemProperty and
        /// DeleteSystemProperty address a property by the same name string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool SetSystemProperty(string name, string value, bool forceInsert);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool DeleteSystemProperty(string name);

        [OperationContract]
        [FaultContract(typeof(RSPFault))]
        bool TestExistingConnectionFutureSLD(string sldUrl, bool useProxy);
    }
}
