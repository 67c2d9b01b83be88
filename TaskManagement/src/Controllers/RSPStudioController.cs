using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.WebDav;
using System;
using System.Collections.Generic;
using StudioTask = BELTARIA.Studio.Class.Task.Task;
using Customer = BELTARIA.Studio.Class.Task.Customer;

namespace BELTARIA.TaskManagement.Controllers
{
    /// <summary>
    /// The app's access to the WebDAV server its tasks are published on.
    /// </summary>
    public class RSPStudioController
    {
        private static readonly RSPStudioController current = new RSPStudioController();

        public static RSPStudioController Current
        {
            get { return current; }
        }

        /// <summary>
        /// The WebDAV server of the stored connection setting.
        /// </summary>
        public WebDAV2 GetWebDAV()
        {
            ConnectionSetting setting = WebDavConnectionSettingUtility.Load();
            WebDAV2 webDav = new WebDAV2();
            webDav.Address = setting.Root == null ? null : setting.Root.TrimEnd('/');
            if (setting.Credential != null)
            {
                webDav.UserName = setting.Credential.UserName;
                webDav.Password = setting.Credential.Password;
            }
            webDav.EnableCert = setting.EnableCert && setting.ClientCertificates.Count > 0;
            if (webDav.EnableCert)
            {
                webDav.CertificateSerialNumber = setting.ClientCertificates[0].GetSerialNumberString();
            }
            webDav.Proxy = setting.Proxy;
            webDav.EnableProxy = setting.Proxy != null;
            return webDav;
        }

        /// <summary>
        /// Publishes every task of the database to the WebDAV server again, with the generic
        /// assignments and each customer's PMR settings. False when any of it fails.
        /// </summary>
        public bool RePublicTasks(WebDAV2 webdav)
        {
            try
            {
                ConnectionSetting setting = WebDavConnectionSettingUtility.Load();
                foreach (StudioTask task in StudioTask.LoadTasks().Values)
                {
                    TaskManagementUtility.PublishTask(setting, task.TaskID, task.Document, task.Stylesheets);
                    // LoadTasks reads no assignments, so the task is read again with them to see whether it is generic.
                    if (StudioTask.LoadTask(task.TaskID, true).IsGeneric)
                    {
                        WebDavUtility.AssignGeneric(task.TaskID, setting);
                    }
                }
                TaskManagementUtility.RefreshPMRSettings<Customer>(Customer.LoadAllCustomers(), null);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Republish tasks failed", ex);
                return false;
            }
        }
    }
}
