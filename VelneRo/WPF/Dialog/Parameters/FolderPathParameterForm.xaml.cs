/*
 * Binds the window to a FolderPathParameterViewModel built from the given parameter. The view
 * model's Parameter is stored as Edited, which the base form's Ok_Click copies back into
 * Parameter.
 */
using System.Security;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.ViewModel.ParametersViewModel;

namespace BELTARIA.Studio.WPF.Dialog.Parameters
{
    /// <summary>
    /// Creates or edits a parameter through FolderPathParameterViewModel.
    /// </summary>
    public partial class FolderPathParameterForm : ParameterBaseForm
    {
        private readonly FolderPathParameterViewModel viewModel;

        public FolderPathParameterForm(ParameterEntity parameter, ShowType showType)
        {
            InitializeComponent();
            Parameter = parameter;
            viewModel = new FolderPathParameterViewModel(parameter);
            viewModel.ShowTypeValue = showType;
            Edited = viewModel.Parameter;
            DataContext = viewModel;
        }
    }
}
