/*
 * Channel level is either Default (0) or Custom (1).
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ChannelLevelType
    {
        Default = 0,
        Custom
    }
}
