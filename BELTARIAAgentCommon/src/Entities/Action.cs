/*
 * Enums giving an action's result status and whether a schedule or a user triggered it.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ActionResultStatus
    {
        None = 0,
        Success = 1,
        Fail = 2
    }

    [Serializable]
    public enum ActionType
    {
        Schedule = 0,
        UserAction = 1
    }
}
