/*
 * Binds the window to a TextParameterViewModel and overrides BuildConstraints. The base Ok_Click
 * therefore stores constraint XML built from the range or set choices instead of keeping the
 * copy's constraints text.
 */
using System.Security;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Studio.WPF.ViewModel.ParametersViewModel;

namespace BELTARIA.Studio.WPF.Dialog.Parameters
{
    /// <summary>
    /// Creates or edits a parameter through TextParameterViewModel.
    /// </summary>
    public partial class TextParameterForm : ParameterBaseForm
    {
        private readonly TextParameterViewModel viewModel;

        public TextParameterForm(ParameterEntity parameter, ShowType showType)
        {
            InitializeComponent();
            Parameter = parameter;
            viewModel = new TextParameterViewModel(parameter);
            viewModel.ShowTypeValue = showType;
            Edited = viewModel.Parameter;
            DataContext = viewModel;
        }

        /// <summary>
        /// Range and Set choices become the Range/Set constraint XML that ValueConstraints reads.
        /// </summary>
        protected override string BuildConstraints()
        {
            // The range check comes first, so if both flags are true the range wins. Values pass
            // through SecurityElement.Escape, so "a<b" is written as "a&lt;b".
            if (viewModel.IsContrainstRangeType)
                return string.Format("<Range><From>{0}</From><To>{1}</To></Range>",
                    SecurityElement.Escape(viewModel.FromRangeValue), SecurityElement.Escape(viewModel.ToRangeValue));
            if (viewModel.IsContrainstSetType)
            {
                StringBuilder set = new StringBuilder();
                // The bool's ToString is lowered, giving "true" or "false".
                set.AppendFormat("<Set Customizable=\"{0}\">", viewModel.IsCustomizable.ToString().ToLowerInvariant());
                foreach (string item in viewModel.ConstraintsListSet)
                    set.AppendFormat("<Item>{0}</Item>", SecurityElement.Escape(item));
                return set.Append("</Set>").ToString();
            }
            // An empty string rather than null: with neither choice, the base form stores empty
            // constraints instead of keeping the edited copy's old text.
            return string.Empty;
        }
    }
}
