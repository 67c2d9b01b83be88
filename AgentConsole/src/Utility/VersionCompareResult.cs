/*
 * Version comparison outcomes; default(VersionCompareResult) is Equal, not Invalid.
 */
using System;
using Microsoft.Win32;

namespace BELTARIA.Agent.Console.Utility
{
    public enum VersionCompareResult
    {
        Invalid = -1,
        Equal = 0,
        Lower = 1,
        Higher = 2
    }
}
