/*
 * Execution mode: AutoManual (0) or ManualOnly (1).
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ExecutionModeType
    {
        AutoManual = 0,
        ManualOnly = 1
    }
}
