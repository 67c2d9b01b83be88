/*
 * Data contract enum naming two auxiliary properties, this_name and this_return, each serialized
 * by name.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
    [DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
	public enum SystemAuxiliaryProperty
	{
		[EnumMember]
		this_name,
		[EnumMember]
		this_return
	}
}
