using System.Linq;
using System.Reflection;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class MonitorTests
    {
        private readonly AgentHost host;

        public MonitorTests(AgentHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The company monitor that the company manager starts refreshes the agent's company list
        /// from the common database on each pass (at start, then every 20 minutes): a company
        /// listed there since is taken into the agent's list without a call.
        /// </summary>
        [Fact]
        public void CompanyMonitorTakesACompanyListedInTheCommonDatabaseIntoTheAgent()
        {
            int company = host.CompanyID;
            NotificationTests.WithListedCompany("SBOTJMON", () =>
            {
                ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
                Assert.DoesNotContain(companies.GetAllCompanies(), c => c.DbName == "SBOTJMON");
                // A new pass now instead of in 20 minutes: the monitor is stopped and started again.
                CompanyMonitor monitor = (CompanyMonitor)typeof(CompanyManager).GetField("companyMonitor", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(AgentController.Current.GetManager<CompanyManager>());
                monitor.Stop();
                monitor.Join();
                monitor.Start();

                bool listed = false;
                for (int i = 0; i < 300 && !listed; i++, System.Threading.Thread.Sleep(100))
                    listed = companies.GetAllCompanies().Any(c => c.DbName == "SBOTJMON");
                Assert.True(listed);
            });
        }
    }
}
