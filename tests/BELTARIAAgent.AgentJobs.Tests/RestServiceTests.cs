/*
 * Checks the agent's REST host over HTTP. A file written to the Web folder under FilesFolder is
 * served with its content, a missing one answers 404, the generic upload service lists no items,
 * and starting an unknown upload is refused.
 */
using System.IO;
using System.Net;
using BELTARIA.Agent.Common.Utilities;
using Xunit;

namespace BELTARIA.Agent.AgentJobs.Tests
{
    [Collection("agent")]
    public class RestServiceTests
    {
        private readonly AgentHost agent;
        public RestServiceTests(AgentHost agent) { this.agent = agent; }

        /// <summary>
        /// Sends a GET and returns the status. On an error status body is null. A WebException with
        /// no response, such as a refused connection, is not caught.
        /// </summary>
        private static HttpStatusCode Get(string path, out string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + AgentHost.HttpPort + "/RSP/" + path);
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    body = reader.ReadToEnd();
                    return response.StatusCode;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                body = null;
                return ((HttpWebResponse)ex.Response).StatusCode;
            }
        }

        [Fact]
        public void WebFolderFilesAndUploadRequestsAreServedOverHttp()
        {
            string web = Path.Combine(Utility.FilesFolder, "Web");
            // CreateDirectory does nothing if the folder already exists, so reruns reuse it.
            Directory.CreateDirectory(web);
            File.WriteAllText(Path.Combine(web, "jobs.html"), "<p>jobs</p>");
            string body;
            Assert.Equal(HttpStatusCode.OK, Get("WebServer/jobs.html", out body));
            Assert.Equal("<p>jobs</p>", body);
            Assert.Equal(HttpStatusCode.NotFound, Get("WebServer/missing.html", out body));

            Assert.Equal(HttpStatusCode.OK, Get("ContentUploadService_Generic/GetAllUploadItems", out body));
            // "[]" holds only if no other test in the collection left an upload request behind.
            Assert.Equal("[]", body);
            // An unknown request cannot be started: a fault (HTTP 400 on .NET; Mono's webHttp answers it with 500).
            Assert.NotEqual(HttpStatusCode.OK, Get("ContentUploadService_Generic/StartUpload?guid=nothing", out body));
        }
    }
}
