/*
 * Lists the approval modes Mannual, Auto and Disabled, implicitly numbered 0 to 2.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ApprovalType
    {
        Mannual,
        Auto,
        Disabled
    }
}
