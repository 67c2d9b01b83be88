/*
 * Lists configuration areas as a data contract enum whose values run implicitly from General = 0
 * to Upload = 7. Each member carries EnumMember so that it serializes by name, and a new member
 * left unmarked could not be sent.
 */
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Services
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://service.vendor.example/smb/sbo/rsp/" )]
    public enum ConfigurationType
    {
        [System.Runtime.Serialization.EnumMember]
        General,
        [System.Runtime.Serialization.EnumMember]
        Accounts,
        [System.Runtime.Serialization.EnumMember]
        Approvals,
        [System.Runtime.Serialization.EnumMember]
        Connection,
        [System.Runtime.Serialization.EnumMember]
        Companies,
        [System.Runtime.Serialization.EnumMember]
        Channels,
        [System.Runtime.Serialization.EnumMember]
        Download,
        [System.Runtime.Serialization.EnumMember]
        Upload
    }
}
