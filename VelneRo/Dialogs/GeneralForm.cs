/*
 * Binds the shared task from TaskHelper.Instance.Task to the General tab controls.
 * UpdateData(false) copies task fields into the controls, and UpdateData(true) writes them back.
 * BeltariaValidate checks the inputs and is meant to run before the write-back. Several handlers
 * keep controls consistent as the user edits: the immediate and delete-after-execution checkboxes
 * are tied together, task-name characters are filtered, and the host window title follows the
 * name. The form keeps no task copy of its own, so every read and write goes straight to the
 * helper's current task.
 */
using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.Controls.Basic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using BELTARIA.Studio.Dialogs;

namespace BELTARIA.Studio.Dialogs
{
#pragma warning disable
    public partial class GeneralForm : BaseForm
    {
        #region 构造函数
        public GeneralForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the helper's current task on every access, so whatever task the helper holds at
        /// that moment is the one edited.
        /// </summary>
        public TaskEntity Task
        {
            get
            {
                return TaskHelper.Instance.Task;
            }
        }

        private void GeneralForm_Load(object sender, EventArgs e)
        {
            this.checkBox_IsCustomizedSolution.Visible = false;

            // Uses Task.Category before UpdateData runs, so the AppDelivery check sees the task as
            // it stands at load time.
            if (this.Task.Category == TaskCategory.AppDelivery)
            {
                this.chkBoxDelAfterExec.Visible = false;
            }

            UpdateData(false);
            InitialContextText();
        }

        /// <summary>
        /// 多语言
        /// </summary>
        private void InitialContextText()
        {
            this.checkBox_IsCustomizedSolution.Text =
                 BELTARIA.Agent.Console.Globalization.GeneralResources.Studio_General_CustmSolution;
            this.lblTaskName.Text = GeneralResources.Task_Column_Name;
            this.lblCategory.Text = GeneralResources.Task_Column_Category;
            this.lblExecMode.Text = GeneralResources.Studio_General_ExecMode;
            this.lblTaskGUID.Text = GeneralResources.Task_Column_Guid;
            this.lblTaskVersion.Text = GeneralResources.Task_Column_Version;
            this.lblPriority.Text = GeneralResources.Task_Column_Priority;
            this.ckTaskIsExclusive.Text = GeneralResources.Studio_General_Exclusive;
            this.lblNotes.Text = GeneralResources.Studio_PPMS_Note;
            this.chkBoxImmediateExec.Text = GeneralResources.Approval_ImmediateExec;
            this.chkBoxDelAfterExec.Text = GeneralResources.Studio_General_DelAfterExec;
            this.lblDescription.Text = GeneralResources.Result_Column_Description;
            this.lblDocument.Text = GeneralResources.TaskDetail_Tab_Document;
        }   

        #endregion 构造函数

        #region overrite baseform

        /// <summary>
        /// Returns true on every path, and a null task is accepted without touching any control.
        /// Enum.Parse throws if the category text or selected execution-mode string is not an enum
        /// member name.
        /// </summary>
        public override bool UpdateData(bool bUpdate)
        {
            if (bUpdate)
            {
                // Stamps the publish time on every write-back, even when no field changed.
                this.Task.PublishDate = DateTime.Now;
                this.Task.Name = this.txtTaskName.Text;
                this.Task.Guid = this.textBox_guid.Text.Trim();
                this.Task.Version = this.txtVersion.Text.Trim();
                // Round-trips the read-only category box, which UpdateData(false) fills with
                // Category.ToString().
                this.Task.Category = (TaskCategory)Enum.Parse(typeof(TaskCategory), this.txtCategory.Text);
                this.Task.ExecutionMode = (ExecutionModeType)Enum.Parse(typeof(ExecutionModeType), this.cbxTaskExecutionMode.SelectedItem.ToString());
                // Casts the list position directly, so "Low", "Medium", "High" and "Very High"
                // must stay in the same order as the TaskPriority values.
                this.Task.Priority = (TaskPriority)this.cbxTaskPriority.SelectedIndex;
                if (this.ckTaskIsExclusive.Checked == true)
                {
                    this.Task.Exclusive = ExclusiveMode.Enabled;
                }
                else if (this.ckTaskIsExclusive.Checked == false)
                {
                    this.Task.Exclusive = ExclusiveMode.Disabled;
                }
                this.Task.Description = this.txtTaskDescription.Text;
                this.Task.Document = this.txtTaskDocument.Text;

                this.Task.Notes = this.txtNotes.Text;

                if (this.chkBoxImmediateExec.Checked)
                {
                    this.Task.IsImmediateTask = true;
                }
                else
                {
                    this.Task.IsImmediateTask = false;
                }

                if (this.chkBoxDelAfterExec.Checked)
                {
                    this.Task.DeleteAfterExecution = true;
                }
                else
                {
                    this.Task.DeleteAfterExecution = false;
                }

                return true;
            }

            else
            {
                if (this.Task == null)
                {
                    return true;
                }
                this.textBox_guid.Text = this.Task.Guid;
                this.txtTaskName.Text = this.Task.Name;
                this.txtVersion.Text = this.Task.Version;
                this.txtCategory.Text = this.Task.Category.ToString();
                // Uses the enum's integer value as the list position, so "AutoManual" and
                // "ManualOnly" must match ExecutionModeType values 0 and 1. An Exclusive value
                // other than Enabled or Disabled leaves the checkbox unchanged.
                this.cbxTaskExecutionMode.SelectedIndex = (int)this.Task.ExecutionMode;
                this.cbxTaskPriority.SelectedIndex = (int)this.Task.Priority;
                if (this.Task.Exclusive == ExclusiveMode.Enabled)
                {
                    this.ckTaskIsExclusive.Checked = true;
                }
                else if (this.Task.Exclusive == ExclusiveMode.Disabled)
                {
                    this.ckTaskIsExclusive.Checked = false;
                }
                this.txtTaskDescription.Text = this.Task.Description;
                this.txtTaskDocument.Text = this.Task.Document;
                this.txtNotes.Text = this.Task.Notes;

                // Assigning Checked raises checkBox_IsCustomizedSolution_CheckedChanged when the
                // value differs, which sets or clears the helper flag again and enables update on
                // the host form.
                checkBox_IsCustomizedSolution.Checked = TaskHelper.Instance.IsCustomizedSolution;
              
                // Immediate must be loaded before delete-after-execution. Setting it can raise
                // chkBox_ImmediateExec_CheckedChanged, which clears the delete box when immediate
                // is off and would overwrite a value loaded first.
                this.chkBoxImmediateExec.Checked = this.Task.IsImmediateTask;
                this.chkBoxDelAfterExec.Checked = this.Task.DeleteAfterExecution;
                this.chkBoxDelAfterExec.Enabled = this.chkBoxImmediateExec.Checked;

                return true;
            }
        }

