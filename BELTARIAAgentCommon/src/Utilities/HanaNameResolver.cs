/*
 * Builds and parses addresses of the form tenant@server:port, where the port's two middle digits
 * carry the instance number.
 */
namespace BELTARIA.Agent.Common.Utilities
{
    public static class HanaNameResolver
    {
        public static string BuildHana2ServerName(string server, string tenant, string instance)
        {
            // An address that already has a port is returned unchanged, and tenant and instance
            // then play no part.
            if (server.Contains(":")) return server;//server:port
            // Example: server "db" and instance "2" with no tenant give "db:30215"; with a tenant
            // they give "db:30213".
            return string.Format("{0}:3{1}{2}", server, instance.PadLeft(2, '0'), string.IsNullOrEmpty(tenant) ? 15 : 13);//Add 15 for integration , 13 for normal
        }

        public static string BuildHana2InstanceName(string server, string tenant, string instance)
        {
            string serverUrl = BuildHana2ServerName(server, tenant, instance);
            if (!string.IsNullOrEmpty(tenant))
            {
                serverUrl = string.Format("{0}@{1}", tenant, serverUrl);
            }
            return serverUrl;
        }

        public static bool ParseHana2Address(string input, out string address, out string instance, out string tenant)
        {
            try
            {
                string[] infoArray = input.Split('@');
                tenant = infoArray[0];
                infoArray = infoArray[1].Split(':');
                address = infoArray[0];
                // For "t@db:30213" the outputs are "t", "db" and "02"; input lacking '@' or ':'
                // throws and ends in the catch, which returns false.
                instance = infoArray[1].Substring(1, 2);
            }
            catch
            {
                instance = address = tenant = "";
                return false;
            }
            return true;
        }
    }
}
