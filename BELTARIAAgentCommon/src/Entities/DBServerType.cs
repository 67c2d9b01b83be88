/*
 * Database server kinds: MSSQL is 0 and HANA is 1.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum DbServerType
    {
        MSSQL = 0,
        HANA = 1
    }
}
