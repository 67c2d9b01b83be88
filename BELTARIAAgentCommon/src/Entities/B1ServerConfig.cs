/*
 * Holds the B1 installation's system number, installation number, hardware key, licence file path
 * and a custom-system-ID switch, and maps them to flat keys of the "b1ServerConfig" section.
 * ConfigEntity.Load calls ConfigToObject to fill the fields from the section, and Save calls
 * ObjectToConfig to write them back, so the key names in the two methods must stay identical. The
 * class keeps the default prefix, so its file name ends in
 * "RSP.Agent.Service.Config.B1Server.config".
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
    /// Identification of the B1 installation the agent serves.
    /// </summary>
    [Serializable]
    public class B1ServerConfig : ConfigEntity
    {
        private string systemNumber;
        private string installationNumber;
        private string hardwareKey;
        private string licenseFilePath;
        private bool useCustomSystemID;

        public string SystemNumber
        {
            get { return systemNumber; }
            // The string given to UpdateProperty is the backing field's name, the same field the
            // getter reads.
            set { UpdateProperty("systemNumber", value); }
        }

        public string InstallationNumber
        {
            get { return installationNumber; }
            set { UpdateProperty("installationNumber", value); }
        }

        public string HardwareKey
        {
            get { return hardwareKey; }
            set { UpdateProperty("hardwareKey", value); }
        }

        public string LicenseFilePath
        {
            get { return licenseFilePath; }
            set { UpdateProperty("licenseFilePath", value); }
        }

        public bool UseCustomSystemID
        {
            get { return useCustomSystemID; }
            set { UpdateProperty("useCustomSystemID", value); }
        }

        protected override string ConfigName
        {
            get { return "B1Server"; }
        }

        protected override string ConfigSectionName
        {
            get { return "b1ServerConfig"; }
        }

        protected override void ConfigToObject()
        {
            RSPConfigSection section = this.Section;
            // The prefix is empty, so the keys are the bare setting names such as "SystemNumber".
            string prefix = string.Empty;
            // String settings are copied as stored. The boolean after them is parsed with
            // bool.TryParse, and an absent or unparseable value leaves useCustomSystemID unchanged
            // (false on a new object) instead of throwing.
            systemNumber = section[prefix + "SystemNumber"];
            installationNumber = section[prefix + "InstallationNumber"];
            hardwareKey = section[prefix + "HardwareKey"];
            licenseFilePath = section[prefix + "LicenseFilePath"];
            { bool v; if (bool.TryParse(section[prefix + "UseCustomSystemID"], out v)) useCustomSystemID = v; }
        }

        protected override void ObjectToConfig()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;
            // Null strings are written as empty, so a null value comes back as an empty string
            // after a Save and Load.
            section[prefix + "SystemNumber"] = systemNumber ?? string.Empty;
            section[prefix + "InstallationNumber"] = installationNumber ?? string.Empty;
            section[prefix + "HardwareKey"] = hardwareKey ?? string.Empty;
            section[prefix + "LicenseFilePath"] = licenseFilePath ?? string.Empty;
            // bool.ToString writes "True" or "False", which bool.TryParse in ConfigToObject
            // accepts.
            section[prefix + "UseCustomSystemID"] = useCustomSystemID.ToString();
        }

        public override object Clone()
        {
            // Fields are copied directly, bypassing UpdateProperty. The copy gets its own
            // CreateTime and opens its own section on first use.
            B1ServerConfig copy = new B1ServerConfig();
            copy.systemNumber = this.systemNumber;
            copy.installationNumber = this.installationNumber;
            copy.hardwareKey = this.hardwareKey;
            copy.licenseFilePath = this.licenseFilePath;
            copy.useCustomSystemID = this.useCustomSystemID;
            return copy;
        }
    }
}
