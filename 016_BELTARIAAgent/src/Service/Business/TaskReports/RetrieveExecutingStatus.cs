using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
	[DataContract(Namespace = "http://service.sap.com/smb/sbo/rsp/")]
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
