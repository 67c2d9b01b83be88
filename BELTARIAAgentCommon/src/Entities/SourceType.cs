/*
 * Source kinds from Configuration (0) to Result (4), explicitly numbered.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum SourceType
    {
        Configuration = 0,
        Task = 1,
        Backend = 2,
        System = 3,
        Result = 4
    }
}
