/*
 * Checks that WebDavResultDownloader copies a result file from the share's Results folder into a
 * local folder and then deletes it on the share. StartWebDav returns at once if the share's port
 * answers; otherwise it runs stubs/standins.sh start from the repository root and polls. Send
 * issues raw WebDAV and HTTP requests with basic credentials and returns the status, error
 * statuses included. The test puts the file on the share, saves the connection setting and a
 * reporting config through ReportingServiceController.Current, starts the downloader, and polls
 * until both sides show the move. Each test instance gets its own temp folder, which Dispose
 * removes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.WebDav;
using SyveTia.ResultDownloader;
using Xunit;

namespace SyveTia.Tests
{
    /// <summary>
    /// The WebDAV result downloader against the WebDAV stand-in (apache2 mod_dav, stubs/webdav, started by
    /// stubs/standins.sh; basic authentication): the share that Config/RSP.Agent.Studio.System.config names.
    /// </summary>
    public class ResultDownloadTests : IDisposable
    {
        private const string ShareUrl = "http://127.0.0.1:48880/";
        private static readonly NetworkCredential Login = new NetworkCredential("webdav", "Stand1n!");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "syvetia-download-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // The folder exists only once the downloader has written into it.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private static void StartWebDav()
        {
            var share = new Uri(ShareUrl);
            Func<bool> open = () =>
            {
                try { using (var c = new TcpClient()) { c.Connect(share.Host, share.Port); return true; } }
                catch (SocketException) { return false; }
            };
            if (open()) return;
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs", "standins.sh"))) dir = dir.Parent;
            Assert.True(dir != null, "stubs/standins.sh not found");
            using (var p = Process.Start(new ProcessStartInfo("bash", "stubs/standins.sh start") { WorkingDirectory = dir.FullName, UseShellExecute = false }))
                p.WaitForExit();
            // Polls at most 60 times at 500 ms, about 30 s, and the assertion below then fails if
            // the share still does not answer.
            for (int i = 0; i < 60 && !open(); i++) Thread.Sleep(500);
            Assert.True(open(), "The WebDAV stand-in does not answer on " + ShareUrl);
        }

        private static HttpStatusCode Send(string method, string url, string body = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Credentials = Login;
            if (body != null)
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(body);
                // ContentLength is set before the body is written to the request stream.
                request.ContentLength = data.Length;
                using (var stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
            }
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse()) return response.StatusCode;
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                using (var response = (HttpWebResponse)ex.Response) return response.StatusCode;
            }
        }

        [Fact]
        public void ResultFileOnTheShareIsDownloadedAndRemovedThere()
        {
            StartWebDav();
            string name = "result-" + Guid.NewGuid().ToString("N") + ".xml";
            string content = "<Task GUID=\"" + name + "\" />";
            // The MKCOL status is ignored, since the folder may already exist from an earlier run.
            Send("MKCOL", ShareUrl + "Results/");
            // Created for a new file, NoContent for a replaced one.
            Assert.Contains(Send("PUT", ShareUrl + "Results/" + name, content), new[] { HttpStatusCode.Created, HttpStatusCode.NoContent });

            WebDavConnectionSettingUtility.Save(new ConnectionSetting(ShareUrl, false) { Credential = Login });
            ReportingServiceController.Current.ReportingConfig = new StudioReportingConfig { SyncResultInterval = 1 };
            // Runs after the setting is saved and the config is assigned. The Root assertion then
            // shows that the saved share URL was loaded.
            ReportingServiceController.Current.InitializeConfigSetting(ConfigType.WebDAV);
            Assert.Equal(ShareUrl, ReportingServiceController.Current.WebDAVConfig.Root);

            var downloader = new WebDavResultDownloader(folder);
            string local = Path.Combine(folder, name);
            try
            {
                Assert.True(downloader.Start());
                // Waits at most 100 × 300 ms, about 30 s, and stops early once the file exists
                // locally and the share answers NotFound for it.
                for (int i = 0; i < 100 && !(File.Exists(local) && Send("GET", ShareUrl + "Results/" + name) == HttpStatusCode.NotFound); i++)
                    Thread.Sleep(300);
            }
            finally
            {
                // Stop runs even when Start or the wait throws.
                downloader.Stop();
            }

            // Checked after the wait, so a timeout shows up as a missing file or a wrong status.
            Assert.Equal(content, File.ReadAllText(local));
            Assert.Equal(HttpStatusCode.NotFound, Send("GET", ShareUrl + "Results/" + name));
        }
    }
}
