/*
 * Wraps a CustomizedSolutionPackageInformation for display and adds category and priority text
 * that TaskFormatter builds from its fields.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;

namespace BELTARIA.Agent.Console.Views.BELTARIAForm
{
    public class UICustomizedSolutionPackageInformation : RSPData
    {
        private CustomizedSolutionPackageInformation customizedSolutionPackageInformation = new CustomizedSolutionPackageInformation();
        public CustomizedSolutionPackageInformation CustomizedSolutionPackageInformation
        {
            get
            {
                return this.customizedSolutionPackageInformation;
            }
            set
            {
                this.customizedSolutionPackageInformation = value;
                OnPropertyChanged("CustomizedSolutionPackageInformation");
            }
        }
        public string TaskCategoryString
        {
            get
            {
                // Computed on each read from the current package information, so it has no backing
                // field.
                return TaskFormatter.FormatCategory(this.CustomizedSolutionPackageInformation.category);
            }
            // The assigned value is ignored; setting only raises the change notification so
            // bindings re-read the formatted text.
            set
            {
                OnPropertyChanged("TaskCategoryString");
            }
        }
        public string TaskPriorityString
        {
            get
            {
                return TaskFormatter.FormatPriority(this.CustomizedSolutionPackageInformation.priority);

            }
            set
            {
                OnPropertyChanged("TaskPriorityString");
            }
        }
    }
}
