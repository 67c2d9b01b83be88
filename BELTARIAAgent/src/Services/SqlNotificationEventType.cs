using System.Runtime.Serialization;

namespace BELTARIA.Agent.Services
{
    /// <summary>
    /// This enum has only one member, with the value 0.
    /// </summary>
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
    public enum SqlNotificationEventType
    {
        [EnumMember]
        Todo = 0
    }
}
