/*
 * Severity of an audit entry: Information, Warning or Error, valued 0 to 2.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum AuditType
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }
}
