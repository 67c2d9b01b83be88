/*
 * Maps one row of the [Channel] table: for a task and a system number, a channel type, a level, an
 * enabled flag and a list of destinations. TaskEntity keeps these in its Channels and AllChannels
 * lists, neither of which is part of the form that TaskEntity.Equals compares. Type and Level are
 * enums and Enabled is a bool, each stored in an Int32 column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// An output channel of a task for one system ("" or "*" for all).
    /// </summary>
    [Serializable]
    [EntityMapping("[Channel]")]
    public class TaskChannelEntity : DBEntity
    {
        private int taskID;
        /// <summary>
        /// Starts as the empty string, so a new channel applies to all systems until a number is
        /// set.
        /// </summary>
        private string systemNumber = string.Empty;
        private ChannelType type;
        private ChannelLevelType level;
        private bool enabled;
        /// <summary>
        /// Starts empty, not null, so destinations can be added at once.
        /// </summary>
        private List<string> destinations = new List<string>();

        [PropertyMapping("[TaskID]", DbType.Int32)]
        public int TaskID
        {
            get { return taskID; }
            set { UpdateProperty("taskID", value); }
        }

        [PropertyMapping("[SystemNumber]", DbType.String)]
        public string SystemNumber
        {
            get { return systemNumber; }
            set { UpdateProperty("systemNumber", value); }
        }

        [PropertyMapping("[Type]", DbType.Int32)]
        public ChannelType Type
        {
            get { return type; }
            set { UpdateProperty("type", value); }
        }

        [PropertyMapping("[Level]", DbType.Int32)]
        public ChannelLevelType Level
        {
            get { return level; }
            set { UpdateProperty("level", value); }
        }

        [PropertyMapping("[Enabled]", DbType.Int32)]
        public bool Enabled
        {
            get { return enabled; }
            set { UpdateProperty("enabled", value); }
        }

        [PropertyMapping("[Destinations]", DbType.Int32)]
        public List<string> Destinations
        {
            get { return destinations; }
            set { UpdateProperty("destinations", (IList<string>)value); }
        }
    }
}
