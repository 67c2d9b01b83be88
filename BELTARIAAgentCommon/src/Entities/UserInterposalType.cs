/*
 * Interposal types Never, DuringApprove, BeforeRunning and Mandatory, numbered 0 to 3.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum UserInterposalType
    {
        Never = 0,
        DuringApprove,
        BeforeRunning,
        Mandatory
    }
}
