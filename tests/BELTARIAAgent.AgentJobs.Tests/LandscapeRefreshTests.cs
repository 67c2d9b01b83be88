using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class LandscapeRefreshTests
    {
        private readonly AgentHost agent;
        public LandscapeRefreshTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// The landscape server names one SQL Server instance (the stand-in); each refresh of the companies keeps
        /// one connection for it, with its common database and companies.
        /// </summary>
        [Fact]
        public void LandscapeInstanceIsKeptOnceWithItsCompaniesOverTwoRefreshes()
        {
            // The common database and its companies, as the company tests set them up (on a thread of its own: see UpgradeTests.Sql).
            ContentUploadTests.OnThread(() => new CompanyServiceTests(agent));
            string sld = "http://127.0.0.1:" + (AgentHost.TcpPort + 61) + "/";
            AgentHost.Run("bash", "stubs/sld/start.sh " + (AgentHost.TcpPort + 61) + " sld Stand1n!");
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                client.Headers[System.Net.HttpRequestHeader.Authorization] = "Basic " + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("sld:Stand1n!"));
                client.UploadString(sld + "DatabaseInstances", "PUT", "<ArrayOfDatabaseInstance xmlns=\"RSP\"><DatabaseInstance><ID>1</ID><Name>MSSQL</Name><Server>127.0.0.1,1433</Server>"
                    + "<Type>MSSQL</Type><InstanceName></InstanceName><UserName>sa</UserName><Password>Stand1n!</Password><TLSEnabled>false</TLSEnabled></DatabaseInstance></ArrayOfDatabaseInstance>");
            }
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            SLDConfig settings = config.GetSLDConfig();
            try
            {
                settings.SLDEnable = true;
                settings.Address = sld;
                settings.UserName = "sld";
                settings.Password = "Stand1n!";
                config.SetSLDConfig(settings);
                CompanyEntity first = null;
                for (int i = 0; i < 2; i++)
                {
                    B1ConnectionEntity connection = companies.RefreshAllB1Instances().Single(c => c.Address == "127.0.0.1,1433");
                    Assert.True(connection.IsFromOP);
                    CompanyEntity company = connection.B1Instances.Single(b => string.Equals(b.CommonDBName, "SBO-COMMON", System.StringComparison.OrdinalIgnoreCase))
                        .B1Commpanies.Single(c => c.DbName == CompanyServiceTests.CompanyDb);
                    // The second refresh matches the saved connection: the company stays the one it was.
                    Assert.Equal((first ?? company).ID, company.ID);
                    first = company;
                }
                Assert.Single(companies.GetAllB1Connections(), c => c.Address == "127.0.0.1,1433");
            }
            finally
            {
                settings.SLDEnable = false;
                config.SetSLDConfig(settings);
                foreach (B1ConnectionEntity connection in companies.GetAllB1Connections().Where(c => c.IsFromOP))
                    companies.DeleteB1Instances(connection.ID);
            }
        }
    }
}
