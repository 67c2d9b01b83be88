/*
 * Serves web pages in-process. Create copies the assembly into the site's bin folder, creates an
 * ASP.NET application domain and configures the Asp object that lives there through a proxy; the
 * caller then calls Start. Start opens an HttpListener on localhost and runs Listen on a
 * background thread. Listen redirects the bare directory to Default.aspx, answers AuthenticateUser
 * itself, and queues every other request to the ASP.NET runtime through a ListenerWorkerRequest.
 * Stop closes the listener, which ends Listen.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Caching;
using System.Web.Hosting;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIAReportingContainer
{
    /// <summary>
    /// Creates the in-process ASP.NET host for the reporting web pages.
    /// </summary>
    public static class AspHost
    {
        /// <summary>
        /// Creates the host in its own ASP.NET application domain rooted at physicalDirectory. That domain
        /// loads the host from physicalDirectory\bin, so this assembly is copied there when missing or
        /// older. Start begins serving http://localhost:{port}{virtualDirectory}.
        /// </summary>
        public static Asp Create(int port, string virtualDirectory, string physicalDirectory)
        {
            // The file of the assembly that holds Asp, which the new domain must be able to load.
            string hostAssembly = typeof(Asp).Assembly.Location;
            string bin = Path.Combine(physicalDirectory, "bin");
            string copy = Path.Combine(bin, Path.GetFileName(hostAssembly));
            Directory.CreateDirectory(bin);
            // Compares last-write times in UTC. A copy that is as new as the source or newer is
            // left alone.
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) < File.GetLastWriteTimeUtc(hostAssembly))
            {
                File.Copy(hostAssembly, copy, true);
            }

            // With a trailing separator the domain's BaseDirectory ends in one, as the pages expect (Mono keeps the
            // path as given).
            string appBase = physicalDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Returns a proxy to an Asp created in the new domain; calls on it cross domains,
            // which is why Asp derives from MarshalByRefObject.
            Asp asp = (Asp)ApplicationHost.CreateApplicationHost(typeof(Asp), virtualDirectory, appBase);
            // Runs inside the new domain, which stores the values Start and Listen need there.
            asp.Configure(port, virtualDirectory, physicalDirectory);
            return asp;
        }
    }

    /// <summary>
    /// Lives in the ASP.NET application domain: an HttpListener hands each request to the ASP.NET runtime.
    /// </summary>
    public class Asp : MarshalByRefObject
    {
        private HttpListener listener;
        private Thread listenerThread;
        private int port;
        private string virtualDirectory;
        private string physicalDirectory;

        public void Configure(int port, string virtualDirectory, string physicalDirectory)
        {
            this.port = port;
            // Forces a trailing slash, which HttpListener prefixes need and the path tests in
            // Listen rely on. For example, "/reports" becomes "/reports/", so
            // "/reports/AuthenticateUser" is matched.
            this.virtualDirectory = virtualDirectory.EndsWith("/") ? virtualDirectory : virtualDirectory + "/";
            this.physicalDirectory = physicalDirectory;
            // The task details page reads results through SyveTia.Program.GetResultXml in this domain.
            SyveTia.ReportingServiceController.Current.InitializeConfigSetting(SyveTia.ConfigType.Database);
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://localhost:{0}{1}", port, virtualDirectory));
            listener.Start();
            // A background thread does not keep the process alive once the foreground threads end.
            listenerThread = new Thread(Listen) { IsBackground = true };
            listenerThread.Start();
        }

        /// <summary>
        /// Closing the listener makes a blocked GetContext throw, and Listen returns on that
        /// exception. Clearing the field makes a second Stop do nothing, and a later Start creates
        /// a new listener.
        /// </summary>
        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        /// <summary>
        /// A null lease keeps the cross-domain proxy alive for as long as the domain lives, instead
        /// of expiring after idle time.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// GET /AuthenticateUser?username=..&amp;password=.. as the log-in page sends it (password ProtectedData
        /// encrypted). The user must be one of the users kept in the Users config (UserConfig) and the password
        /// must hash to the stored one. Answers {success, sessionId, message}; a session lives in the application
        /// cache under "SessionID:&lt;id&gt;" (the user name) and expires after 20 idle minutes.
        /// </summary>
        private void AuthenticateUser(HttpListenerContext context)
        {
            var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            string userName = query["username"];
            // A missing password is passed to Decrypt as an empty string. A failure here is not
            // inside the try below.
            string password = ProtectedDataCryptographer.Decrypt(query["password"] ?? string.Empty);
            User user = null;
            try
            {
                // A missing user name or any error while reading the Users config counts as an
                // unknown user.
                user = string.IsNullOrEmpty(userName) ? null : new ConfigProvider<UserConfig>().GetConfig().GetUser(userName);
            }
            catch (Exception)
            {
            }

            string json;
            // The stored value may hold comma-separated parts, and only the part before the first
            // comma is compared with the Base64 SHA-256 of the decrypted password. For example, a
            // stored "abc=,x" is compared as "abc=".
            if (user != null && user.Password != null && user.Password.Split(',')[0] == HashCryptographer.Encrypt(password))
            {
                // The "N" format gives 32 hex digits without hyphens, which the JSON below embeds
                // without escaping.
                string sessionId = Guid.NewGuid().ToString("N");
                // Sliding expiration restarts the 20 minutes each time the entry is read.
                HttpRuntime.Cache.Insert("SessionID:" + sessionId, user.Name, null, Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(20));
                json = "{\"success\":true,\"sessionId\":\"" + sessionId + "\",\"message\":\"\"}";
            }
            else
            {
                json = "{\"success\":false,\"sessionId\":null,\"message\":\"Invalid user name or password.\"}";
            }

            // The length is set before the body is written, and Close then ends the response.
            byte[] body = System.Text.Encoding.UTF8.GetBytes(json);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private void Listen()
        {
            // Taken once so that Stop setting the field to null cannot break the loop; the loop
            // ends when this listener stops listening.
            HttpListener current = listener;
            while (current != null && current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Blocks until a request arrives. Closing the listener throws one of the two
                    // exceptions below, which ends the thread.
                    context = current.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string path = context.Request.Url.AbsolutePath;
                // Only an exact match of the directory path counts as the start page.
                if (path == virtualDirectory)
                {
                    // The site's start page.
                    context.Response.Redirect(virtualDirectory + "Default.aspx");
                    context.Response.Close();
                    continue;
                }
                if (path == virtualDirectory + "AuthenticateUser")
                {
                    // Runs on the thread pool so the loop can go straight back to GetContext; the
                    // context travels as the state argument.
                    ThreadPool.QueueUserWorkItem(state => AuthenticateUser((HttpListenerContext)state), context);
                    continue;
                }
                // The runtime drives the worker request, which writes the response back into this
                // context.
                ThreadPool.QueueUserWorkItem(state => HttpRuntime.ProcessRequest(new ListenerWorkerRequest((HttpListenerContext)state, virtualDirectory, physicalDirectory)), context);
            }
        }
    }

    /// <summary>
    /// Passes one HttpListener request (verb, headers, body) to ASP.NET and its response back.
    /// </summary>
    internal class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext context;
        private readonly string virtualDirectory;
        private readonly string physicalDirectory;

        /// <summary>
        /// The base constructor gets the page path and query without their leading '/' and '?' and
        /// no output writer, since all output goes through the overrides below.
        /// </summary>
        public ListenerWorkerRequest(HttpListenerContext context, string virtualDirectory, string physicalDirectory)
            : base(context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), null)
        {
            this.context = context;
            this.virtualDirectory = virtualDirectory;
            this.physicalDirectory = physicalDirectory;
        }

        public override string GetUriPath() { return context.Request.Url.AbsolutePath; }
        public override string GetQueryString() { return context.Request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return context.Request.RawUrl; }
        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + context.Request.ProtocolVersion; }
        public override string GetRemoteAddress() { return context.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return context.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return context.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return context.Request.LocalEndPoint.Port; }
        /// <summary>
        /// For example, "/reports/" gives "/reports", and "/" stays "/".
        /// </summary>
        public override string GetAppPath() { return virtualDirectory.Length > 1 ? virtualDirectory.TrimEnd('/') : "/"; }
        public override string GetAppPathTranslated() { return physicalDirectory; }
        public override string GetFilePath() { return context.Request.Url.AbsolutePath; }
        public override string GetFilePathTranslated()
        {
            // Strips the application path from the URL path. For example, "/reports/sub/Page.aspx"
            // gives "sub/Page.aspx", which maps to physicalDirectory\sub\Page.aspx. At root "/"
            // the trimmed application path is empty, so only the leading slash is removed.
            string relative = context.Request.Url.AbsolutePath.Substring(GetAppPath().TrimEnd('/').Length).TrimStart('/');
            return Path.Combine(physicalDirectory, relative.Replace('/', Path.DirectorySeparatorChar));
        }
        public override string GetPathInfo() { return string.Empty; }

        public override string GetKnownRequestHeader(int index)
        {
            // Turns the runtime's header index into the header name and looks that name up.
            return context.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return context.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            var headers = context.Request.Headers;
            var list = new System.Collections.Generic.List<string[]>();
            foreach (string name in headers.AllKeys)
            {
                // Skips headers that have a known index, so that none is reported twice.
                if (GetKnownRequestHeaderIndex(name) < 0)
                    list.Add(new[] { name, headers[name] });
            }
            return list.ToArray();
        }

        /// <summary>
        /// Nothing is preloaded; the runtime pulls the body through ReadEntityBody.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }
        public override byte[] GetPreloadedEntityBody() { return null; }

        public override int ReadEntityBody(byte[] buffer, int size)
        {
            // Reads at most size bytes and returns 0 at the end of the body.
            return context.Request.InputStream.Read(buffer, 0, size);
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            context.Response.StatusCode = statusCode;
            context.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // These are dropped so that the listener's response handles length and chunking
            // itself.
            if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                return;
            // Content-Type and Location are set through the response properties instead of raw
            // headers.
            if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
                context.Response.ContentType = value;
            else if (string.Equals(name, "Location", StringComparison.OrdinalIgnoreCase))
                context.Response.RedirectLocation = value;
            else
                context.Response.AppendHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            context.Response.OutputStream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[64 * 1024];
                // A negative length means read to the end of the file. For example, offset 100 in
                // a 1000-byte file sends 900 bytes.
                long left = length < 0 ? file.Length - offset : length;
                int read;
                // Copies at most 64 KB per pass and stops when the count is reached or the file
                // ends early.
                while (left > 0 && (read = file.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
                {
                    context.Response.OutputStream.Write(buffer, 0, read);
                    left -= read;
                }
            }
        }

        public override void FlushResponse(bool finalFlush)
        {
            context.Response.OutputStream.Flush();
        }

        public override void EndOfRequest()
        {
            // Closing sends whatever response is still buffered and ends the request, so it must
            // come last.
            context.Response.Close();
        }
    }
}
