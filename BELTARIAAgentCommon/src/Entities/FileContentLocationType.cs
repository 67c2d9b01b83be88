/*
 * Where file content is located: Service, Database or Console, numbered 0 to 2.
 */
using System;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable]
    public enum FileContentLocationType
    {
        Service = 0,
        Database,
        Console
    }
}
