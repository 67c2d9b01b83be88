/*
 * Comparison outcomes Lower, Equal and Higher valued 1 to 3, with None at 0.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum VerionComparision
    {
        None = 0,
        Lower = 1,
        Equal = 2,
        Higher = 3
    }
}
