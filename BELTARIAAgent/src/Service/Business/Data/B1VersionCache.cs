/*
 * Specializes the generic Cache to integer keys and string values, adding nothing.
 */
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Business.Data
{
    class B1VersionCache : Cache<int, string>
    {
    }
}
