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
            ResultEntity result = RunNowTests.Run(host, "T700000020", "Partners report",
                TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode, CardName FROM OCRD WHERE Balance > 100"),
                "<Workflow><Main><call-step name=\"Partners\"/></Main></Workflow>");
            IResultService results = AgentHost.Channel<IResultService>("ResultService");

            string html = results.GetResultHtml(result);
            Assert.Contains("<html", html);
            Assert.Contains("<h1>Partners report</h1>", html);
            Assert.Contains("<td>Beta</td>", html);
            // The WHERE clause leaves Alpha out, so only rows with Balance over 100 reach the
            // HTML.
            Assert.DoesNotContain("Alpha", html);

            // Reject first, then confirm: a rejected result can still be approved.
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
            // Up to 100 passes 100 ms apart. Both results are read again in every pass.
            for (int i = 0; i < 100 && (first = results.GetResultByID(first.ID)).Status != (second = results.GetResultByID(second.ID)).Status; i++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(first.Status, second.Status);

            // Asks with the first task's ID and the shared status. The answer must be that task's
            // own result, not the newer one from the second task.
            ResultEntity last = results.GetLastResultByStatus(first.TaskID, first.Status);
            Assert.Equal(first.ID, last.ID);
        }
    }
}
