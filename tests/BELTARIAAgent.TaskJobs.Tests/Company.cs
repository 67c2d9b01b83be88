using System.Data.SqlClient;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    /// <summary>
    /// A company database in the SQL Server stand-in (SBOJOBS7: business partners OCRD and a
    /// stored procedure), listed in the B1 common database's company table (SBO-COMMON.SRGC), and
    /// made known to the agent through its company service (detect, save, refresh).
    /// </summary>
    internal static class Company
    {
        public const string DbName = "SBOJOBS7";
        public const string CommonDb = "Server=127.0.0.1;Database=SBO-COMMON;User ID=sa;Password=Stand1n!;Enlist=false";
        public const string CompanyDb = "Server=127.0.0.1;Database=" + DbName + ";User ID=sa;Password=Stand1n!;Enlist=false";

        /// <summary>
        /// The stand-in's address with its port: the agent replaces a plain local address by the
        /// machine's name, which Mono here resolves to an address the stand-in does not listen on.
        /// </summary>
        public const string Server = "127.0.0.1,1433";

        /// <summary>
        /// Saves the company's system ID setting through the agent's company service and returns the
        /// one it held before, so a test can give it back.
        /// </summary>
        public static System.Tuple<bool, string> SetSystemID(ICompanyService companies, int companyID, bool specific, string number)
        {
            CompanyEntity entity = companies.GetCompanyByID(companyID);
            var former = System.Tuple.Create(entity.UseSpecificSystemID, entity.SystemNumber);
            entity.UseSpecificSystemID = specific;
            entity.SystemNumber = number;
            companies.SaveCompany(entity);
            return former;
        }

        public static int Create()
        {
            foreach (string sql in new[]
            {
                "DROP TABLE IF EXISTS OCRD",
                "CREATE TABLE OCRD (CardCode nvarchar(15) NOT NULL PRIMARY KEY, CardName nvarchar(100) NULL, Balance numeric(19,6) NULL)",
                "INSERT INTO OCRD (CardCode, CardName, Balance) VALUES (N'C001', N'Alpha', 10), (N'C002', N'Beta', 250), (N'C003', N'Gamma', 0)",
                "DROP TABLE IF EXISTS OADM",
                "CREATE TABLE OADM (CompnyName nvarchar(100) NULL, CompnyAddr nvarchar(254) NULL)",
                "INSERT INTO OADM (CompnyName, CompnyAddr) VALUES (N'Task Jobs Company', N'Loopback 1')",
                "DROP TABLE IF EXISTS JOBLOG",
                "CREATE TABLE JOBLOG (Note nvarchar(100) NULL)",
            })
                AgentHost.Execute(CompanyDb, sql);
            if (AgentHost.Scalar(CommonDb, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SRGC'").ToString() == "0")
                AgentHost.Execute(CommonDb, "CREATE TABLE SRGC (dbName nvarchar(100) NOT NULL, cmpName nvarchar(100) NULL, versStr nvarchar(20) NULL)");
            AgentHost.Execute(CommonDb, "DELETE FROM SRGC WHERE dbName = @db", new SqlParameter("@db", DbName));
            AgentHost.Execute(CommonDb, "INSERT INTO SRGC (dbName, cmpName, versStr) VALUES (@db, N'Task Jobs Company', N'1000190')", new SqlParameter("@db", DbName));
            // Made anew: the translation tool's tests leave a SINF of another shape in SBO-COMMON.
            AgentHost.Execute(CommonDb, "DROP TABLE IF EXISTS SINF");
            AgentHost.Execute(CommonDb, "CREATE TABLE SINF (Version nvarchar(20) NULL, PatchLevel int NULL, FP int NULL)");
            AgentHost.Execute(CommonDb, "INSERT INTO SINF (Version, PatchLevel, FP) VALUES (N'1000190', 5, 0)");
            AgentHost.Execute(CommonDb, "CREATE OR REPLACE FUNCTION TmSp_RefreshCompanyList() RETURNS void LANGUAGE sql AS 'SELECT NULL::void'");

            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            B1ConnectionEntity connection = companies.DetectB1InstancesByB1Connection(DbServerType.MSSQL, Server, "", false, "sa", "Stand1n!", "", "");
            companies.SaveConnection(connection);
            companies.RefreshAllB1Instances();
            return companies.GetAllCompanies().Single(c => c.DbName == DbName).ID;
        }
    }
}
