/*
 * Binds the window to a FilePathParameterFormViewModel built from the given parameter. The view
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
    /// Creates or edits a parameter through FilePathParameterFormViewModel.
    /// </summary>
    public partial class FilePathParameterForm : ParameterBaseForm
    {
        private readonly FilePathParameterFormViewModel viewModel;

        public FilePathParameterForm(ParameterEntity parameter, ShowType showType)
        {
            InitializeComponent();
            Parameter = parameter;
            viewModel = new FilePathParameterFormViewModel(parameter);
            viewModel.ShowTypeValue = showType;
            Edited = viewModel.Parameter;
            DataContext = viewModel;
        }
    }
}
