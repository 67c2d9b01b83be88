/*
 * Lists the files of a share named by a task parameter and renders them as a Result XML fragment.
 * processShare must run first, because ToXml reads the share path and file list that it fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;

namespace BELTARIA.Agent.Service.Business.OnDemand
{
    /// <summary>
    /// The recorded scenarios of a system task: the files found in the share that the task's
    /// parameter "SharePath" names, listed in the step result.
    /// </summary>
    public class RecordedScenarioUploadEntity
    {
        public const string SharePathParameter = "SharePath";

        private readonly Task task;
        private readonly List<FileInfo> scenarios = new List<FileInfo>();
        private string sharePath = string.Empty;

        public RecordedScenarioUploadEntity(Task task)
        {
            this.task = task;
        }

        public void processShare(SystemTaskStepExecutionContext context)
        {
            // A missing parameter gives an empty path, which is handled like a share that does not
            // exist.
            sharePath = AgentController.Current.ParameterManager[task.Guid, SharePathParameter] ?? string.Empty;
            // Cleared before the checks, so a repeated call keeps no files from an earlier share.
            scenarios.Clear();
            if (sharePath.Length == 0 || !Directory.Exists(sharePath))
            {
                LogManager.Logger.Warning("Recorded scenario share {0} not found", sharePath);
                return;
            }
            // Only files directly in the share are listed, not those in subfolders.
            foreach (string file in Directory.GetFiles(sharePath))
                scenarios.Add(new FileInfo(file));
        }

        public string ToXml()
        {
            StringBuilder xml = new StringBuilder();
            // Status is Failed when no file was found, which includes a missing share. The path
            // and the file names are XML-escaped.
            xml.AppendFormat("<Result Status=\"{0}\" Type=\"RecordedScenarios\"><Share>{1}</Share>",
                scenarios.Count > 0 ? "Succeeded" : "Failed", SecurityElement.Escape(sharePath));
            foreach (FileInfo file in scenarios)
                xml.AppendFormat("<Scenario Name=\"{0}\" Size=\"{1}\" Time=\"{2:yyyy-MM-ddTHH:mm:ss}\"/>", SecurityElement.Escape(file.Name), file.Length, file.LastWriteTime);
            return xml.Append("</Result>").ToString();
        }
    }
}
