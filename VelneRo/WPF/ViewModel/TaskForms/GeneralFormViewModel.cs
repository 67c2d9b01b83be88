/*
 * Copies a task's general fields between the current TaskHelper task and a GeneralForm's controls.
 * The constructor fills the execution-mode combo box and hooks the name box. Because of that hook,
 * UpdateData(false) also runs the file-name check and the window-title update when it sets the
 * name. UpdateData(true) writes the controls back and stamps the publish date. BeltariaValidate
 * requires a name that is not blank.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using System;
using System.IO;
using System.Windows.Controls;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.TaskForms;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// Moves the task's general fields between the task and the General page (port of the
    /// WinForms GeneralForm).
    /// </summary>
    public class GeneralFormViewModel : BELTARIABasicViewModel
    {
        private readonly GeneralForm form;

        public GeneralFormViewModel(GeneralForm form)
        {
            this.form = form;
            // The items follow the enum's name order, the same array UpdateData(false) searches,
            // so a combo index matches an enum-name index.
            foreach (string mode in Enum.GetNames(typeof(ExecutionModeType)))
                form.ExecutionModeComboBox.Items.Add(new ComboBoxItem { Content = mode });
            // The box is read-only, so its text only ever comes from Task.Category.ToString(),
            // which Enum.Parse turns back into a category on save.
            form.CategoryInputBox.IsReadOnly = true;
            form.NameInputBox.TextChanged += NameInputBox_TextChanged;
        }

        /// <summary>
        /// The task is looked up on every use, so this view model follows whichever task TaskHelper
        /// currently holds.
        /// </summary>
        private TaskEntity Task
        {
            get { return TaskHelper.Instance.Task; }
        }

        public void GeneralForm_Load()
        {
            UpdateData(false);
        }

        public bool UpdateData(bool bUpdate)
        {
            if (this.Task == null)
            {
                return true;
            }
            if (bUpdate)
            {
                // Every save stamps the current local time, even when nothing else changed.
                this.Task.PublishDate = DateTime.Now;
                // The name is stored untrimmed, while the GUID and version are trimmed.
                this.Task.Name = form.NameInputBox.Text;
                this.Task.Guid = form.GUIDInputBox.Text.Trim();
                this.Task.Version = form.VersionInputBox.Text.Trim();
                // Enum.Parse throws if the box does not hold a TaskCategory name.
                this.Task.Category = (TaskCategory)Enum.Parse(typeof(TaskCategory), form.CategoryInputBox.Text);
                ComboBoxItem mode = form.ExecutionModeComboBox.SelectedItem as ComboBoxItem;
                // With no item selected, the task keeps its current execution mode.
                if (mode != null)
                    this.Task.ExecutionMode = (ExecutionModeType)Enum.Parse(typeof(ExecutionModeType), mode.Content.ToString());
                this.Task.Description = form.Description.Text;
                this.Task.Document = form.DocumentInputBox.Text;
                this.Task.Notes = form.NoteInputBox.Text;
            }
            else
            {
                form.GUIDInputBox.Text = this.Task.Guid;
                form.NameInputBox.Text = this.Task.Name;
                form.VersionInputBox.Text = this.Task.Version;
                form.CategoryInputBox.Text = this.Task.Category.ToString();
                // A mode name that is not found gives -1, which leaves nothing selected.
                form.ExecutionModeComboBox.SelectedIndex = Array.IndexOf(Enum.GetNames(typeof(ExecutionModeType)), this.Task.ExecutionMode.ToString());
                form.Description.Text = this.Task.Description;
                form.DocumentInputBox.Text = this.Task.Document;
                form.NoteInputBox.Text = this.Task.Notes;
            }
            return true;
        }

        /// <summary>
        /// The task needs a name; the name is the file name offered on save.
        /// </summary>
        public bool BeltariaValidate()
        {
            if (string.IsNullOrEmpty(form.NameInputBox.Text.Trim()))
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_TASKNAMEEMPTY);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Characters a file name cannot hold are removed one per pass with a warning; the window
        /// title follows the name.
        /// </summary>
        private void NameInputBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Setting Text below raises this handler again. For example, "a/b:c" takes three
            // passes: two warnings, then "abc" goes to the title.
            int ret = form.NameInputBox.Text.IndexOfAny(Path.GetInvalidFileNameChars());
            if (ret != -1)
            {
                MessageHelper.ShowWarning(GeneralResources.MessageBox_IllegalChar);
                form.NameInputBox.Text = form.NameInputBox.Text.Remove(ret, 1);
                return;
            }
            // Depending on the form type, the title goes to the main window or to the separate
            // task window.
            if (BaseForm.FormType == TaskFormWPF.FormType.MainForm)
                MainForm.Instance.SetMainFormTitle(form.NameInputBox.Text);
            else
                BELTARIA.Studio.TaskForm.Instance.SetMainFormTitle(form.NameInputBox.Text);
        }
    }
}
