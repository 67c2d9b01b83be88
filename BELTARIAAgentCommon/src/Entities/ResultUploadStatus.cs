/*
 * Upload outcome for a result: None, Failed or Successful, numbered 0 to 2.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum ResultUploadStatus
    {
        None = 0,
        Failed,
        Successful
    }
}
