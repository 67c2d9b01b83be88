using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = "http://service.sap.com/smb/sbo/rsp/")]
	public enum SystemAuxiliaryProperty
	{
		[EnumMember]
		this_name,
		[EnumMember]
		this_return
	}
}