        /// <summary>
        /// Writes the mode into the shared task as soon as the selection changes, then reloads
        /// ScheduleForm so that form shows the new mode.
        /// </summary>
        private void cbxTaskExecutionMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ExecutionModeType enmExecutionMode = (ExecutionModeType)Enum.Parse
                  (typeof(ExecutionModeType), this.cbxTaskExecutionMode.SelectedItem.ToString());

            TaskHelper.Instance.Task.ExecutionMode = enmExecutionMode;

            FormContainer.GetForm(typeof(ScheduleForm)).UpdateData(false);
        }

        /// <summary>
        /// Removes only the first invalid filename character per pass. Assigning Text raises this
        /// handler again, so "a/b?" becomes "ab?" with one warning and then "ab" with a second. The
        /// early return means only the final, clean pass updates the window title.
        /// </summary>
        private void txtTaskName_TextChanged(object sender, EventArgs e)
        {
            int ret = txtTaskName.Text.IndexOfAny(Path.GetInvalidFileNameChars());
            if (ret != -1)
            {
                MessageHelper.ShowWarning(GeneralResources.MessageBox_IllegalChar);
                txtTaskName.Text = txtTaskName.Text.Remove(ret, 1);
                return;
            }

            switch (FormType)
            {
                case BELTARIAForm.FormType.MainForm:
                    MainForm.Instance.SetMainFormTitle(txtTaskName.Text);
                    break;
                case BELTARIAForm.FormType.TaskForm:
                    TaskForm.Instance.SetMainFormTitle(txtTaskName.Text);
                    break;

            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: empty name, empty version, name over
        /// 200 characters, non-numeric version, description over 255 characters. The last three
        /// also clear the offending box, so the user must retype it.
        /// </summary>
        public override bool BeltariaValidate()
        {
            if (this.txtTaskName.Text.Length <= 0)
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_TASKNAMEEMPTY);
                return false;
            }
            if (this.txtVersion.Text.Length <= 0)
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_VERSIONEMPTY);
                return false;
            }
            if (txtTaskName.Text.Length > 200)
            {
                MessageHelper.ShowWarning(GeneralResources.MessagBox_TaskNameLength);
                txtTaskName.Clear();
                return false;
            }
            if (!StringUtility.IsNumber(this.txtVersion.Text))
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_INVALIDVERSION);
                txtVersion.Clear();
                return false;
            }
            if (txtTaskDescription.Text.Length > 255)
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_INVALIDTASKDESCRIPTION);
                txtTaskDescription.Clear();
                return false;
            }

            return true;
        }

        #endregion

        #region 事件处理
       
        /// <summary>
        /// Lets only digits and control characters such as backspace through. Any other key is
        /// swallowed by setting Handled, so the character never reaches the box.
        /// </summary>
        private void txtVersion_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (char.IsDigit(ch) || char.IsControl(ch))
            {
                base.OnKeyPress(e);
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shared by textBox_guid and txtRefID. Digits are accepted until the box holds 10
        /// characters, so an eleventh digit is dropped even if text is selected. Control characters
        /// always pass, so backspace still works at the limit.
        /// </summary>
        private void txtRefID_KeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (char.IsDigit(ch))
            {
                TextBox theTextBox = sender as TextBox;
                if (theTextBox != null)
                {
                    if (theTextBox.Text.Length >= 10)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                base.OnKeyPress(e);
            }

            else if (char.IsControl(ch))
            {
                base.OnKeyPress(e);
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        private void checkBox_IsCustomizedSolution_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_IsCustomizedSolution.Checked)
            {
                TaskHelper.Instance.SetAsCustomizedSolution();
            }
            else
            {
                TaskHelper.Instance.CancelCustomizedSolutionFlag();
            }

            // Tells whichever host window owns this tab that the task changed, so its update
            // action becomes available.
            switch (FormType)
            {
                case BELTARIAForm.FormType.MainForm:
                    MainForm.Instance.EnableUpdate();
                    break;
                case BELTARIAForm.FormType.TaskForm:
                    TaskForm.Instance.EnableUpdate();
                    break;
            }
        }

        /// <summary>
        /// Delete-after-execution is only editable while immediate execution is checked. Unchecking
        /// immediate also clears it, so the task cannot keep a delete flag without immediate
        /// execution.
        /// </summary>
        private void chkBox_ImmediateExec_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.chkBoxImmediateExec.Checked)
            {
                this.chkBoxDelAfterExec.Checked = false;
            }
            this.chkBoxDelAfterExec.Enabled = this.chkBoxImmediateExec.Checked;
        }
    }
}
