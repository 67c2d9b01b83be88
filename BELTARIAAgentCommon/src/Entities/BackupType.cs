using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum BackupType
    {
        Full,
        Differential,
        Delta,
        /// <summary>
        /// Instance for HANA
        /// </summary>
        Instance
    }
}
