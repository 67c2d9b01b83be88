/*
 * Republishes a task file chosen by the user through the shared TaskHelper instance, borrowing the
 * helper while the editor's own task and workflow are set aside. Update_Click saves both first,
 * then clears the file's attributes and creates, loads, stamps and saves the task. The finally
 * block puts the editor's task and workflow back whether the republish succeeds or fails.
 */
using MessageHelper = BELTARIA.Studio.WPF.Helper.MessageHelper;
using System;
using System.IO;
using System.Windows;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using JalteVel;
using Microsoft.Win32;

namespace BELTARIA.Studio.WPF.Dialog
{
    /// <summary>
    /// Republishes a task file as the /c switch does: load, stamp the publish date, save with a
    /// fresh checksum. The task open in the editor is kept.
    /// </summary>
    public partial class UpdateTaskForm : FixedWindow
    {
        public UpdateTaskForm()
        {
            InitializeComponent();
            Title = GeneralResources.Main_Menu_Task_Update;
            btnUpdate.Content = GeneralResources.Main_Menu_Task_Update;
        }

        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog { DefaultExt = "xml", Filter = "RSP Task files (*.xml)|*.xml|All files (*.*)|*.*" };
            if (dialog.ShowDialog() == true)
                txtTaskFile.Text = dialog.FileName;
        }

        private void Update_Click(object sender, RoutedEventArgs e)
        {
            string path = txtTaskFile.Text.Trim();
            // Only a path naming an existing file goes on; a blank or wrong path gets a warning.
            if (!File.Exists(path))
            {
                MessageHelper.ShowWarning(GeneralResources.TaskUpdate_Warning_NoTask);
                return;
            }
            TaskHelper helper = TaskHelper.Instance;
            var openTask = helper.Task;
            var openWorkflow = helper.WorkFlowEntity;
            try
            {
                // Normal clears flags such as read-only, so SaveTask can overwrite the file.
                File.SetAttributes(path, FileAttributes.Normal);
                helper.CreateTask();
                helper.LoadTask(path);
                helper.Task.PublishDate = DateTime.Now;
                helper.SaveTask(path);
                MessageHelper.ShowInformation(GeneralResources.TaskUpdate_Warning_Success);
                DialogResult = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and shown with its message, and the window stays open so
                // another path can be tried.
                LogManager.Logger.Error(ex);
                MessageHelper.ShowError(GeneralResources.TaskUpdate_Warning_Failed + "\n" + ex.Message);
            }
            finally
            {
                helper.Task = openTask;
                helper.WorkFlowEntity = openWorkflow;
            }
        }
    }
}
