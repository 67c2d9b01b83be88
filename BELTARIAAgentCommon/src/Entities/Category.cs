/*
 * Categories, each carrying a Description code; most are the two-digit strings 00 to 06, while
 * RSPUpdate uses B1, B1Update uses B2 and ContentUploadRequest uses its own name.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum Category
    {
        [Description("00")]
        Other = 0,
        [Description("01")]
        DateCollection,
        [Description("02")]
        System,
        [Description("03")]
        DBMaintenance,
        [Description("04")]
        SpecificHealthCheck,
        [Description("05")]
        GenericHealthCheck,
        [Description("06")]
        Corrective,
        [Description("B1")]
        RSPUpdate,
        [Description("B2")]
        B1Update,
        [Description("ContentUploadRequest")]
        ContentUploadRequest

    }
}
