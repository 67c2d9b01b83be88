/*
 * Exercises the agent's run-now path end to end. Run writes a signed task file, imports and
 * approves it through the task service, then opens a duplex session to the execution service and
 * starts the task on the host's company alone. RunEvents is the callback object for that session:
 * it records each callback as a short string, and Wait polls those strings, so a run is judged by
 * its "report" entry rather than by the call's reply. Run compares the result count before and
 * after the run and returns the result with the highest ID. The tests check callbacks, result XML
 * and JOBLOG rows, and restore any shared state they change in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using BELTARIA.Agent.Services.Faults;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    /// <summary>
    /// What a console hears while a task it started runs.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    internal class RunEvents : ITaskExecutionServiceCallback
    {
        /// <summary>
        /// Callbacks may arrive on several threads at once (ConcurrencyMode.Multiple), so Add and
        /// Wait both lock on this list itself; the tests read it directly once Wait has returned.
        /// </summary>
        public readonly List<string> Events = new List<string>();
        /// <summary>
        /// Holds the report last passed to OnTaskExecutionReport; a later report replaces it.
        /// </summary>
        public TaskReport Report;

        /// <summary>
        /// Every recording callback goes through here, so the list only changes under its lock.
        /// </summary>
        private void Add(string e) { lock (Events) Events.Add(e); }
        /// <summary>
        /// Entries are plain strings such as "task StartRunning" or "db &lt;name&gt;
        /// &lt;status&gt;", which the tests match with Contains or StartsWith.
        /// </summary>
        public void OnTaskNotification(string taskName, ExecutionStatus executionStatus) { Add("task " + executionStatus); }
        public void OnTaskExecutionReport(TaskReport report) { Report = report; Add("report"); }
        public void OnStepNotification(string stepName, StepNotificationEventType notificationType, Dictionary<string, string> properties) { Add("step " + stepName + " " + notificationType); }
        public void OnDatabaseNotification(string databaseName, int companyID, ExecutionStatus executionStatus) { Add("db " + databaseName + " " + executionStatus); }
        public void OnMessageAlert(string message) { Add("alert " + message); }
        public void OnRemoteException(RSPFault fault) { Add("fault " + fault.ErrorCode); }
        public void OnSqlNotification(string taskName, string content) { Add("sql"); }
        /// <summary>
        /// The two callbacks that return a value answer 0 and record nothing.
        /// </summary>
        public int OnSpecialEvent(SpecialEventType specialEventType) { return 0; }
        public int OnExternalView(string fileName) { return 0; }

        /// <summary>
        /// Checks the condition under the lock every 100 ms, so the default of 60 seconds gives 600
        /// checks; it returns true as soon as the condition holds and false once they run out,
        /// leaving the assertion to the caller.
        /// </summary>
        public bool Wait(Func<List<string>, bool> condition, int seconds = 60)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                lock (Events) if (condition(Events)) return true;
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }
    }

    /// <summary>
    /// Every test class in the "agent" collection receives the same AgentHost fixture through its
    /// constructor, and xUnit runs the tests of one collection one after another.
    /// </summary>
    [Collection("agent")]
    public class RunNowTests
    {
        private readonly AgentHost host;

        public RunNowTests(AgentHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Imports, approves and runs a task on the company database through the service, and
        /// returns its newest result.
        /// </summary>
        internal static ResultEntity Run(AgentHost host, string guid, string name, string steps, string workflow, RunEvents events = null, string parameters = "", string category = "SQLSimpleTask", string validity = TaskFiles.AnyValidity)
        {
            // The task XML is built, signed and written under its GUID into the task folder that
            // all these test classes share.
            string file = TaskFiles.Write(TaskServiceTests.Folder, guid + ".xml", TaskFiles.Signed(TaskFiles.Task(guid, name, category, parameters, steps, workflow, validity)));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            // Approval comes before the run, because an imported task stays Inactive until it is
            // approved.
            host.Tasks.ApproveTask(guid);
            // The count taken before the run lets the check below tell this run's result from
            // results left by earlier runs of the same GUID.
            int before = AgentHost.Channel<IResultService>("ResultService").GetResultsByTaskGuid(guid).Count;
            // A caller can pass its own RunEvents to inspect the callbacks after Run returns.
            events = events ?? new RunEvents();
            int company = host.CompanyID;
            AgentHost.Session<ITaskExecutionService>(events, "TaskExecutionService", execution =>
            {
                // Under Mono the reply of this call can be lost among the callbacks that the run
                // sends on the same session first, so the run is followed through its callbacks.
                System.Threading.Tasks.Task.Run(() =>
                {
                    // Only the host's company is listed, so the run touches that one database;
                    // timeouts and communication errors on the reply are dropped because the
                    // outcome is read from the callbacks.
                    try { execution.ExecuteTask(guid, new TaskExecutionParameters { DatabaseList = new List<int> { company } }); }
                    catch (TimeoutException) { }
                    catch (CommunicationException) { }
                });
                // Waits up to 60 s for the report callback; on failure, the message lists every
                // event seen, joined by "; ".
                Assert.True(events.Wait(e => e.Contains("report")), string.Join("; ", events.Events));
            });
            List<ResultEntity> results = AgentHost.Channel<IResultService>("ResultService").GetResultsByTaskGuid(guid);
            Assert.True(results.Count > before, string.Join("; ", events.Events));
            // For example, if the results have IDs 7 and 12, the one with ID 12 is taken as this
            // run's.
            return results.OrderByDescending(r => r.ID).First();
        }

        [Fact]
        public void TaskRunsItsSqlStepsOnTheCompanyIntoAResult()
        {
            RunEvents events = new RunEvents();
            // The first step's rows go into the result and the second step writes one JOBLOG row,
            // so both the query and the non-query path are covered.
            ResultEntity result = Run(host, "T700000010", "Run now", TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode, CardName, Balance FROM OCRD ORDER BY CardCode")
                + TaskFiles.Step("Note", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'ran')"),
                "<Workflow><Main><call-step name=\"Partners\"/><call-step name=\"Note\"/></Main></Workflow>", events);

            Assert.Contains("task " + ExecutionStatus.StartRunning, events.Events);
            Assert.Contains(events.Events, e => e.StartsWith("db " + Company.DbName));
            string xml = AgentHost.Channel<IResultService>("ResultService").GetResultByPath(result).ToString();
            // A partner name from OCRD must show up in the stored result XML.
            Assert.Contains("Beta", xml);
            Assert.Equal(Company.DbName, result.DbName);
            // Exactly one row proves that the non-query step ran once.
            Assert.Equal("1", AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = N'ran'").ToString());
        }

        [Fact]
        public void HaltWithErrorEndsTheRunBeforeTheStepsAfterIt()
        {
            // Before writes a row, the halt element stops the workflow with an error, and After
            // must not run.
            Run(host, "T700000012", "Halted", TaskFiles.Step("Before", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'before halt')")
                + TaskFiles.Step("After", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'after halt')"),
                "<Workflow><Main><call-step name=\"Before\"/><halt with-error=\"true\" error-message=\"stopped\"/><call-step name=\"After\"/></Main></Workflow>");
            // A count of 1 for the first note and 0 for the second shows that the halt took effect
            // exactly between the two steps.
            Assert.Equal("1", AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = N'before halt'").ToString());
            Assert.Equal("0", AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = N'after halt'").ToString());
        }

        [Fact]
        public void AnotherTaskLeavesTheCompanysLastSystemStatusReport()
        {
            string steps = TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode FROM OCRD");
            string workflow = "<Workflow><Main><call-step name=\"Partners\"/></Main></Workflow>";
            // The first run uses GUID 0001290086 and the name "System status report"; the second
            // is an ordinary task with the same steps and must leave the company's
            // LastSystemStatusReport on the first result.
            ResultEntity report = Run(host, "0001290086", "System status report", steps, workflow);
            Run(host, "T700000013", "Other task", steps, workflow);

            // The company is read from the agent's in-process controller, not through a service
            // channel.
            ResultEntity last = BELTARIA.Agent.Service.Business.TaskManagement.AgentController.Current.GetCompanyByID(host.CompanyID).LastSystemStatusReport;
            Assert.Equal(report.ID, last.ID);
        }

        /// <summary>
        /// A task for the B1 versions from patch level 10 on runs on a common database at patch
        /// level 10 (version 1000190.10, whose fraction is not exact as a double).
        /// </summary>
        [Fact]
        public void TaskForVersionsFromTheInstalledPatchLevelTenRuns()
        {
            // Raising PatchLevel in the common database should bring 1000190.10 into the monitored
            // B1 versions, which the B1Version range given below requires.
            AgentHost.Execute(Company.CommonDb, "UPDATE SINF SET PatchLevel = 10");
            // The loop polls up to 150 times at 100 ms, about 15 s, which outlasts the cache; it
            // moves on even if the version never shows, and Run then fails on the missing result.
            try
            {
                // The patch level is cached for 10 seconds.
                for (int i = 0; i < 150 && !BELTARIA.Agent.Service.Business.TaskManagement.AgentController.Current.GetMonitoredB1FullVersion().Contains(1000190.10); i++)
                    System.Threading.Thread.Sleep(100);
                // validity inserts a B1Version element ahead of RSPVersion in the default
                // validity, so the task applies only from 1000190.10 on.
                Run(host, "T700000014", "From patch 10", TaskFiles.Step("Note", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'patch 10')"),
                    "<Workflow><Main><call-step name=\"Note\"/></Main></Workflow>",
                    validity: TaskFiles.AnyValidity.Replace("<RSPVersion>", "<B1Version><Version From=\"1000190.10\" To=\"*\"/></B1Version><RSPVersion>"));
                Assert.Equal("1", AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = N'patch 10'").ToString());
            }
            finally
            {
                // PatchLevel is set back to 5 whatever the outcome, because later tests share the
                // common database.
                AgentHost.Execute(Company.CommonDb, "UPDATE SINF SET PatchLevel = 5");
            }
        }

        [Fact]
        public void TaskDoesNotStartWhileAnExclusiveTaskRuns()
        {
            // The Exclusive element is spliced in before Priority. This task has an empty workflow
            // and is never run here; it is only marked as running below.
            string file = TaskFiles.Write(TaskServiceTests.Folder, "T700000015.xml", TaskFiles.Signed(TaskFiles.Task("T700000015", "Exclusive", "SQLSimpleTask", "",
                TaskFiles.Step("Count", "Sql", "QuerySql", "SELECT 1 AS N"), "").Replace("<Priority>", "<Exclusive>True</Exclusive><Priority>")));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            BELTARIA.Agent.Service.Business.Tasks.Task exclusive = BELTARIA.Agent.Service.Business.TaskManagement.AgentController.Current.GetTaskByGUID("T700000015");
            // Setting IsRunning on the controller's own task object makes it count as a running
            // exclusive task without starting it; the finally block clears the flag so that later
            // tests are not blocked.
            exclusive.IsRunning = true;
            try
            {
                file = TaskFiles.Write(TaskServiceTests.Folder, "T700000016.xml", TaskFiles.Signed(TaskFiles.Task("T700000016", "Beside exclusive", "SQLSimpleTask", "",
                    TaskFiles.Step("Count", "Sql", "QuerySql", "SELECT 1 AS N"), "")));
                Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
                host.Tasks.ApproveTask("T700000016");
                RunEvents events = new RunEvents();
                int company = host.CompanyID;
                AgentHost.Session<ITaskExecutionService>(events, "TaskExecutionService", execution => System.Threading.Tasks.Task.Run(() =>
                {
                    try { execution.ExecuteTask("T700000016", new TaskExecutionParameters { DatabaseList = new List<int> { company } }); }
                    catch (TimeoutException) { }
                    catch (CommunicationException) { }
                }));
                // The wait ends on either a report or an ExclusiveTaskExists fault, so a run that
                // goes ahead fails the next assertion instead of timing out.
                Assert.True(events.Wait(e => e.Contains("report") || e.Contains("fault " + ErrorCodes.ExclusiveTaskExists)), string.Join("; ", events.Events));
                Assert.DoesNotContain("report", events.Events);
            }
            finally
            {
                exclusive.IsRunning = false;
            }
        }
    }
}
