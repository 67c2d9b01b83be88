using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class CompanyServiceTests
    {
        /// <summary>
        /// SBO-COMMON is the common database the detection below must find among the server's B1
        /// instances.
        /// </summary>
        public const string CommonDb = "Server=127.0.0.1;Database=SBO-COMMON;User ID=sa;Password=Stand1n!";
        public const string CompanyDb = "SBOJOBS8";
        private readonly AgentHost agent;

        public CompanyServiceTests(AgentHost agent)
        {
            this.agent = agent;
            // The B1 common database lists its companies in SRGC; its refresh procedure brings the list up to date.
            if (AgentHost.Scalar(CommonDb, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'SRGC'").ToString() == "0")
                AgentHost.Execute(CommonDb, "CREATE TABLE SRGC (dbName nvarchar(100) NOT NULL, cmpName nvarchar(100) NULL, versStr nvarchar(20) NULL)");
            // Deleting before inserting leaves one SBOJOBS8 row however many tests have run this
            // constructor before.
            AgentHost.Execute(CommonDb, "DELETE FROM SRGC WHERE dbName = @db", new SqlParameter("@db", CompanyDb));
            AgentHost.Execute(CommonDb, "INSERT INTO SRGC (dbName, cmpName, versStr) VALUES (@db, N'Jobs Company', N'1000190')", new SqlParameter("@db", CompanyDb));
            // This is PostgreSQL syntax for a function that returns void and does nothing, so
            // calling it leaves SRGC as seeded above.
            AgentHost.Execute(CommonDb, "CREATE OR REPLACE FUNCTION TmSp_RefreshCompanyList() RETURNS void LANGUAGE sql AS 'SELECT NULL::void'");
        }

        [Fact]
        public void CompaniesOfASqlServerAreDetectedSavedAndRefreshed()
        {
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            B1ConnectionEntity connection = companies.DetectB1InstancesByB1Connection(DbServerType.MSSQL, "127.0.0.1", "", false, "sa", "Stand1n!", "", "");
            // The common database name is compared without regard to case.
            B1CommonDBEntity common = connection.B1Instances.Single(i => string.Equals(i.CommonDBName, "SBO-COMMON", System.StringComparison.OrdinalIgnoreCase));
            Assert.Contains(common.B1Commpanies, c => c.DbName == CompanyDb && c.Name == "Jobs Company");

            companies.SaveConnection(connection);
            IList<B1ConnectionEntity> refreshed = companies.RefreshAllB1Instances();
            // A local address is kept as the machine's name.
            Assert.Contains(refreshed, c => c.B1Instances.Any(i => i.CommonDBName == common.CommonDBName));
            CompanyEntity company = companies.GetAllCompanies().Single(c => c.DbName == CompanyDb);
            Assert.Equal("Jobs Company", company.Name);
            Assert.Equal(company.DbName, companies.GetCompanyByID(company.ID).DbName);

            // Deleting the one saved connection leaves none, which the next assert checks and the
            // other tests' Single calls need.
            Assert.True(companies.DeleteB1Instances(refreshed.Single(c => c.B1Instances.Any(i => i.CommonDBName == common.CommonDBName)).ID));
            Assert.Empty(companies.GetAllB1Connections());
        }

        [Fact]
        public void ACompanySavedThatTheAgentDoesNotHoldYetIsListedAfterTheSave()
        {
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            companies.SaveConnection(companies.DetectB1InstancesByB1Connection(DbServerType.MSSQL, "127.0.0.1", "", false, "sa", "Stand1n!", "", ""));
            try
            {
                CompanyEntity known = companies.GetAllCompanies().Single(c => c.DbName == CompanyDb);
                // The new company takes B1CommonDBID from SBOJOBS8 so that it belongs to the same
                // saved common database, although SRGC does not list SBOJOBS9.
                companies.SaveCompany(new CompanyEntity { B1CommonDBID = known.B1CommonDBID, DbName = "SBOJOBS9", Name = "Saved Company", Version = "1000190" });
                Assert.Contains(companies.GetAllCompanies(), c => c.DbName == "SBOJOBS9" && c.Name == "Saved Company");
            }
            finally { companies.DeleteB1Instances(companies.GetAllB1Connections().Single().ID); }
        }

        [Fact]
        public void MonitorFlagsOfAnUpdatedConnectionSetItsCompaniesStatus()
        {
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            companies.SaveConnection(companies.DetectB1InstancesByB1Connection(DbServerType.MSSQL, "127.0.0.1", "", false, "sa", "Stand1n!", "", ""));
            try
            {
                B1ConnectionEntity connection = companies.GetAllB1Connections().Single();
                int id = companies.GetAllCompanies().Single(c => c.DbName == CompanyDb).ID;
                // The dictionary maps a company ID to its monitor flag: SBOJOBS8 set to true must
                // end up with the status Enabled.
                companies.UpdateConnection(connection.ID, connection.Address, "", false, "sa", "Stand1n!", new Dictionary<int, bool> { { id, true } });
                Assert.Equal(CompanyStatus.Enabled, companies.GetCompanyByID(id).Status);
            }
            finally { companies.DeleteB1Instances(companies.GetAllB1Connections().Single().ID); }
        }

        private static void Store(string resource, string xml)
        {
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                // The Authorization header is set by hand, so every request carries the Basic
                // credentials.
                client.Headers[System.Net.HttpRequestHeader.Authorization] = "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("sld:Stand1n!"));
                client.UploadString(Sld + resource, "PUT", xml);
            }
        }

        private const string Sld = "http://127.0.0.1:48890/";

        [Fact]
        public void LandscapeServerInstancesAndHanaBackupServiceAreReadThroughTheSldSettings()
        {
            // The port 48890 and the user sld with its password match the Sld address and the
            // credentials used by Store and by the checks below.
            AgentHost.Run("bash", "stubs/sld/start.sh 48890 sld Stand1n!");
            Store("DatabaseInstances", "<ArrayOfDatabaseInstance xmlns=\"RSP\"><DatabaseInstance><ID>1</ID><Name>HDB</Name><Server>hanasrv:30013</Server>"
                + "<Type>HANA</Type><InstanceName></InstanceName><UserName>SYSTEM</UserName><Password>x</Password><TLSEnabled>false</TLSEnabled></DatabaseInstance></ArrayOfDatabaseInstance>");
            // The query holds the instance's server hanasrv:30013 URL-encoded, the same address
            // the backup check at the end passes.
            Store("BackupServices?instance=hanasrv%3A30013", "<ArrayOfBackupService xmlns=\"RSP\"><BackupService><ID>1</ID><Name>HDB backup</Name>"
                + "<Link>" + Sld + "backup/HDB</Link></BackupService></ArrayOfBackupService>");

            IDatabaseService databases = AgentHost.Channel<IDatabaseService>("DatabaseService");
            Assert.True(databases.TestSLDAndSLDCommonDBConnection(Sld, "sld", "Stand1n!", false));
            // The same address with a wrong password must fail, so the check above really depends
            // on the credentials.
            Assert.False(databases.TestSLDAndSLDCommonDBConnection(Sld, "sld", "wrong", false));

            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            SLDConfig sld = config.GetSLDConfig();
            sld.Address = Sld;
            sld.UserName = "sld";
            sld.Password = "Stand1n!";
            config.SetSLDConfig(sld);
            // This check takes only the address, after the user and password were saved in the SLD
            // settings just above.
            Assert.True(databases.TestExistingConnectionFutureSLD(Sld, false));
            IBackupRestoreService backups = AgentHost.Channel<IBackupRestoreService>("BackupRestoreService");
            Assert.Equal(Sld + "backup/HDB/", backups.CheckHANABackupAvailability(new B1ConnectionEntity { DbServerType = DbServerType.HANA, Address = "hanasrv:30013" }));
        }
    }
}
