/*
 * How a value is constrained: None (0), a Range (1) or a Set (2).
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    public enum ConstraintsType
    {
        None = 0,
        Range = 1,
        Set = 2
    }
}
