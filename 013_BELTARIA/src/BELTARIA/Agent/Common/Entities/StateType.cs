using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum StateType
    {
        None = 0,
        Session = 1,
        Task = 2
    }
}
