/*
 * Task states with power-of-two values; 16 has no member and Hidden is 128.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum TaskStatus
    {
        New = 1,
        Active = 2,
        Inactive = 4,
        Rejected = 8,
        Uninstalled = 32,
        Error = 64,
        Hidden = 128
    }
}
