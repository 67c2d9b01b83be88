/*
 * Checks that run now follows the system identity saved in the B1 server settings, with no restart
 * between the saves. A signed one-step SQL task is imported and approved. It is then run with the
 * custom system ID off and no licence path, which must fail with the licence fault, and again with
 * the custom ID on, which must give a report. RunNow calls ExecuteTask inside a duplex session and
 * waits for what the callback object collects.
 */
using System.Collections.Generic;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class LicenceSettingsTests
    {
        private readonly AgentHost host;
        public LicenceSettingsTests(AgentHost host) { this.host = host; }

        /// <summary>Runs the task now and returns what the console hears: "report" or "fault n".</summary>
        private string RunNow(string guid)
        {
            RunEvents events = new RunEvents();
            // Read here, on the test thread, so that a first, lazy creation of the company happens
            // before the background call starts.
            int company = host.CompanyID;
            AgentHost.Session<ITaskExecutionService>(events, "TaskExecutionService", execution =>
            {
                // ExecuteTask runs on a background task so the session can wait on the callback
                // events; a fault is recorded as "fault " plus its error code, and communication
                // or timeout errors are swallowed, leaving the outcome to the events.
                System.Threading.Tasks.Task.Run(() =>
                {
                    try { execution.ExecuteTask(guid, new TaskExecutionParameters { DatabaseList = new List<int> { company } }); }
                    catch (FaultException<BELTARIA.Agent.Services.Faults.RSPFault> fault) { lock (events.Events) events.Events.Add("fault " + fault.Detail.ErrorCode); }
                    catch (CommunicationException) { }
                    catch (System.TimeoutException) { }
                });
                events.Wait(e => e.Contains("report") || e.Exists(x => x.StartsWith("fault")));
            });
            // Locked like the background task's add; gives the first "report" or fault entry, or
            // null if neither is in the list.
            lock (events.Events) return events.Events.Find(x => x == "report" || x.StartsWith("fault"));
        }

        [Fact]
        public void RunNowFollowsTheSystemIdentitySavedInTheB1ServerSettings()
        {
            // The task file is signed and written to the task service tests' folder before import.
            string file = TaskFiles.Write(TaskServiceTests.Folder, "T700000090.xml", TaskFiles.Signed(TaskFiles.Task("T700000090", "Identity", "SQLSimpleTask", "",
                TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode FROM OCRD"), "<Workflow><Main><call-step name=\"Partners\"/></Main></Workflow>")));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            host.Tasks.ApproveTask("T700000090");
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            B1ServerConfig server = config.GetB1ServerConfig();
            try
            {
                // Without a licence file or numbers of its own the agent has no identity: run now is refused.
                server.UseCustomSystemID = false;
                server.LicenseFilePath = "";
                config.SetB1ServerConfig(server);
                Assert.Equal("fault " + ErrorCodes.InvalidLicenseFilePath, RunNow("T700000090"));

                // The console saves the installation's numbers: the next run needs no restart.
                server.UseCustomSystemID = true;
                config.SetB1ServerConfig(server);
                Assert.Equal("report", RunNow("T700000090"));
            }
            finally
            {
                // Gives back the custom system ID that the host set in its configuration, so later
                // tests still run with an identity.
                server.UseCustomSystemID = true;
                config.SetB1ServerConfig(server);
            }
        }
    }
}
