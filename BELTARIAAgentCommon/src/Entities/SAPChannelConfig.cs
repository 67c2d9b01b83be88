/*
 * Holds the settings of the channel to the vendor backend: backend type, login, refresh and upload
 * timing, compression, proxy and other switches, approval modes and two lists of URL prefixes.
 * Setters pass their private field's name to Entity.UpdateProperty or UpdateSensitiveProperty,
 * which set the field by reflection and record the change under the public property whose name
 * matches, so underscored fields such as sC_User are recorded as SC_User. ReadConfig and
 * WriteConfig move every value except the nested enum to and from a configuration section under
 * keys made of a prefix plus the property name, encrypting the two passwords on write and
 * decrypting on read. GetURLprefix then picks one stored prefix by the BackendService value used
 * as a list index.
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
    /// Settings of the channel to the vendor backend.
    /// </summary>
    [Serializable]
    public class SAPChannelConfig : AgentChannelConfig
    {
        private BackendSystemType backendSystem;
        private AuthenticationType authType;
        private string userName;
        private string password;
        private int refreshInterval;
        private bool proxy;
        private bool enablePMR;
        private string s_Number;
        private int resultUploadTimeout;
        private CompressionAlgType resultCompressionAlg;
        private string sC_User;
        private string sC_Password;
        private bool sC_UseUserFromSWU;
        private ApprovalType newTaskApproval;
        private ApprovalType updateTaskApproval;
        private ApprovalType outgoingDataApproval;
        /// <summary>
        /// Position matters: GetURLprefix reads entry 0 for SHB_SERVICE and entry 1 for
        /// PATCH_SERVICE.
        /// </summary>
        private List<string> urls_prefix = new List<string>();
        private List<string> urls_prefix_DownloadURL = new List<string>();

        public BackendSystemType BackendSystem
        {
            get { return backendSystem; }
            set { UpdateProperty("backendSystem", value); }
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
        /// Recorded as a sensitive change; stays plain in the field until WriteConfig encrypts it.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { UpdateSensitiveProperty("password", value); }
        }

        public int RefreshInterval
        {
            get { return refreshInterval; }
            set { UpdateProperty("refreshInterval", value); }
        }

        public bool Proxy
        {
            get { return proxy; }
            set { UpdateProperty("proxy", value); }
        }

        public bool EnablePMR
        {
            get { return enablePMR; }
            set { UpdateProperty("enablePMR", value); }
        }

        /// <summary>
        /// Entity finds the field s_Number case-sensitively, then matches the property S_Number
        /// ignoring case, so the change is recorded as "S_Number".
        /// </summary>
        public string S_Number
        {
            get { return s_Number; }
            set { UpdateProperty("s_Number", value); }
        }

        public int ResultUploadTimeout
        {
            get { return resultUploadTimeout; }
            set { UpdateProperty("resultUploadTimeout", value); }
        }

        public CompressionAlgType ResultCompressionAlg
        {
            get { return resultCompressionAlg; }
            set { UpdateProperty("resultCompressionAlg", value); }
        }

        /// <summary>
        /// Same matching as S_Number: field "sC_User" is recorded as the change "SC_User".
        /// </summary>
        public string SC_User
        {
            get { return sC_User; }
            set { UpdateProperty("sC_User", value); }
        }

        /// <summary>
        /// Sensitive like Password; encrypted only in WriteConfig.
        /// </summary>
        public string SC_Password
        {
            get { return sC_Password; }
            set { UpdateSensitiveProperty("sC_Password", value); }
        }

        public bool SC_UseUserFromSWU
        {
            get { return sC_UseUserFromSWU; }
            set { UpdateProperty("sC_UseUserFromSWU", value); }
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

        public List<string> URLs_prefix
        {
            get { return urls_prefix; }
            // The cast picks the IList overload; field "urls_prefix" is recorded as "URLs_prefix"
            // by a case-insensitive name match, and the field then holds the caller's own list.
            set { UpdateProperty("urls_prefix", (IList<string>)value); }
        }

        public List<string> URLs_prefix_DownloadURL
        {
            get { return urls_prefix_DownloadURL; }
            set { UpdateProperty("urls_prefix_DownloadURL", (IList<string>)value); }
        }

        /// <summary>
        /// Reads the settings stored under keys prefix + property name.
        /// </summary>
        protected internal override void ReadConfig(RSPConfigSection section, string prefix)
        {
            // Runs the base class's part of the section before this class's own keys.
            base.ReadConfig(section, prefix);
            { BackendSystemType v; if (Enum.TryParse(section[prefix + "BackendSystem"], out v)) backendSystem = v; }
            { AuthenticationType v; if (Enum.TryParse(section[prefix + "AuthType"], out v)) authType = v; }
            userName = section[prefix + "UserName"];
            // The ?? "" gives Decrypt an empty string when the key is missing.
            password = ProtectedDataCryptographer.Decrypt(section[prefix + "Password"] ?? "");
            { int v; if (int.TryParse(section[prefix + "RefreshInterval"], out v)) refreshInterval = v; }
            { bool v; if (bool.TryParse(section[prefix + "Proxy"], out v)) proxy = v; }
            { bool v; if (bool.TryParse(section[prefix + "EnablePMR"], out v)) enablePMR = v; }
            // The enum, int and bool keys around here keep the field's current value when their
            // text is missing or fails to parse.
            s_Number = section[prefix + "S_Number"];
            { int v; if (int.TryParse(section[prefix + "ResultUploadTimeout"], out v)) resultUploadTimeout = v; }
            { CompressionAlgType v; if (Enum.TryParse(section[prefix + "ResultCompressionAlg"], out v)) resultCompressionAlg = v; }
            sC_User = section[prefix + "SC_User"];
            // Same pattern as Password: missing key becomes "" before Decrypt.
            sC_Password = ProtectedDataCryptographer.Decrypt(section[prefix + "SC_Password"] ?? "");
            { bool v; if (bool.TryParse(section[prefix + "SC_UseUserFromSWU"], out v)) sC_UseUserFromSWU = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "NewTaskApproval"], out v)) newTaskApproval = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "UpdateTaskApproval"], out v)) updateTaskApproval = v; }
            { ApprovalType v; if (Enum.TryParse(section[prefix + "OutgoingDataApproval"], out v)) outgoingDataApproval = v; }
            // Both lists are replaced by newly parsed ones; their order is what GetURLprefix
            // indexes.
            urls_prefix = StringUtility.ParseStringList(section[prefix + "URLs_prefix"]);
            urls_prefix_DownloadURL = StringUtility.ParseStringList(section[prefix + "URLs_prefix_DownloadURL"]);
        }

        protected internal override void WriteConfig(RSPConfigSection section, string prefix)
        {
            base.WriteConfig(section, prefix);
            // Enums are written with ToString so Enum.TryParse in ReadConfig reads the same names
            // back.
            section[prefix + "BackendSystem"] = backendSystem.ToString();
            section[prefix + "AuthType"] = authType.ToString();
            section[prefix + "UserName"] = userName ?? string.Empty;
            // Each Encrypt here must stay paired with a Decrypt in ReadConfig under the same key.
            section[prefix + "Password"] = ProtectedDataCryptographer.Encrypt(password);
            section[prefix + "RefreshInterval"] = refreshInterval.ToString();
            section[prefix + "Proxy"] = proxy.ToString();
            section[prefix + "EnablePMR"] = enablePMR.ToString();
            // Null strings are written as empty strings and so read back as "" rather than null.
            section[prefix + "S_Number"] = s_Number ?? string.Empty;
            section[prefix + "ResultUploadTimeout"] = resultUploadTimeout.ToString();
            section[prefix + "ResultCompressionAlg"] = resultCompressionAlg.ToString();
            section[prefix + "SC_User"] = sC_User ?? string.Empty;
            section[prefix + "SC_Password"] = ProtectedDataCryptographer.Encrypt(sC_Password);
            section[prefix + "SC_UseUserFromSWU"] = sC_UseUserFromSWU.ToString();
            section[prefix + "NewTaskApproval"] = newTaskApproval.ToString();
            section[prefix + "UpdateTaskApproval"] = updateTaskApproval.ToString();
            section[prefix + "OutgoingDataApproval"] = outgoingDataApproval.ToString();
            // Written in list order; GetURLprefix depends on that order surviving the round trip.
            section[prefix + "URLs_prefix"] = StringUtility.MergeStringList(urls_prefix);
            section[prefix + "URLs_prefix_DownloadURL"] = StringUtility.MergeStringList(urls_prefix_DownloadURL);
        }

        /// <summary>
        /// The backend services whose URL prefixes URLs_prefix holds, in this order.
        /// </summary>
        public enum BackendService
        {
            /// <summary>
            /// The numbers double as indexes into URLs_prefix; renumbering changes which stored
            /// prefix each service gets.
            /// </summary>
            SHB_SERVICE = 0,
            PATCH_SERVICE = 1
        }

        /// <summary>
        /// The URL prefix configured for a backend service; the first prefix when the list has
        /// none for it, null when the list is empty.
        /// </summary>
        public string GetURLprefix(BackendService service)
        {
            // Null or empty list gives null, so callers must handle a missing prefix.
            if (urls_prefix == null || urls_prefix.Count == 0)
                return null;
            // A service whose index is past the end falls back to the first entry: with one prefix
            // "a", PATCH_SERVICE (1) fails 1 < 1 and returns "a".
            return (int)service < urls_prefix.Count ? urls_prefix[(int)service] : urls_prefix[0];
        }
    }
}
