/*
 * Company states Disabled, Enabled and InUse, numbered 0 to 2.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum CompanyStatus
    {
        Disabled = 0,
        Enabled,
        InUse
    }
}
