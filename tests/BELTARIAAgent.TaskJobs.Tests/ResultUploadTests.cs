/*
 * Drives one task run end to end through the result channels. The test turns on the partner WebDAV
 * channel in the agent's channel configuration, then imports, approves and runs a signed query
 * task whose channels add the backend. It polls the partner share for the stored result and
 * uploads that result through the result service. It then checks the upload report, the result's
 * status and the backend's postbox listing in turn, and the finally block switches the partner
 * channel off whatever the outcome. Run waits for the console's report event before reading the
 * newest result, and the small helpers open the share, find or create folders and parse payload
 * XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using Xunit;
using Cryptographer = BELTARIA.Agent.Common.Utilities.Security.Cryptographer.ProtectedDataCryptographer;

namespace BELTARIA.Agent.TaskJobs.Tests
{
    [Collection("agent")]
    public class ResultUploadTests
    {
        /// <summary>
        /// Name of the channel configuration file whose PartnerChannel properties the test sets and
        /// later resets.
        /// </summary>
        private const string Channels = "RSP.Agent.Service.Config.Channels.config";
        private const string WebDav = "http://127.0.0.1:48880/";
        /// <summary>
        /// The agent is told Share as its upload address, while the test reaches the same place by
        /// walking folders down from the WebDav root.
        /// </summary>
        private const string Share = WebDav + "taskjobs-partner/";
        private readonly AgentHost host;

        public ResultUploadTests(AgentHost host)
        {
            this.host = host;
        }

        [Fact]
        public void RunResultGoesToThePartnerWebDavAndItsUploadToTheBackend()
        {
            // The vendor backend stand-in (stubs/supporthub) that AgentHost names, and the partner's
            // share with its Results folder on the WebDAV stand-in (stubs/webdav).
            AgentHost.Run("bash", "stubs/supporthub/start.sh 48870");
            // Folder creates taskjobs-partner and its Results child when they are missing, so
            // Results can be polled even before the agent's first upload.
            IFolder results = Folder(Folder(Connect(WebDav).OpenFolder(WebDav), "taskjobs-partner"), "Results");
            host.SetProperty(Channels, "PartnerChannel.Enabled", "True");
            host.SetProperty(Channels, "PartnerChannel.WebDavAddress", Share);
            host.SetProperty(Channels, "PartnerChannel.UserName", "webdav");
            // The password is stored encrypted with the same protected-data cryptographer the
            // agent uses, so the agent can decrypt it when it connects.
            host.SetProperty(Channels, "PartnerChannel.Password", Cryptographer.Encrypt("Stand1n!"));
            try
            {
                // A task whose results also go to the backend (its SAP channel).
                string guid = "T700000090";
                string file = TaskFiles.Write(TaskServiceTests.Folder, guid + ".xml", TaskFiles.Signed(TaskFiles.Task(guid, "Uploaded", "SQLSimpleTask", "",
                    TaskFiles.Step("Partners", "Sql", "QuerySql", "SELECT CardCode FROM OCRD"), "<Workflow><Main><call-step name=\"Partners\"/></Main></Workflow>")));
                Assert.True(host.Tasks.ImportTaskWithFullPath(file, TaskSourceType.Import));
                host.Tasks.ApproveTask(guid);
                TaskEntity task = host.Tasks.GetTaskByGuid(guid);
                // Replaces every channel on the task with one enabled, custom-level channel of the
                // backend type, which SaveTaskChannels must accept before the run starts.
                task.Channels = new List<TaskChannelEntity> { new TaskChannelEntity { Type = ChannelType.SAP, Level = ChannelLevelType.Custom, Enabled = true } };
                Assert.True(host.Tasks.SaveTaskChannels(task));
                ResultEntity result = Run(guid);

                // After the run the result goes to the partner's share as <system>_<task>_<time>.xml.
                IResource uploaded = null;
                // Polls up to 100 times, 100 ms apart (about ten seconds), because the partner
                // copy may appear after Run returns; the name is matched by prefix since its time
                // part is not known.
                for (int i = 0; i < 100 && uploaded == null; i++, Thread.Sleep(100))
                    uploaded = results.GetChildren(false).FirstOrDefault(r => r.DisplayName.StartsWith("000000000312345678_" + guid + "_"));
                Assert.NotNull(uploaded);
                using (StreamReader reader = new StreamReader(((IFile)uploaded).GetReadStream(), Encoding.UTF8))
                    Assert.Contains(guid, reader.ReadToEnd());

                // Uploading it sends it to the backend too, which then lists and hands it out.
                IResultService service = AgentHost.Channel<IResultService>("ResultService");
                // One result uploaded by ID gives one success overall and one on the partner
                // share.
                UploadResultReport report = service.UploadResultByID(result.ID);
                Assert.Equal(1, report.SuccessCount);
                Assert.Equal(1, report.SuccessCount_PartnerWebDav);
                ResultEntity after = service.GetResultByID(result.ID);
                Assert.Equal(ResultStatus.Uploaded, after.Status);
                Assert.Equal(UploadChannelStatus.Succeeded, after.UploadSAPStatus);

                BackendServiceConnection backend = new BackendServiceConnection("supporthub", "Stand1n!", AuthenticationType.Password);
                PostboxEntries entries;
                Assert.True(backend.ListRequest("000000000312345678", "SHBRSPUPLOADTSKR", "STRUCTURED", out entries));
                List<SupportHubData> sent = new List<SupportHubData>();
                Assert.True(backend.GetEntriesRequest("000000000312345678", entries, ref sent));
                // The postbox can hold entries from earlier runs, so Last takes the last payload
                // in the list whose TASK_GUID is this task.
                XmlDocument payload = sent.Select(d => Xml(d.DataPckg.Data.Content)).Last(d => d.SelectSingleNode("/TASK_RESULT/TASK_GUID").InnerText == guid);
                // RESULT_DATA carries the result as Base64 of UTF-8 text, which is decoded before
                // the GUID is searched for.
                string data = Encoding.UTF8.GetString(Convert.FromBase64String(payload.SelectSingleNode("/TASK_RESULT/RESULT_DATA").InnerText));
                Assert.Contains(guid, data);
            }
            finally
            {
                // Turning the channel off in finally means later tests on the shared agent host do
                // not upload to the share, even when an assertion above failed.
                host.SetProperty(Channels, "PartnerChannel.Enabled", "False");
            }
        }

        /// <summary>
        /// Runs the task on the company database through the service and returns its newest result.
        /// </summary>
        private ResultEntity Run(string guid)
        {
            RunEvents events = new RunEvents();
            int company = host.CompanyID;
            AgentHost.Session<ITaskExecutionService>(events, "TaskExecutionService", execution =>
            {
                // ExecuteTask runs on a background task because the call may not return within its
                // timeout; timeouts and communication faults there are swallowed, and the
                // session's events decide instead.
                System.Threading.Tasks.Task.Run(() =>
                {
                    try { execution.ExecuteTask(guid, new TaskExecutionParameters { DatabaseList = new List<int> { company } }); }
                    catch (TimeoutException) { }
                    catch (CommunicationException) { }
                });
                // The run counts as done once any event text contains report; on a timeout the
                // collected events become the failure message.
                Assert.True(events.Wait(e => e.Contains("report")), string.Join("; ", events.Events));
            });
            // The result with the highest ID is taken as this run's.
            return AgentHost.Channel<IResultService>("ResultService").GetResultsByTaskGuid(guid).OrderByDescending(r => r.ID).First();
        }

        private static WebDavConnection Connect(string url)
        {
            return new WebDavConnection(new ConnectionSetting(url, false) { Credential = new NetworkCredential("webdav", "Stand1n!") });
        }

        private static IFolder Folder(IFolder parent, string name)
        {
            // Returns the existing folder child with that display name, creating one only when
            // none matches.
            return parent.GetChildren(false).OfType<IFolder>().FirstOrDefault(f => f.DisplayName == name) ?? parent.CreateFolder(name);
        }

        private static XmlDocument Xml(string text)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }
    }
}
