/*
 * Shows the stored tasks in a grid and lets the user delete the selected task, open the assignment
 * dialog for it, or choose it for editing. Choosing a task stores its ID, sets DialogResult to OK
 * and closes the form; the caller then reads EditTaskID. LoadTasks appends one row per task.
 * Deleting a task and a successful assignment both clear the grid and call LoadTasks again.
 * SelectionChanged decides which of the Edit, Delete and Assign buttons are enabled.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using BELTARIA.Studio.Resources;
using BELTARIA.Studio.Class.Task;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Common.WebDav;

namespace BELTARIA.Studio.Dialogs
{
    /// <summary>
    /// class ManageTasksForm
    /// </summary>
    public partial class ManageTasksForm : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ManageTasksForm()
        {
            // InitializeComponent must run first because LoadTasks adds rows to the grid it
            // creates. Adding rows can raise SelectionChanged, which may enable buttons, so Edit
            // and Delete are turned off again afterwards.
            this.InitializeComponent();
            this.LoadTasks();
            btnEdit.Enabled = false;
            btnDeleteTask.Enabled = false;
        }

        /// <summary>
        /// Holds null until a row is chosen for editing.
        /// </summary>
        private string taskID;
        /// <summary>
        /// ID of the task chosen for editing
        /// </summary>
        public string EditTaskID
        {
            get
            {
                return taskID;
            }
        }

        /// <summary>
        /// LoadTasks
        /// </summary>
        private void LoadTasks()
        {
            // If loading throws TaskComposerException, the handler shows the message and returns,
            // leaving the grid empty. Any other exception reaches the caller.
            Dictionary<string, Class.Task.Task> tasksDictionary = null;
            try
            {
                tasksDictionary = Class.Task.Task.LoadTasks();
            }
            catch (BELTARIA.Studio.Backend.Class.TaskComposerException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, BELTARIA.Agent.Console.Globalization.GeneralResources.MessageBox_Title_Error);
                return;
            }

            // Values are passed positionally in the designer's column order: taskGuid, TaksName,
            // Category, Published, CheckAssigned, Priority, CreationTime, FromSAP. Reordering
            // those columns would put values in the wrong cells. A task with no assignments gets
            // false and the unselect image, and any other task gets true and the select image.
            foreach (Class.Task.Task task in tasksDictionary.Values)
            {

                if (task.Assignments.Count == 0)
                {
                    this.TaskDataGridView.Rows.Add(task.TaskID, task.TaskName, task.Category, false, BELTARIA.Studio.Resources.Resources.unselect, task.Priority, task.CreationTime, task.FromSAP);

                }
                else
                {
                    this.TaskDataGridView.Rows.Add(task.TaskID, task.TaskName, task.Category, true, BELTARIA.Studio.Resources.Resources.select, task.Priority, task.CreationTime, task.FromSAP);
                }
            }
            // Assign stays disabled after every reload, even if a row is still selected, until the
            // selection changes again.
            this.btnPublishTask.Enabled = false;
        }

        private void TaskDataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // This handler expects a selected row. With none, SelectedRows[0] throws.
            DataGridViewRow selectedRow = this.TaskDataGridView.SelectedRows[0];
            taskID = selectedRow.Cells["taskGuid"].Value.ToString();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// selection changed event overhandler
        /// </summary>
        /// <param name="sender">the object, which sends this event</param>
        /// <param name="e">additional event parameters</param>
        private void TaskDataGridView_SelectionChanged(Object sender, EventArgs e)
        {
            // When the selection becomes empty, the buttons keep whatever state they had before.
            if (this.TaskDataGridView.SelectedRows.Count > 0)
            {
                btnDeleteTask.Enabled = true;
                btnPublishTask.Enabled = true;

                // Hidden column filled from task.FromSAP in LoadTasks.
                // Mono selects a row it adds before its values are set, so an empty cell reads as "".
                string fromSAP = Convert.ToString(this.TaskDataGridView.SelectedRows[0].Cells["FromSAP"].Value);
                string catetory = Convert.ToString(this.TaskDataGridView.SelectedRows[0].Cells["Category"].Value);
                // Edit is offered only for these five categories of the task database (no
                // TaskCategory member has their names), and only when the task did not come from SAP.
                if (catetory == "FOD" ||
                    catetory == "FreestyleTask" ||
                    catetory == "PM" ||
                    catetory == "TSDV" ||
                    catetory == "Predefined")
                {
                    // Convert.ToString turns a boolean true into "True", and the case-insensitive
                    // compare accepts that. An empty cell or "False" enables Edit.
                    if (string.Equals(fromSAP, "true", StringComparison.OrdinalIgnoreCase))
                    {
                        this.btnEdit.Enabled = false;
                    }
                    else
                    {
                        this.btnEdit.Enabled = true;
                    }
                }
                else
                {
                    this.btnEdit.Enabled = false;
                }
            }
        }

        private void btnDeleteTask_Click(object sender, EventArgs e)
        {
            // With YesNo buttons, any answer other than No means Yes, so deletion continues.
            DialogResult result = MessageBox.Show("The selected tasks will be deleted. Do you want to continue?", BELTARIA.Agent.Console.Globalization.GeneralResources.MessageBox_Title_Warning, MessageBoxButtons.YesNo);
            if (result == DialogResult.No) return;
            bool isasigned = false;

            List<string> deleteids = new List<string>();
            if (this.TaskDataGridView.SelectedRows.Count > 0)
            {
                // Only the first selected row is deleted. The grid disallows multi-select anyway.
                // If LoadTask returns null, no ID is queued, but the WebDAV settings are still
                // loaded and the grid is still reloaded.
                Class.Task.Task task = Class.Task.Task.LoadTask(this.TaskDataGridView.SelectedRows[0].Cells["taskGuid"].Value.ToString(),true);
                if (task != null)
                {
                    // A task counts as assigned when it has any assignment or is generic. Assigned
                    // tasks need a second confirmation that names the task.
                    isasigned = task.Assignments.Count > 0 || task.IsGeneric;
                    if (isasigned)
                    {
                        result = MessageBox.Show(string.Format(GeneralResources.MESSAGE_TASK_ASSIGNED, task.TaskName), BELTARIA.Agent.Console.Globalization.GeneralResources.MessageBox_Title_Warning, MessageBoxButtons.YesNo);
                        if (result == DialogResult.No) return;
                    }
                    // The ID is queued for WebDAV removal only after both calls return. If either
                    // throws, the handler exits before the WebDAV step and the reload.
                    task.Delete();
                    task.UnAssignTask();

                    deleteids.Add(task.TaskID);
                }
            }

            var webDavSetting = WebDavConnectionSettingUtility.Load();
            WebDavConnection webDavConnection = new WebDavConnection(webDavSetting);
            
            string taskfolder = webDavSetting.TaskFolder;
            
            foreach (var item in deleteids)
            {
                try
                {
                    // The path is TaskFolder joined directly to the ID with no separator added,
                    // for example "/tasks/" + "abc" gives "/tasks/abc". Remote failures are
                    // swallowed, so the local deletion stands even when the WebDAV copy remains.
                    IResource taskResource = webDavConnection.OpenResource( taskfolder+ item);
                    taskResource.Delete();
                }
                catch (Exception)
                {
                }
            }
            // LoadTasks only appends rows, so the grid must be cleared first or the rows would be
            // duplicated.
            this.TaskDataGridView.Rows.Clear();
            this.LoadTasks();

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// btnPublishTask_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPublishTask_Click(object sender, EventArgs e)
        {
            List<string> preSelTaskGuidlist = new List<string>();
            if (this.TaskDataGridView.SelectedRows.Count > 0)
            {
                // The pre-selected list holds at most one task ID, or none if nothing is selected.
                preSelTaskGuidlist.Add(this.TaskDataGridView.SelectedRows[0].Cells["taskGuid"].Value.ToString());
            }

            TaskAssignmentForm taskAssignmentForm = new TaskAssignmentForm(preSelTaskGuidlist);
            DialogResult result = taskAssignmentForm.ShowDialog();

            // The grid is reloaded only when the assignment dialog returns OK. Cancelling leaves
            // the rows as they were.
            if (result == DialogResult.OK)
            {
                this.TaskDataGridView.Rows.Clear();
                this.LoadTasks();

            }
        }

        /// <summary>
        /// btnEdit_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.TaskDataGridView.SelectedRows.Count > 0)
            {
                // Returning OK tells the caller to read EditTaskID after ShowDialog returns.
                taskID = this.TaskDataGridView.SelectedRows[0].Cells["taskGuid"].Value.ToString();
            }

            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// ManageTasksForm Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManageTasksForm_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so these localized texts replace the designer
            // defaults once the rows are already loaded.
            InitialContextText();
        }

        /// <summary>
        /// InitialContextText
        /// </summary>
        private void InitialContextText()
        {
            //============Form =========
            this.Text = GeneralResources.HomePage_TaskManagement;


            //===============DataGridView Header===============
            this.taskGuid.HeaderText = GeneralResources.Task_Column_Guid;
            // The hidden Published and FromSAP columns keep their designer headers.
            this.TaksName.HeaderText = GeneralResources.Task_Column_Name;
            this.Category.HeaderText = GeneralResources.Task_Column_Category;
            this.Priority.HeaderText = GeneralResources.Task_Column_Priority;
            this.CreationTime.HeaderText = GeneralResources.Result_Column_CreateTime;
            this.CheckAssigned.HeaderText = GeneralResources.Studio_MngTask_Assigned;

            //===============Button ===============
            this.btnEdit.Text = GeneralResources.Button_Edit;
            this.btnDeleteTask.Text = GeneralResources.Button_Delete;
            // The Assign button's caption comes from the assignment dialog's title resource.
            this.btnPublishTask.Text = GeneralResources.AssignTask_Title;
            this.btnClose.Text = GeneralResources.Button_Close;
        }
    }
}
