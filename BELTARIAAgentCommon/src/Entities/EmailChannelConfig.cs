/*
 * Holds the e-mail channel's SMTP server, login, OAuth client data, attachment limit and recipient
 * list, and moves them to and from a configuration section under keys made of a prefix plus the
 * property name. Setters go through Entity.UpdateProperty or UpdateSensitiveProperty, which set
 * the private field named by the string and record the change under the matching public property.
 * ReadConfig and WriteConfig touch the fields directly and form a pair: each key written is read
 * back under the same name, and the two secrets are encrypted on write and decrypted on read.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.NetMail;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Settings of the e-mail channel.
    /// </summary>
    [Serializable]
    public class EmailChannelConfig : AgentChannelConfig
    {
        private string agentEmail;
        private string smtpServer;
        private int smtpPort;
        private string smtpUserName;
        private string smtpPassword;
        private SmtpSecurityLevel securityLevel;
        private SmtpAuthenticationType smtpAuthType;
        private string clientID;
        private string clientSecret;
        private int maxAttachmentSize;
        /// <summary>
        /// ReadConfig replaces this list with a newly parsed one; items added through the
        /// Recipients getter change the list without passing through UpdateProperty, so they are
        /// not recorded as changed.
        /// </summary>
        private List<string> recipients = new List<string>();

        public string AgentEmail
        {
            get { return agentEmail; }
            set { UpdateProperty("agentEmail", value); }
        }

        public string SmtpServer
        {
            get { return smtpServer; }
            set { UpdateProperty("smtpServer", value); }
        }

        public int SmtpPort
        {
            get { return smtpPort; }
            set { UpdateProperty("smtpPort", value); }
        }

        public string SmtpUserName
        {
            get { return smtpUserName; }
            set { UpdateProperty("smtpUserName", value); }
        }

        /// <summary>
        /// Recorded as a sensitive change; the field holds the plain value, which is encrypted only
        /// when WriteConfig stores it.
        /// </summary>
        public string SmtpPassword
        {
            get { return smtpPassword; }
            set { UpdateSensitiveProperty("smtpPassword", value); }
        }

        public SmtpSecurityLevel SecurityLevel
        {
            get { return securityLevel; }
            set { UpdateProperty("securityLevel", value); }
        }

        public SmtpAuthenticationType SmtpAuthType
        {
            get { return smtpAuthType; }
            set { UpdateProperty("smtpAuthType", value); }
        }

        public string ClientID
        {
            get { return clientID; }
            set { UpdateProperty("clientID", value); }
        }

        public string ClientSecret
        {
            get { return clientSecret; }
            set { UpdateSensitiveProperty("clientSecret", value); }
        }

        public int MaxAttachmentSize
        {
            get { return maxAttachmentSize; }
            set { UpdateProperty("maxAttachmentSize", value); }
        }

        public List<string> Recipients
        {
            get { return recipients; }
            // The cast picks the IList overload of UpdateProperty; the field then holds the
            // caller's own list, so later edits to that list show here too.
            set { UpdateProperty("recipients", (IList<string>)value); }
        }

        /// <summary>
        /// Reads the settings stored under keys prefix + property name.
        /// </summary>
        protected internal override void ReadConfig(RSPConfigSection section, string prefix)
        {
            base.ReadConfig(section, prefix);
            agentEmail = section[prefix + "AgentEmail"];
            // SmtpPort and the enum and int keys that follow keep their current value when the
            // text is missing or fails to parse; the enums are read back from the names
            // WriteConfig writes with ToString.
            smtpServer = section[prefix + "SmtpServer"];
            { int v; if (int.TryParse(section[prefix + "SmtpPort"], out v)) smtpPort = v; }
            smtpUserName = section[prefix + "SmtpUserName"];
            // The ?? "" hands Decrypt an empty string for a missing key; the stored text is what
            // Encrypt produced in WriteConfig, not the plain password.
            smtpPassword = ProtectedDataCryptographer.Decrypt(section[prefix + "SmtpPassword"] ?? "");
            { SmtpSecurityLevel v; if (Enum.TryParse(section[prefix + "SecurityLevel"], out v)) securityLevel = v; }
            { SmtpAuthenticationType v; if (Enum.TryParse(section[prefix + "SmtpAuthType"], out v)) smtpAuthType = v; }
            clientID = section[prefix + "ClientID"];
            clientSecret = ProtectedDataCryptographer.Decrypt(section[prefix + "ClientSecret"] ?? "");
            { int v; if (int.TryParse(section[prefix + "MaxAttachmentSize"], out v)) maxAttachmentSize = v; }
            // The parsed list replaces whatever the field held before.
            recipients = StringUtility.ParseStringList(section[prefix + "Recipients"]);
        }

        protected internal override void WriteConfig(RSPConfigSection section, string prefix)
        {
            base.WriteConfig(section, prefix);
            // Null strings are written as empty strings, so they read back as "" rather than null.
            section[prefix + "AgentEmail"] = agentEmail ?? string.Empty;
            section[prefix + "SmtpServer"] = smtpServer ?? string.Empty;
            section[prefix + "SmtpPort"] = smtpPort.ToString();
            section[prefix + "SmtpUserName"] = smtpUserName ?? string.Empty;
            // Must stay paired with the Decrypt calls in ReadConfig; a value stored any other way
            // will not read back.
            section[prefix + "SmtpPassword"] = ProtectedDataCryptographer.Encrypt(smtpPassword);
            section[prefix + "SecurityLevel"] = securityLevel.ToString();
            section[prefix + "SmtpAuthType"] = smtpAuthType.ToString();
            section[prefix + "ClientID"] = clientID ?? string.Empty;
            section[prefix + "ClientSecret"] = ProtectedDataCryptographer.Encrypt(clientSecret);
            section[prefix + "MaxAttachmentSize"] = maxAttachmentSize.ToString();
            section[prefix + "Recipients"] = StringUtility.MergeStringList(recipients);
        }
    }
}
