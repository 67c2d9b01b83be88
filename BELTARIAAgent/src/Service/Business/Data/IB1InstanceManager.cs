/*
 * Detects B1 common database and RSP instances, returning lists of the entities found, and
 * refreshes instances, reporting the result as a bool.
 */
using BELTARIA.Agent.Common.Entities;
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.Data
{
	interface IB1InstanceManager
	{
		List<B1CommonDBEntity> DetectB1Instance();
		List<RSPInfoEntity> DetectRSPInstance();
		bool RefreshB1Instance();
	}
}
