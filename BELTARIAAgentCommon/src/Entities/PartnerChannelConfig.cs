/*
 * Holds the settings of the channel to a partner's WebDAV folder: address, login or certificate
 * choice, refresh interval, an immediate-execution switch and three approval modes. Setters hand
 * their private field's name to Entity.UpdateProperty or UpdateSensitiveProperty, which set the
 * field by reflection and record the change under the matching property. ReadConfig and
 * WriteConfig move the values to and from a configuration section under keys made of a prefix plus
 * the property name, assigning fields directly so loading records no change. The password is
 * encrypted on write and decrypted on read.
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
    /// Settings of the channel to the partner's WebDAV folder.
    /// </summary>
    [Serializable]
    public class PartnerChannelConfig : AgentChannelConfig
    {
        private string webDavAddress;
        private AuthenticationType authType;
        private string userName;
        private string password;
        private string certificateSerialNumber;
        /// <summary>
        /// Only set through its property; ReadConfig and WriteConfig carry CertificateSerialNumber
        /// but have no key for this object.
        /// </summary>
        private X509CertificateItem selectedCertificate;
        private int refreshInterval;
        private bool immediateExecution;
        private ApprovalType newTaskApproval;
        private ApprovalType updateTaskApproval;
        private ApprovalType outgoingDataApproval;

        /// <summary>
        /// The string passed to UpdateProperty must equal the private field's name exactly: Entity
        /// looks it up case-sensitively and throws EntityException when no such field exists, then
        /// records the change as WebDavAddress by matching the property name ignoring case.
        /// </summary>
        public string WebDavAddress
        {
            get { return webDavAddress; }
            set { UpdateProperty("webDavAddress", value); }
        }

        public AuthenticationType AuthType
        {
            get { return authType; }
            set { UpdateProperty("authType", value); }
        }

        public string UserName
        {
            get { return userName; }
            set { UpdateProperty("userName", value); }
        }

        /// <summary>
        /// Recorded as a sensitive change; the field keeps the plain text until WriteConfig
        /// encrypts it.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { UpdateSensitiveProperty("password", value); }
        }

        public string CertificateSerialNumber
        {
            get { return certificateSerialNumber; }
            set { UpdateProperty("certificateSerialNumber", value); }
        }

        public X509CertificateItem SelectedCertificate
        {
            get { return selectedCertificate; }
            set { UpdateProperty("selectedCertificate", value); }
        }

        public int RefreshInterval
        {
            get { return refreshInterval; }
            set { UpdateProperty("refreshInterval", value); }
        }

        public bool ImmediateExecution
        {
            get { return immediateExecution; }
            set { UpdateProperty("immediateExecution", value); }
        }

        public ApprovalType NewTaskApproval
        {
            get { return newTaskApproval; }
            set { UpdateProperty("newTaskApproval", value); }
        }

        public ApprovalType UpdateTaskApproval
        {
            get { return updateTaskApproval; }
            set { UpdateProperty("updateTaskApproval", value); }
        }

        public ApprovalType OutgoingDataApproval
        {
            get { return outgoingDataApproval; }
            set { UpdateProperty("outgoingDataApproval", value); }
        }

        /// <summary>
        /// Reads the settings stored under keys prefix + property name.
        /// </summary>
        protected internal override void ReadConfig(RSPConfigSection section, string prefix)
        {
            // Runs the base class's part of the section before this class's own keys.
            base.ReadConfig(section, prefix);
            webDavAddress = section[prefix + "WebDavAddress"];
            { AuthenticationType v; if (Enum.TryParse(section[prefix + "AuthType"], out v)) authType = v; }
            userName = section[prefix + "UserName"];
            // The ?? "" gives Decrypt an empty string when the key is missing.
            password = ProtectedDataCryptographer.Decrypt(section[prefix + "Password"] ?? "");
            // The enum, int and bool keys below keep the field's current value when missing or
            // unparsable; bool.TryParse reads the "True"/"False" that bool.ToString writes.
            certificateSerialNumber = section[prefix + "CertificateSerialNumber"];
            { int v; if (int.TryParse(section[prefix + "RefreshInterval"], out v)) refreshInterval = v; }
            { bool v; if (bool.TryParse(section[prefix + "ImmediateExecution"], out v)) immediateExecution = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "NewTaskApproval"], out v)) newTaskApproval = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "UpdateTaskApproval"], out v)) updateTaskApproval = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "OutgoingDataApproval"], out v)) outgoingDataApproval = v; }
        }

        protected internal override void WriteConfig(RSPConfigSection section, string prefix)
        {
            base.WriteConfig(section, prefix);
            // Null strings are written as empty strings and so read back as "" rather than null.
            section[prefix + "WebDavAddress"] = webDavAddress ?? string.Empty;
            section[prefix + "AuthType"] = authType.ToString();
            section[prefix + "UserName"] = userName ?? string.Empty;
            // Paired with the Decrypt call in ReadConfig; both sides must change together.
            section[prefix + "Password"] = ProtectedDataCryptographer.Encrypt(password);
            section[prefix + "CertificateSerialNumber"] = certificateSerialNumber ?? string.Empty;
            section[prefix + "RefreshInterval"] = refreshInterval.ToString();
            // Written as "True" or "False", the text ReadConfig parses back.
            section[prefix + "ImmediateExecution"] = immediateExecution.ToString();
            section[prefix + "NewTaskApproval"] = newTaskApproval.ToString();
            section[prefix + "UpdateTaskApproval"] = updateTaskApproval.ToString();
            section[prefix + "OutgoingDataApproval"] = outgoingDataApproval.ToString();
        }
    }
}
