/*
 * Checks the loop, break, error-handler, sub and return statements of the workflow language by
 * running small SQL tasks through RunNowTests.Run. Each step writes a note to JOBLOG, often with a
 * parameter substituted through ${...}, so the note counts show which steps ran and with which
 * values. Count reads those counts back for the assertions.
 */
using BELTARIA.Agent.Common.Entities;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    /// <summary>
    /// The workflow statements of a running task beyond call-step, halt, assign and choose.
    /// </summary>
    [Collection("agent")]
    public class WorkflowBranchTests
    {
        private readonly AgentHost host;

        public WorkflowBranchTests(AgentHost host)
        {
            this.host = host;
        }

        private static string Count(string note)
        {
            // The note is bound as a SQL parameter rather than concatenated, and the count comes
            // back as a string to compare with "1" or "0".
            return AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = @note", new System.Data.SqlClient.SqlParameter("@note", note)).ToString();
        }

        [Fact]
        public void LoopRepeatsItsStepsUntilBreakLeavesIt()
        {
            // The loop's own condition (n = 5) is never reached: the break at n = 2 ends it.
            RunNowTests.Run(host, "T700000050", "Loop", TaskFiles.Step("Note", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'loop ${n}')"),
                "<Workflow><Main><assign parameter=\"${n}\" expression=\"0\"/><loop condition=\"equals(${n}, 5)\"><call-step name=\"Note\"/>"
                + "<assign parameter=\"${n}\" expression=\"add(${n}, 1)\"/><choose><when condition=\"equals(${n}, 2)\"><break/></when></choose></loop></Main></Workflow>",
                parameters: TaskFiles.Parameter("n", "Int", "0"));
            // Trace: n starts at 0, Note writes loop 0 and n becomes 1; the next pass writes loop
            // 1, n becomes 2 and break fires, so loop 2 is never written.
            Assert.Equal("1", Count("loop 0"));
            Assert.Equal("1", Count("loop 1"));
            Assert.Equal("0", Count("loop 2"));
        }

        [Fact]
        public void FailedStepsGoToTheirErrorHandlersAndSubsReturnTheirValue()
        {
            // Broken fails at run time because its table does not exist, which is what sends
            // control to the handlers.
            string steps = TaskFiles.Step("Broken", "Sql", "NonQuerySql", "INSERT INTO NOSUCHTABLE (Note) VALUES (N'x')")
                + TaskFiles.Step("Fix", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'handled by step')")
                + TaskFiles.Step("Recover", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'handled by sub')")
                + TaskFiles.Step("After", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'after ${r}')")
                + TaskFiles.Step("Late", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'after return')");
            // Main sends Broken's failure to its step handler Fix, then calls Risky, whose failing
            // Broken goes to Recovery and skips Risky's own After. Value is called twice, and only
            // the second call stores given in r before the final After.
            ResultEntity result = RunNowTests.Run(host, "T700000051", "On error", steps,
                "<Workflow><Main><call-step name=\"Broken\" onerror-step=\"Fix\"/><call-sub name=\"Risky\"/><call-sub name=\"Value\"/><call-sub name=\"Value\" return=\"r\"/><call-step name=\"After\"/></Main>"
                + "<Sub name=\"Risky\" onerror-sub=\"Recovery\"><call-step name=\"Broken\"/><call-step name=\"After\"/></Sub>"
                + "<Sub name=\"Recovery\"><call-step name=\"Recover\"/></Sub>"
                + "<Sub name=\"Value\"><return value=\"given\"/><call-step name=\"Late\"/></Sub></Workflow>",
                parameters: TaskFiles.Parameter("r", "String", "unset"));
            Assert.Equal("1", Count("handled by step"));
            Assert.Equal("1", Count("handled by sub"));
            Assert.Equal("1", Count("after given"));
            Assert.Equal("0", Count("after unset"));
            // A sub ends at its return, whether or not its call takes the value.
            Assert.Equal("0", Count("after return"));
            // The run is still reported as failed even though every failure had a handler.
            Assert.Equal(ExecutionStatus.Failed, result.ExecuteStatus);
        }
    }
}
