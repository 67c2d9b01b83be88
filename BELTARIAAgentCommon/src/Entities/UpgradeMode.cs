/*
 * Serializable upgrade modes numbered from 1, so MANUAL is 2, PRN is 3, and 0 has no name.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum UpgradeMode
    {
        AUTO = 1,
        MANUAL,
        PRN
    }
}
