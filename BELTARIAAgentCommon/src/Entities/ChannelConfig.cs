/*
 * Groups the SAP, partner, e-mail and directory channel settings into the one section
 * "channelConfig". Each channel object reads and writes its own keys, and this class only hands it
 * the shared section and a prefix made of the channel name plus a dot. Load fills the four
 * existing channel objects in place rather than replacing them, and Save asks each one to write
 * itself back into the same section.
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
    /// Settings of the agent's four channels, each stored under keys "<Channel>.<Setting>".
    /// </summary>
    [Serializable]
    public class ChannelConfig : ConfigEntity
    {
        /// <summary>
        /// All four channel objects are created up front, so ConfigToObject can call ReadConfig on
        /// them without null checks.
        /// </summary>
        private SAPChannelConfig sapChannel = new SAPChannelConfig();
        private PartnerChannelConfig partnerChannel = new PartnerChannelConfig();
        private EmailChannelConfig emailChannel = new EmailChannelConfig();
        private DirectoryChannelConfig directoryChannel = new DirectoryChannelConfig();

        public SAPChannelConfig SapChannel
        {
            get { return sapChannel; }
            set { UpdateProperty("sapChannel", value); }
        }

        public PartnerChannelConfig PartnerChannel
        {
            get { return partnerChannel; }
            set { UpdateProperty("partnerChannel", value); }
        }

        public EmailChannelConfig EmailChannel
        {
            get { return emailChannel; }
            set { UpdateProperty("emailChannel", value); }
        }

        public DirectoryChannelConfig DirectoryChannel
        {
            get { return directoryChannel; }
            set { UpdateProperty("directoryChannel", value); }
        }

        protected override string ConfigName
        {
            get { return "Channels"; }
        }

        protected override string ConfigSectionName
        {
            get { return "channelConfig"; }
        }

        protected override void ConfigToObject()
        {
            RSPConfigSection section = this.Section;
            // The prefix is empty, so each channel's keys begin directly with its own name, e.g.
            // "SapChannel.".
            string prefix = string.Empty;
            sapChannel.ReadConfig(section, prefix + "SapChannel.");
            partnerChannel.ReadConfig(section, prefix + "PartnerChannel.");
            emailChannel.ReadConfig(section, prefix + "EmailChannel.");
            directoryChannel.ReadConfig(section, prefix + "DirectoryChannel.");
        }

        protected override void ObjectToConfig()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;
            // These prefixes must match the ones in ConfigToObject, or saved settings would not be
            // found on the next load.
            sapChannel.WriteConfig(section, prefix + "SapChannel.");
            partnerChannel.WriteConfig(section, prefix + "PartnerChannel.");
            emailChannel.WriteConfig(section, prefix + "EmailChannel.");
            directoryChannel.WriteConfig(section, prefix + "DirectoryChannel.");
        }

        public override object Clone()
        {
            // The copy shares the same four channel objects with the original, so changing a
            // channel's settings through either one affects both.
            ChannelConfig copy = new ChannelConfig();
            copy.sapChannel = this.sapChannel;
            copy.partnerChannel = this.partnerChannel;
            copy.emailChannel = this.emailChannel;
            copy.directoryChannel = this.directoryChannel;
            return copy;
        }
    }
}
