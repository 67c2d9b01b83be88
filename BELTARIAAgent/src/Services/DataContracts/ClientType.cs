/*
 * Identifies the kind of client that logs on or off. It is serialized by member name, so renaming
 * a member breaks existing callers.
 */
using System;
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services.DataContracts
{
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public enum ClientType
    {
        [EnumMember]
        Console,
        [EnumMember]
        TaskComposer,
    }
}
