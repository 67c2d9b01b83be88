/*
 * Publishing states, each tagged with a two-digit Description code matching its numeric value,
 * from 00 for Other to 06 for ToBeDeleted.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum PublishStatus
    {
        [Description("00")]
        Other,
        [Description("01")]
        InProcess,
        [Description("02")]
        ToBeReviewed,
        [Description("03")]
        ReadyToPublish,
        [Description("04")]
        Published,
        [Description("05")]
        Invalid,
        [Description("06")]
        ToBeDeleted
    }
}
