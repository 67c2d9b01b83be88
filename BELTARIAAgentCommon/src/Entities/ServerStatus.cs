/*
 * Server availability: Online is 0 and Offline is 1.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ServerStatus
    {
        Online = 0,
        Offline
    }
}
