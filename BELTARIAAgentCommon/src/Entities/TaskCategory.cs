/*
 * Task categories numbered implicitly from 0; each Description holds a TaskCategory_ key, and some
 * keys differ from member names, such as SpecificHealthCheck using TaskCategory_CSHealthCheck.
 */
using System;
using System.ComponentModel;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum TaskCategory
    {
        [Description("TaskCategory_CSHealthCheck")]
        SpecificHealthCheck = 0,
        [Description("TaskCategory_DBMaintenance")]
        DBMaintenance,
        [Description("TaskCategory_GHealthCheck")]
        GenericHealthCheck,
        [Description("TaskCategory_System")]
        System,
        [Description("TaskCategory_Healing")]
        Healing,
        [Description("TaskCategory_RSPUpdate")]
        RSPUpdate,
        [Description("TaskCategory_B1Update")]
        B1Update,
        [Description("TaskCategory_CUR")]
        ContentUploadRequest,
        /// <summary>
        /// Certificate has no Description attribute, unlike every other member.
        /// </summary>
        Certificate,
        [Description("TaskCategory_SimplePowerShell")]
        SimplePowerShell,
        [Description("TaskCategory_PowerShell")]
        PowerShell,
        [Description("TaskCategory_SQLSimpleTask")]
        SQLSimpleTask
    }
}
