/*
 * Lists the events raised through the two-way OnSpecialEvent callback, such as failed backups,
 * connection or disk checks and user confirmation. The client answers each with an int.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services
{
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public enum SpecialEventType
    {
        [EnumMember]
        RestoreFailed = 0,

        [EnumMember]
        BackupFailed = 1,

        [EnumMember]
        CheckDbConnection = 2,

        [EnumMember]
        UserConfirmation = 3,

        [EnumMember]
        FullBackupSucceed = 4,

        [EnumMember]
        CheckDiskspace = 5
    }
}
