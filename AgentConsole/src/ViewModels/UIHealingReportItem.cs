/*
 * Base for rows in a healing report view that hold a name, description, status and type, each
 * raising a change notification through RSPData when set. Setting Status also recomputes
 * StatusImage from it, so the icon follows the status without callers setting it separately. The
 * two visibility properties split on Type: task rows show the task description, and every other
 * type shows the step description.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Models;
using System.Windows;

namespace BELTARIA.Agent.Console.ViewModels
{
    public abstract class UIHealingReportItem : RSPData
    {
        private string name = string.Empty;
        private HealingReportStatus status;
        private JalteVel.IconEnum statusImage;
        private string description = string.Empty;
        private HealingReportType type;

        protected UIHealingReportItem()
        {
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        public HealingReportStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                OnPropertyChanged("Status");
                // Runs after the status field is assigned because the mapping reads Status; the
                // Status notification fires before the StatusImage one.
                StatusImage = GetDisplayImageSources();
            }
        }

        public JalteVel.IconEnum StatusImage
        {
            get { return statusImage; }
            set
            {
                statusImage = value;
                OnPropertyChanged("StatusImage");
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public Visibility TaskDescVisibility
        {
            get { return Type == HealingReportType.Task ? Visibility.Visible : Visibility.Collapsed; }
            set { OnPropertyChanged("TaskDescVisibility"); }
        }

        public Visibility StepDescVisibility
        {
            // Any type other than Task, such as Step, makes this visible.
            get { return Type != HealingReportType.Task ? Visibility.Visible : Visibility.Collapsed; }
            set { OnPropertyChanged("StepDescVisibility"); }
        }

        public HealingReportType Type
        {
            get { return type; }
            set
            {
                type = value;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Maps the current status to an icon: StepInProcess gives a right chevron, the successful
        /// states a tick, the failed and canceled states a cross, and None or any unlisted value a
        /// blank.
        /// </summary>
        private JalteVel.IconEnum GetDisplayImageSources()
        {
            switch (Status)
            {
                case HealingReportStatus.None:
                default:
                    return JalteVel.IconEnum.Blank;
                case HealingReportStatus.StepInProcess:
                    return JalteVel.IconEnum.Arrow_RightChevron;
                case HealingReportStatus.TaskSuccessful:
                case HealingReportStatus.TaskSuccessfulWithAlert:
                case HealingReportStatus.StepSuccessful:
                    return JalteVel.IconEnum.Tick;
                case HealingReportStatus.TaskFailed:
                case HealingReportStatus.TaskFailedWithAlert:
                case HealingReportStatus.StepFailed:
                case HealingReportStatus.TaskCanceled:
                    return JalteVel.IconEnum.Cross;
            }
        }
    }
}
