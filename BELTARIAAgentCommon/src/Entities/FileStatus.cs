/*
 * File states: Online is 0 and Archiving is 1.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum FileStatus
    {
        Online = 0,
        Archiving
    }
}
