/*
 * Task priority ascending from Low (0) up to VeryHigh (3).
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum TaskPriority
    {
        Low = 0,
        Medium,
        High,
        VeryHigh
    }
}
