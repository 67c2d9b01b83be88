/*
 * Drives content upload requests through the agent's WCF services from start to end. A signed task
 * file is built in memory and uploaded through the file service. It is then parsed into a request,
 * which is imported, approved, started, paused, rejected, saved or deleted through the content
 * upload service. The class implements both callback contracts so it can be handed to duplex
 * channels, and it records each request change it is called back with. Calls that must reach the
 * agent in process, such as the task importer, go through OnThread. The first test checks its
 * upload by downloading what landed in the WebDAV folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Services.DataContracts;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    /// <summary>
    /// The agent collection supplies the AgentHost that xUnit passes to the constructor; the other
    /// test classes here share it.
    /// </summary>
    [Collection("agent")]
    public class ContentUploadTests : IContentUploadCallBackService, IFileServiceCallback
    {
        /// <summary>
        /// Base URL of the WebDAV endpoint: CurTask puts it into the request as the folder's Uri,
        /// and the first test reads files back below it under "cur-&lt;guid&gt;/".
        /// </summary>
        public const string WebDav = "http://127.0.0.1:48880/";
        private readonly AgentHost agent;
        public ContentUploadTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Filled by OnUploadRequestChanged, which the agent may call on a thread other than the
        /// test's, so both the add and the final check lock on the list.
        /// </summary>
        private readonly List<string> requestChanges = new List<string>();

        /// <summary>
        /// Each entry is "&lt;task guid&gt; &lt;operation&gt;";
        /// StatusChangeIsSentToTheConsoleAsAnUpdate compares against "C800000025 Update".
        /// </summary>
        public void OnUploadRequestChanged(CurUploadRequestEntity request, RSPCallBackOperation operation) { lock (requestChanges) requestChanges.Add(request.Task.Guid + " " + operation); }
        /// <summary>
        /// Left empty: only request changes are checked, and these two members exist to fulfil the
        /// callback contracts.
        /// </summary>
        public void OnCurContentUploadChanged(CurContentEntity content, RSPCallBackOperation operation) { }
        public void OnFileTransfer(string fileName, long totalBytes, long transferedBytes) { }

        /// <summary>
        /// A content upload request's task (CurInformationStep with the incident and the WebDAV folder, CurFileUploadStep),
        /// signed like the studio signs it.
        /// </summary>
        public static string CurTask(string guid, bool withInformation = true)
        {
            // The incident number 4711 is what the tests later look for in InformationText and in
            // the uploaded info file. The folder name "cur-<guid>" ties the WebDAV directory to
            // the request. The password goes in encrypted with ProtectedDataCryptographer, while
            // Get sends the same password in clear text.
            string information = "<CurRoot><SystemNumber>0000012345</SystemNumber><InstallationNumber>0020999999</InstallationNumber><IncidentNumber>4711</IncidentNumber>"
                + "<IncidentUrl>http://incident.example.org/4711</IncidentUrl><SAPConsultantList/><WebDav><Uri>" + WebDav + "</Uri><Directory>cur-" + guid + "</Directory>"
                + "<UserName>webdav</UserName><Password>" + ProtectedDataCryptographer.Encrypt("Stand1n!") + "</Password></WebDav></CurRoot>";
            // With withInformation false only the file upload step remains, and importing such a
            // task must fault.
            string steps = (withInformation ? "<Step Name=\"Information\" Type=\"Other\" TechType=\"CurInformationStep\"><Content><Script><![CDATA[" + information + "]]></Script></Content></Step>" : "")
                + "<Step Name=\"Files\" Type=\"Other\" TechType=\"CurFileUploadStep\"><Content><Script><![CDATA[<CurRoot><Description>logs</Description><FileExtensionList/></CurRoot>]]></Script></Content></Step>";
            XmlDocument doc = new XmlDocument();
            // One task whose GUID also appears in its name; the category ContentUploadRequest and
            // the two steps are what make it an upload request.
            doc.LoadXml("<Definition schema-version=\"2.0\"><Tasks><Task><General><Name>Upload " + guid + "</Name><GUID>" + guid + "</GUID><Category>ContentUploadRequest</Category>"
                + "<Version>1</Version><Status>New</Status><Priority>Medium</Priority><Description>Content upload</Description></General>"
                + "<Validity><DbTypes><DbType>*</DbType></DbTypes><RSPVersion><Version From=\"*\" To=\"*\"/></RSPVersion><InstallationTypes B1OnDemand=\"1\" B1OnPremise=\"1\"/></Validity>"
                + "<Parameters/><Schedule/><Steps>" + steps + "</Steps></Task></Tasks></Definition>");
            // The checksum is computed over the finished root element and added as a processing
            // instruction before it. Any later edit of the element, such as the Description swap
            // in RequestWhoseChecksumFailsIsNotImportedByItsGuid, no longer matches it.
            doc.InsertBefore(doc.CreateProcessingInstruction("checksum", TaskValidator.Current.GenerateChecksum(doc.DocumentElement.OuterXml)), doc.DocumentElement);
            return doc.OuterXml;
        }

        /// <summary>The request parsed from its task file, as the console's import wizard gets it.</summary>
        private CurUploadRequestEntity Parse(string guid, bool withInformation = true)
        {
            // A duplex channel with this instance as its callback object.
            IFileService files = AgentHost.DuplexChannel<IFileService>(this, "FileService");
            string onService = null;
            // The service writes back in onService where it stored the file; only that file name
            // is passed on to ParseRequest.
            Assert.True(files.UploadFile(FileCategory.Task, Encoding.UTF8.GetBytes(CurTask(guid, withInformation)), 0, guid + ".xml", ref onService, true));
            return Uploads(u => u.ParseRequest(Path.GetFileName(onService), null));
        }

        /// <summary>
        /// Opens a new duplex channel for every call, each time with this instance as the callback.
        /// </summary>
        private T Uploads<T>(Func<IContentUploadService, T> call)
        {
            return call(AgentHost.DuplexChannel<IContentUploadService>(this, "ContentUploadService"));
        }

        /// <summary>
        /// An in-process call on a thread of its own: the test thread may carry an ambient transaction (System.Transactions)
        /// that the SQL Server stand-in cannot join.
        /// </summary>
        public static T OnThread<T>(Func<T> call)
        {
            T result = default(T);
            Exception error = null;
            // The worker catches any exception instead of letting it escape its thread, which in
            // .NET would end the process.
            System.Threading.Thread thread = new System.Threading.Thread(() => { try { result = call(); } catch (Exception ex) { error = ex; } });
            thread.Start();
            thread.Join();
            // The exception is rethrown on the caller's thread after Join, so an Assert.ThrowsAny
            // wrapped around OnThread sees it.
            if (error != null)
                throw error;
            return result;
        }

        /// <summary>
        /// FileName is a path on the agent's own machine. The other tests point it at never.log,
        /// which is never written.
        /// </summary>
        private static CurContentEntity FileContent(string path)
        {
            // Without its FileContentDetails: Mono's WCF does not read [ServiceKnownType] (a file on the agent needs none).
            return new CurContentEntity { Type = CurContentType.File, FileName = path, Status = CurContentStatus.New, Size = -1, ChunkCount = -1, LastFinishedChunkIndex = -1 };
        }

        /// <summary>
        /// Reads a file back from the WebDAV folder with the user name and password that CurTask
        /// writes into the request.
        /// </summary>
        private static byte[] Get(string url)
        {
            using (WebClient client = new WebClient { Credentials = new NetworkCredential("webdav", "Stand1n!") })
                return client.DownloadData(url);
        }

        [Fact]
        public void ImportedRequestIsApprovedStartedAndItsFileUploadedToTheWebDavFolder()
        {
            const string guid = "C800000021";
            string file = Path.Combine(AgentHost.Work, "agentjobs-cur", "trace.log");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // 3000 bytes from a seeded Random, so every run uploads the same content.
            byte[] data = new byte[3000];
            new Random(21).NextBytes(data);
            File.WriteAllBytes(file, data);
            // With compression off the uploaded part is byte for byte the file written above. This
            // is what the assert on trace.log.part1 relies on, and the whole 3000 bytes arrive
            // there as a single part.
            IConfigurationService config = AgentHost.Channel<IConfigurationService>("ConfigurationService");
            UploadConfig upload = config.GetUploadConfig();
            upload.ChunkSize = 1;
            upload.CompressionEnable = false;
            upload.UploadTimeLimitEnable = false;
            config.SetUploadConfig(upload);

            // Parse uploads the signed task and hands back the request before anything is stored.
            CurUploadRequestEntity request = Parse(guid);
            Assert.Contains("<IncidentNumber>4711</IncidentNumber>", request.InformationText);
            // The content is attached on the client side before the import, so the agent stores it
            // with the request.
            request.Contents.Add(FileContent(file));
            Assert.True(Uploads(u => u.ImportCurRequest(request)));
            CurUploadRequestEntity imported = Uploads(u => u.GetRequestByGuid(guid));
            // An imported request waits for approval and keeps the one content added before
            // import.
            Assert.Equal(CurUploadRequestStatus.WaitingForApproval, imported.Status);
            Assert.Single(imported.Contents);
            // Approval has to come first; RequestRulesOnImportApprovalPauseAndReject shows that
            // starting a request still waiting for approval is refused.
            Assert.True(Uploads(u => u.ApproveRequest(guid)));
            Assert.True(Uploads(u => u.StartRequest(guid)));

            // The upload monitor looks for queued contents every 5 seconds.
            for (int i = 0; i < 120 && Uploads(u => u.GetRequestByGuid(guid)).Status != CurUploadRequestStatus.Finished; i++)
                System.Threading.Thread.Sleep(500);
            // The poll above stops after at most 120 rounds of 500 ms, about 60 s. If the upload
            // has not finished by then, the asserts below fail on the last status instead of the
            // test hanging.
            CurUploadRequestEntity finished = Uploads(u => u.GetRequestByGuid(guid));
            Assert.Equal(CurUploadRequestStatus.Finished, finished.Status);
            Assert.Equal(CurContentStatus.Uploaded, finished.Contents.Single().Status);
            // The file arrives as "<name>.part1" in the request's folder.
            Assert.Equal(data, Get(WebDav + "cur-" + guid + "/trace.log.part1"));
            // Besides the file parts, the folder gets "<guid>.info.xml" carrying the information
            // step.
            Assert.Contains("<IncidentNumber>4711</IncidentNumber>", Encoding.UTF8.GetString(Get(WebDav + "cur-" + guid + "/" + guid + ".info.xml")));
            // After deletion the lookup by GUID gives null rather than a fault.
            Assert.True(Uploads(u => u.DeleteRequest(finished)));
            Assert.Null(Uploads(u => u.GetRequestByGuid(guid)));
        }

        [Fact]
        public void RequestRulesOnImportApprovalPauseAndReject()
        {
            // A task without its information step is no content upload request; the same request cannot come twice.
            // (In process: Mono's duplex channels do not pass faults back to the caller.)
            CurUploadRequestEntity bare = Parse("C800000022", false);
            // Called in process through TaskImporter, not over the service channel, so the fault
            // reaches the test.
            Assert.ThrowsAny<FaultException>(() => OnThread(() => TaskImporter.Current.ImportTaskEntity(bare, TaskSourceType.Import)));
            // The failed import leaves no task behind.
            Assert.Null(OnThread(() => AgentController.Current.GetTaskEntityByGUID("C800000022")));
            CurUploadRequestEntity request = Parse("C800000023");
            request.Contents.Add(FileContent(Path.Combine(AgentHost.Work, "agentjobs-cur", "never.log")));
            Assert.True(Uploads(u => u.ImportCurRequest(request)));
            CurUploadRequestEntity again = Parse("C800000023");
            // The second import of GUID C800000023 faults, even though the task was parsed afresh.
            Assert.ThrowsAny<FaultException>(() => OnThread(() => TaskImporter.Current.ImportTaskEntity(again, TaskSourceType.Import)));
            // An unknown GUID gives false rather than a fault.
            Assert.False(Uploads(u => u.ApproveRequest("C8-unknown")));
            Assert.False(Uploads(u => u.StartRequest("C8-unknown")));

            // A request waiting for approval cannot be started, and pausing leaves it waiting.
            Assert.False(Uploads(u => u.StartRequest("C800000023")));
            // Pausing succeeds but does not change a request that is still waiting for approval.
            Assert.True(Uploads(u => u.PauseRequest("C800000023")));
            Assert.Equal(CurUploadRequestStatus.WaitingForApproval, Uploads(u => u.GetRequestByGuid("C800000023")).Status);

            // Rejecting removes the contents; a rejected request without contents cannot be started.
            Assert.True(Uploads(u => u.RejectRequest("C800000023")));
            // The rejected request stays stored with status Rejected and an empty content list
            // until it is deleted.
            CurUploadRequestEntity rejected = Uploads(u => u.GetRequestByGuid("C800000023"));
            Assert.Equal(CurUploadRequestStatus.Rejected, rejected.Status);
            Assert.Empty(rejected.Contents);
            Assert.False(Uploads(u => u.StartRequest("C800000023")));
            // A rejected request is not counted among those in process.
            Assert.DoesNotContain(Uploads(u => u.GetInProcessRequests()), r => r.Task.Guid == "C800000023");
            Assert.True(Uploads(u => u.DeleteRequest(rejected)));
        }

        [Fact]
        public void StatusChangeIsSentToTheConsoleAsAnUpdate()
        {
            CurUploadRequestEntity request = Parse("C800000025");
            request.Contents.Add(FileContent(Path.Combine(AgentHost.Work, "agentjobs-cur", "never.log")));
            Assert.True(Uploads(u => u.ImportCurRequest(request)));
            // This class stands in for the console that the agent calls back.
            AgentController.Current.UploadCallbackHelper.AttachCallBackService<IContentUploadCallBackService>(this);
            // The callback is attached on the shared AgentController.Current, so the finally
            // detaches it even if approval fails, keeping other tests from calling back into this
            // instance.
            try
            {
                Assert.True(Uploads(u => u.ApproveRequest("C800000025")));
            }
            finally
            {
                // Attaching null clears the callback before the delete below. As a result only the
                // approval's single Update is recorded.
                AgentController.Current.UploadCallbackHelper.AttachCallBackService<IContentUploadCallBackService>(null);
            }
            Assert.True(Uploads(u => u.DeleteRequest(u.GetRequestByGuid("C800000025"))));
            // Locked because the callback may have added to the list from another thread.
            lock (requestChanges)
                Assert.Equal(new[] { "C800000025 Update" }, requestChanges);
        }

        [Fact]
        public void SavingARequestKeepsItsContentThatIsStillUploading()
        {
            CurUploadRequestEntity request = Parse("C800000026");
            request.Contents.Add(FileContent(Path.Combine(AgentHost.Work, "agentjobs-cur", "never.log")));
            Assert.True(Uploads(u => u.ImportCurRequest(request)));
            CurUploadRequestEntity imported = Uploads(u => u.GetRequestByGuid("C800000026"));
            // The status is changed only on the client's copy; SaveRequest must carry it back.
            imported.Contents.Single().Status = CurContentStatus.Uploading;
            Assert.True(Uploads(u => u.SaveRequest(imported)));
            // The saved request still holds its content with status Uploading.
            Assert.Equal(CurContentStatus.Uploading, Uploads(u => u.GetRequestByGuid("C800000026")).Contents.Single().Status);
            Assert.True(Uploads(u => u.DeleteRequest(u.GetRequestByGuid("C800000026"))));
        }

        [Fact]
        public void RequestWhoseChecksumFailsIsNotImportedByItsGuid()
        {
            // The console's import of a request by its GUID takes only a task whose file passed the checksum.
            const string guid = "C800000024";
            IFileService files = AgentHost.DuplexChannel<IFileService>(this, "FileService");
            string onService = null;
            // The Description is changed after CurTask signed the document, so the file stored on
            // the service no longer matches its checksum.
            Assert.True(files.UploadFile(FileCategory.Task, Encoding.UTF8.GetBytes(CurTask(guid).Replace("<Description>logs</Description>", "<Description>all</Description>")), 0, guid + ".xml", ref onService, true));
            // Parsing the file with the failed checksum faults.
            Assert.ThrowsAny<FaultException>(() => OnThread(() => TaskImporter.Current.ParseCurTaskFile(Path.GetFileName(onService))));
            // Importing by GUID alone, with no parsed task behind it, gives false instead of a
            // fault.
            Assert.False(OnThread(() => TaskImporter.Current.ImportTaskEntity(new CurUploadRequestEntity { Task = new TaskEntity { Guid = guid } }, TaskSourceType.Import)));
            Assert.Null(OnThread(() => AgentController.Current.GetTaskEntityByGUID(guid)));
        }
    }
}
