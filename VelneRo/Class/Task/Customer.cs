/*
 * Reads and changes customer rows of S_CustomerMasterData and task assignments of D_TaskAssignment
 * through BackendDatabase's parameterised Query and Execute, whose arguments bind to @p0, @p1 and
 * so on in order. Static methods serve the customer list and dialog. An instance stands for one
 * customer, builds its assignment dictionary keyed by task ID on first use, and AssignTask keeps
 * that dictionary in step with the database. RefreshPMRSettings turns the assignments into a
 * PMRSettings XML document and uploads it to a per-system folder on the WebDAV server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Studio.Backend.Class;

namespace BELTARIA.Studio.Class.Task
{
    /// <summary>
    /// A customer system of the task management database (S_CustomerMasterData) and the tasks
    /// assigned to it (D_TaskAssignment).
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// Null until the AssignedTasks getter first runs; AssignTask reads that getter before it
        /// adds to this field directly.
        /// </summary>
        private Dictionary<string, Assignment> assignedTasks;

        public int ID { get; set; }

        public string SystemNumber { get; set; }

        public string InstallationNumber { get; set; }

        public string CustomerName { get; set; }

        /// <summary>
        /// The customer's assignments by task ID, read on first use.
        /// </summary>
        public Dictionary<string, Assignment> AssignedTasks
        {
            get
            {
                if (assignedTasks == null)
                {
                    assignedTasks = new Dictionary<string, Assignment>();
                    // Assignments are matched by system number alone, so customers that share a
                    // system number but differ in installation number see the same tasks.
                    foreach (Dictionary<string, object> row in BackendDatabase.Query(
                        "SELECT [TaskID], [IsGeneric], [AssignmentDate] FROM [D_TaskAssignment] WHERE [SystemNumber] = @p0", SystemNumber))
                    {
                        string taskID = BackendDatabase.Text(row, "TaskID");
                        Task task = Task.LoadTask(taskID, false);
                        // Rows whose task cannot be loaded are dropped, and a repeated task ID
                        // keeps only its first row, so the Add below never meets a duplicate key.
                        if (task == null || assignedTasks.ContainsKey(taskID)) continue;
                        // The cached configuration from TaskConfigurationManager is preferred, and
                        // D_TaskConfiguration is read only on a cache miss; with no row at all the
                        // approval stays NotSet.
                        TaskConfiguration configuration = TaskConfigurationManager.GetTaskConfiguration(taskID, SystemNumber) ?? TaskConfiguration.Load(taskID, SystemNumber);
                        // A null AssignmentDate becomes DateTime.MinValue.
                        assignedTasks.Add(taskID, new Assignment
                        {
                            Customer = this,
                            Task = task,
                            IsGeneric = BackendDatabase.Flag(row, "IsGeneric"),
                            AssignedDateTime = row["AssignmentDate"] as DateTime? ?? DateTime.MinValue,
                            Approval = configuration == null ? ApprovalStatus.NotSet : configuration.Approval
                        });
                    }
                }
                return assignedTasks;
            }
        }

        private static Customer FromRow(Dictionary<string, object> row)
        {
            return new Customer
            {
                ID = BackendDatabase.Number(row, "ID"),
                SystemNumber = BackendDatabase.Text(row, "SystemNumber"),
                InstallationNumber = BackendDatabase.Text(row, "InstallationNumber"),
                CustomerName = BackendDatabase.Text(row, "CustomerName")
            };
        }

        public static List<Customer> LoadAllCustomers()
        {
            List<Customer> customers = new List<Customer>();
            foreach (Dictionary<string, object> row in BackendDatabase.Query(
                "SELECT [ID], [SystemNumber], [InstallationNumber], [CustomerName] FROM [S_CustomerMasterData] ORDER BY [SystemNumber]"))
            {
                customers.Add(FromRow(row));
            }
            return customers;
        }

        public static List<string> LoadAllSystemNumbers()
        {
            List<string> numbers = new List<string>();
            foreach (Dictionary<string, object> row in BackendDatabase.Query("SELECT DISTINCT [SystemNumber] FROM [S_CustomerMasterData]"))
                numbers.Add(BackendDatabase.Text(row, "SystemNumber"));
            // Ordinal order compares characters one by one, so "10" sorts before "9".
            numbers.Sort(StringComparer.Ordinal);
            return numbers;
        }

        public static List<string> LoadInstallationNumberBySystemNumber(string systemNumber)
        {
            List<string> numbers = new List<string>();
            foreach (Dictionary<string, object> row in BackendDatabase.Query(
                "SELECT DISTINCT [InstallationNumber] FROM [S_CustomerMasterData] WHERE [SystemNumber] = @p0", systemNumber))
            {
                numbers.Add(BackendDatabase.Text(row, "InstallationNumber"));
            }
            numbers.Sort(StringComparer.Ordinal);
            return numbers;
        }

        public static bool IsExist(string systemNumber, string installationNumber)
        {
            // True when at least one row has both numbers; the customer name plays no part.
            return BackendDatabase.Query("SELECT [ID] FROM [S_CustomerMasterData] WHERE [SystemNumber] = @p0 AND [InstallationNumber] = @p1",
                systemNumber, installationNumber).Count > 0;
        }

        /// <summary>
        /// Adds a customer; the number of rows added. The version columns start empty.
        /// </summary>
        public static int Insert(string systemNumber, string installationNumber, string customerName, string updateBy)
        {
            // A null name is stored as an empty string and a null updateBy as the current Windows
            // user name; UpdateOn takes local time.
            return BackendDatabase.Execute(
                "INSERT INTO [S_CustomerMasterData] ([SystemNumber], [InstallationNumber], [CustomerName], [UpdateOn], [UpdateBy], [B1Version], [RSPVersion], [SDKVersion]) VALUES (@p0, @p1, @p2, @p3, @p4, '', '', '')",
                systemNumber, installationNumber, customerName ?? string.Empty, DateTime.Now, updateBy ?? Environment.UserName);
        }

        /// <summary>
        /// Renames the customer of a system and installation; the number of rows changed.
        /// </summary>
        public static int Delete(string systemNumber, string installationNumber, string customerName)
        {
            // A row is removed only when all three values match, so a name that differs from the
            // stored one removes nothing and 0 is returned.
            return BackendDatabase.Execute("DELETE FROM [S_CustomerMasterData] WHERE [SystemNumber] = @p0 AND [InstallationNumber] = @p1 AND [CustomerName] = @p2",
                systemNumber, installationNumber, customerName);
        }

        public static int Update(string systemNumber, string installationNumber, string customerName, string updateBy)
        {
            // The two numbers locate the row and stay unchanged; only the name and the audit
            // columns are set, with the same null defaults as Insert.
            return BackendDatabase.Execute(
                "UPDATE [S_CustomerMasterData] SET [CustomerName] = @p0, [UpdateOn] = @p1, [UpdateBy] = @p2 WHERE [SystemNumber] = @p3 AND [InstallationNumber] = @p4",
                customerName ?? string.Empty, DateTime.Now, updateBy ?? Environment.UserName, systemNumber, installationNumber);
        }

        /// <summary>
        /// Assigns a task to this customer (once), or with unassign removes the assignment (the
        /// customer tasks view); with saveApproval the approval is stored in the assignment's task
        /// configuration as well.
        /// </summary>
        public void AssignTask(string taskID, bool unassign, ApprovalStatus approval, bool saveApproval)
        {
            // Unassigning deletes the database row and the cached entry; for a task that was not
            // assigned nothing is deleted, and the approval arguments are ignored.
            if (unassign)
            {
                BackendDatabase.Execute("DELETE FROM [D_TaskAssignment] WHERE [TaskID] = @p0 AND [SystemNumber] = @p1", taskID, SystemNumber);
                AssignedTasks.Remove(taskID);
                return;
            }
            // Reading AssignedTasks here loads the dictionary, so the assignedTasks field used
            // below is not null.
            if (!AssignedTasks.ContainsKey(taskID))
            {
                // The row is stored as not generic with the current local time; the cached
                // Assignment created below is given neither value.
                BackendDatabase.Execute("INSERT INTO [D_TaskAssignment] ([TaskID], [SystemNumber], [IsGeneric], [AssignmentDate]) VALUES (@p0, @p1, @p2, @p3)",
                    taskID, SystemNumber, false, DateTime.Now);
                Task task = Task.LoadTask(taskID, false);
                // If the task cannot be loaded, the database row is still written, but no cached
                // entry exists, so the approval below is not applied.
                if (task != null)
                    assignedTasks.Add(taskID, new Assignment { Customer = this, Task = task, Approval = approval });
            }
            Assignment assignment;
            // An already assigned task only has its approval changed, and stored as well when
            // saveApproval is set.
            if (AssignedTasks.TryGetValue(taskID, out assignment))
            {
                assignment.Approval = approval;
                if (saveApproval)
                    assignment.SaveTaskConfig();
            }
        }

        /// <summary>
        /// Writes this customer's PMRSettings.xml in its WebDAV assignment folder: one PMR element
        /// per assigned vendor task with CONFIRM_STAT_TASK 1 (approved), 2 (rejected) or 0 (not
        /// decided); a task's generic approval stands for every customer.
        /// </summary>
        public void RefreshPMRSettings()
        {
            ConnectionSetting setting = WebDavConnectionSettingUtility.Load();
            WebDavConnection connection = new WebDavConnection(setting);
            IFolder assignments = connection.OpenFolder(setting.AssignmentFolder);

            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("PMRSettings");
            document.AppendChild(root);
            foreach (Assignment assignment in AssignedTasks.Values)
            {
                // Tasks not marked FromSAP are left out of the file.
                if (!assignment.Task.FromSAP) continue;
                // A task-wide default approval wins over the customer's own: with DefaultApproval
                // Rejected and the assignment Approved the element reads 2; with DefaultApproval
                // NotSet it reads 1.
                ApprovalStatus approval = assignment.Task.DefaultApproval != ApprovalStatus.NotSet ? assignment.Task.DefaultApproval : assignment.Approval;
                XmlElement pmr = document.CreateElement("PMR");
                pmr.SetAttribute("taskID", assignment.Task.TaskID);
                XmlElement action = document.CreateElement("CONFIRM_STAT_TASK");
                action.InnerText = approval == ApprovalStatus.Approved ? "1" : approval == ApprovalStatus.Rejected ? "2" : "0";
                pmr.AppendChild(action);
                root.AppendChild(pmr);
            }

            // The system-number folder is created on first use; the settings file is then created
            // in it and filled with the UTF-8 bytes of the document, which has no XML declaration.
            IFolder folder = assignments.Exist(SystemNumber, true) ? assignments.GetFolder(SystemNumber) : assignments.CreateFolder(SystemNumber);
            using (IFile file = folder.CreateFile(WebDavUtility.Common_PMRSettings_File))
            {
                file.Upload(new MemoryStream(Encoding.UTF8.GetBytes(document.OuterXml)));
            }
        }

        public override string ToString()
        {
            // Lists that show Customer objects display the system number.
            return SystemNumber;
        }
    }
}
