/*
 * Lists the task lifecycle events sent to clients: start, success, failure and cancellation, each
 * pinned to an explicit integer value.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services.DataContracts
{
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public enum TaskNotificationEventType
    {
        [EnumMember]
        StartRunning = 0,

        [EnumMember]
        Successful = 1,

        [EnumMember]
        Failed = 2,

        [EnumMember]
        Cancelled = 3
    }
}
