/*
 * Parameter directions Input, Output, InputOutput and ReturnValue, numbered 0 to 3.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ParaDirectionType
    {
        Input = 0,
        Output,
        InputOutput,
        ReturnValue
    }
}
