/*
 * Classifies files as results, tasks, support packages or patch levels, with separate RSP and B1
 * variants, plus an Any member at value 6. Member names travel on the wire.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services.DataContracts
{
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public enum FileCategory
    {
        [EnumMember]
        Result = 0,
        [EnumMember]
        RSPSupportPackage = 1,
        [EnumMember]
        RSPPatchLevel = 2,
        [EnumMember]
        B1SupportPackage = 3,
        [EnumMember]
        B1PatchLevel = 4,
        [EnumMember]
        Task = 5,
        [EnumMember]
        Any = 6
    }
}
