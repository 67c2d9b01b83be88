/*
 * Specializes the generic Cache to integer keys and string values, with no members.
 */
using BELTARIA.Agent.Service.Business.Utilities;

namespace BELTARIA.Agent.Service.Business.Data
{
    internal class PatchNumCache : Cache<int, string>
    {


    }
}
