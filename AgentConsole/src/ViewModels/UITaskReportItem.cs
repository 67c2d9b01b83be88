/*
 * Models one task row of the healing report. The constructor fixes Type as Task, so the base class
 * shows the task description block. Each setter stores its value and then raises a change
 * notification, even when the value is unchanged.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// A single task row, always typed as Task, carrying the service result and whether fixing ran.
    /// </summary>
    public class UITaskReportItem : UIHealingReportItem
    {
        private ResultEntity result;
        private bool hasNotification;
        private bool fixingPerformed;

        public UITaskReportItem()
        {
            // This runs before any binding can attach, so TaskDescVisibility needs no separate
            // refresh here.
            Type = HealingReportType.Task;
        }

        public ResultEntity Result
        {
            get { return result; }
            set
            {
                result = value;
                OnPropertyChanged("Result");
            }
        }

        public bool HasNotification
        {
            get { return hasNotification; }
            set
            {
                hasNotification = value;
                OnPropertyChanged("HasNotification");
            }
        }

        public bool FixingPerformed
        {
            get { return fixingPerformed; }
            set
            {
                fixingPerformed = value;
                OnPropertyChanged("FixingPerformed");
            }
        }
    }
}
