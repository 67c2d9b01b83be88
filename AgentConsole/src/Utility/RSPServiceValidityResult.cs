/*
 * Outcomes of checking the agent service; OK is zero and so is the default value.
 */
using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace BELTARIA.Agent.Console.Utility
{
    public enum RSPServiceValidityResult
    {
        OK = 0,
        DisconnectIncorrectVersion = 1,
        IgnoreIncorrectVersion = 2,
        NotFullyStarted = 3,
        NoConnection = 4
    }
}
