using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class NotificationTests
    {
        private readonly AgentHost host;

        public NotificationTests(AgentHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Adds a company row to the common database's company list (SRGC) for the length of the
        /// action (the agent's list refreshed without it before), then removes it and lets the
        /// agent refresh its list again.
        /// </summary>
        internal static void WithListedCompany(string dbName, System.Action action)
        {
            AgentHost.Execute(Company.CommonDb, "DELETE FROM SRGC WHERE dbName = @db", new SqlParameter("@db", dbName));
            AgentHost.Channel<ICompanyService>("CompanyService").RefreshCompanies();
            AgentHost.Execute(Company.CommonDb, "INSERT INTO SRGC (dbName, cmpName, versStr) VALUES (@db, N'Listed Company', N'1000190')", new SqlParameter("@db", dbName));
            try
            {
                action();
            }
            finally
            {
                AgentHost.Execute(Company.CommonDb, "DELETE FROM SRGC WHERE dbName = @db", new SqlParameter("@db", dbName));
                AgentHost.Channel<ICompanyService>("CompanyService").RefreshCompanies();
            }
        }

        internal static string[] Mails()
        {
            string folder = Path.Combine(AgentHost.MailDir, "new");
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        /// <summary>
        /// With notifications switched on in the general settings, a company that a refresh finds
        /// new in the common database is mailed (template NewCompanyFound) through the SMTP stand-in
        /// to the notification recipients.
        /// </summary>
        [Fact]
        public void NewCompanyFoundByARefreshIsMailedToTheNotificationRecipients()
        {
            int company = host.CompanyID;
            IConfigurationService configuration = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            GeneralConfig general = configuration.GetGeneralConfig();
            general.Notification.Enabled = true;
            general.Notification.Recipients = new List<string> { "admin@localhost" };
            configuration.SetGeneralConfig(general);
            try
            {
                WithListedCompany("SBOTJNOTE", () =>
                {
                    string[] before = Mails();
                    ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
                    companies.RefreshCompanies();
                    Assert.Contains(companies.GetAllCompanies(), c => c.DbName == "SBOTJNOTE");

                    string mail = null;
                    for (int i = 0; i < 100 && mail == null; i++, Thread.Sleep(100))
                        mail = Mails().Except(before).Select(File.ReadAllText).FirstOrDefault(m => m.Contains("Subject_NewCompanyFound"));
                    Assert.NotNull(mail);
                    Assert.Contains("admin@localhost", mail);
                });
            }
            finally
            {
                general = configuration.GetGeneralConfig();
                general.Notification.Enabled = false;
                configuration.SetGeneralConfig(general);
            }
        }
    }
}
