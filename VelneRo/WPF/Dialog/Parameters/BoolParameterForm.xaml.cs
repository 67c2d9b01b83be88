/*
 * Binds the window to a BoolParameterViewModel built from the given parameter. The view model's
 * Parameter becomes Edited, which the base form's Ok_Click copies back into Parameter.
 */
using System.Security;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.ViewModel.ParametersViewModel;

namespace BELTARIA.Studio.WPF.Dialog.Parameters
{
    /// <summary>
    /// Creates or edits a parameter through BoolParameterViewModel.
    /// </summary>
    public partial class BoolParameterForm : ParameterBaseForm
    {
        private readonly BoolParameterViewModel viewModel;

        public BoolParameterForm(ParameterEntity parameter, ShowType showType)
        {
            InitializeComponent();
            Parameter = parameter;
            viewModel = new BoolParameterViewModel(parameter);
            viewModel.ShowTypeValue = showType;
            Edited = viewModel.Parameter;
            DataContext = viewModel;
        }
    }
}
