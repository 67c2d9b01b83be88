/*
 * Drives the scheduler end to end. Each test enables the host's company, imports and approves a
 * signed task whose single step writes a JOBLOG row, and gives it a one-time schedule a few
 * seconds ahead. The schedule is either saved through the task service or carried in the task
 * file. WaitForResult then polls the result service until a result for the company database
 * appears, and the JOBLOG count proves the step ran exactly once. The system-number test changes
 * the company's system ID and puts the former values back in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Services;
using Xunit;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class SchedulerTests
    {
        private readonly AgentHost host;

        public SchedulerTests(AgentHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// A task approved and given a schedule for all systems (as the console saves it) is started
        /// by the scheduler at its time on the selected company and runs into a result.
        /// </summary>
        [Fact]
        public void ScheduledTaskRunsOnTheCompanyAtItsTimeIntoAResult()
        {
            const string guid = "T700000080";
            // The company is selected for the agent's runs (as the console's company list sets it).
            int company = host.CompanyID;
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            // The next line confirms that the status change shows up in the selected-company list.
            Assert.True(companies.SaveCompanyStatus(company, CompanyStatus.Enabled));
            Assert.Contains(companies.GetAllSelectedCompanies(), c => c.ID == company);
            string file = TaskFiles.Write(TaskServiceTests.Folder, guid + ".xml", TaskFiles.Signed(TaskFiles.Task(guid, "Scheduled", "SQLSimpleTask", "",
                TaskFiles.Step("Note", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'scheduled')"),
                "<Workflow><Main><call-step name=\"Note\"/></Main></Workflow>")));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            Assert.True(host.Tasks.ApproveTask(guid));

            // The task is read again after approval so that the entity carries the task's ID for
            // the schedule.
            TaskEntity task = host.Tasks.GetTaskByGuid(guid);
            // Six seconds ahead leaves time to save the schedule before it falls due; a RangeStart
            // one minute earlier and a RangeEnd one day later keep StartTime inside the range.
            DateTime start = DateTime.Now.AddSeconds(6);
            // RecurrenceType None makes this a single start at StartTime.
            task.Schedules = new List<ScheduleEntity> { new ScheduleEntity { TaskID = task.ID, SystemNumber = "*", RecurrenceType = RecurrenceType.None, RecurrenceUnit = 1,
                StartTime = start, RangeStart = start.AddMinutes(-1), RangeEnd = start.AddDays(1) } };
            Assert.True(host.Tasks.SaveTaskSchedules(task));

            // Waits up to about 60 s, which covers the start six seconds out plus the run itself.
            WaitForResult(guid);
            // With a start at 12:00:06, the result may not arrive before 12:00:03, which shows the
            // scheduler did not start the task at once.
            Assert.True(DateTime.Now >= start.AddSeconds(-3)); // due within the dispatcher's 3 s window
            Assert.Equal("1", AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = N'scheduled'").ToString());
        }

        /// <summary>
        /// The schedule a task file brings is stored with the imported task and, once the task is
        /// approved, starts it at its time.
        /// </summary>
        [Fact]
        public void ScheduleOfTheTaskFileStartsTheApprovedTask()
        {
            const string guid = "T700000081";
            int company = host.CompanyID;
            Assert.True(AgentHost.Channel<ICompanyService>("CompanyService").SaveCompanyStatus(company, CompanyStatus.Enabled));
            DateTime start = DateTime.Now.AddSeconds(8);
            // The Schedule element replaces the task file's NoSchedule placeholder, and StartTime
            // is written in the sortable "s" format, which has no fractional seconds.
            string schedule = "<Schedule RecurrenceType=\"None\" RecurrenceUnit=\"1\" StartTime=\"" + start.ToString("s") + "\" RangeStart=\"2026-01-01T00:00:00\" RangeEnd=\"2099-01-01T00:00:00\"/>";
            string file = TaskFiles.Write(TaskServiceTests.Folder, guid + ".xml", TaskFiles.Signed(TaskFiles.Task(guid, "File schedule", "SQLSimpleTask", "",
                TaskFiles.Step("Note", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'file schedule')"),
                "<Workflow><Main><call-step name=\"Note\"/></Main></Workflow>").Replace(TaskFiles.NoSchedule, schedule)));
            Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
            // The times are compared in "s" form because the file held the time only to whole
            // seconds, while start still has its fraction.
            Assert.Equal(start.ToString("s"), host.Tasks.GetTaskByGuid(guid).Schedules.Single().StartTime.ToString("s"));
            Assert.True(host.Tasks.ApproveTask(guid));

            WaitForResult(guid);
            Assert.Equal("1", AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = N'file schedule'").ToString());
        }

        /// <summary>
        /// A schedule naming a system number runs the task on the selected companies of that
        /// system, each passed by its database ID.
        /// </summary>
        [Fact]
        public void ScheduleForOneSystemRunsTheTaskOnTheCompaniesOfThatSystem()
        {
            const string guid = "T700000082", system = "000000000399999999";
            int company = host.CompanyID;
            ICompanyService companies = AgentHost.Channel<ICompanyService>("CompanyService");
            Assert.True(companies.SaveCompanyStatus(company, CompanyStatus.Enabled));
            // SetSystemID hands back the company's former values as a pair, which finally passes
            // back to restore them.
            var former = Company.SetSystemID(companies, company, true, system);
            try
            {
                string file = TaskFiles.Write(TaskServiceTests.Folder, guid + ".xml", TaskFiles.Signed(TaskFiles.Task(guid, "System schedule", "SQLSimpleTask", "",
                    TaskFiles.Step("Note", "Sql", "NonQuerySql", "INSERT INTO JOBLOG (Note) VALUES (N'system schedule')"),
                    "<Workflow><Main><call-step name=\"Note\"/></Main></Workflow>")));
                Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
                Assert.True(host.Tasks.ApproveTask(guid));
                TaskEntity task = host.Tasks.GetTaskByGuid(guid);
                DateTime start = DateTime.Now.AddSeconds(6);
                // The schedule names the system just given to the company, so the scheduler has to
                // reach the company through that system number.
                task.Schedules = new List<ScheduleEntity> { new ScheduleEntity { TaskID = task.ID, SystemNumber = system, RecurrenceType = RecurrenceType.None, RecurrenceUnit = 1,
                    StartTime = start, RangeStart = start.AddMinutes(-1), RangeEnd = start.AddDays(1) } };
                Assert.True(host.Tasks.SaveTaskSchedules(task));

                WaitForResult(guid);
                Assert.Equal("1", AgentHost.Scalar(Company.CompanyDb, "SELECT COUNT(*) FROM JOBLOG WHERE Note = N'system schedule'").ToString());
            }
            finally
            {
                Company.SetSystemID(companies, company, former.Item1, former.Item2);
            }
        }

        /// <summary>
        /// Polls the result service every 100 ms, up to 600 times (about 60 s), until there is a
        /// result for the company database; results for other databases do not end the wait.
        /// </summary>
        private static void WaitForResult(string guid)
        {
            IResultService results = AgentHost.Channel<IResultService>("ResultService");
            List<ResultEntity> list = null;
            // The sleep sits in the loop's step clause, so the first query runs at once and each
            // later query follows a 100 ms pause.
            for (int i = 0; i < 600 && (list == null || !list.Any(r => r.DbName == Company.DbName)); i++, System.Threading.Thread.Sleep(100))
                list = results.GetResultsByTaskGuid(guid);
            // If the wait ran out, the list holds no matching result and this assertion fails.
            Assert.Contains(list, r => r.DbName == Company.DbName);
        }
    }
}
