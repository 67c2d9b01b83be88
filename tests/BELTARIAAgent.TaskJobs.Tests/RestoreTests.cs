using System.IO;
using BELTARIA.Agent.Common.Entities;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class RestoreTests
    {
        private readonly AgentHost host;
        public RestoreTests(AgentHost host) { this.host = host; }

        /// <summary>
        /// A maintenance task's restore step puts the company database back to its last full backup, which it finds
        /// in the server's backup history (copy-only, as the agent's own backups are taken) and whose file it checks on
        /// the server.
        /// </summary>
        [Fact]
        public void RestoreStepPutsTheCompanyBackToItsLastFullBackup()
        {
            int company = host.CompanyID;
            string folder = Path.Combine(Path.GetTempPath(), "taskjobs-restore");
            Directory.CreateDirectory(folder);
            AgentHost.Execute(Company.CompanyDb.Replace(Company.DbName, "master"), "BACKUP DATABASE [" + Company.DbName + "] TO DISK = N'" + Path.Combine(folder, "full.bak") + "' WITH NOINIT, SKIP, NAME = N'full', COPY_ONLY");
            AgentHost.Execute(Company.CompanyDb, "INSERT INTO JOBLOG (Note) VALUES (N'after backup')");

            ResultEntity result = RunNowTests.Run(host, "T700000091", "Restore", TaskFiles.Step("Restore", "Other", "DBRestoreStep", ""),
                "<Workflow><Main><call-step name=\"Restore\"/></Main></Workflow>", category: "DBMaintenance");

            Assert.Contains("Successful to restore", BELTARIA.Agent.Service.Business.TaskManagement.AgentController.Current.GetResultsByID(result.ID).XmlContent);
            Assert.Equal("0", AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = N'after backup'").ToString());
        }
    }
}
