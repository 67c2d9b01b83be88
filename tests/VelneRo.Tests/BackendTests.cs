/*
 * Drives the task backend's static helpers (Customer, Task, Assignment) against a real SQL Server
 * database and a WebDAV share. EnsureDatabase prepares both once per test process. It starts the
 * services if their ports are closed, creates the reporting database and its schema from an
 * embedded script, creates the Assignments folder and saves the connection settings that the
 * backend code reads. Each test calls EnsureDatabase, creates its own customers and tasks under
 * fresh GUIDs and system numbers, and reads results back through newly loaded objects. TaskXml
 * builds task definitions with the shared TaskHelper singleton, which is why these tests sit in
 * the "TaskHelper" collection together with the dialog tests.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Text.RegularExpressions;
using System.Threading;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Class.Task;
using Xunit;
using StudioTask = BELTARIA.Studio.Class.Task.Task;

namespace VelneRo.Tests
{
    /// <summary>
    /// The task backend task management runs on: customers, released tasks, assignments and
    /// approvals in BELTARIASrv, reached through the studio's stored database settings, and the
    /// approvals published to the customers' WebDAV folders. Needs the SQL Server and WebDAV
    /// stand-ins (stubs/standins.sh start, run here when their ports are closed).
    /// </summary>
    [Collection("TaskHelper")]
    public class BackendTests
    {
        private const string Server = "127.0.0.1,1433";
        private const string User = "sa";
        private const string Password = "Stand1n!";
        private const string ShareUrl = "http://127.0.0.1:48880/";
        /// <summary>
        /// The same WebDAV account serves the raw requests in Send and is also saved as the
        /// credential in the connection settings.
        /// </summary>
        private static readonly NetworkCredential Login = new NetworkCredential("webdav", "Stand1n!");
        /// <summary>
        /// Sync and ready make the setup run once per process, even when several test classes call
        /// EnsureDatabase. ready is set only after the last step, so a setup that throws is tried
        /// again on the next call.
        /// </summary>
        private static readonly object Sync = new object();
        private static bool ready;

        private static string ConnectionString(string database)
        {
            return new SqlConnectionStringBuilder { DataSource = Server, InitialCatalog = database, UserID = User, Password = Password }.ConnectionString;
        }

        /// <summary>
        /// Any SocketException on connect counts as closed, so a refused connection and an
        /// unreachable host look the same.
        /// </summary>
        private static bool PortOpen(int port)
        {
            try { using (TcpClient c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
            catch (SocketException) { return false; }
        }

        private static HttpWebResponse Send(string method, string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Credentials = Login;
            // Error statuses come back as responses instead of exceptions, so a MKCOL on a folder
            // that already exists does not fail the setup. A WebException that carries no
            // response, such as a connection failure, still throws.
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response is HttpWebResponse) { return (HttpWebResponse)ex.Response; }
        }

        /// <summary>
        /// The stand-in runs, BELTARIASrv holds the reporting tables, and the studio's settings
        /// name that server.
        /// </summary>
        internal static void EnsureDatabase()
        {
            lock (Sync)
            {
                if (ready) return;
                // Both ports must answer. If either one is closed the start script runs, even when
                // the other service is already up.
                if (!PortOpen(1433) || !PortOpen(48880))
                {
                    DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                    while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs", "standins.sh"))) dir = dir.Parent;
                    using (Process p = Process.Start(new ProcessStartInfo("bash", "stubs/standins.sh start") { WorkingDirectory = dir.FullName, UseShellExecute = false }))
                        p.WaitForExit();
                    // The script may return before the services listen, so the ports are polled up
                    // to 120 times at 500 ms, about 60 seconds. If they are still closed, the loop
                    // ends quietly and the next connection attempt fails instead.
                    for (int i = 0; i < 120 && !(PortOpen(1433) && PortOpen(48880)); i++) Thread.Sleep(500);
                }
                // The database is created through master because a connection cannot name a
                // database that does not exist yet.
                using (SqlConnection master = new SqlConnection(ConnectionString("master")))
                {
                    master.Open();
                    SqlCommand exists = new SqlCommand("SELECT COUNT(*) FROM sys.databases WHERE name = @name", master);
                    exists.Parameters.AddWithValue("@name", "BELTARIASrv");
                    if (Convert.ToInt32(exists.ExecuteScalar()) == 0)
                        new SqlCommand("CREATE DATABASE [BELTARIASrv]", master).ExecuteNonQuery();
                }
                using (SqlConnection db = new SqlConnection(ConnectionString("BELTARIASrv")))
                {
                    db.Open();
                    // D_TaskDefinition is the marker that the schema script has already run; if
                    // that table exists, the whole script is skipped.
                    SqlCommand tables = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name", db);
                    tables.Parameters.AddWithValue("@name", "D_TaskDefinition");
                    if (Convert.ToInt32(tables.ExecuteScalar()) == 0)
                    {
                        string script;
                        using (Stream stream = typeof(WelriVel.BELTARIASrvDBFactory).Assembly.GetManifestResourceStream("WelriVel.ReportingDB.sql"))
                        using (StreamReader reader = new StreamReader(stream))
                            script = reader.ReadToEnd();
                        // GO is a batch separator for SQL tools, not a T-SQL statement, so the
                        // script is split on lines holding only GO and each batch runs on its own.
                        // Batches that are blank or made only of comment lines are not sent.
                        foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
                            if (batch.Trim().Length > 0 && !Regex.IsMatch(batch, @"^(\s*--[^\n]*\n?|\s)*$"))
                                new SqlCommand(batch, db).ExecuteNonQuery();
                    }
                }
                // The response is closed at once to release the connection. PublishedAction later
                // fetches the published approvals from under this Assignments folder.
                Send("MKCOL", ShareUrl + "Assignments/").Close();
                // These settings point the backend code at the same SQL Server and WebDAV share,
                // using a SQL login rather than a trusted connection.
                ConnectionSetting setting = new ConnectionSetting(ShareUrl, false)
                {
                    Credential = Login,
                    DatabaseServer = Server,
                    DatabaseUsername = User,
                    DatabasePassword = Password,
                    TrustedConnection = false
                };
                WebDavConnectionSettingUtility.Save(setting);
                ready = true;
            }
        }

        /// <summary>
        /// Builds task XML through the shared TaskHelper. It creates a task, loads the health-check
        /// template, overrides name, GUID and priority, saves to a temp file named after the GUID,
        /// then reads the text and deletes the file. TaskHelper.Instance holds one current task, so
        /// calls must not overlap with other tests that use it.
        /// </summary>
        private static string TaskXml(string guid, string name)
        {
            TaskHelper.Instance.CreateTask();
            TaskHelper.Instance.LoadTask(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskTemplate", "GenericHealthCheck.template.xml"));
            TaskHelper.Instance.Task.Name = name;
            TaskHelper.Instance.Task.Guid = guid;
            TaskHelper.Instance.Task.Priority = TaskPriority.High;
            string path = Path.Combine(Path.GetTempPath(), guid + ".xml");
            TaskHelper.Instance.SaveTask(path);
            string xml = File.ReadAllText(path);
            File.Delete(path);
            return xml;
        }

        [Fact]
        public void ReleasedTaskAssignedToACustomerKeepsItsApproval()
        {
            EnsureDatabase();
            // The database persists between runs, so each test makes a unique system number from
            // "SN" and the first 10 hex digits of a new GUID.
            string systemNumber = "SN" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string guid = Guid.NewGuid().ToString();

            Assert.False(Customer.IsExist(systemNumber, "0020000001"));
            // Insert is expected to return 1 for the one new customer.
            Assert.Equal(1, Customer.Insert(systemNumber, "0020000001", "Customer A", null));
            Assert.True(Customer.IsExist(systemNumber, "0020000001"));
            Assert.Contains("0020000001", Customer.LoadInstallationNumberBySystemNumber(systemNumber));

            // The fourth argument false means an existing task with this GUID is not replaced, as
            // the next test shows. Here the GUID is new, so the task is stored.
            StudioTask.SaveTask(guid, TaskXml(guid, "Released"), null, false, false);
            Assert.True(StudioTask.TaskExist(guid));
            StudioTask task = StudioTask.LoadTask(guid, false);
            Assert.Equal("Released", task.TaskName);
            Assert.Equal(TaskCategory.GenericHealthCheck, task.Category);
            Assert.Equal(TaskPriority.High, task.Priority);

            Customer customer = Customer.LoadAllCustomers().First(c => c.SystemNumber == systemNumber);
            // The assignment is checked below through freshly loaded customer and task objects, so
            // only what reached the database counts.
            customer.AssignTask(guid, false, ApprovalStatus.Approved, true);

            // Read back through fresh objects: the assignment and its approval were stored.
            Customer again = Customer.LoadAllCustomers().First(c => c.SystemNumber == systemNumber);
            Assert.Equal(ApprovalStatus.Approved, again.AssignedTasks[guid].Approval);
            StudioTask withAssignments = StudioTask.LoadTask(guid, true);
            Assignment assignment = Assert.Single(withAssignments.Assignments);
            Assert.Equal(systemNumber, assignment.Customer.SystemNumber);

            // The assignment's own approval and the task's default approval are saved by separate
            // calls. Both must survive a reload without overwriting each other.
            assignment.Approval = ApprovalStatus.Rejected;
            assignment.SaveTaskConfig();
            withAssignments.DefaultApproval = ApprovalStatus.Approved;
            withAssignments.SaveGenericApproval();
            StudioTask reloaded = StudioTask.LoadTask(guid, true);
            Assert.Equal(ApprovalStatus.Approved, reloaded.DefaultApproval);
            Assert.Equal(ApprovalStatus.Rejected, reloaded.Assignments[0].Approval);
        }

        [Fact]
        public void ReleasingAnExistingTaskReplacesItOnlyWhenAskedTo()
        {
            EnsureDatabase();
            string guid = Guid.NewGuid().ToString();
            StudioTask.SaveTask(guid, TaskXml(guid, "First"), null, false, false);

            // With the replace flag false, a second release of the same GUID is ignored and the
            // first name stays.
            StudioTask.SaveTask(guid, TaskXml(guid, "Second"), null, false, false);
            Assert.Equal("First", StudioTask.LoadTask(guid, false).TaskName);

            // With the flag true, the task is replaced and the given stylesheet is stored under
            // its file name.
            StudioTask.SaveTask(guid, TaskXml(guid, "Second"), new System.Collections.Generic.Dictionary<string, string> { { "s.xsl", "<xsl/>" } }, true, false);
            StudioTask replaced = StudioTask.LoadTask(guid, false);
            Assert.Equal("Second", replaced.TaskName);
            Assert.Equal("<xsl/>", replaced.Stylesheets["s.xsl"]);
        }
    
        [Fact]
        public void ApprovalsArePublishedToTheCustomersFolderAndTheGenericOneWins()
        {
            EnsureDatabase();
            string systemNumber = "SN" + Guid.NewGuid().ToString("N").Substring(0, 10);
            string guid = Guid.NewGuid().ToString();
            Customer.Insert(systemNumber, "0020000002", "Customer B", null);
            StudioTask.SaveTask(guid, TaskXml(guid, "Vendor task"), null, false, true);
            Customer customer = Customer.LoadAllCustomers().First(c => c.SystemNumber == systemNumber);
            customer.AssignTask(guid, false, ApprovalStatus.Approved, true);

            // RefreshPMRSettings writes the customer's PMRSettings.xml to the share, and the
            // published value is read back from there.
            customer.RefreshPMRSettings();
            Assert.Equal("1", PublishedAction(systemNumber, guid));

            StudioTask task = StudioTask.LoadTask(guid, true);
            // The task's default approval changes while the customer's assignment stays approved.
            // After a freshly loaded customer refreshes its file, the published value changes, so
            // the generic approval takes precedence.
            task.DefaultApproval = ApprovalStatus.Rejected;
            task.SaveGenericApproval();
            Customer.LoadAllCustomers().First(c => c.SystemNumber == systemNumber).RefreshPMRSettings();
            Assert.Equal("2", PublishedAction(systemNumber, guid));
        }

        private static string PublishedAction(string systemNumber, string taskID)
        {
            // The file sits at Assignments/<system number>/PMRSettings.xml, and a status other
            // than 200 fails the test before parsing. The value is the CONFIRM_STAT_TASK text of
            // the PMR element whose taskID attribute equals the task's GUID.
            using (HttpWebResponse response = Send("GET", ShareUrl + "Assignments/" + systemNumber + "/PMRSettings.xml"))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                XmlDocument doc = new XmlDocument();
                doc.Load(response.GetResponseStream());
                return doc.SelectSingleNode("/PMRSettings/PMR[@taskID='" + taskID + "']/CONFIRM_STAT_TASK").InnerText;
            }
        }
    }
}
