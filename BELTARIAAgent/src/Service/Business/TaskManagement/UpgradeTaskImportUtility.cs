/*
 * Imports an upgrade task by wrapping it as a single PackageTask and handing it to the
 * controller's B1 or RSP patch download handler, chosen by task category. The import succeeds only
 * if every returned package was cached or downloaded locally. A task with no steps throws
 * NO_STEPS, while other categories, an empty result or any failed package return false.
 * CreatePackage parses a step's XML script into a package entity stamped with the task's priority,
 * GUID and matching package category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    internal class UpgradeTaskImportUtility : ImportUtility
    {
        public UpgradeTaskImportUtility(TaskEntity entity, TaskSourceType sourceType) : base(entity, sourceType)
        {

        }

        /// <summary>
        /// Example: a B1Update task whose handler returns two packages, one with Success false,
        /// returns false. If both succeed, it returns true.
        /// </summary>
        public override bool Import()
		{
            // Should have at least one step
            if (taskEntity == null || taskEntity.Steps == null || taskEntity.Steps.Count < 1)
                throw new RemoteException(CommErrors.NO_STEPS);

            List<PackageTask> tasks = new List<PackageTask>();
            tasks.Add(new PackageTask(taskEntity, false));

            List<PackageInfoObject> allPkgs;
            switch (taskEntity.Category)
            {
                case TaskCategory.B1Update:
                    allPkgs = AgentController.Current.HandleB1PatchDownloadTasks(tasks);
                    break;
                case TaskCategory.RSPUpdate:
                    allPkgs = AgentController.Current.HandleBELTARIAPatchDownloadTasks(tasks);
                    break;
                default:
                    LogManager.Logger.Error("Unsupported upgrade task category: " + taskEntity.Category);
                    return false;
            }
            // A null or empty package list counts as failure, so a handler that yields no packages
            // never reports success.
            if (allPkgs == null || allPkgs.Count < 1)
                return false;
            foreach (PackageInfoObject pkgObj in allPkgs)
            {
                if(!pkgObj.Success)
                {
                    // Failed to download package.
                    return false;
                }
            }

            return true;
        }

        private PackageEntity CreatePackage(TaskEntity taskEntity, StepEntity packageStep)
        {
            try
            {
                LogManager.Logger.Info(string.Format("Parsing package, Step Content = {0}", packageStep.Script));
                PackageEntity package = new PackageEntity();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(packageStep.Script);
                package.LoadFromXml(xmlDoc);
                package.Priority = taskEntity.Priority;
                package.TaskGUID = taskEntity.Guid;
                // Categories other than B1Update and RSPUpdate leave PackageCategory at its
                // default value.
                if (taskEntity.Category == TaskCategory.B1Update)
                    package.PackageCategory = PackageCategory.B1;
                else if (taskEntity.Category == TaskCategory.RSPUpdate)
                    package.PackageCategory = PackageCategory.RSP;
                
                return package;
            }
            catch (Exception ex)
            {
                // Any parse error, including malformed XML rejected by LoadXml, is logged and
                // rethrown as the NO_STEPS remote error.
                LogManager.Logger.Error("Failed to parse package", ex);
                throw new RemoteException(CommErrors.NO_STEPS);
            }
        }
    }
}
