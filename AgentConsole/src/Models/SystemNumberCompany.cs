/*
 * Holds a system number in two forms, the text shown in the view and the bare number used for
 * matching, plus a company name, and decides whether a schedule or task-channel entity belongs to
 * a selected entry. SystemNumber and CompanyName raise property-change notifications through the
 * RSPData base; BareSystemNumber does not. A static helper fetches the agent-level system number
 * from the general service.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Common.Logging;
using System;

namespace BELTARIA.Agent.Console.Models
{
    /// <summary>
    /// class for system number with company name
    /// </summary>
    public class SystemNumberCompany : RSPData
    {
        private string systemNumber;
        private string companyName;
        private string bareSystemNumber;

        public SystemNumberCompany(string displayedSystemNumber, string compName, string bareSysNumber)
        {
            systemNumber = displayedSystemNumber;
            companyName = compName;
            bareSystemNumber = bareSysNumber;
        }

        public string SystemNumber
        {
            get { return systemNumber; }
            set
            {
                systemNumber = value;
                OnPropertyChanged("SystemNumber");
            }
        }

        public string CompanyName
        {
            get { return companyName; }
            set
            {
                companyName = value;
                OnPropertyChanged("CompanyName");
            }
        }

        public string BareSystemNumber
        {
            get { return bareSystemNumber; }
            set { bareSystemNumber = value; }
        }

        public static bool IsRelated(DBEntity entity, SystemNumberCompany selectedSysNum)
        {
            // Stays null for any entity other than ScheduleEntity or TaskChannelEntity, so such
            // entities match only when BareSystemNumber is null.
            string sysNum = null;
            if (entity is ScheduleEntity)
            {
                sysNum = ((ScheduleEntity)entity).systemNumber;
            }
            else if (entity is TaskChannelEntity)
            {
                sysNum = ((TaskChannelEntity)entity).systemNumber;
            }
            // actually, we should not differentiate the company name, not to mention database name
            if (sysNum == selectedSysNum.BareSystemNumber)
                return true;
            // hard code here, because we have no system number, use a special value
            if (selectedSysNum.SystemNumber.IndexOf(string.Format("({0})", GeneralResources.General_Text_Default)) != -1 && sysNum == "")
                return true;
            // The second rule covers entities stored with an empty system number: they belong to
            // the entry whose displayed text contains the default label in parentheses, e.g.
            // "(Default)" if General_Text_Default reads Default.
            return false;
        }

        /// <summary>
        /// Failures are logged and swallowed, so an empty string means either an empty reply or a
        /// failed call. The channel is disposed whenever it was obtained.
        /// </summary>
        public static string GetAgentLevelSystemNumber()
        {
            IGeneralSerivceChannel client = null;
            string systemNumber = string.Empty;
            try
            {
                client = AgentConsoleController.Instance.GeneralService;
                systemNumber = client.GetAgentLevelSystemNumber();
            }
            catch (Exception exception)
            {
                LogManager.Logger.Error("Failed to get agent level system ID", exception);
            }
            finally
            {
                if (client != null)
                    client.Dispose();
            }
            return systemNumber;
        }
    }
}
