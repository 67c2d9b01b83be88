/*
 * Step progress states, passed to OnStepNotification together with the step name and a string
 * property dictionary.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services
{
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public enum StepNotificationEventType
    {
        [EnumMember]
        StartRunning = 0,

        [EnumMember]
        Complete = 1,

        [EnumMember]
        Failed = 2
    }
}
