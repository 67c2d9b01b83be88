/*
 * Serializable connection test outcomes. Succeed is 0 and therefore the default, and the two
 * certificate cases are 2 and 3.
 */
using System;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
	[Serializable]
	public enum TestConnectionStatus
	{
		Succeed = 0,
		Failed = 1,
		CertificateRequired = 2,
		CertificateErrored = 3
	}
}
