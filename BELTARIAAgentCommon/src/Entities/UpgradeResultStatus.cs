/*
 * Upgrade outcome: None, Failed or Successful, numbered 0 to 2.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum UpgradeResultStatus
    {
        None = 0,
        Failed,
        Successful
    }
}
