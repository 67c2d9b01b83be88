/*
 * Declares an SLD proxy that returns B1 connection entities through a ref list along with an
 * ERROR_INFO code. It also offers a connection test and GetLastError. ERROR_INFO's values are 0,
 * 1, 2 and 4, skipping 3.
 */
using BELTARIA.Agent.Common.Entities;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.SLDProxy
{
	public enum ERROR_INFO : int
	{
		ERROR_SUCCEED		= 0,
		UNKNOWN_ERROR		= 1,
		SESSION_TIMEOUT		= 2,
		LOGON_ERROR			= 4
	}

	public interface ISLDProxy
	{
		 ERROR_INFO GetB1InstanceInformation(ref List<B1ConnectionEntity> B1Entity, string sldUrl, string user, string password);
		 string GetLastError();
		 bool TestSLDConnection(string sldUri, string user, string password);
	}

	public enum XType
	{
		none,
		Testing,
		Productive
	}
}
