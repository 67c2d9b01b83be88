/*
 * Version comparison outcomes. Invalid is -1, so Equal is 0 and therefore the default value.
 */
using BELTARIA.Agent.Common.DataAccessing;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    public enum VersionCompareResult
    {
        Invalid = -1,
        Equal = 0,
        Lower = 1,
        Higher = 2
    }
}
