/*
 * Task actions from Retrieve (0) to Uninstall (7), implicitly numbered.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum TaskActivityType
    {
        Retrieve = 0,
        Approve,
        Reject,
        Activate,
        Deactivate,
        Execute,
        Stop,
        Uninstall
    }
}
