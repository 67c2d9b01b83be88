/*
 * Maps a ConnectionSetting to and from flat string keys in one configuration section. Load
 * rebuilds the URL from the protocol, address, port and root. It then chooses certificate or user
 * sign-in, adds the certificate found by serial number, and adds a proxy when one is enabled. Save
 * splits Root and the proxy address back into those keys and writes every key before saving the
 * file, so a saved setting loads back with the same URL.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.WebDav
{
    /// <summary>
    /// Loads and saves the studio's WebDAV connection (RSP.Agent.Studio.System.config, section
    /// RSPConfiguration/webdavConnection: the property names the agent's config upgrade carries over, plus
    /// webdav.user/webdav.password for a share without client certificate and database.* for the reporting
    /// database fields of the setting).
    /// Used by SyveTia, the studio and task management.
    /// </summary>
    public static class WebDavConnectionSettingUtility
    {
        /// <summary>
        /// Component and Name select the configuration file, and GroupName and SectionName select
        /// the section inside it; Load and Save must use the same four values.
        /// </summary>
        private const string Component = "RSP.Agent.Studio";
        private const string Name = "System";
        private const string GroupName = "RSPConfiguration";
        private const string SectionName = "webdavConnection";

        /// <summary>
        /// Returns null when the file or its WebDAV address is missing.
        /// </summary>
        public static ConnectionSetting Load()
        {
            // Returns before reading anything, so a machine without the file gets null, not an
            // exception.
            if (!ConfigurationManager.ConfigurationExists(Component, Name))
                return null;

            RSPConfigSection section = ConfigurationManager.getConfiguration(Component, Name).getRSPConfigSection(GroupName, SectionName);
            string address = section["webdav.address"];
            if (string.IsNullOrEmpty(address))
                return null;

            // An empty or missing protocol falls back to https.
            string protocol = string.IsNullOrEmpty(section["webdav.protocol"]) ? "https" : section["webdav.protocol"];
            string port = section["webdav.port"];
            // Trimming the slashes lets the format below add exactly one. For example, a root of
            // "/dav/" becomes "dav".
            string root = (section["webdav.root"] ?? string.Empty).Trim('/');
            string url = string.Format("{0}://{1}{2}/{3}", protocol, address, string.IsNullOrEmpty(port) ? string.Empty : ":" + port, root);

            // With a client certificate the connection signs in by it (the request clears the user name
            // and password); without one by the stored user name and password.
            string serialNumber = section["webdav.certificate.serialnumber"];
            // The credential is filled in either way. TrustedConnection is true only for the text
            // "True" in any letter case, so "1" or "yes" gives false.
            ConnectionSetting setting = new ConnectionSetting(url, !string.IsNullOrEmpty(serialNumber))
            {
                Credential = new NetworkCredential(section["webdav.user"] ?? string.Empty, section["webdav.password"] ?? string.Empty),
                DatabaseServer = section["database.server"],
                DatabaseUsername = section["database.user"],
                DatabasePassword = section["database.password"],
                TrustedConnection = string.Equals(section["database.trusted"], bool.TrueString, StringComparison.OrdinalIgnoreCase)
            };
            if (!string.IsNullOrEmpty(serialNumber))
            {
                // When no certificate matches the serial number, the list stays empty, but the
                // setting keeps the flag set from the serial number.
                X509Certificate certificate = CertificateUtility.GetCertificateBySerialNumber(serialNumber);
                if (certificate != null)
                    setting.ClientCertificates.Add(certificate);
            }

            bool proxyEnabled;
            // A proxy is built only when the enable text parses as true and an address is present;
            // text that does not parse counts as disabled.
            if (bool.TryParse(section["webdav.proxy.enable"], out proxyEnabled) && proxyEnabled && !string.IsNullOrEmpty(section["webdav.proxy.address"]))
            {
                // A port that is not a number makes int.Parse throw, which ends Load with that
                // exception.
                WebProxy proxy = string.IsNullOrEmpty(section["webdav.proxy.port"])
                    ? new WebProxy(section["webdav.proxy.address"])
                    : new WebProxy(section["webdav.proxy.address"], int.Parse(section["webdav.proxy.port"]));
                bool bypass;
                // Bypass stays false unless its text parses as true.
                proxy.BypassProxyOnLocal = bool.TryParse(section["webdav.proxy.bypass"], out bypass) && bypass;
                // Proxy credentials are set only when a proxy user name is stored.
                if (!string.IsNullOrEmpty(section["webdav.proxy.user"]))
                    proxy.Credentials = new NetworkCredential(section["webdav.proxy.user"], section["webdav.proxy.password"]);
                setting.Proxy = proxy;
            }
            return setting;
        }

        /// <summary>
        /// Writes the address parts of Root, the credential, the first client certificate's serial number,
        /// the database fields and the proxy.
        /// </summary>
        public static void Save(ConnectionSetting setting)
        {
            RSPConfiguration configuration = ConfigurationManager.getConfiguration(Component, Name);
            RSPConfigSection section = configuration.getRSPConfigSection(GroupName, SectionName);
            section.Name = SectionName;

            Uri uri = new Uri(setting.Root);
            section["webdav.protocol"] = uri.Scheme;
            section["webdav.address"] = uri.Host;
            section["webdav.port"] = uri.IsDefaultPort ? string.Empty : uri.Port.ToString();
            section["webdav.root"] = uri.AbsolutePath.Trim('/');
            // Only the first certificate's serial number is kept; an empty list writes an empty
            // string.
            section["webdav.certificate.serialnumber"] = setting.ClientCertificates.Count > 0 && setting.ClientCertificates[0] != null
                ? setting.ClientCertificates[0].GetSerialNumberString() : string.Empty;

            // A null Credential writes an empty user name and password.
            section["webdav.user"] = setting.Credential != null ? setting.Credential.UserName : string.Empty;
            section["webdav.password"] = setting.Credential != null ? setting.Credential.Password : string.Empty;
            section["database.server"] = setting.DatabaseServer ?? string.Empty;
            section["database.user"] = setting.DatabaseUsername ?? string.Empty;
            section["database.password"] = setting.DatabasePassword ?? string.Empty;
            // bool.ToString writes "True" or "False", which Load reads back through its
            // case-insensitive comparison and bool.TryParse.
            section["database.trusted"] = setting.TrustedConnection.ToString();

            WebProxy proxy = setting.Proxy;
            // Enable is written as True for any proxy, even one without an address. In that case
            // the address is written empty, and Load then skips the proxy.
            section["webdav.proxy.enable"] = (proxy != null).ToString();
            section["webdav.proxy.address"] = proxy != null && proxy.Address != null ? proxy.Address.Host : string.Empty;
            section["webdav.proxy.port"] = proxy != null && proxy.Address != null ? proxy.Address.Port.ToString() : string.Empty;
            section["webdav.proxy.bypass"] = (proxy != null && proxy.BypassProxyOnLocal).ToString();
            // Credentials of any other ICredentials type write an empty user name, so Load then
            // sets no proxy credential.
            NetworkCredential credential = proxy != null ? proxy.Credentials as NetworkCredential : null;
            section["webdav.proxy.user"] = credential != null ? credential.UserName : string.Empty;
            section["webdav.proxy.password"] = credential != null ? credential.Password : string.Empty;
            // None of the assignments above reach the file until this save.
            configuration.save();
        }
    }
}
