/*
 * Extends the system task only to add an installation number to the special info string. That
 * number is always taken at agent level with the same argument, never from a company, so every run
 * of this task reports the same agent-wide value.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Infrastructure.Function;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Services;
using SeldeRex.Entities;
using System.Security;

namespace BELTARIA.Agent.Service.Business.Tasks
{
    public class SimplePowerShellTask : SystemTask
    {
        public SimplePowerShellTask(TaskEntity entity)
            : base(entity)
        {
 
        }

        protected override string GetSpecialInfo(StepExecutionContext stepExecutionContext)
        {

            string installationNumber = AgentController.Current.GetAgentLevelInstallationNumber(true);

            // The element follows a line break and has no trailing line break, unlike the
            // multi-line fragment built for database tasks.
            return base.GetSpecialInfo(stepExecutionContext) + "\r\n" +
                    string.Format("<InstallationNumber>{0}</InstallationNumber>",
                        installationNumber);
        }
    }
}
