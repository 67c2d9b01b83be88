using System;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;

// The agent service derives its remoting endpoint (LegacyServiceEmulator) from TaskMgrService.
[assembly: InternalsVisibleTo("BELTARIAAgent")]

namespace BELTARIA.Agent.Remoting
{
    /// <summary>
    /// The kind of client that logs on to the agent through the legacy remoting endpoint.
    /// </summary>
    [Serializable]
    public enum ClientType
    {
        Console = 0,
        TaskComposer = 1
    }

    /// <summary>
    /// The client's version, sent in the call context ("ClientVersion") with every remoting call.
    /// </summary>
    [Serializable]
    public class VersionData : ILogicalThreadAffinative
    {
        public VersionData(int version)
        {
            Version = version;
        }

        public int Version { get; private set; }
    }
}
