/*
 * Exclusive mode with three values: False (0), True (1) and Share (2).
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ExclusiveMode
    {
        False = 0,
        True,
        Share
    }
}
