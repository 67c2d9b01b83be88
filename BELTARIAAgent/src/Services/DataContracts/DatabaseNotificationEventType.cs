/*
 * Lists the states a per-database run can report: start, success, failure and cancellation, plus
 * unavailable, inaccessible and corruption found. Data contract enums travel as member names, so
 * keep the names stable even though the values are explicit.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services.DataContracts
{
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public enum DatabaseNotificationEventType
    {
        [EnumMember]
        StartRunning = 0,

        [EnumMember]
        Successful = 1,

        [EnumMember]
        Failed = 2,

        [EnumMember]
        Cancelled = 3,

        [EnumMember]
        NotAvailable = 4,

        [EnumMember]
        NotAccessible = 5,

        [EnumMember]
        CorruptionFound = 6
    }
}
