/*
 * Report row for a single step: its constructor sets Type to Step, which makes StepDescVisibility
 * visible, and it adds a task name that raises a change notification. The index constants number
 * processing, success and failure as 0, 1 and 2.
 */
namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIStepReportItem : UIHealingReportItem
    {
        // Must match order of StepExecutionStatus
        public const int StepProcessingIndex = 0;

        public const int StepSuccessIndex = 1;
        public const int StepFailedIndex = 2;
        private string taskName = string.Empty;

        public UIStepReportItem()
        {
            Type = HealingReportType.Step;
        }

        public string TaskName
        {
            get { return taskName; }
            set
            {
                taskName = value;
                OnPropertyChanged("TaskName");
            }
        }
    }
}
