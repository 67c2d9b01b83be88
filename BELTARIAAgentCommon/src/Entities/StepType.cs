/*
 * Serializable step kinds with fixed numbers, where 0, 1, 2 and 4 have no name.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum StepType
    {
        Batch = 3,
        Other = 5,
        Sql = 6,
        PowerShell = 7,
        // the studio's step kinds
        QuerySql,
        NonQuerySql,
        StoredProcedure,
        Microsoft,
        CUS,
        DCH,
        DIF
    }
}
