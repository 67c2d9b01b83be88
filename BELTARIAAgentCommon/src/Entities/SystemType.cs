/*
 * System kinds Productive, Demo, Testing and Nothing, numbered 0 to 3.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum SystemType
    {
        Productive = 0,
        Demo,
        Testing,
        Nothing
    }
}
