/*
 * Holds the output-folder channel's path and three integer size settings, and moves them to and
 * from a configuration section under keys made of a caller-given prefix plus the property name.
 * Each setter passes its private field's name to Entity.UpdateProperty, which finds that field by
 * reflection, sets it and records the matching property as changed. ReadConfig assigns the fields
 * directly, so loading from a section marks nothing as changed.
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
    /// Settings of the output-folder channel.
    /// </summary>
    [Serializable]
    public class DirectoryChannelConfig : AgentChannelConfig
    {
        /// <summary>
        /// Read back exactly as the section gives it; WriteConfig stores a null path as an empty
        /// string, so a round trip turns null into "".
        /// </summary>
        private string outputPath;
        /// <summary>
        /// The integer keys keep the field's current value (0 on a new object) when their text is
        /// missing or is not a valid int, e.g. "" or "abc".
        /// </summary>
        private int maximumSize;
        private int minimumSize;
        private int percentToFree;

        public string OutputPath
        {
            get { return outputPath; }
            set { UpdateProperty("outputPath", value); }
        }

        public int MaximumSize
        {
            get { return maximumSize; }
            set { UpdateProperty("maximumSize", value); }
        }

        public int MinimumSize
        {
            get { return minimumSize; }
            set { UpdateProperty("minimumSize", value); }
        }

        public int PercentToFree
        {
            get { return percentToFree; }
            set { UpdateProperty("percentToFree", value); }
        }

        /// <summary>
        /// Reads the settings stored under keys prefix + property name.
        /// </summary>
        protected internal override void ReadConfig(RSPConfigSection section, string prefix)
        {
            // Runs the base class's part of the section first; dropping the call would skip
            // whatever AgentChannelConfig reads for itself.
            base.ReadConfig(section, prefix);
            outputPath = section[prefix + "OutputPath"];
            { int v; if (int.TryParse(section[prefix + "MaximumSize"], out v)) maximumSize = v; }
            { int v; if (int.TryParse(section[prefix + "MinimumSize"], out v)) minimumSize = v; }
            { int v; if (int.TryParse(section[prefix + "PercentToFree"], out v)) percentToFree = v; }
        }

        protected internal override void WriteConfig(RSPConfigSection section, string prefix)
        {
            base.WriteConfig(section, prefix);
            // Key names must match the ones ReadConfig uses, or saved values stop reading back.
            section[prefix + "OutputPath"] = outputPath ?? string.Empty;
            section[prefix + "MaximumSize"] = maximumSize.ToString();
            section[prefix + "MinimumSize"] = minimumSize.ToString();
            section[prefix + "PercentToFree"] = percentToFree.ToString();
        }
    }
}
