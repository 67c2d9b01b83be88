/*
 * Priority levels with two-digit Description codes, where VeryHigh is 01 and Low is 04, with Other
 * as 00.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum Priority
    {
        [Description("00")]
        Other,
        [Description("01")]
        VeryHigh,
        [Description("02")]
        High,
        [Description("03")]
        Medium,
        [Description("04")]
        Low
    }
}
