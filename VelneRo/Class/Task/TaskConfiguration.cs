/*
 * Keeps each customer's approval of a task in D_TaskConfiguration, one row per task ID and system
 * number, and runs the table's creation check before every read or write. Load and
 * GetTaskConfigurationFromDB return null when no row matches; Save inserts when ID is 0 and
 * updates by ID otherwise. The enum and the event arguments describe an addition, change or
 * removal in TaskConfigurationManager's cache, identified by configuration ID.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Studio.Backend.Class;

namespace BELTARIA.Studio.Class.Task
{
    /// <summary>
    /// How TaskConfigurationManager's cache changed.
    /// </summary>
    public enum ManagerOperationType
    {
        Added,
        Modifed,
        Deleted
    }

    public class TaskConfigurationEventArgs : EventArgs
    {
        public TaskConfigurationEventArgs(int id, ManagerOperationType operation)
        {
            ID = id;
            Operation = operation;
        }

        public int ID { get; private set; }

        public ManagerOperationType Operation { get; private set; }
    }

    /// <summary>
    /// The settings of one assignment (task ID and system number): the customer's approval.
    /// Stored in D_TaskConfiguration of the task management database.
    /// </summary>
    public class TaskConfiguration
    {
        private const string CreateTable =
            "IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @p0) CREATE TABLE [D_TaskConfiguration] ([ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [TaskID] nvarchar(100) NOT NULL, [SystemNumber] nvarchar(100) NOT NULL, [Approval] int NOT NULL)";

        private static void EnsureTable()
        {
            BackendDatabase.Execute(CreateTable, "D_TaskConfiguration");
        }

        public int ID { get; set; }

        public string TaskID { get; set; }

        public string SystemNumber { get; set; }

        public ApprovalStatus Approval { get; set; }

        /// <summary>
        /// Approval is stored as its integer value and cast back without validation, so an unknown
        /// number yields an ApprovalStatus outside its named members.
        /// </summary>
        private static TaskConfiguration FromRow(Dictionary<string, object> row)
        {
            return new TaskConfiguration
            {
                ID = BackendDatabase.Number(row, "ID"),
                TaskID = BackendDatabase.Text(row, "TaskID"),
                SystemNumber = BackendDatabase.Text(row, "SystemNumber"),
                Approval = (ApprovalStatus)BackendDatabase.Number(row, "Approval")
            };
        }

        /// <summary>
        /// The configuration stored under id, or null.
        /// </summary>
        public TaskConfiguration GetTaskConfigurationFromDB(int id)
        {
            EnsureTable();
            List<Dictionary<string, object>> rows = BackendDatabase.Query("SELECT [ID], [TaskID], [SystemNumber], [Approval] FROM [D_TaskConfiguration] WHERE [ID] = @p0", id);
            return rows.Count == 0 ? null : FromRow(rows[0]);
        }

        /// <summary>
        /// The configuration of an assignment, or null.
        /// </summary>
        public static TaskConfiguration Load(string taskID, string systemNumber)
        {
            EnsureTable();
            List<Dictionary<string, object>> rows = BackendDatabase.Query("SELECT [ID], [TaskID], [SystemNumber], [Approval] FROM [D_TaskConfiguration] WHERE [TaskID] = @p0 AND [SystemNumber] = @p1", taskID, systemNumber);
            // If several rows share the pair, the first row the query returns is used.
            return rows.Count == 0 ? null : FromRow(rows[0]);
        }

        /// <summary>
        /// Inserts a new configuration (ID is set then) or updates the stored one.
        /// </summary>
        public void Save()
        {
            EnsureTable();
            // ID 0 marks an unsaved configuration, since the IDENTITY column starts at 1.
            if (ID == 0)
            {
                BackendDatabase.Execute("INSERT INTO [D_TaskConfiguration] ([TaskID], [SystemNumber], [Approval]) VALUES (@p0, @p1, @p2)", TaskID, SystemNumber, (int)Approval);
                // The new IDENTITY value is read back by task ID and system number.
                ID = Load(TaskID, SystemNumber).ID;
            }
            else
            {
                // Only the approval is updated; changed TaskID or SystemNumber values of a saved
                // object are not written.
                BackendDatabase.Execute("UPDATE [D_TaskConfiguration] SET [Approval] = @p0 WHERE [ID] = @p1", (int)Approval, ID);
            }
        }
    }
}
