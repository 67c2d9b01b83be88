/*
 * Wraps a company entity for display and, when built with a task, records whether the company's
 * version falls inside the task's validity range, which is shown as a tick icon.
 */
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UICompanyDatabaseConfig : RSPData
    {
        private TaskEntity task;

        public UICompanyDatabaseConfig(CompanyEntity db)
        {
            CompanyEntity = db;
        }

        public UICompanyDatabaseConfig(CompanyEntity db, TaskEntity task)
        {
            CompanyEntity = db;
            this.task = task;

            // Compatible stays false unless the task, the company and the task's validity are all
            // present, and the one-argument constructor never sets it.
            if (this.task != null && this.CompanyEntity != null && this.task.validity != null)
            {
                Compatible = BELTARIA.Agent.Common.Utilities.Utility.ValidateVersion(this.task.validity.companyVersionFrom, this.task.validity.companyVersionTo, CompanyEntity.version, "00");
            }
        }

        public CompanyEntity CompanyEntity { get; set; }

        public bool Compatible { get; set; }

        public JalteVel.IconEnum CompatibleEnum
        {
            get
            {
                return Compatible ? JalteVel.IconEnum.GreenTick : JalteVel.IconEnum.NoCondition;
            }
        }
    }
}
