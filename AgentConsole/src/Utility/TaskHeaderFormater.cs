/*
 * Turns task status and category enum values into display labels read from GeneralResources,
 * giving an empty string for any value without a case. The two methods are independent lookups
 * that share no state, so they can be called in any order.
 */
using System.Windows;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.Utility
{
    internal static class TaskHeaderFormater
    {
        /// <summary>
        /// Statuses without a label, including any added later, give an empty string.
        /// </summary>
        public static string FormatStatus(TaskStatus status)
        {
            switch (status)
            {
                case TaskStatus.Active:
                    return GeneralResources.Task_Status_Active;
                case TaskStatus.Inactive:
                    return GeneralResources.Task_Status_Inactive;
                // New tasks are shown with the "Incoming" label.
                case TaskStatus.New:
                    return GeneralResources.Task_Status_Incoming;
                case TaskStatus.Rejected:
                    return GeneralResources.Task_Status_Rejected;                
                case TaskStatus.Uninstalled:
                    return GeneralResources.Task_Status_Uninstalled;
                // Returning an empty string rather than null lets a caller show or join the label
                // without a null check.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Category values with no case, including any added later, give an empty string, as
        /// FormatStatus does for statuses.
        /// </summary>
        public static string FormatCategory(TaskCategory category)
        {
            switch (category)
            {
                // Both health check kinds share one label.
                case TaskCategory.SpecificHealthCheck:
                case TaskCategory.GenericHealthCheck:
                    return GeneralResources.Task_Category_HealthCheck;
                case TaskCategory.DBMaintenance:
                    return GeneralResources.Task_Category_DBMaintenance;
                case TaskCategory.System:
                    return GeneralResources.Task_Category_System;
                case TaskCategory.Healing:
                    return GeneralResources.Task_Category_Healing;
                default:
                    return "";
            }
        }
    }
}
