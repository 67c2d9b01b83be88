/*
 * Tests of the agent's result service against the shared agent host. One run is rendered as HTML
 * and its status is moved to Rejected and then to Approved. Two runs of different tasks are
 * brought to the same status to check that the last-result lookup stays within the task it is
 * given. The third test writes a company system ID and a disabled SAP channel entry, then creates
 * a result directly and expects it to be rejected. The company's former setting is written back in
 * a finally block because every test in the collection shares that company.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class ResultServiceTests
    {
        private readonly AgentHost host;

        public ResultServiceTests(AgentHost host)
        {
            this.host = host;
        }

        [Fact]
        public void ResultIsShownAsHtmlAndRejectedAndApproved()
        {
            // Of the seeded OCRD rows (Alpha 10, Beta 250, Gamma 0), only Beta has a balance above
            // 100, so the HTML shows Beta and never Alpha.
            ResultEntity result = RunNowTests.Run(host, "T700000020", "Partners report",
                TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode, CardName FROM OCRD WHERE Balance > 100"),
                "<Workflow><Main><call-step name=\"Partners\"/></Main></Workflow>");
            IResultService results = AgentHost.Channel<IResultService>("ResultService");

            string html = results.GetResultHtml(result);
            Assert.Contains("<html", html);
            Assert.Contains("<h1>Partners report</h1>", html);
            Assert.Contains("<td>Beta</td>", html);
            Assert.DoesNotContain("Alpha", html);

            // While the result is Rejected it must also appear in the list by status; confirming
            // it afterwards shows that a rejected result can still be approved.
            Assert.True(results.RejectResultByID(result.ID));
            Assert.Equal(ResultStatus.Rejected, results.GetResultByID(result.ID).Status);
            Assert.Contains(results.GetResultsByStatus(ResultStatus.Rejected), r => r.ID == result.ID);
            Assert.True(results.ConfirmResultByID(result.ID));
            Assert.Equal(ResultStatus.Approved, results.GetResultByID(result.ID).Status);
        }

        [Fact]
        public void LastResultByStatusIsOneOfTheGivenTask()
        {
            string steps = TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode FROM OCRD");
            string workflow = "<Workflow><Main><call-step name=\"Partners\"/></Main></Workflow>";
            ResultEntity first = RunNowTests.Run(host, "T700000021", "First report", steps, workflow);
            ResultEntity second = RunNowTests.Run(host, "T700000022", "Second report", steps, workflow);
            // The channels that distribute a result after its run change its status: both are read
            // again until they stand at the same one.
            IResultService results = AgentHost.Channel<IResultService>("ResultService");
            // The loop condition reads both results again on every pass, so after the loop first
            // and second hold fresh copies; it gives up after 100 passes of 100 ms.
            for (int i = 0; i < 100 && (first = results.GetResultByID(first.ID)).Status != (second = results.GetResultByID(second.ID)).Status; i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(first.Status, second.Status);

            // Second has the same status and ran later, so getting first back shows the lookup is
            // limited to the given task.
            ResultEntity last = results.GetLastResultByStatus(first.TaskID, first.Status);
            Assert.Equal(first.ID, last.ID);
        }

        /// <summary>
        /// A company with a system ID of its own takes the task's SAP channel of that system: where it is
        /// disabled, the result made for the company is rejected.
        /// </summary>
        [Fact]
        public void ResultOfACompanyWhoseOwnSystemHasTheTasksSapChannelDisabledIsRejected()
        {
            // This number differs from the agent's own system number set in the host's
            // configuration, so the channel entry applies only to the company's own system.
            const string guid = "T700000023", system = "000000000399999998";
            string file = TaskFiles.Write(TaskServiceTests.Folder, guid + ".xml", TaskFiles.Signed(TaskFiles.Task(guid, "Own system", "SQLSimpleTask", "",
                TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode FROM OCRD"), "<Workflow><Main><call-step name=\"Partners\"/></Main></Workflow>")));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            TaskEntity task = host.Tasks.GetTaskByGuid(guid);
            // A disabled SAP channel entry is added for that system and then saved with the task's
            // channels.
            task.AllChannels.Add(new TaskChannelEntity { SystemNumber = system, Type = ChannelType.SAP, Enabled = false });
            Assert.True(host.Tasks.SaveTaskAllChannels(task));
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            // The company's previous setting is kept so it can be restored in the finally block.
            var former = Company.SetSystemID(companies, host.CompanyID, true, system);
            try
            {
                // The result is built directly from the agent's task with a Succeeded status and a
                // minimal XML body; no run takes place.
                ResultEntity result = BELTARIA.Agent.Service.Business.Tasks.Task.GenerateResultEntity(BELTARIA.Agent.Service.Business.TaskManagement.AgentController.Current.GetTaskByGUID(guid).Entity,
                    false, Company.DbName, ExecutionStatus.Succeeded, "<Result/>", host.CompanyID);
                Assert.Equal(ResultStatus.Rejected, result.Status);
            }
            finally
            {
                // Restored because later tests use the same company with its usual system ID.
                Company.SetSystemID(companies, host.CompanyID, former.Item1, former.Item2);
            }
        }
    }
}
