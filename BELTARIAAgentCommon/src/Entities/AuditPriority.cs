/*
 * Audit priority enum whose only member is Default, with value zero.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum AuditPriority
    {
        Default = 0
    }
}
