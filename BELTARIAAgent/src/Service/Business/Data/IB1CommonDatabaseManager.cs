/*
 * Declares the operations against a B1 common database. They refresh and list companies, read the
 * version, patch number and patch level, list PC names, read log items and a log's data, and
 * report disk space per company database. Patch level has an overload for a named company
 * database. Log items can be filtered by time range, with or without a PC name, and
 * RefreshB1CompanyList's connection argument defaults to null.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Entities.MemoryEntities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Utilities;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace BELTARIA.Agent.Service.Business.Data
{
	interface IB1CommonDatabaseManager
	{
		bool RefreshB1CompanyList(B1ConnectionEntity b1ConnectionEntity = null);
		List<CompanyEntity> GetB1CompanyList(B1ConnectionEntity b1ConnectionEntity);

		string GetB1PatchLevel();
		string GetB1PatchLevel(string companyDabaseName);
		string GetB1PatchNumber();
		string GetB1Version();

		IList<string> GetAllPcNames();
		MemoryStream GetLogData(int logID);
		IList<B1LogItemMemoryEntity> GetLogItems(string pcName, System.DateTime from, System.DateTime to);
		IList<B1LogItemMemoryEntity> GetLogItems(System.DateTime from, System.DateTime to);
		IEnumerable<B1.DiskSpaceEntity> GetDiskSpaceInfoList(string companyDatabaseName, int validDays);
	}
}
