/*
 * Assignment states, each tagged with a two-digit Description code, from 00 for Other to 03 for
 * Invalid.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum AssignmentStatus
    {
        [Description("00")]
        Other,
        [Description("01")]
        New,
        [Description("02")]
        Delivered,
        [Description("03")]
        Invalid
    }
}
