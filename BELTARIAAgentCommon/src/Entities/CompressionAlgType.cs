/*
 * Compression algorithms, each with a Description matching its upper-case name: NONE, ZIP or GZ.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum CompressionAlgType
    {
        [Description("NONE")]
        NONE = 0,
        [Description("ZIP")]
        ZIP,
        [Description("GZ")]
        GZ
    }
}
