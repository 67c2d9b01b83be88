/*
 * Kinds of channel with explicit values 0 to 4, from Directory to PartnerWebDav.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ChannelType
    {
        Directory = 0,
        Email = 1,
        SAP = 2,
        GenericIF = 3,
        PartnerWebDav = 4
    }
}
