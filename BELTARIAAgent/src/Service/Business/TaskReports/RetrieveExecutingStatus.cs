/*
 * Data contract enum of retrieval stages, from getting a task from either of two sources through
 * downloading, validating and applying a PMR setting. Every member serializes by name.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
	[DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
	public enum RetrieveExecutingStatus
	{
		[EnumMember]
		GetTaskFromSAPBackend,
		[EnumMember]
		GetTaskFromPartnerWebDav,
		[EnumMember]
		DownloadingTask,
		[EnumMember]
		ValidatingTask,
		[EnumMember]
		ApplyingPMRSetting
	}
}
