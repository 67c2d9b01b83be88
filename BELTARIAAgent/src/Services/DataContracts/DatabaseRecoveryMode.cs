/*
 * Names three database recovery models as a wire enum. The explicit values fix the integer each
 * name maps to in .NET code.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services.DataContracts
{
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public enum DatabaseRecoveryMode
    {
        [EnumMember]
        Full = 0,
        [EnumMember]
        Simple = 1,
        [EnumMember]
        BulkLogged = 2
    }
}
