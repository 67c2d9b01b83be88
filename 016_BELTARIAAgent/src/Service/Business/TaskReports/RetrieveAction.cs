using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
	[DataContract(Namespace = "http://service.sap.com/smb/sbo/rsp/")]
	public enum RetrieveAction
	{
		[EnumMember]
		New,
		[EnumMember]
		Update,
		[EnumMember]
		Uninstall
	}
}
