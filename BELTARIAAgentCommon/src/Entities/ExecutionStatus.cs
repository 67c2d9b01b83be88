/*
 * Execution states: None through DatabaseInvalid take 0x64 to 0x68 (100 to 104), while results use
 * 0, 1, 2, 5 and 6.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ExecutionStatus
    {
        None = 0x64,
        StartRunning = 0x65,
        DatabaseNotAvailable = 0x66,
        DatabaseNotAccessible = 0x67,
        DatabaseInvalid = 0x68,
        Succeeded = 0,
        Failed = 1,
        Cancelled = 2,
        CorruptionFound = 5,
        CorruptionFixSucceeded = 6
    }
}
