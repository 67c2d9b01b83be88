/*
 * Strategy kinds Daily, Weekly and Monthly, numbered 0 to 2.
 */
using System;

namespace SeldeRex.Entities
{
    [Serializable]
    public enum StrategyType
    {
        Daily,
        Weekly,
        Monthly
    }
}
