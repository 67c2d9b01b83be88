using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class ResultPathTests
    {
        private readonly AgentHost host;

        public ResultPathTests(AgentHost host)
        {
            this.host = host;
        }

        [Fact]
        public void EachResultOfARunOnADatabaseListIsShownWithItsOwnContent()
        {
            // Run now on a list naming the company twice gives two results of one task name, often
            // made within one second (stored without milliseconds); the first counts one note, the second two.
            const string guid = "T700000070";
            string file = TaskFiles.Write(TaskServiceTests.Folder, guid + ".xml", TaskFiles.Signed(TaskFiles.Task(guid, "Twice", "SQLSimpleTask", "",
                TaskFiles.Step("Note", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'twice')")
                + TaskFiles.Step("Runs", "Sql", "QuerySql", "SELECT COUNT(*) AS Runs FROM JOBLOG WHERE Note = N'twice'"),
                "<Workflow><Main><call-step name=\"Note\"/><call-step name=\"Runs\"/></Main></Workflow>")));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            host.Tasks.ApproveTask(guid);
            RunEvents events = new RunEvents();
            int company = host.CompanyID;
            AgentHost.Session<ITaskExecutionService>(events, "TaskExecutionService", execution =>
            {
                System.Threading.Tasks.Task.Run(() =>
                {
                    try { execution.ExecuteTask(guid, new TaskExecutionParameters { DatabaseList = new List<int> { company, company } }); }
                    catch (System.TimeoutException) { }
                    catch (CommunicationException) { }
                });
                Assert.True(events.Wait(e => e.Contains("report")), string.Join("; ", events.Events));
            });

            IResultService results = AgentHost.Channel<IResultService>("ResultService");
            // The console may hear the report of the first database before the second result is saved.
            List<ResultEntity> twice = null;
            for (int i = 0; i < 100 && (twice == null || twice.Count < 2); i++, System.Threading.Thread.Sleep(100))
                twice = results.GetResultsByTaskGuid(guid).OrderBy(r => r.ID).ToList();
            Assert.Equal(2, twice.Count);
            string first = results.GetResultByPath(twice[0]).ToString();
            string second = results.GetResultByPath(twice[1]).ToString();
            Assert.Contains("<td>1</td>", first);
            Assert.Contains("<td>2</td>", second);
            // The shown report is kept in the results folder under the result's own name, not under a name with a backslash.
            Assert.True(File.Exists(AgentHost.OutputFolder + twice[1].ToFileName().Replace(".xml", "_" + twice[1].ID + ".html")));
        }
    }
}
