/*
 * Holds the settings for registering with the system landscape directory and moves them between
 * private fields and the "sldConfig" section. ConfigToObject reads each key into its field,
 * ObjectToConfig writes every field back as a string, and Clone copies the fields directly.
 * Property setters go through UpdateProperty, or UpdateSensitiveProperty for Password. The load,
 * save and clone paths assign the fields themselves instead. The password passes through
 * ProtectedDataCryptographer on the way in and out, so the section holds whatever Encrypt
 * returned.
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
    /// Registration with the system landscape directory.
    /// </summary>
    [Serializable]
    public class SLDConfig : ConfigEntity
    {
        private bool sldEnable;
        private string address;
        private int port;
        private string userName;
        private string password;
        private string publicAccessAddress;
        private bool useProxy;

        public bool SLDEnable
        {
            get { return sldEnable; }
            set { UpdateProperty("sldEnable", value); }
        }

        public string Address
        {
            get { return address; }
            set { UpdateProperty("address", value); }
        }

        public int Port
        {
            get { return port; }
            set { UpdateProperty("port", value); }
        }

        public string UserName
        {
            get { return userName; }
            set { UpdateProperty("userName", value); }
        }

        public string Password
        {
            get { return password; }
            set { UpdateSensitiveProperty("password", value); }
        }

        public string PublicAccessAddress
        {
            get { return publicAccessAddress; }
            set { UpdateProperty("publicAccessAddress", value); }
        }

        public bool UseProxy
        {
            get { return useProxy; }
            set { UpdateProperty("useProxy", value); }
        }

        protected override string ConfigName
        {
            get { return "SLD"; }
        }

        protected override string ConfigSectionName
        {
            get { return "sldConfig"; }
        }

        protected override void ConfigToObject()
        {
            RSPConfigSection section = this.Section;
            // The prefix is empty, so keys are the bare names such as "Port". A value that does
            // not parse as bool or int leaves that field as it was; for example, Port "80a" keeps
            // the previous port, which is 0 on a new object.
            string prefix = string.Empty;
            { bool v; if (bool.TryParse(section[prefix + "SLDEnable"], out v)) sldEnable = v; }
            address = section[prefix + "Address"];
            { int v; if (int.TryParse(section[prefix + "Port"], out v)) port = v; }
            userName = section[prefix + "UserName"];
            // A missing or null value reaches Decrypt as an empty string.
            password = ProtectedDataCryptographer.Decrypt(section[prefix + "Password"] ?? "");
            publicAccessAddress = section[prefix + "PublicAccessAddress"];
            { bool v; if (bool.TryParse(section[prefix + "UseProxy"], out v)) useProxy = v; }
        }

        protected override void ObjectToConfig()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;
            // bool.ToString gives "True" or "False", which bool.TryParse in ConfigToObject reads
            // back, so each flag round-trips.
            section[prefix + "SLDEnable"] = sldEnable.ToString();
            // Null strings are written as empty, so after a reload they come back as "" rather
            // than null.
            section[prefix + "Address"] = address ?? string.Empty;
            section[prefix + "Port"] = port.ToString();
            section[prefix + "UserName"] = userName ?? string.Empty;
            section[prefix + "Password"] = ProtectedDataCryptographer.Encrypt(password);
            section[prefix + "PublicAccessAddress"] = publicAccessAddress ?? string.Empty;
            section[prefix + "UseProxy"] = useProxy.ToString();
        }

        public override object Clone()
        {
            // Copies only the fields declared here, straight into the new object's fields without
            // the setters; base-class state is that of a newly constructed SLDConfig.
            SLDConfig copy = new SLDConfig();
            copy.sldEnable = this.sldEnable;
            copy.address = this.address;
            copy.port = this.port;
            copy.userName = this.userName;
            copy.password = this.password;
            copy.publicAccessAddress = this.publicAccessAddress;
            copy.useProxy = this.useProxy;
            return copy;
        }
    }
}
