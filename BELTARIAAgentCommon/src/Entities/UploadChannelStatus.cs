/*
 * Upload channel states: NoChange takes -1, below None at 0, and Failed1 is 2.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum UploadChannelStatus
    {
        NoChange = -1,
        None = 0,
        Succeeded = 1,
        /// <summary>
        /// Compressed file unavailable
        /// </summary>
        Failed1 = 2
    }
}
