/*
 * Visibility: ReadWrite is 0 and Invisible is 1.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum VisibilityType
    {
        ReadWrite = 0,
        Invisible = 1
    }
}
