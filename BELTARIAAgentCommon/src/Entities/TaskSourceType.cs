/*
 * Task origins BuiltIn, Backend, Import, Partner and Customized, numbered 0 to 4.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum TaskSourceType
    {
        BuiltIn = 0,
        Backend,
        Import,
        Partner,
        Customized
    }
}
