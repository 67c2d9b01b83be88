using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel.TaskForms
{
    /// <summary>
    /// Name typed for a new or renamed sub-workflow.
    /// </summary>
    public class InputSubNameViewModel : BELTARIABasicViewModel
    {
        private string name = string.Empty;

        public string Name
        {
            get { return name; }
            set { name = value ?? string.Empty; OnPropertyChanged(nameof(Name)); }
        }
    }
}
