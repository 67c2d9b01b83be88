/*
 * Reads and writes released tasks in D_TaskDefinition and their customer assignments in
 * D_TaskAssignment through BackendDatabase. FromRow maps a query row to a Task, and both loaders
 * skip rows flagged Deleted. LoadAssignments joins the assignment rows with the customer list and
 * each customer's task configuration. SaveTask takes the name, category, priority and major
 * version from the task XML and packs the stylesheets into one XML string before inserting or
 * updating. ImportSAPTask decodes a Base64 document, stores it and reloads the task. RefreshCounts
 * only sees assignments that LoadTask, UpdateSAPTask or a caller has put into Assignments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Studio.Backend.Class;

namespace BELTARIA.Studio.Class.Task
{
    /// <summary>
    /// A released task of the task management database (D_TaskDefinition): its task file, its
    /// stylesheets, whether it came from the vendor, its generic approval (Status) and the
    /// customers it is assigned to.
    /// </summary>
    public class Task
    {
        public string TaskID { get; set; }

        public string TaskName { get; set; }

        public TaskCategory Category { get; set; }

        public TaskPriority Priority { get; set; }

        public int Version { get; set; }

        public bool FromSAP { get; set; }

        public DateTime CreationTime { get; set; }

        /// <summary>
        /// The task file's XML.
        /// </summary>
        public string Document { get; set; }

        /// <summary>
        /// Stylesheet contents by URI.
        /// </summary>
        public Dictionary<string, string> Stylesheets { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// The approval that stands for every customer; NotSet lets each customer decide.
        /// </summary>
        public ApprovalStatus DefaultApproval { get; set; }

        public List<Assignment> Assignments { get; set; } = new List<Assignment>();

        /// <summary>
        /// Assigned to every customer (a generic assignment exists).
        /// </summary>
        public bool IsGeneric
        {
            get { return Assignments.Exists(a => a.IsGeneric); }
        }

        /// <summary>
        /// Shared by LoadTasks and LoadTask; FromRow reads columns by name, so this list must
        /// include every column FromRow reads.
        /// </summary>
        private const string Columns = "[TaskID], [TaskName], [Category], [Priority], [Version], [FromSAP], [TaskContent], [TaskStyleSheet], [Status], [CreationTime]";

        /// <summary>
        /// CreationTime that is not a DateTime becomes DateTime.MinValue, and the integer Status is
        /// cast straight to ApprovalStatus.
        /// </summary>
        private static Task FromRow(Dictionary<string, object> row)
        {
            Task task = new Task
            {
                TaskID = BackendDatabase.Text(row, "TaskID"),
                TaskName = BackendDatabase.Text(row, "TaskName"),
                Version = BackendDatabase.Number(row, "Version"),
                FromSAP = BackendDatabase.Flag(row, "FromSAP"),
                CreationTime = row["CreationTime"] as DateTime? ?? DateTime.MinValue,
                Document = BackendDatabase.Text(row, "TaskContent"),
                DefaultApproval = (ApprovalStatus)BackendDatabase.Number(row, "Status")
            };
            TaskCategory category;
            // Text that parses to no enum value leaves Category at its default; Enum.TryParse also
            // accepts numeric text.
            if (Enum.TryParse(BackendDatabase.Text(row, "Category"), out category)) task.Category = category;
            TaskPriority priority;
            if (Enum.TryParse(BackendDatabase.Text(row, "Priority"), out priority)) task.Priority = priority;
            string stylesheets = BackendDatabase.Text(row, "TaskStyleSheet");
            if (!string.IsNullOrEmpty(stylesheets))
            {
                XmlDocument doc = new XmlDocument();
                // Expects the <Stylesheets><Stylesheet URI="..."> form SaveTask writes; malformed
                // text throws here and fails the whole load. When a URI repeats, the later element
                // wins.
                doc.LoadXml(stylesheets);
                foreach (XmlElement stylesheet in doc.SelectNodes("/Stylesheets/Stylesheet"))
                    task.Stylesheets[stylesheet.GetAttribute("URI")] = stylesheet.InnerText;
            }
            return task;
        }

        private void LoadAssignments()
        {
            // Clearing first keeps a repeated call from duplicating assignments.
            Assignments.Clear();
            Dictionary<string, Customer> customers = new Dictionary<string, Customer>();
            foreach (Customer customer in Customer.LoadAllCustomers())
            {
                // The first customer with a given system number is kept and later ones are
                // ignored, so Add never sees a duplicate key.
                if (!customers.ContainsKey(customer.SystemNumber)) customers.Add(customer.SystemNumber, customer);
            }
            foreach (Dictionary<string, object> row in BackendDatabase.Query("SELECT [SystemNumber], [IsGeneric], [AssignmentDate] FROM [D_TaskAssignment] WHERE [TaskID] = @p0", TaskID))
            {
                string systemNumber = BackendDatabase.Text(row, "SystemNumber");
                Customer customer;
                // An unknown system number leaves customer null, and the assignment gets a
                // placeholder Customer carrying only that number.
                customers.TryGetValue(systemNumber, out customer);
                // The manager's configuration is tried first, then a load; if both give null the
                // assignment's approval is NotSet.
                TaskConfiguration configuration = TaskConfigurationManager.GetTaskConfiguration(TaskID, systemNumber) ?? TaskConfiguration.Load(TaskID, systemNumber);
                Assignments.Add(new Assignment
                {
                    Customer = customer ?? new Customer { SystemNumber = systemNumber },
                    Task = this,
                    IsGeneric = BackendDatabase.Flag(row, "IsGeneric"),
                    AssignedDateTime = row["AssignmentDate"] as DateTime? ?? DateTime.MinValue,
                    Approval = configuration == null ? ApprovalStatus.NotSet : configuration.Approval
                });
            }
        }

        /// <summary>
        /// The tasks not deleted, by task ID.
        /// </summary>
        public static Dictionary<string, Task> LoadTasks()
        {
            Dictionary<string, Task> tasks = new Dictionary<string, Task>();
            // A repeated TaskID overwrites the earlier entry. Assignments stay empty here, so
            // RefreshCounts on these tasks counts nothing.
            foreach (Dictionary<string, object> row in BackendDatabase.Query("SELECT " + Columns + " FROM [D_TaskDefinition] WHERE [Deleted] IS NULL OR [Deleted] = 0"))
            {
                Task task = FromRow(row);
                tasks[task.TaskID] = task;
            }
            return tasks;
        }

        /// <summary>
        /// One task, or null; withAssignments reads its assignments too.
        /// </summary>
        public static Task LoadTask(string taskID, bool withAssignments)
        {
            List<Dictionary<string, object>> rows = BackendDatabase.Query("SELECT " + Columns + " FROM [D_TaskDefinition] WHERE [TaskID] = @p0 AND ([Deleted] IS NULL OR [Deleted] = 0)", taskID);
            // Only the first matching row is used.
            if (rows.Count == 0) return null;
            Task task = FromRow(rows[0]);
            if (withAssignments) task.LoadAssignments();
            return task;
        }

        public static bool TaskExist(string taskID)
        {
            return BackendDatabase.Query("SELECT [ID] FROM [D_TaskDefinition] WHERE [TaskID] = @p0 AND ([Deleted] IS NULL OR [Deleted] = 0)", taskID).Count > 0;
        }

        /// <summary>
        /// Stores a task file and its stylesheets. Name, category, priority and version come from
        /// the file's Task element. An existing task is replaced only with overwrite.
        /// </summary>
        public static void SaveTask(string taskGuid, string taskXml, IDictionary<string, string> stylesheets, bool overwrite, bool fromSAP)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(taskXml);
            XmlElement taskNode = doc.SelectSingleNode("/Definition/Tasks/Task") as XmlElement;
            string name = taskNode != null ? taskNode.GetAttribute("Name") : string.Empty;
            string category = taskNode != null ? taskNode.GetAttribute("Category") : string.Empty;
            string priority = taskNode != null ? taskNode.GetAttribute("Priority") : string.Empty;
            int version;
            // Only the major part counts: "3.2.1" splits to "3" and gives 3. A missing attribute
            // gives "" and a missing Task element gives null; both, like non-numeric text, leave
            // version at 0.
            int.TryParse(taskNode != null ? taskNode.GetAttribute("Version").Split('.')[0] : null, out version);

            // Escaping each URI and content lets FromRow's LoadXml read back the same text. Null
            // stylesheets give an empty <Stylesheets></Stylesheets>.
            StringBuilder sheets = new StringBuilder("<Stylesheets>");
            if (stylesheets != null)
            {
                foreach (KeyValuePair<string, string> stylesheet in stylesheets)
                    sheets.AppendFormat("<Stylesheet URI=\"{0}\">{1}</Stylesheet>", System.Security.SecurityElement.Escape(stylesheet.Key), System.Security.SecurityElement.Escape(stylesheet.Value));
            }
            sheets.Append("</Stylesheets>");

            // A row flagged Deleted counts as absent, so a task ID that exists only in deleted
            // rows takes the INSERT path.
            if (TaskExist(taskGuid))
            {
                // Without overwrite an existing task is left untouched, and the caller is not
                // told.
                if (!overwrite) return;
                // CreationTime, Owner, Status and Deleted keep their stored values.
                BackendDatabase.Execute("UPDATE [D_TaskDefinition] SET [TaskName] = @p0, [Category] = @p1, [Priority] = @p2, [Version] = @p3, [FromSAP] = @p4, [TaskContent] = @p5, [TaskStyleSheet] = @p6 WHERE [TaskID] = @p7",
                    name, category, priority, version, fromSAP, taskXml, sheets.ToString(), taskGuid);
            }
            else
            {
                // New rows get Deleted 0 and Status 0. Owner is the user name of the running
                // process.
                BackendDatabase.Execute("INSERT INTO [D_TaskDefinition] ([TaskID], [TaskName], [Category], [Priority], [Version], [FromSAP], [CreationTime], [Owner], [TaskContent], [TaskStyleSheet], [Deleted], [Status]) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, 0, 0)",
                    taskGuid, name, category, priority, version, fromSAP, DateTime.Now, Environment.UserName, taskXml, sheets.ToString());
            }
        }

        /// <summary>
        /// Stores a vendor task reported in a customer's task list (its document is Base64).
        /// </summary>
        public static Task ImportSAPTask(PMRSAPTaskInfo info)
        {
            // Invalid Base64 throws FormatException; the decoded bytes are read as UTF-8.
            string xml = string.IsNullOrEmpty(info.Document) ? string.Empty : Encoding.UTF8.GetString(Convert.FromBase64String(info.Document));
            if (string.IsNullOrEmpty(xml))
            {
                // With no document the row carries only the reported name, category and priority,
                // with version 0 and FromSAP 1.
                BackendDatabase.Execute("INSERT INTO [D_TaskDefinition] ([TaskID], [TaskName], [Category], [Priority], [Version], [FromSAP], [CreationTime], [Deleted], [Status]) VALUES (@p0, @p1, @p2, @p3, @p4, 1, @p5, 0, 0)",
                    info.TaskID, info.Name, info.Category, info.Priority, 0, DateTime.Now);
            }
            else
            {
                // overwrite is false, so a task already stored under this ID keeps its content.
                SaveTask(info.TaskID, xml, null, false, true);
            }
            // The reload returns the row as stored, with its assignments. For an existing task
            // that is the older content, not info's document.
            return LoadTask(info.TaskID, true);
        }

        public int ApprovedCount { get; private set; }

        public int RejectedCount { get; private set; }

        public int NotSetCount { get; private set; }

        /// <summary>
        /// Counts the assignments by approval; a generic approval other than NotSet counts for all.
        /// </summary>
        public void RefreshCounts()
        {
            // Resets all three counters so a repeated call does not add to earlier totals.
            ApprovedCount = RejectedCount = NotSetCount = 0;
            foreach (Assignment assignment in Assignments)
            {
                // With DefaultApproval Rejected and three assignments, RejectedCount is 3 whatever
                // they hold. With NotSet and assignments Approved, NotSet and Rejected, each count
                // is 1. Any value other than Approved or Rejected counts as NotSet.
                ApprovalStatus approval = DefaultApproval != ApprovalStatus.NotSet ? DefaultApproval : assignment.Approval;
                if (approval == ApprovalStatus.Approved) ApprovedCount++;
                else if (approval == ApprovalStatus.Rejected) RejectedCount++;
                else NotSetCount++;
            }
        }

        /// <summary>
        /// Takes over the generic approval of an edited copy of this vendor task and, with
        /// withAssignments, its assignments.
        /// </summary>
        public void UpdateSAPTask(Task edited, bool withAssignments)
        {
            // Changes memory only; SaveGenericApproval stores the value.
            DefaultApproval = edited.DefaultApproval;
            if (withAssignments)
            {
                // The list is new, but it holds the same Assignment objects, which are re-pointed
                // from edited to this task.
                Assignments = new List<Assignment>(edited.Assignments);
                foreach (Assignment assignment in Assignments)
                    assignment.Task = this;
            }
        }

        /// <summary>
        /// Marks the task deleted (the task list leaves it out).
        /// </summary>
        public void Delete()
        {
            // Assignment rows and this object are left as they are; only the flag that the loaders
            // check changes.
            BackendDatabase.Execute("UPDATE [D_TaskDefinition] SET [Deleted] = 1 WHERE [TaskID] = @p0", TaskID);
        }

        /// <summary>
        /// Removes the task's assignments to all customers.
        /// </summary>
        public void UnAssignTask()
        {
            // The rows are deleted first, then the in-memory list is cleared so it matches the
            // database.
            BackendDatabase.Execute("DELETE FROM [D_TaskAssignment] WHERE [TaskID] = @p0", TaskID);
            Assignments.Clear();
        }

        /// <summary>
        /// Stores DefaultApproval.
        /// </summary>
        public void SaveGenericApproval()
        {
            // Stored as the enum's integer, which FromRow casts back to ApprovalStatus.
            BackendDatabase.Execute("UPDATE [D_TaskDefinition] SET [Status] = @p0 WHERE [TaskID] = @p1", (int)DefaultApproval, TaskID);
        }
    }
}
