/*
 * Binds the window to a ListParameterViewModel built from the given parameter. The view model's
 * Parameter becomes Edited, which the base form's Ok_Click copies back into Parameter.
 */
using System.Security;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.ViewModel.ParametersViewModel;

namespace BELTARIA.Studio.WPF.Dialog.Parameters
{
    /// <summary>
    /// Creates or edits a parameter through ListParameterViewModel.
    /// </summary>
    public partial class ListParameterForm : ParameterBaseForm
    {
        private readonly ListParameterViewModel viewModel;

        public ListParameterForm(ParameterEntity parameter, ShowType showType)
        {
            InitializeComponent();
            Parameter = parameter;
            viewModel = new ListParameterViewModel(parameter);
            viewModel.ShowTypeValue = showType;
            Edited = viewModel.Parameter;
            DataContext = viewModel;
        }
    }
}
