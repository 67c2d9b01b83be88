/*
 * A named List of RemoteEventArgs that adds no members of its own.
 */
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    internal class RemoteEventPool : List<RemoteEventArgs>
    {
    }
}
