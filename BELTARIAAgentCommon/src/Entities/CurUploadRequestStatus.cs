/*
 * Upload request states, numbered implicitly from New at 0 through Finished at 8.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum CurUploadRequestStatus
    {
        New = 0,
        WaitingForApproval,
        Approved,
        Rejected,
        Executing,
        Paused,
        Suspended,
        Error,
        Finished
    }
}
