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
    /// Base of the channel settings: whether the channel is on.
    /// </summary>
    [Serializable]
    public abstract class AgentChannelConfig : Entity
    {
        private bool enabled;

        public bool Enabled
        {
            get { return enabled; }
            set { UpdateProperty("enabled", value); }
        }

        /// <summary>
        /// Reads the settings stored under keys prefix + property name.
        /// </summary>
        protected internal virtual void ReadConfig(RSPConfigSection section, string prefix)
        {
            { bool v; if (bool.TryParse(section[prefix + "Enabled"], out v)) enabled = v; }
        }

        protected internal virtual void WriteConfig(RSPConfigSection section, string prefix)
        {
            section[prefix + "Enabled"] = enabled.ToString();
        }
    }
}
