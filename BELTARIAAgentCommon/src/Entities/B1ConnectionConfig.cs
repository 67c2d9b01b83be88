/*
 * Holds a list of B1ConnectionEntity under the config name "B1Connection" and section
 * "b1ConnectionConfig". Neither conversion method reads or writes a key, so the list keeps
 * whatever was put into it and is not saved to the section.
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
    /// Known B1 connections (filled at run time, not stored in the file).
    /// </summary>
    [Serializable]
    public class B1ConnectionConfig : ConfigEntity
    {
        /// <summary>
        /// Starts as an empty list, so readers can iterate it without a null check.
        /// </summary>
        private List<B1ConnectionEntity> connections = new List<B1ConnectionEntity>();

        public List<B1ConnectionEntity> Connections
        {
            get { return connections; }
            set { UpdateProperty("connections", (IList<B1ConnectionEntity>)value); }
        }

        protected override string ConfigName
        {
            get { return "B1Connection"; }
        }

        protected override string ConfigSectionName
        {
            get { return "b1ConnectionConfig"; }
        }

        /// <summary>
        /// Reads no keys, so Connections keeps its current contents across a load.
        /// </summary>
        protected override void ConfigToObject()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;

        }

        protected override void ObjectToConfig()
        {
            RSPConfigSection section = this.Section;
            string prefix = string.Empty;

        }

        public override object Clone()
        {
            B1ConnectionConfig copy = new B1ConnectionConfig();
            // The copy shares the same list instance, so adding a connection to either object
            // shows in both.
            copy.connections = this.connections;
            return copy;
        }
    }
}
