using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.WebDav;
using BELTARIA.Studio.Backend.Class;
using BELTARIA.TaskManagement.ViewModels;
using BELTARIA.TaskManagement.Views;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using StudioTask = BELTARIA.Studio.Class.Task.Task;
using Customer = BELTARIA.Studio.Class.Task.Customer;

namespace BELTARIA.TaskManagement
{
    /// <summary>
    /// The app's jobs on the WebDAV server. Layout (see WebDavUtility): Tasks/&lt;task id&gt; holds a
    /// task's XML and its stylesheets; Assignments/&lt;system number&gt;/ holds what a customer's
    /// agent reads and writes: SAPTasks.xml (the vendor tasks it reported) and PMRSettings.xml (the
    /// approvals published to it).
    /// </summary>
    public static class TaskManagementUtility
    {
        /// <summary>
        /// Reads every customer's SAPTasks.xml: unknown customers are added, each reported vendor
        /// task is imported and assigned to its customer (not yet approved), and the vendor task
        /// list is rebuilt.
        /// </summary>
        public static void RefreshSAPTasksFromWebDAV(IProgressMonitor monitor)
        {
            try
            {
                ConnectionSetting setting = WebDavConnectionSettingUtility.Load();
                WebDavConnection connection = new WebDavConnection(setting);
                IFolder assignments = connection.OpenFolder(setting.AssignmentFolder);
                List<IFolder> customerFolders = assignments.GetChildren(false).OfType<IFolder>()
                    .Where(f => f.DisplayName != WebDavUtility.Generic_Folder).ToList();

                if (monitor != null)
                {
                    monitor.SetText("Refreshing vendor tasks from WebDAV");
                    monitor.Min = 0;
                    monitor.Max = customerFolders.Count;
                    monitor.Val = 0;
                }

                foreach (IFolder folder in customerFolders)
                {
                    if (folder.Exist(WebDavUtility.Common_SAPTasks_File, false))
                    {
                        SAPTasksList list;
                        using (IFile file = folder.GetFile(WebDavUtility.Common_SAPTasks_File))
                        using (StreamReader reader = new StreamReader(file.GetReadStream(), Encoding.UTF8))
                        {
                            list = SAPTasksList.DeserializeFromXml(reader.ReadToEnd());
                        }
                        ImportSAPTasks(list);
                    }
                    if (monitor != null)
                        monitor.AddOne();
                }

                SAPTasksViewModel.Instance.InitializeContent();
                if (monitor != null)
                    monitor.SetText(null);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Refresh vendor tasks from WebDAV failed", ex);
                if (monitor != null)
                    monitor.SetText(ex.Message, TextType.Error);
            }
        }

        private static void ImportSAPTasks(SAPTasksList list)
        {
            if (!Customer.IsExist(list.SystemNumber, list.InstallationNumber))
            {
                Customer.Insert(list.SystemNumber, list.InstallationNumber, list.CustomerName, null);
            }
            Customer customer = Customer.LoadAllCustomers().First(c => c.SystemNumber == list.SystemNumber && c.InstallationNumber == list.InstallationNumber);

            foreach (PMRSAPTaskInfo info in list.Tasks)
            {
                StudioTask task = StudioTask.LoadTask(info.TaskID, true) ?? StudioTask.ImportSAPTask(info);
                if (!customer.AssignedTasks.ContainsKey(task.TaskID))
                {
                    customer.AssignTask(task.TaskID, false, ApprovalStatus.NotSet, false);
                }
            }
        }

        /// <summary>
        /// Publishes each customer's approvals to its WebDAV assignment folder (Customer.RefreshPMRSettings
        /// writes its PMRSettings.xml), one progress step per customer.
        /// </summary>
        public static void RefreshPMRSettings<T>(IList<T> customers, IProgressMonitor monitor) where T : Customer
        {
            if (monitor != null)
            {
                monitor.SetText("Publishing approvals");
                monitor.Min = 0;
                monitor.Max = customers.Count;
                monitor.Val = 0;
            }

            foreach (T customer in customers)
            {
                customer.RefreshPMRSettings();
                if (monitor != null)
                    monitor.AddOne();
            }
        }

        /// <summary>
        /// Stores a task (a released customer solution or an imported task) in the task database
        /// and, when publish is set, uploads it with its stylesheets to the WebDAV server.
        /// </summary>
        public static void ReleaseTask(string taskGuid, string taskXml, Dictionary<string, string> stylesheets, bool publish, bool overwrite, bool fromSAP)
        {
            StudioTask.SaveTask(taskGuid, taskXml, stylesheets, overwrite, fromSAP);
            if (publish)
            {
                PublishTask(WebDavConnectionSettingUtility.Load(), taskGuid, taskXml, stylesheets);
            }
        }

        /// <summary>
        /// Uploads a task's XML as Tasks/&lt;task id&gt; and its stylesheets under their URIs.
        /// </summary>
        public static void PublishTask(ConnectionSetting setting, string taskID, string taskXml, Dictionary<string, string> stylesheets)
        {
            WebDavConnection connection = new WebDavConnection(setting);
            IFolder tasks = connection.OpenFolder(setting.TaskFolder);
            using (IFile file = tasks.CreateFile(taskID))
            {
                file.Upload(new MemoryStream(Encoding.UTF8.GetBytes(taskXml)));
            }
            if (stylesheets == null)
                return;
            foreach (KeyValuePair<string, string> stylesheet in stylesheets)
            {
                using (IFile file = tasks.CreateFile(stylesheet.Key))
                {
                    file.Upload(new MemoryStream(Encoding.UTF8.GetBytes(stylesheet.Value)));
                }
            }
        }
    }
}
