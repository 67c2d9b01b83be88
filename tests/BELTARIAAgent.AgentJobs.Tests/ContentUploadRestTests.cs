/*
 * Drives the agent's generic content-upload REST endpoint over plain HTTP against the shared agent
 * host. One test imports an upload request together with its key and checks that it is approved
 * and listed. It then verifies the key, sees a duplicate import refused, pauses and rejects the
 * request, and deletes it through the duplex service channel. All HTTP traffic goes through one
 * helper that hands back both the status code and the body, error responses included.
 */
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    /// <summary>
    /// Classes in the "agent" collection share one AgentHost fixture, and xUnit does not run them
    /// in parallel with each other.
    /// </summary>
    [Collection("agent")]
    public class ContentUploadRestTests
    {
        private readonly AgentHost agent;
        public ContentUploadRestTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// A null body sends a GET; any other body is sent as a UTF-8 POST. Error statuses come
        /// back as the return value, with their body in answer, so tests can assert on them instead
        /// of catching exceptions.
        /// </summary>
        private static HttpStatusCode Call(string path, string body, out string answer)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + AgentHost.HttpPort + "/RSP/ContentUploadService_Generic/" + path);
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                request.Method = "POST";
                request.ContentType = "application/octet-stream";
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
            }
            // HttpWebRequest throws WebException for any non-success status. The filter catches
            // only those that carry a response, so a failed connection still fails the test.
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    answer = reader.ReadToEnd();
                    return response.StatusCode;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                    answer = reader.ReadToEnd();
                return ((HttpWebResponse)ex.Response).StatusCode;
            }
        }

        [Fact]
        public void WebClientImportsARequestWithItsKeyAndPausesAndRejectsIt()
        {
            const string guid = "C800000031";
            string answer;
            // The body comes from the content-upload tests' CurTask for this GUID. "jobs-key" is
            // the key verified again below.
            HttpStatusCode imported = Call("ImportUploadItem?key=jobs-key", ContentUploadTests.CurTask(guid), out answer);
            Assert.True(imported == HttpStatusCode.OK, answer);
            // A request that comes with its key is approved at once.
            Assert.Contains("\"GUID\":\"" + guid + "\"", answer);
            Assert.Contains("\"Status\":\"Approved\"", answer);
            Assert.Contains("\"IncidentNo\":\"4711\"", answer);
            Assert.Equal(HttpStatusCode.OK, Call("GetAllUploadItems", null, out answer));
            Assert.Contains("\"GUID\":\"" + guid + "\"", answer);

            // The key guards the request; the same request cannot come twice (failures answer HTTP 500).
            Assert.Equal(HttpStatusCode.OK, Call("VerifyEncryptionKeyWithGuid?guid=" + guid + "&key=jobs-key", null, out answer));
            Assert.NotEqual(HttpStatusCode.OK, Call("VerifyEncryptionKeyWithGuid?guid=" + guid + "&key=other", null, out answer));
            // The second import of the same GUID must fail even though it brings the right key.
            Assert.NotEqual(HttpStatusCode.OK, Call("ImportUploadItem?key=jobs-key", ContentUploadTests.CurTask(guid), out answer));

            Assert.Equal(HttpStatusCode.OK, Call("PauseUpload?guid=" + guid, null, out answer));
            Assert.Equal(HttpStatusCode.OK, Call("GetAllUploadItems", null, out answer));
            Assert.Contains("\"Status\":\"Paused\"", answer);
            Assert.Equal(HttpStatusCode.OK, Call("RejectUpload?guid=" + guid, null, out answer));
            // A rejected request holds no contents, so it cannot be started.
            Assert.NotEqual(HttpStatusCode.OK, Call("StartUpload?guid=" + guid, null, out answer));

            // ContentUploadTests is the callback object for this duplex channel. Deleting the
            // request leaves the upload list empty, and RestServiceTests expects exactly that when
            // it asks for "[]".
            BELTARIA.Agent.Services.IContentUploadService uploads = AgentHost.DuplexChannel<BELTARIA.Agent.Services.IContentUploadService>(new ContentUploadTests(agent), "ContentUploadService");
            Assert.True(uploads.DeleteRequest(uploads.GetRequestByGuid(guid)));
        }
    }
}
