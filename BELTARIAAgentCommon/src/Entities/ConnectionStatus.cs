/*
 * Connection outcomes numbered from 1, so no member has the default value 0.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ConnectionStatus
    {
        Failed = 1,
        Successful = 2,
        Unavailable = 3
    }
}
