/*
 * Starts the reporting web site once per test process and gives tests helpers that talk to the
 * site and its database. The first read of BaseUrl runs Start under a lock. Start makes sure the
 * reporting database exists, copies the built WebContent and two config files into a new temp
 * folder, writes a one-user config there, and hosts the copy with AspHost on a loopback port.
 * Later reads return the cached URL. Request and PostBack send HTTP requests to that URL, and
 * Insert and Count run SQL against the reporting database with the values passed as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIAReportingContainer;
using WelriVel.Tests;

namespace ElsaRia.Tests
{
    /// <summary>
    /// The reporting web site as the reporting service deploys and starts it: SyveTia's built WebContent and the
    /// pages' database config copied beside a Config folder holding one user ("reporter" / "Rep0rt!"), served by
    /// AspHost on a free loopback port against the reporting database in the SQL Server stand-in.
    /// </summary>
    public static class ReportingSite
    {
        public const string UserName = "reporter";
        public const string Password = "Rep0rt!";
        private static readonly object Sync = new object();
        /// <summary>
        /// Stays null until Start has run to its end, because it is assigned last. If Start throws,
        /// the next read of BaseUrl calls Start again.
        /// </summary>
        private static string baseUrl;

        public static string BaseUrl
        {
            get
            {
                // Concurrent first reads wait here for a single Start, so only one site is copied
                // and hosted.
                lock (Sync)
                {
                    if (baseUrl == null) Start();
                    return baseUrl;
                }
            }
        }

        private static void Start()
        {
            ReportingDatabase.EnsureCreated();
            // The trailing separator is trimmed so that DirectoryInfo names the output folder
            // itself. The name of its parent is taken as the build configuration, so an output
            // folder bin/Release/x gives Release, which is then looked up under SyveTia/bin.
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string configuration = bin.Parent.Name;
            // Climbs from the output folder to the first ancestor that holds stubs/standins.sh,
            // and takes that as the repository root.
            var root = bin;
            while (!File.Exists(Path.Combine(root.FullName, "stubs", "standins.sh"))) root = root.Parent;
            string built = Path.Combine(root.FullName, "SyveTia", "bin", configuration);

            // Each Start uses a new GUID-named folder, so the non-overwriting File.Copy calls
            // below never find an existing file.
            string site = Path.Combine(Path.GetTempPath(), "elsaria-tests-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(built, "WebContent"), Path.Combine(site, "WebContent"));
            Directory.CreateDirectory(Path.Combine(site, "Config"));
            foreach (var name in new[] { "BELTARIA.Agent.Common.System.config", "RSP.Agent.Common.System.config" })
                File.Copy(Path.Combine(built, "Config", name), Path.Combine(site, "Config", name));

            // Set before the user config below is written, and ends with a separator.
            Utility.ConfigurationFolder = Path.Combine(site, "Config") + Path.DirectorySeparatorChar;
            // One user in group "user1", with the hashed form of Password, an empty password
            // history, and the UserName and Password constants that tests log in with.
            new ConfigProvider<UserConfig>().SetConfig(new UserConfig
            {
                Users = new List<User> { new User { GroupName = "user1", Name = UserName, Password = HashCryptographer.Encrypt(Password), HistoricalPasswords = new List<string>() } }
            });

            // Port 0 lets the OS pick a free loopback port. The listener is stopped at once so
            // that AspHost can bind the same port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            AspHost.Create(port, "/", Path.Combine(site, "WebContent")).Start();
            baseUrl = "http://localhost:" + port + "/";
        }

        /// <summary>
        /// Recursive copy. File.Copy is called without overwrite, so a file that already exists in
        /// the target throws.
        /// </summary>
        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>One answer of the site: status, headers and body.</summary>
        public class Page
        {
            public HttpStatusCode Status;
            public WebHeaderCollection Headers;
            public byte[] Body;
            /// <summary>
            /// Decodes the whole body as UTF-8 on every read. Binary bodies come back with
            /// replacement characters.
            /// </summary>
            public string Text { get { return Encoding.UTF8.GetString(Body); } }
        }

        /// <summary>Sends one request (no redirects followed), with the session cookie when given.</summary>
        public static Page Request(string page, string cookie = null, IDictionary<string, string> form = null)
        {
            // Reading BaseUrl here starts the site on the first request.
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + page);
            // Redirect answers come back as they are, with their status and Location header,
            // instead of the page they point to.
            request.AllowAutoRedirect = false;
            request.Timeout = 180000;
            if (cookie != null) request.Headers[HttpRequestHeader.Cookie] = cookie;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // Each key and value is URL-encoded and the pairs are joined with "&". For example
                // {"a": "x y", "b": "1"} becomes "a=x+y&b=1".
                byte[] body = Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value))));
                using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            // Error statuses such as 404 or 500 raise a WebException that still carries the
            // response, and that response becomes the Page. Failures without a response, such as a
            // timeout or a refused connection, propagate.
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
            using (response)
            using (var stream = response.GetResponseStream())
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return new Page { Status = response.StatusCode, Headers = response.Headers, Body = buffer.ToArray() };
            }
        }

        /// <summary>Posts the page's form back with its hidden fields plus the given fields.</summary>
        public static Page PostBack(string page, Page shown, params string[] nameValues)
        {
            // The regex needs double-quoted type="hidden", name and value attributes. A hidden
            // input with no value gets "", and a repeated name keeps the last value found.
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(shown.Text, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                var name = Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                fields[name] = WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            // Arguments alternate name and value. Given fields overwrite hidden fields of the same
            // name, and an odd count throws at the last name.
            for (int i = 0; i < nameValues.Length; i += 2) fields[nameValues[i]] = nameValues[i + 1];
            // Sent without a cookie.
            return Request(page, null, fields);
        }

        /// <summary>Inserts one row and returns its identity.</summary>
        public static int Insert(string table, params object[] nameValues)
        {
            using (var connection = new SqlConnection(ReportingDatabase.ConnectionString(ReportingDatabase.Name)))
            {
                connection.Open();
                // Even positions are column names and odd positions are values. An odd trailing
                // item is dropped because Length / 2 rounds down. ("Name", "a", "Age", 3) builds
                // INSERT INTO [T] ([Name], [Age]) VALUES (@Name, @Age).
                var names = Enumerable.Range(0, nameValues.Length / 2).Select(i => (string)nameValues[2 * i]).ToList();
                var command = new SqlCommand("INSERT INTO [" + table + "] (" + string.Join(", ", names.Select(n => "[" + n + "]")) + ") VALUES (" +
                    string.Join(", ", names.Select(n => "@" + n)) + "); SELECT CAST(SCOPE_IDENTITY() AS int)", connection);
                for (int i = 0; i < names.Count; i++) command.Parameters.AddWithValue("@" + names[i], nameValues[2 * i + 1]);
                // For a table without an identity column, SCOPE_IDENTITY is NULL, and
                // Convert.ToInt32 of DBNull throws InvalidCastException.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Runs any SQL and converts the first column of the first row to int. Parameter names are
        /// passed with their "@". A query with no rows gives null, which converts to 0.
        /// </summary>
        public static int Count(string sql, params object[] nameValues)
        {
            using (var connection = new SqlConnection(ReportingDatabase.ConnectionString(ReportingDatabase.Name)))
            {
                connection.Open();
                var command = new SqlCommand(sql, connection);
                for (int i = 0; i < nameValues.Length; i += 2) command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
