/*
 * Hosts the task editor window. A tree of task sections picks which section form is shown in the
 * content area. The menu and toolbar handlers create, open, save, reset, package and import the
 * task held by the shared TaskHelper singleton. Section forms come from TaskFormContainer, and
 * each one writes its controls back into the task with UpdateData(true) before a save, a
 * comparison or a switch. LoadOriginalTask keeps a copy of the task as the snapshot that Confirm
 * compares against when deciding whether to ask about unsaved changes. For content upload request
 * tasks, the WebDAV password in each CurInformationStep script is encrypted only while the file is
 * written, and a per-save key is written beside the task file.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Input;
using System.Xml;
using Microsoft.Win32;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Dialog;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.Security;
using BELTARIA.Studio.WPF.TaskForms;
using BELTARIA.Studio.WPF.ViewModel;
using BELTARIA.Studio.WPF.WorkflowEntity;
using FormType = TaskFormWPF.FormType;

namespace BELTARIA.Studio.WPF
{
    public partial class MainForm : JalteVel.ResizedWindow
    {
        /// <summary>
        /// Inside this class the name FormType means this nested enum, which hides the FormType
        /// alias from the using directives, so the constructor names TaskFormWPF.FormType in full.
        /// </summary>
        public enum FormType
        {
            MainForm, TaskForm
        }
        /// <summary>
        /// Bound as the DataContext. The visibility of tree nodes and of the workflow context menu
        /// items is set through its properties, not on the controls directly.
        /// </summary>
        MainFormViewModel viewModel;
        public enum TaskType
        {
            New,
            Open
        }

        TaskType taskType;
        TaskCategory newTaskCategory;
        string newTaskName;
        string editTaskId;
        /// <summary>
        /// Backing field of Instance. The getter creates a window on first use when none has been
        /// assigned, and the setter lets another window be registered as the shared one.
        /// </summary>
        private static MainForm instance = null;
        /// <summary>
        /// Full path of the task file last saved or opened. It is empty after New and null until
        /// either runs. Stylesheet paths are resolved against its folder, and the package command
        /// needs it to exist as a file.
        /// </summary>
        public static string CurrentTaskFileName = null;
        /// <summary>
        /// Maps each stylesheet URI, as written in the task, to the full path of the file that now
        /// holds it. SaveStyleSheetFile replaces the whole dictionary with the new locations after
        /// copying.
        /// </summary>
        public static Dictionary<string, string> StyleSheetPathDict = new Dictionary<string, string>();
        public TaskType InitialTaskType
        {
            get
            {
                return taskType;
            }
            set
            {
                taskType = value;
            }
        }

        public TaskCategory NewTaskCategory
        {
            get
            {
                return newTaskCategory;
            }
            set
            {
                newTaskCategory = value;
            }
        }

        public string NewTaskName
        {
            get
            {
                return newTaskName;
            }
            set
            {
                newTaskName = value;
            }
        }

        public string EditTaskID
        {
            get
            {
                return editTaskId;
            }
            set
            {
                editTaskId = value;
            }
        }

        /// <summary>
        /// Kept as a field so the chosen FileName outlives the dialog. SaveCurRequestTask and
        /// SaveNormalTask read it after SaveTask has shown the dialog, and it also names the key
        /// file and the stylesheet targets.
        /// </summary>
        private SaveFileDialog dlgSaveTask = new SaveFileDialog()
        {
            DefaultExt = "xml",
            Filter = "RSP Task files (*.xml)|*.xml|All files (*.*)|*.*",
            Title = "Save task...",
        };
        private OpenFileDialog dlgOpenTask = new OpenFileDialog()
        {
            DefaultExt = "xml",
            Filter = "RSP Task files (*.xml)|*.xml|All files (*.*)|*.*",
            Title = "Load task...",
        };

        /// <summary>
        /// Holds the TaskHelper instance seen when the window is built, and TheTaskHelper returns
        /// this reference. The methods below read TaskHelper.Instance afresh instead.
        /// </summary>
        TaskHelper theTaskHelper = TaskHelper.Instance;

        /// <summary>
        /// Set true only after a successful save, and false at construction, New and Open. Together
        /// with IsNewTask, it makes Confirm and the import command treat an unsaved new task as
        /// changed even when it equals its snapshot.
        /// </summary>
        private bool HasSaved = true;
        public bool IsNewTask;
        /// <summary>
        /// Navigation history of tree nodes. New and Open push the selected node onto backNode, and
        /// Clear empties both stacks.
        /// </summary>
        Stack<TreeViewItem> backNode = new Stack<TreeViewItem>();
        Stack<TreeViewItem> forwardNode = new Stack<TreeViewItem>();
        public static MainForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MainForm();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }
        public MainForm()
        {
            // Named controls such as TaskIcon and the menu items exist only after
            // InitializeComponent, so it runs before LoadTreeNodeIcon and the visibility settings
            // below.
            InitializeComponent();
            LoadTreeNodeIcon();
            // Keeps the shown section form sized to its container whenever the window is resized.
            this.SizeChanged += new System.Windows.SizeChangedEventHandler(TaskForm_SizeChanged);

            // SetMainFormTitle writes to viewModel, so the view model is created and bound before
            // the title is set.
            viewModel = new MainFormViewModel();
            this.DataContext = viewModel;

            // Until a task is created or opened, the title shows the generic task-name resource.
            SetMainFormTitle(GeneralResources.Task_Menu_TaskName);
            // Sets the static FormType shared by the section forms to MainForm.
            BaseForm.FormType = TaskFormWPF.FormType.MainForm;
            HasSaved = false;
            this.miUpdateTask.Visibility = System.Windows.Visibility.Visible;
            releaseCustomizedSolutionMenuItem.Visibility = System.Windows.Visibility.Collapsed;
            generateCustomizedSolutionPackageToolStripMenuItem.Visibility = System.Windows.Visibility.Visible;
            registerCustomerToolStripMenuItem.Visibility = System.Windows.Visibility.Collapsed;

            // These assignments come after the ones above and leave the release, package and
            // customer items all visible.
            releaseCustomizedSolutionMenuItem.Visibility = Visibility.Visible;
            generateCustomizedSolutionPackageToolStripMenuItem.Visibility = Visibility.Visible;
            registerCustomerToolStripMenuItem.Visibility = Visibility.Visible;
            // Importing into an agent is offered only when the studio was started with /i:Yes.
            importToRSPAgentServiceToolStripMenuItem.Visibility = VersionDeterminator.CanImport ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Reads the image list embedded in the resources of the TreeviewIcons type and hands it to
        /// CommonPropertyOptions. Then it takes one image for each fixed tree node by its
        /// MenuImageIndex. LoadTaskFormNodeIcon is called before the lookups that read from it.
        /// </summary>
        private void LoadTreeNodeIcon()
        {
            System.Windows.Forms.ImageList TaskformImageList = new System.Windows.Forms.ImageList();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BELTARIA.Studio.WPF.Helper.TreeviewIcons));
            TaskformImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("taskformImageList.ImageStream");

            CommonPropertyOptions.LoadTaskFormNodeIcon(TaskformImageList);
            this.TaskIcon.Source = CommonPropertyOptions.GetIconForTaskformnode(MenuImageIndex.Task);
            this.ValidityIcon.Source = CommonPropertyOptions.GetIconForTaskformnode(MenuImageIndex.Validity);
            this.ScheduleIcon.Source = CommonPropertyOptions.GetIconForTaskformnode(MenuImageIndex.Schedule);
            this.ParameterIcon.Source = CommonPropertyOptions.GetIconForTaskformnode(MenuImageIndex.Parameters);
            this.StepsIcon.Source = CommonPropertyOptions.GetIconForTaskformnode(MenuImageIndex.Steps);
            this.WorkflowIcon.Source = CommonPropertyOptions.GetIconForTaskformnode(MenuImageIndex.Workflow);
            this.StylesheetIcon.Source = CommonPropertyOptions.GetIconForTaskformnode(MenuImageIndex.Stylesheets);
            this.CustomerDataIcon.Source = CommonPropertyOptions.GetIconForTaskformnode(MenuImageIndex.CustomerData);
        }

        private void TaskForm_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ResizeFormContent();
        }

        /// <summary>
        /// Sizes the hosted section form to the actual size of FormContent's parent, not of
        /// FormContent itself. The pattern match skips the step when FormContent is null or its
        /// content is not a FrameworkElement, as happens before the first SwitchDialog.
        /// </summary>
        private void ResizeFormContent()
        {
            //自动调整中间内容的大小
            if (this.FormContent?.Content is FrameworkElement content)
            {
                content.Width = ((FrameworkElement)this.FormContent.Parent).ActualWidth;
                content.Height = ((FrameworkElement)this.FormContent.Parent).ActualHeight;
            }
        }

        public Stack<TreeViewItem> BackNode
        {
            get { return backNode; }
        }


        public Stack<TreeViewItem> ForwardNode
        {
            get { return forwardNode; }
        }

        public TaskHelper TheTaskHelper
        {
            get { return theTaskHelper; }
        }

        /// <summary>
        /// Shows the name in three places: the window title as the name plus the application name,
        /// the same text in the view model, and the bare name in the general heading. For example,
        /// a task named Backup gives the title "Backup - " followed by the application name.
        /// </summary>
        public void SetMainFormTitle(string strTaskName)
        {
            viewModel.TitleName = strTaskName + " - " + GeneralResources.APP_NAME;
            this.Title = viewModel.TitleName;

            GeneralFormTitle.Text = strTaskName;
        }

        /// <summary>
        /// Rebuilds the workflow children of the tree from the current WorkFlowEntity. It empties
        /// the workflow node, then calls WorkflowForm.BuildWorkflowTree for each sub workflow key
        /// except Main, so Main gets no child entry from this loop.
        /// </summary>
        private void BuildWorkflowTree()
        {
            GetWorkflowNode().Items.Clear();
            foreach (KeyValuePair<string, SubWorkflowEntity> subWorkflow in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                if (subWorkflow.Key != "Main")
                {
                    ((WorkflowForm)TaskFormContainer.GetForm(typeof(WorkflowForm))).BuildWorkflowTree(subWorkflow.Key);
                }
            }
            // Expanded afterwards so the rebuilt sub workflow entries are visible.
            GetWorkflowNode().IsExpanded = true;
        }

        /// <summary>
        /// Maps the Tag of the selected tree node to the section form to show. Fixed section nodes
        /// carry string tags. Sub workflow nodes under WorkFlowNode carry a TCSubEntity, so they
        /// reach the default branch, which opens the workflow form and builds the design view for
        /// that sub workflow by name.
        /// </summary>
        private void FormTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue is TreeViewItem node)
            {
                switch (node.Tag.ToString())
                {
                    case "TaskName":
                        SwitchDialog(typeof(GeneralForm));
                        break;
                    case "Validity":
                        SwitchDialog(typeof(ValidityForm));
                        break;
                    case "Schedule":
                        SwitchDialog(typeof(ScheduleForm));
                        break;
                    case "Parameters":
                        SwitchDialog(typeof(ParametersForm));
                        break;
                    case "Steps":
                        SwitchDialog(typeof(StepsForm));
                        break;
                    case "WorkFlow":
                        SwitchDialog(typeof(WorkflowForm));
                        break;
                    case "StyleSheets":
                        SwitchDialog(typeof(StyleSheetsForm));
                        break;
                    case "CustomerData":
                        SwitchDialog(typeof(CustomerDataForm));
                        break;
                    default:
                        // A tag that matches no case, on a node outside the workflow node, falls
                        // through with no form switch.
                        if (node.Parent != null && node.Parent == WorkFlowNode)
                        {
                            SwitchDialog(typeof(WorkflowForm));
                            var workflowForm = (WorkflowForm)TaskFormContainer.GetForm(typeof(WorkflowForm));
                            var subName = ((TCSubEntity)node.Tag).Name;
                            workflowForm.BuildTree(subName);
                            workflowForm.SwitchDesignSource(WorkflowForm.DesignSource.eDesign);
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Switch dialog to the task navigation panel.
        /// </summary>
        /// <param name="type">form type</param>
        private void SwitchDialog(Type type)
        {
            // Hiding the outgoing form first means only the incoming form is visible once the
            // content is replaced.
            if (CurrentForm != null)
            {
                CurrentForm.Visibility = Visibility.Collapsed;
            }

            // The outgoing form writes its controls back into the task with UpdateData(true)
            // before the next form loads its controls from the task with UpdateData(false), so
            // edits carry across sections.
            if (CurrentForm != null)
            {
                CurrentForm.UpdateData(true);
            }

            var form = TaskFormContainer.GetForm(type);
            form.Visibility = Visibility.Visible;
            form.UpdateData(false);

            // Remembered so the next switch knows which form to write back; Clear sets it to null
            // so a form of a dropped task is not written back.
            CurrentForm = form;

            FormContent.Content = CurrentForm;

            // Resized here as well as on SizeChanged, because new content has not been sized yet.
            ResizeFormContent();
        }

        /// <summary>
        /// The section form now shown in FormContent. It is null before the first switch and after
        /// Clear.
        /// </summary>
        private BaseForm CurrentForm;

        /// <summary>
        /// Double-clicking the selected root node toggles its expansion, and marking the event
        /// handled stops it from being routed further.
        /// </summary>
        private void FormTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (FormTreeView.SelectedItem == RootNode)
            {
                RootNode.IsExpanded = !RootNode.IsExpanded;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The workflow context menu handlers delegate to the WorkflowForm.
        /// </summary>
        private void Workflow_MenuItemNew_Click(object sender, RoutedEventArgs e)
        {
            var workFlowForm = (WorkflowForm)TaskFormContainer.GetForm(typeof(WorkflowForm));
            workFlowForm.NewSub();
        }

        private void Workflow_MenuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            var workFlowForm = (WorkflowForm)TaskFormContainer.GetForm(typeof(WorkflowForm));
            // After a successful delete, the designer is rebuilt on the sub workflow keyed Main.
            if (workFlowForm.DeleteSub())
            {
                workFlowForm.BuildTree("Main");
            }
        }

        private void Workflow_MenuItemRename_Click(object sender, RoutedEventArgs e)
        {
            var workFlowForm = (WorkflowForm)TaskFormContainer.GetForm(typeof(WorkflowForm));
            workFlowForm.RenameSub();
        }

        /// <summary>
        /// Shows New only on the workflow node, and Rename and Delete only on its children. For any
        /// other node, the three visibilities keep their previous values.
        /// </summary>
        private void WorkFlowContextMenu_Opened(object sender, ContextMenuEventArgs e)
        {
            var node = FormTreeView.SelectedItem as TreeViewItem;
            if (node == WorkFlowNode)
            {
                viewModel.ContextMenuNewVisibility = Visibility.Visible;
                viewModel.ContextMenuRenameVisibility = Visibility.Collapsed;
                viewModel.ContextMenuDeleteVisibility = Visibility.Collapsed;
            }
            else
            {
                if (node != null && node.Parent != null && node.Parent == WorkFlowNode)
                {
                    viewModel.ContextMenuNewVisibility = Visibility.Collapsed;
                    viewModel.ContextMenuRenameVisibility = Visibility.Visible;
                    viewModel.ContextMenuDeleteVisibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Adds a sub workflow node under the workflow node and expands it so the new entry is
        /// visible.
        /// </summary>
        public void AddWorkflow(TreeViewItem node)
        {
            WorkFlowNode.Items.Add(node);
            WorkFlowNode.IsExpanded = true;
        }

        /// <summary>
        /// With false, EnableForm does nothing, so no section form is shown at load until New or
        /// Open runs.
        /// </summary>
        private void MainForm_Load(object sender, RoutedEventArgs e)
        {
            EnableForm(false);
        }

        private void ToolBar_NewTask_Click(object sender, RoutedEventArgs e)
        {
            NewTask();
        }
        private void MenuItem_NewTask_Click(object sender, RoutedEventArgs e)
        {
            NewTask();
        }

        /// <summary>
        /// Creates a task from a template. After the unsaved-changes check and the new task dialog,
        /// it loads the template named after the chosen category from the TaskTemplate folder under
        /// the application directory. Then it gives the task the chosen name and one fresh GUID,
        /// used as both Guid and ReferredTaskID. For example, the category ContentUploadRequest
        /// loads TaskTemplate\ContentUploadRequest.template.xml.
        /// </summary>
        private void NewTask()
        {
            if (!Confirm()) return;


            NewTaskForm newTask = new NewTaskForm();
            bool? result = newTask.ShowDialog();
            // Only an explicit false cancels. A null dialog result continues with the values in
            // NewTaskViewModel.Instance.
            if (result == false)
            {
                return;
            }

            this.NewTaskCategory = NewTaskViewModel.Instance.TaskCategory;
            this.NewTaskName = NewTaskViewModel.Instance.TaskName;
            try
            {
                // Clear runs inside the try, so a failure after it leaves the previous task
                // dropped, shows the error and resets IsNewTask.
                Clear();

                HasSaved = false;
                IsNewTask = true;

                TaskHelper.Instance.CreateTask();
                // The template path is the application base directory plus TaskTemplate, followed
                // by the category name and .template.xml.
                string templateFileName = AppDomain.CurrentDomain.BaseDirectory + @"\TaskTemplate\";
                string taskCategory = this.NewTaskCategory + ".template.xml";
                TaskHelper.Instance.LoadTask(templateFileName + taskCategory);

                TaskHelper.Instance.Task.Name = this.NewTaskName;
                var guid = Utility.GenerateGUID();
                TaskHelper.Instance.Task.ReferredTaskID = guid;
                TaskHelper.Instance.Task.Guid = guid;
                EnableForm(true);
                EnableUpdate();
                SetMainFormTitle(TaskHelper.Instance.Task.Name);

                // Records the root node, which EnableForm has just selected, as the first history
                // entry.
                BackNode.Push((TreeViewItem)FormTreeView.SelectedItem);

                if (GetWorkflowNode() != null)
                {
                    BuildWorkflowTree();
                }

                // The snapshot is taken after the name and GUIDs are set, so Task and OriginalTask
                // start out equal. HasSaved being false still makes Confirm ask for this new task.
                LoadOriginalTask();

                // Set empty task file name after task created.
                CurrentTaskFileName = string.Empty;
                // Drops the stylesheet paths of the previous task.
                StyleSheetPathDict.Clear();
            }
            catch (Exception ex)
            {
                MessageHelper.ShowError(GeneralResources.MESSAGE_NEWTASKFAILED + "\n" + ex.Message);
                IsNewTask = false;
            }
        }

        /// <summary>
        /// Drops the current task, the cached section forms, the current form and the navigation
        /// history. Because CurrentForm is null, the next SwitchDialog does not write a form of the
        /// old task back into the new one. It also disables the update task menu item.
        /// </summary>
        private void Clear()
        {
            if (TaskHelper.Instance.Task != null)
            {
                TaskHelper.Instance.Task = null;
            }

            TaskFormContainer.TaskFormContainers.Clear();
            CurrentForm = null;

            this.miUpdateTask.IsEnabled = false;

            BackNode.Clear();
            ForwardNode.Clear();
        }

        /// <summary>
        /// Only true has an effect. It shows the general form, then expands, enables, selects and
        /// focuses the root node.
        /// </summary>
        private void EnableForm(bool enable)
        {
            if (enable)
            {
                SwitchDialog(typeof(GeneralForm));
                RootNode.IsExpanded = true;
                RootNode.IsEnabled = true;
                RootNode.IsSelected = true;
                RootNode.Focus();
            }
        }

        /// <summary>
        /// Turns on saving and editing, and sets which section nodes are shown for the kind of
        /// task. Customer data and package generation are enabled only for a customized solution.
        /// Workflow and stylesheets are hidden for a simple PowerShell task and shown otherwise.
        /// </summary>
        public void EnableUpdate()
        {
            miSaveTask.IsEnabled = true;
            saveToolBarButton.IsEnabled = true;
            miEdit.IsEnabled = true;
            if (TaskHelper.Instance.IsCustomizedSolution)
            {
                viewModel.CustomerDataVisibility = Visibility.Visible;
                generateCustomizedSolutionPackageToolStripMenuItem.IsEnabled = true;
            }
            else
            {
                viewModel.CustomerDataVisibility = Visibility.Collapsed;
                generateCustomizedSolutionPackageToolStripMenuItem.IsEnabled = false;
            }

            if (TaskHelper.Instance.IsSimplePowerShell)
            {
                if (viewModel.WorkflowVisibility == Visibility.Visible)
                {
                    viewModel.WorkflowVisibility = Visibility.Collapsed;
                }
                if (viewModel.StyleSheetsVisibility == Visibility.Visible)
                {
                    viewModel.StyleSheetsVisibility = Visibility.Collapsed;
                }
            }
            else
            {
                viewModel.StyleSheetsVisibility = Visibility.Visible;
                viewModel.WorkflowVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The snapshot is made through TaskEntity.Copy. Confirm, Reset and the import command
        /// compare against it or restore from it.
        /// </summary>
        private void LoadOriginalTask()
        {
            TaskHelper.Instance.OriginalTask = TaskEntity.Copy(TaskHelper.Instance.Task);
        }

        // Return workflow node.
        public ref TreeViewItem GetWorkflowNode()
        {
            // Returns the WorkFlowNode field by reference; the callers here use it as a plain
            // value.
            return ref WorkFlowNode;
        }

        /// <summary>
        /// Exit.
        /// </summary>
        private void Exit()
        {
            // Closing asks whether to save; the last window closed ends the application.
            Close();
        }

        /// <summary>
        /// Cancelling the close when Confirm returns false keeps the window open when the user
        /// cancels the save prompt or the save fails.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !Confirm();
        }

        private void MenuItem_SaveTask_Click(object sender, RoutedEventArgs e)
        {
            SaveTask();
        }

        private void ToolBar_SaveTask_Click(object sender, RoutedEventArgs e)
        {
            SaveTask();
        }

        /// <summary>
        /// Writes all forms back into the task and validates them before asking for a file, so a
        /// failed validation never shows the dialog. The file name is preset to the task name plus
        /// .xml. Content upload request tasks take the encrypting save path, and any exception from
        /// either path is shown as a save failure.
        /// </summary>
        private bool SaveTask()
        {
            if (!UpdateAll(true)) return false;
            if (!ValidateAll()) return false;

            if (TaskHelper.Instance.Task == null) return false;

            dlgSaveTask.FileName = TaskHelper.Instance.Task.Name + ".xml";

            bool? result = dlgSaveTask.ShowDialog();
            if (result == true)
            {
                try
                {
                    if (TaskHelper.Instance.Task.Category == TaskCategory.ContentUploadRequest)
                    {
                        return SaveCurRequestTask();
                    }
                    else
                    {
                        return SaveNormalTask();
                    }
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError(GeneralResources.MESSAGE_SAVETASKFAILED + "\n" + ex.Message);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #region update
        /// <summary>
        /// Update all form data.
        /// </summary>
        private bool UpdateAll(bool bUpdate)
        {
            // Passes bUpdate to every cached section form. True moves control values into the
            // task, and false reloads the controls from the task, as Reset does. The method
            // returns true in every case.
            foreach (var savedForm in TaskFormContainer.TaskFormContainers.Values)
            {
                savedForm.UpdateData(bUpdate);
            }

            return true;
        }
        /// <summary>
        /// Validate all forms.
        /// </summary>
        /// <returns></returns>
        private bool ValidateAll()
        {
            // Stops at the first cached form whose BeltariaValidate fails, so only that form
            // reports.
            foreach (var bform in TaskFormContainer.TaskFormContainers.Values)
            {
                if (!bform.BeltariaValidate())
                    return false;
            }

            return true;
        }
        #endregion
        #region confirm
        ///// <summary>
        ///// Confirm save changes before load or new a task.
        ///// </summary>
        ///// <returns></returns>
        private bool ConfirmSave()
        {
            MessageBoxResult confirm = MessageHelper.ShowQuestion(GeneralResources.MESSAGE_TASKCHANGED);
            // No lets the caller continue, and Yes does once the task is saved; any other answer,
            // or a save that is cancelled or fails, aborts the new, open, exit or package action.
            if (confirm == MessageBoxResult.Yes)
            {
                return SaveTask();
            }
            else if (confirm == MessageBoxResult.No)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Confirm.
        /// </summary>
        /// <returns></returns>
        private bool Confirm()
        {
            // Returns true when the caller may drop the current task. An unsaved new task, or a
            // snapshot with no Guid, always leads to the prompt; otherwise the prompt appears only
            // when the task differs from its snapshot. Example: open a file, edit nothing and
            // choose New; Task equals OriginalTask, so no prompt appears.
            if (!UpdateAll(true)) return true;// can not update all
            if (TaskHelper.Instance.Task == null) return true;

            if (IsNewTask && !HasSaved)
            {
                return ConfirmSave();
            }

            if (string.IsNullOrEmpty(TaskHelper.Instance.OriginalTask.Guid))
            {
                return ConfirmSave();
            }

            if (TaskHelper.Instance.Task.Equals(TaskHelper.Instance.OriginalTask))
            {
                return true;
            }

            return ConfirmSave();
        }
        #endregion
        #region validate
        /// <summary>
        /// The pattern .+ needs at least one character other than a line break, so an empty string
        /// fails.
        /// </summary>
        protected bool CheckFieldNotNull(string fieldText, string dailogText)
        {
            return CheckField(fieldText, ".+", dailogText);
        }

        /// <summary>
        /// IgnorePatternWhitespace drops unescaped spaces from the pattern. IsMatch looks for a
        /// match anywhere in the text, so a pattern that must cover the whole text carries ^ and $,
        /// as the system number check does. On failure, an error box owned by this window shows
        /// dailogText.
        /// </summary>
        protected bool CheckField(string fieldText, string pattern, string dailogText)
        {
            if (!Regex.IsMatch(fieldText, pattern, RegexOptions.IgnorePatternWhitespace))
            {
                System.Windows.MessageBox.Show(this, dailogText, GeneralResources.Studio_StepDetail_StepError, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return true;
        }
        #endregion
        #region save
        /// <summary>
        /// Save current request task.
        /// </summary>
        /// <returns></returns>
        private bool SaveCurRequestTask()
        {
            // Initialize content 
            string strSecurityKey = System.Guid.NewGuid().ToString("N");
            // Saves a content upload request task. A fresh 32-character hex key is made. Each
            // CurInformationStep has its WebDAV password encrypted in place and is parsed into
            // curRequestInformation with that key. The fields are then validated, the task is
            // saved with the key, and the key is written to a .key file named after the task file.
            // For example, saving to C:\t\a.xml also writes C:\t\a.key.
            bool bParsed = false;
            CurRequestInformation curRequestInformation = new CurRequestInformation();

            // Find out and Parse CurInformationStep then Cryptograph password to save to task, and fill in CurReqeustInformation.
            foreach (StepEntity stepEntity in TaskHelper.Instance.Steps)
            {
                // A B1 log upload step only triggers a warning; the save still goes on.
                if (stepEntity.TechType == "CurB1LogUploadStep")
                {
                    MessageHelper.ShowWarning(GeneralResources.Studio_Main_SupportB1Version);
                }
                // When there are several such steps, each is encrypted and parsed into the same
                // information object in turn.
                if (stepEntity.TechType == "CurInformationStep")
                {
                    EncryptCurInformationStep(stepEntity);
                    curRequestInformation.Parse(stepEntity.Script, strSecurityKey);
                    bParsed = true;
                }
            }
            // Validation runs before the bParsed check, so its message is shown even when no
            // CurInformationStep exists. Every exit without a save decrypts the password again,
            // so the next save does not encrypt it twice.
            if (!ValidateContentUploadRequst(curRequestInformation))
            {
                foreach (StepEntity stepEntity in TaskHelper.Instance.Steps.FindAll(step => step.TechType == "CurInformationStep")) DecryptCurInformationStep(stepEntity);
                return false;
            }
            if (!bParsed)
            {
                MessageHelper.ShowError(GeneralResources.MESSAGE_SAVETASKFAILED);
                return false;
            }
            else
            {
                // The key is stored on TaskHelper before SaveTaskContentUpload runs.
                TaskHelper.Instance.SecurityKey = strSecurityKey;
                bool bSave = TaskHelper.Instance.SaveTaskContentUpload(dlgSaveTask.FileName);

                if (!bSave)
                {
                    foreach (StepEntity stepEntity in TaskHelper.Instance.Steps.FindAll(step => step.TechType == "CurInformationStep")) DecryptCurInformationStep(stepEntity);
                    MessageHelper.ShowError(GeneralResources.MESSAGE_SAVETASKFAILED);
                    return false;
                }

                // Stylesheets are copied only after the task file is written, and before the key
                // file.
                SaveStyleSheetFile(dlgSaveTask.FileName);
                // The key file sits beside the task file, named after it with the .key extension.
                // Closing the writer flushes the key before the using block disposes the stream.
                using (FileStream file = File.Open(Path.Combine(Path.GetDirectoryName(dlgSaveTask.FileName), string.Format("{0}.key", Path.GetFileNameWithoutExtension(dlgSaveTask.FileName))), FileMode.OpenOrCreate))
                {
                    StreamWriter writer = new StreamWriter(file);
                    writer.Write(strSecurityKey);
                    writer.Close();
                }
                // After save content upload request task, decrypt password.
                foreach (StepEntity stepEntity in TaskHelper.Instance.Steps)
                {
                    if (stepEntity.TechType == "CurInformationStep")
                    {
                        DecryptCurInformationStep(stepEntity);
                    }
                }
                if (bSave)
                {
                    MessageHelper.ShowInformation(GeneralResources.MESSAGE_SAVETASKSUCCESS);
                    HasSaved = true;
                    LoadOriginalTask();

                    // Stored whole task file name which can get relative path to uploaded files.
                    CurrentTaskFileName = dlgSaveTask.FileName;
                }

                return bSave;
            }
        }
        /// <summary>
        /// Save normal task.
        /// </summary>
        /// <returns></returns>
        private bool SaveNormalTask()
        {
            // Stylesheets are copied even when the task save reports failure. Only success updates
            // HasSaved, the snapshot and CurrentTaskFileName.
            bool bSave = TaskHelper.Instance.SaveTask(dlgSaveTask.FileName);
            SaveStyleSheetFile(dlgSaveTask.FileName);

            if (bSave)
            {
                MessageHelper.ShowInformation(GeneralResources.MESSAGE_SAVETASKSUCCESS);
                HasSaved = true;
                LoadOriginalTask();

                // Stored whole task file name which can get relative path to uploaded files.
                CurrentTaskFileName = dlgSaveTask.FileName;
            }

            return bSave;
        }

        /// <summary>
        /// Copies each stylesheet into the folder of the saved task under its URI, overwriting any
        /// file already there, unless it already sits at that path. Then it points the dictionary
        /// at the copies. For example, URI s.xsl held at D:\x\s.xsl, with a save to C:\t\a.xml, is
        /// copied to C:\t\s.xsl. A copy failure throws out to SaveTask, and the dictionary keeps
        /// its old paths.
        /// </summary>
        private void SaveStyleSheetFile(string fullTaskFileName)
        {
            string taskDirectoryPath = Path.GetDirectoryName(fullTaskFileName);

            Dictionary<string, string> tempStyleSheetDict = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> uriFileNameRelationship in StyleSheetPathDict)
            {
                string stylesheetFullPath = Path.Combine(taskDirectoryPath, uriFileNameRelationship.Key);
                if (uriFileNameRelationship.Value != stylesheetFullPath)
                {
                    File.Copy(uriFileNameRelationship.Value, stylesheetFullPath, true);
                }
                tempStyleSheetDict.Add(uriFileNameRelationship.Key, stylesheetFullPath);
            }

            StyleSheetPathDict = tempStyleSheetDict;
        }

        /// <summary>
        /// Returns false without changes when the entity is null or its script is not XML.
        /// Otherwise it replaces the trimmed text of CurRoot/WebDav/Password with its form
        /// encrypted through ProtectedDataCryptographer. A script without that node is still
        /// written back through OuterXml.
        /// </summary>
        private bool EncryptCurInformationStep(StepEntity entity)
        {
            if (entity == null)
            {
                return false;
            }
            string strScript = entity.Script;
            XmlDocument xdocScript = new XmlDocument();
            try
            {
                xdocScript.LoadXml(entity.Script);
            }
            catch (Exception)
            {
                return false;
            }
            XmlNode node = null;
            // Encrypt password protected data.
            node = xdocScript.SelectSingleNode("CurRoot/WebDav/Password");
            if (node != null)
            {
                node.InnerText = ProtectedDataCryptographer.Encrypt(node.InnerText.Trim());
            }

            entity.Script = xdocScript.OuterXml;
            return true;
        }

        /// <summary>
        /// Select node in the task navigation tree.
        /// </summary>
        public void SelectWorkflow(string nodeName)
        {
            // Selects each child of the workflow node whose TCSubEntity name equals nodeName, and
            // opens the workflow designer on it.
            TreeViewItem node = this.GetWorkflowNode();
            if (node != null)
            {
                foreach (TreeViewItem n in node.Items)
                {
                    TCSubEntity te = (TCSubEntity)n.Tag;
                    if (nodeName == te.Name)
                    {
                        n.IsSelected = true;

                        if (n.Parent != null && n.Parent == WorkFlowNode)
                        {
                            SwitchDialog(typeof(WorkflowForm));
                            var workflowForm = (WorkflowForm)TaskFormContainer.GetForm(typeof(WorkflowForm));
                            workflowForm.BuildTree(nodeName);
                            workflowForm.SwitchDesignSource(WorkflowForm.DesignSource.eDesign);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like EncryptCurInformationStep, with the same null and XML checks, but applies
        /// Decrypt to the password node. It runs after each failed or finished content upload save
        /// and on open, so the step script holds plaintext while the user edits it.
        /// </summary>
        public bool DecryptCurInformationStep(StepEntity entity)
        {
            if (entity == null)
            {
                return false;
            }
            string strScript = entity.Script;
            XmlDocument xdocScript = new XmlDocument();
            try
            {
                xdocScript.LoadXml(entity.Script);
            }
            catch (Exception)
            {
                return false;
            }
            XmlNode node = null;
            // Decrypt password protected data.
            node = xdocScript.SelectSingleNode("CurRoot/WebDav/Password");
            if (node != null)
            {
                node.InnerText = ProtectedDataCryptographer.Decrypt(node.InnerText.Trim());
            }
            entity.Script = xdocScript.OuterXml;
            return true;
        }

        /// <summary>
        /// Checks in order and stops at the first failure, each check showing its own message. The
        /// system number must be exactly 18 digits, and the installation number must not be empty.
        /// A task that is not immediate and has no WebDAV user name also needs a certificate serial
        /// number. For example, the system number 12345 fails the first check.
        /// </summary>
        private bool ValidateContentUploadRequst(CurRequestInformation information)
        {
            if (information == null)
            {
                return false;
            }

            if (!CheckField(information.SystemNumber, @"^\d{18}$", GeneralResources.Validate_SystemNumber))
            {
                return false;
            }

            if (!CheckFieldNotNull(information.InstallationNumber, GeneralResources.Validate_InstallationNumber))
            {
                return false;
            }

            if (!Studio.Class.TaskHelper.Instance.Task.IsImmediateTask && string.IsNullOrEmpty(information.WebDavUserName))
            {
                if (!CheckFieldNotNull(information.WebDavCertificateSerialNumber, GeneralResources.Select_Certificate_ForWebDAV))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Menu item exit click handler.
        /// </summary>
        private void MenuItem_Exit_Click(object sender, RoutedEventArgs e)
        {
            Exit();
        }

        private void ToolBar_Help_Click(object sender, RoutedEventArgs e)
        {
            LinkUtility.OpenHelpURL();
        }

        #region user guide

        /// <summary>
        /// Looks for the guide PDF in a Guide folder under the parent of the application directory.
        /// A missing file does nothing, and a failure to start the viewer is shown and logged.
        /// </summary>
        private void OpenGuide()
        {
            var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            var pdfFullPath = Path.Combine(directory.Parent.FullName, @"Guide\RSP_Studio_UserGuide.pdf");
            try
            {
                if (directory.Exists && File.Exists(pdfFullPath))
                {
                    System.Diagnostics.Process.Start(pdfFullPath);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(string.Format(GeneralResources.OpenFileError, pdfFullPath));
                LogManager.Logger.Error(ex);
            }
        }

        #endregion

        private void ToolBar_OpenTask_Click(object sender, RoutedEventArgs e)
        {
            OpenTask();
        }

        private void MenuItem_OpenTask_Click(object sender, RoutedEventArgs e)
        {
            OpenTask();
        }

        /// <summary>
        /// Rejects files whose category is not supported before clearing anything, so the current
        /// task stays after a wrong pick. Otherwise it loads the file, gives a Guid to a file that
        /// lacks one, and rebuilds the tree, the snapshot and the stylesheet paths.
        /// </summary>
        private void OpenTask()
        {
            if (!Confirm()) return;

            bool? result = dlgOpenTask.ShowDialog();
            if (result == true)
            {
                try
                {
                    if (!TaskHelper.Instance.ValidityTask(dlgOpenTask.FileName))
                    {
                        MessageHelper.ShowWarning(GeneralResources.MESSAGE_NOTSUPPORTCATEGORY);
                        return;
                    }
                    Clear();

                    TaskHelper.Instance.CreateTask();
                    TaskHelper.Instance.LoadTask(dlgOpenTask.FileName);

                    //guid has been generated when create new task, and also will occur when open the task which was created by older studio.
                    if (string.IsNullOrEmpty(TaskHelper.Instance.Task.Guid))
                    {
                        TaskHelper.Instance.Task.Guid = Utility.GenerateGUID();
                    }

                    EnableForm(true);
                    EnableUpdate();
                    SetMainFormTitle(TaskHelper.Instance.Task.Name);

                    BackNode.Push((TreeViewItem)FormTreeView.SelectedItem);
                    if (GetWorkflowNode() != null)
                    {
                        BuildWorkflowTree();
                    }

                    // HasSaved being false does not make Confirm prompt here, because IsNewTask is
                    // false. An opened task prompts only once it differs from its snapshot.
                    HasSaved = false;
                    IsNewTask = false;

                    LoadOriginalTask();
                    // Set before the stylesheet loop, which resolves each URI against this file's
                    // folder.
                    CurrentTaskFileName = dlgOpenTask.FileName;

                    StyleSheetPathDict.Clear();
                    if (TaskHelper.Instance.Task.Stylesheets != null && TaskHelper.Instance.Task.Stylesheets.Count > 0)
                    {
                        foreach (var stylesheetsEntity in TaskHelper.Instance.Task.Stylesheets)
                        {
                            string tempStyleSheet = string.Empty;
                            if (!string.IsNullOrEmpty(CurrentTaskFileName))
                            {
                                tempStyleSheet = Path.Combine(Path.GetDirectoryName(CurrentTaskFileName), stylesheetsEntity.URI).ToString();
                            }
                            // A URI listed twice in the task makes Add throw, and the catch below
                            // reports the open as failed after the task has already been loaded.
                            StyleSheetPathDict.Add(stylesheetsEntity.URI, tempStyleSheet);
                        }
                    }
                    // Decrypt CurInformationStep password for editing and pass onto validation later in form.
                    if (TaskHelper.Instance.Task.Category == TaskCategory.ContentUploadRequest)
                    {
                        // The file stores the password encrypted; it is decrypted here so the step
                        // form can edit and validate plaintext, and the snapshot is taken again so
                        // it holds the same plaintext.
                        foreach (StepEntity stepEntity in TaskHelper.Instance.Steps)
                        {
                            if (stepEntity.TechType == "CurInformationStep")
                            {
                                DecryptCurInformationStep(stepEntity);
                            }
                        }
                        LoadOriginalTask();
                    }
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError("Open task failed.\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Drops edits by restoring the task from its snapshot and rebuilding the workflow entity
        /// from the task's Workflow XML, or an empty one when there is none. Then it rebuilds the
        /// tree and reloads every cached form from the restored task.
        /// </summary>
        private void MenuItem_Reset_Click(object sender, RoutedEventArgs e)
        {
            TaskHelper.Instance.Task = TaskEntity.Copy(TaskHelper.Instance.OriginalTask);
            if (TaskHelper.Instance.Task.Workflow != null)
            {
                XmlDocument xdocWorkflow = new XmlDocument();
                xdocWorkflow.LoadXml(TaskHelper.Instance.Task.Workflow);
                TaskHelper.Instance.WorkFlowEntity = new BELTARIA.Agent.Service.Infrastructure.Workflow.Language.WorkflowEntity();
                // The workflow entity is loaded from the root Workflow element of that XML.
                TaskHelper.Instance.WorkFlowEntity.Load(xdocWorkflow.SelectSingleNode("Workflow"));
            }
            else
            {
                TaskHelper.Instance.WorkFlowEntity = new BELTARIA.Agent.Service.Infrastructure.Workflow.Language.WorkflowEntity();
            }

            this.BuildWorkflowTree();
            UpdateAll(false);
        }

        private void MenuItem_HelpUserGuide_Click(object sender, RoutedEventArgs e)
        {
            LinkUtility.OpenHelpURL();
        }

        private void MenuItem_HelpAbout_Click(object sender, RoutedEventArgs e)
        {
            HelpAbout();
        }

        private void HelpAbout()
        {
            RSPAboutForm about = new RSPAboutForm();

            about.ShowDialog();
        }

        private void MenuItem_UpdateTask_Click(object sender, RoutedEventArgs e)
        {
            UpdateTaskForm form = new UpdateTaskForm();
            form.ShowDialog();
        }

        private void miToolGenerateSucurityCode_Click(object sender, RoutedEventArgs e)
        {
            SecurityCodeForm form = new SecurityCodeForm();

            form.ShowDialog();
        }

        /// <summary>
        /// Runs only for a customized solution, after the unsaved-changes prompt. It zips the saved
        /// task file, plus its .key file for content upload requests when present, and every
        /// stylesheet path, under a password from ZipPasswordForm. Files are read from disk, so
        /// edits left unsaved at the prompt are not in the package. Cancelling the password dialog
        /// ends without a message.
        /// </summary>
        private void generateCustomizedSolutionPackageToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (TaskHelper.Instance.IsCustomizedSolution)
            {
                if (!Confirm())
                {
                    return;
                }
                // CurrentTaskFileName is empty after New until the first save, so File.Exists is
                // false and nothing happens.
                if (File.Exists(CurrentTaskFileName))
                {
                    //Generate customized solution
                    System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
                    saveDialog.Filter = string.Format("{0} (*.rsp)|*.rsp|{1} (*.*)|*.*", "Customized Solution File", "AllFiles");
                    saveDialog.FileName = TaskHelper.Instance.Task.Name + ".rsp";
                    if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        ZipWrapper zipWrapper = new ZipWrapper();
                        try
                        {
                            List<string> fileNames = new List<string>();
                            //zip task file
                            fileNames.Add(CurrentTaskFileName);
                            if (TaskHelper.Instance.Task.Category == TaskCategory.ContentUploadRequest)
                            {
                                //add .key file to list
                                FileInfo fileInfo = new FileInfo(CurrentTaskFileName);
                                string keyFile = Path.Combine(fileInfo.DirectoryName, string.Format("{0}.key", Path.GetFileNameWithoutExtension(fileInfo.Name)));
                                if (File.Exists(keyFile))
                                {
                                    fileNames.Add(keyFile);
                                }
                            }
                            //zip stylesheet
                            foreach (string fileName in StyleSheetPathDict.Values)
                            {
                                // These are the paths that SaveStyleSheetFile last pointed at, or
                                // that were resolved beside the task when it was opened.
                                fileNames.Add(fileName);
                            }

                            ZipPasswordForm passwordForm = new ZipPasswordForm();
                            if (passwordForm.ShowDialog() == true)
                            {
                                string zipPassword = passwordForm.ZiPPassword;
                                if (zipWrapper.ZipCustomizedSolutionPackage(fileNames, zipPassword, saveDialog.FileName))
                                {
                                    // A false result from ZipCustomizedSolutionPackage shows no
                                    // message.
                                    MessageBox.Show(GeneralResources.Studio_GenerateCustSol_Success);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.Logger.Error(ex.Message);
                            MessageBox.Show(GeneralResources.Studio_GenerateCustSol_Failed);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The agent service a customized solution is released to: its logon is tested and saved.
        /// </summary>
        private void releaseCustomizedSolutionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            BELTARIA.Studio.Dialogs.BELTARIAConnectionConfigForPSForm form = new BELTARIA.Studio.Dialogs.BELTARIAConnectionConfigForPSForm();
            // Only Abort reports the dialog's error text; other results close silently.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                MessageHelper.ShowError(form.ErrorMessage);
        }

        private void registerCustomerToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ShowTaskDatabaseForm(() => new BELTARIA.Studio.Dialogs.CustomerManageForm());
        }

        private void ManageTasks_Click(object sender, RoutedEventArgs e)
        {
            ShowTaskDatabaseForm(() => new BELTARIA.Studio.Dialogs.ManageTasksForm());
        }

        /// <summary>
        /// The customer and task dialogs work on the task database of the WebDAV and database
        /// settings, which are asked for first while they name no database server.
        /// </summary>
        private static void ShowTaskDatabaseForm(Func<System.Windows.Forms.Form> create)
        {
            BELTARIA.Agent.Common.WebDav.ConnectionSetting setting = BELTARIA.Agent.Common.WebDav.WebDavConnectionSettingUtility.Load();
            if (setting == null || string.IsNullOrEmpty(setting.DatabaseServer))
                new BELTARIA.Studio.Dialogs.WebDavConfigurationForm().ShowDialog();
            // The factory builds a fresh dialog for each call, and the using block disposes it
            // once it closes.
            using (System.Windows.Forms.Form form = create())
                form.ShowDialog();
        }

        /// <summary>
        /// Imports only a task that is saved and unchanged. After writing back and validating all
        /// forms, it refuses an unsaved new task, a missing snapshot, a snapshot with no Guid and
        /// any difference from the snapshot, each with an information message. Then the connection
        /// dialog is shown: OK shows success, Abort shows the dialog's error, and any other result
        /// shows nothing.
        /// </summary>
        private void importToRSPAgentServiceToolStripMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (!UpdateAll(true) || !ValidateAll()) return;
            if (IsNewTask && !HasSaved)
            {
                MessageHelper.ShowInformation(GeneralResources.SaveTask_Information);
                return;
            }
            if (TaskHelper.Instance == null || TaskHelper.Instance.OriginalTask == null)
            {
                MessageHelper.ShowInformation(GeneralResources.EditTask_Information);
                return;
            }

            if (string.IsNullOrEmpty(TaskHelper.Instance.OriginalTask.Guid))
            {
                MessageHelper.ShowInformation(GeneralResources.SaveTask_Information);
                return;
            }

            if (!TaskHelper.Instance.Task.Equals(TaskHelper.Instance.OriginalTask))
            {
                MessageHelper.ShowInformation(GeneralResources.SaveTask_Information);
                return;
            }

            BELTARIA.Studio.Dialogs.RSPConnectionConfigForm connectionConfigForm = new BELTARIA.Studio.Dialogs.RSPConnectionConfigForm();
            System.Windows.Forms.DialogResult imported = connectionConfigForm.ShowDialog();
            if (imported == System.Windows.Forms.DialogResult.OK)
            {
                MessageHelper.ShowInformation(GeneralResources.Studio_Import_RSPSrvc_Success);
            }
            else if (imported == System.Windows.Forms.DialogResult.Abort)
            {
                MessageHelper.ShowError(connectionConfigForm.ErrorMessage);
            }
        }
    }
}
