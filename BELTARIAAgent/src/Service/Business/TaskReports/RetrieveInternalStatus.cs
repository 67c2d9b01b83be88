/*
 * Data contract enum of detailed retrieval codes with explicit values. After None (0) and Error
 * (1), values 2 to 10 are the RetrvTask_Par_ members and 11 to 20 the other RetrvTask_ group, each
 * in alphabetical order of its suffix. Only the second group has GetTaskList_Result_Fail (16), so
 * the two groups are not one-to-one by offset. Every member serializes by name.
 */
using System.Runtime.Serialization;

namespace BELTARIA.Agent.Service.Business.TaskReports
{
	[DataContract(Namespace = "http://service.vendor.example/smb/sbo/rsp/")]
	public enum RetrieveInternalStatus
	{
		[EnumMember]
		None								 = 0,
		[EnumMember]
		Error								 = 1,

		[EnumMember]
		RetrvTask_Par_ApplyPMR				 = 2,
		[EnumMember]
		RetrvTask_Par_Connect_Failed		 = 3,
		[EnumMember]
		RetrvTask_Par_DownloadTask			 = 4,
		[EnumMember]
		RetrvTask_Par_GetTaskList			 = 5,
		[EnumMember]
		RetrvTask_Par_GetTaskList_Result	 = 6,
		[EnumMember]
		RetrvTask_Par_ImportTask			 = 7,
		[EnumMember]
		RetrvTask_Par_ImportTask_Failed		 = 8,
		[EnumMember]
		RetrvTask_Par_ImportTask_Ignored	 = 9,
		[EnumMember]
		RetrvTask_Par_ImportTask_Success	 = 10,
		[EnumMember]
		RetrvTask_SAP_ApplyPMR				 = 11,
		[EnumMember]
		RetrvTask_SAP_Connect_Failed		 = 12,
		[EnumMember]
		RetrvTask_SAP_DownloadTask			 = 13,
		[EnumMember]
		RetrvTask_SAP_GetTaskList			 = 14,
		[EnumMember]
		RetrvTask_SAP_GetTaskList_Result	 = 15,
		[EnumMember]
		RetrvTask_SAP_GetTaskList_Result_Fail = 16,
		[EnumMember]
		RetrvTask_SAP_ImportTask			 = 17,
		[EnumMember]
		RetrvTask_SAP_ImportTask_Failed		 = 18,
		[EnumMember]
		RetrvTask_SAP_ImportTask_Ignored	 = 19,
		[EnumMember]
		RetrvTask_SAP_ImportTask_Success	 = 20
	}
}
