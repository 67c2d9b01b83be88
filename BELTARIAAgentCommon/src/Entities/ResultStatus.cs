/*
 * Result states numbered implicitly 0 to 6, with Hidden at 128.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ResultStatus
    {
        New = 0,
        Approved,
        Rejected,
        Uploaded,
        UploadFailed,
        UploadIgnored,
        Outdated,
        Hidden = 128

    }
}
