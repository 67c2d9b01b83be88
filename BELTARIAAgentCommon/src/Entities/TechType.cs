/*
 * Technology kinds: Sql (0), Batch (1) or Mixed (2).
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum TechType
    {
        Sql = 0,
        Batch = 1,
        Mixed = 2
    }
}
