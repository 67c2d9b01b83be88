/*
 * Empty serializable abstract base type with only a protected parameterless constructor.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public abstract class MemoryEntity
    {
        protected MemoryEntity()
        {
        }
    }
}
