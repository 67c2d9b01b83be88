/*
 * Binds the window to a DateTimeParameterViewModel built from the given parameter. The view
 * model's Parameter becomes Edited, so the base form's Ok_Click copies the bound edits into
 * Parameter.
 */
using System.Security;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.ViewModel.ParametersViewModel;

namespace BELTARIA.Studio.WPF.Dialog.Parameters
{
    /// <summary>
    /// Creates or edits a parameter through DateTimeParameterViewModel.
    /// </summary>
    public partial class DateTimeParameterForm : ParameterBaseForm
    {
        private readonly DateTimeParameterViewModel viewModel;

        public DateTimeParameterForm(ParameterEntity parameter, ShowType showType)
        {
            InitializeComponent();
            Parameter = parameter;
            viewModel = new DateTimeParameterViewModel(parameter);
            viewModel.ShowTypeValue = showType;
            Edited = viewModel.Parameter;
            DataContext = viewModel;
        }
    }
}
