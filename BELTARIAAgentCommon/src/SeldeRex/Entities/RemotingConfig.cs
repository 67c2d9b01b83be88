/*
 * Reads and writes endpoint settings in the remoting config file in the configuration folder.
 * ConfigToObject uses XPath to fill the internal and public base addresses and IsHttps from the
 * webHttpBinding security mode. ObjectToConfig writes IsHttps back by switching the security mode
 * and the public address scheme, saves, then calls ConfigToObject so the properties match the
 * file. GetPort reads the port from PublicServiceAddress, so ConfigToObject must have filled it
 * first.
 */
namespace SeldeRex.Entities
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using BELTARIA.Agent.Common.Extensions;
    using BELTARIA.Agent.Common.Utilities;

    public class RemotingConfig
    {
        private readonly string ConfigurationFilePath = Path.Combine(Utility.ConfigurationFolder, "RSP.Agent.Service.Remoting.config");
        /// <summary>
        /// SelectSingleNode takes only the first match, so when a service lists several base
        /// addresses only the first is used.
        /// </summary>
        private const string internalXPath = "configuration/system.serviceModel/services/service[@name='RSP.Agent.Services.Implementations.RSPService']/host/baseAddresses/add/@baseAddress";
        private const string publicXPath = "configuration/system.serviceModel/services/service[@name='RSP.Agent.Service.Services.Implementations.RSPService_Generic']/host/baseAddresses/add/@baseAddress";

        private const string WebHttpSecurityModeXPath = "configuration/system.serviceModel/bindings/webHttpBinding/binding/security";

        public string InternalServiceAddress { get; set; }

        public string PublicServiceAddress { get; set; }

        public bool IsHttps { get; set; }


        public void ConfigToObject()
        {
            if (File.Exists(this.ConfigurationFilePath))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(this.ConfigurationFilePath);
                XmlNode node = xdoc.SelectSingleNode(internalXPath);
                if (node != null)
                    this.InternalServiceAddress = node.InnerText.Trim();

                node = xdoc.SelectSingleNode(publicXPath);
                if (node != null)
                {
                    string url = node.InnerText.Trim();
                    this.PublicServiceAddress = url.ReplaceValues("//[a-z]+:", "//{0}:".Fill(Environment.MachineName));
                }

                node = xdoc.SelectSingleNode(WebHttpSecurityModeXPath);
                if (node != null)
                {
                    if (node.Attributes != null)
                    {
                        // The security element must carry a mode attribute, because the indexer
                        // gives null when it is absent. Only "Transport" sets IsHttps; a mode such
                        // as "None" clears it, and a missing security element leaves IsHttps
                        // unchanged.
                        string mode = node.Attributes["mode"].InnerText.Trim();
                        this.IsHttps = mode.Compare("Transport", true);
                    }
                }
            }
        }

        public void ObjectToConfig()
        {
            // The read-only flag is cleared first so the Save below can overwrite the file.
            Utility.RemoveFileReadOnlyAttribute(this.ConfigurationFilePath);
            if (File.Exists(this.ConfigurationFilePath))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(this.ConfigurationFilePath);
                // Only the security mode and the public address change; the internal address is
                // left as written.
                if (this.IsHttps)
                {
                    XmlNode node = xdoc.SelectSingleNode(WebHttpSecurityModeXPath);
                    if (node != null)
                    {
                        if (node.Attributes != null)
                        {
                            node.Attributes["mode"].InnerText = "Transport";
                        }
                    }

                    node = xdoc.SelectSingleNode(publicXPath);
                    if (node != null)
                    {
                        node.InnerText = node.InnerText.ToLower().Replace("http://", "https://");
                    }
                }
                else
                {
                    XmlNode node = xdoc.SelectSingleNode(WebHttpSecurityModeXPath);
                    if (node != null)
                    {
                        if (node.Attributes != null)
                        {
                            node.Attributes["mode"].InnerText = "None";
                        }
                    }

                    node = xdoc.SelectSingleNode(publicXPath);
                    if (node != null)
                    {
                        node.InnerText = node.InnerText.ToLower().Replace("https://", "http://");
                    }
                }

                xdoc.Save(this.ConfigurationFilePath);
            }

            // Re-reading refreshes all three properties from disk, so PublicServiceAddress shows
            // the new scheme. If the file is missing, nothing is saved and the properties stay as
            // they are.
            this.ConfigToObject();
        }

        public int GetPort()
        {
            var Patterns = this.PublicServiceAddress.GetValues(":(?<port>[0-9]+)/", new[] { "port" });

            return int.Parse(Patterns["port"].FirstOrDefault());
        }
    }
}
