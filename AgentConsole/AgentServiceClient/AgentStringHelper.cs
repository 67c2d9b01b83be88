using System;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.Utility
{
    /// <summary>
    /// Builds the display names of database servers that the console shows and groups by.
    /// </summary>
    public static class AgentStringHelper
    {
        /// <summary>
        /// The server a connection points at: the SQL Server instance name, or for HANA the address,
        /// followed by "@tenant" when a tenant database is named.
        /// </summary>
        public static string ResolveServerName(DbServerType dbServerType, string instanceName, string address, string tenant)
        {
            if (dbServerType == DbServerType.HANA)
            {
                string server = string.IsNullOrEmpty(address) ? instanceName : address;
                return string.IsNullOrEmpty(tenant) ? server : server + "@" + tenant;
            }

            return string.IsNullOrEmpty(instanceName) ? address : instanceName;
        }

        /// <summary>
        /// The server name with a local alias (".", "(local)", "localhost") replaced by the machine name.
        /// </summary>
        public static string GetServerFullName(string wholeDbServer)
        {
            if (string.IsNullOrEmpty(wholeDbServer))
            {
                return string.Empty;
            }

            int cut = wholeDbServer.IndexOfAny(new[] { '\\', ':', '@', ',' });
            string host = cut < 0 ? wholeDbServer : wholeDbServer.Substring(0, cut);
            string rest = cut < 0 ? string.Empty : wholeDbServer.Substring(cut);
            if (host == "." || string.Equals(host, "(local)", StringComparison.OrdinalIgnoreCase) || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                host = Environment.MachineName;
            }

            return host.ToUpperInvariant() + rest;
        }

        /// <summary>
        /// "SERVER (MSSQL)" while online; the offline text is added when the server is offline.
        /// </summary>
        public static string GetServerStatus(string wholeDbServer, DbServerType dbServerType, ServerStatus serverStatus)
        {
            string text = string.Format("{0} ({1})", GetServerFullName(wholeDbServer), dbServerType);
            return serverStatus == ServerStatus.Offline ? text + " - " + GeneralResources.DatabaseStatus_Offline : text;
        }
    }
}
