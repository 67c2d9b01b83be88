using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum StateType
    {
        None = 0,
        Session = 1,
        Task = 2,
        // the states of a task parameter (the studio's parameter pages)
        Const,
        Enable,
        Disable,
        Disabled,
        Hidden
    }
}
