using System.Collections.Generic;
using System.Data.Common;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;



namespace BELTARIA.Agent.Common.DataAccessing
{
    /// <summary>
    /// Contract for the database work the agent does against MSSQL or HANA servers, covering
    /// connections, sessions, user modes and sysadmin checks.
    /// </summary>
    public interface IDatabaseHelper
    {
        void ClearPools();
        /// <param name="server"> Server </param>
        /// <param name="databaseName"> DatabaseName </param>
        /// <param name="useTrustedConnection"> UseTrustedConnection </param>
        /// <param name="userName"> UserName </param>
        /// <param name="password"> Password </param>
        /// <param name="instance"> Instance </param>
        /// <param name="tenant"> Tenant </param>
        /// <param name="sslHostName"> SslHostName </param>
        DbConnectionStringBuilder GetConnectionString(string server, string databaseName, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "");
        /// <summary>
        /// Reads the database name back out of a builder made by GetConnectionString, so both must
        /// agree on the key names they use.
        /// </summary>
        string ParseDatabaseName(DbConnectionStringBuilder builder);
        string ParseServerName(DbConnectionStringBuilder builder);
        /// <summary>
        /// Two overloads return the open sessions on a company database, either from a B1
        /// connection plus company or from content details.
        /// </summary>
        IList<DbSessionMemoryEntity> GetSessions(B1ConnectionEntity b1ConnectionEntity, CompanyEntity companyEntity);
        IList<DbSessionMemoryEntity> GetSessions(DbContentDetails dbContentDetails);
        /// <summary>
        /// Switching to single user mode shuts out other sessions, so every call to
        /// SetSingleUserMode needs a matching SetMultipleUserMode, even when the work in between
        /// fails.
        /// </summary>
        void SetMultipleUserMode(DataAccesser dataAccesser);
        void SetSingleUserMode(DataAccesser dataAccesser);
        /// <param name="server"> Server </param>
        /// <param name="useTrustedConnection"> UseTrustedConnection </param>
        /// <param name="userName"> UserName </param>
        /// <param name="password"> Password </param>
        /// <param name="instance"> Instance </param>
        /// <param name="tenant"> Tenant </param>
        /// <param name="sslHostName"> SslHostName </param>
        bool TestConnection(string server, bool useTrustedConnection, string userName, string password, string instance = "", string tenant = "", string sslHostName = "");
        /// <summary>
        /// Strips comments from a script before it is run.
        /// </summary>
        string TrimDbScriptComments(string script);
        /// <param name="server"> Server </param>
        /// <param name="userName"> UserName </param>
        /// <param name="password"> Password </param>
        /// <param name="useTrustedConnection"> UseTrustedConnection </param>
        /// <param name="instance"> Instance </param>
        /// <param name="tenant"> Tenant </param>
        /// <param name="sslHostName"> SslHostName </param>
        bool ValidateSysAdmin(string server, string userName, string password, bool useTrustedConnection, string instance = "", string tenant = "", string sslHostName = "");
        /// <summary>
        /// Validate the user has sysadmin rule on the target database server.
        /// </summary>
        /// <param name="sqlServer">Task run as | Agent logon user Sql Server</param>
        /// <param name="isTrusted">Use windows authentication</param>
        /// <param name="userName">Task run as | Agent logon user name</param>
        /// <param name="password">Task run password</param>
        /// <param name="verifyUserName">Verify user OS name</param>
        /// <param name="tenant">Hana Tenant</param>
        /// <param name="sslHostName">Hana Server Cryptographic Protocol Host Name</param>
        bool IsUserHasSysAdminRule(string sqlServer, bool isTrusted, string userName, string password, string verifyUserName, string instance = "", string tenant = "", string sslHostName = "");
    }
}
