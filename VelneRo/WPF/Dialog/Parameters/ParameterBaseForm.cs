using System.Windows;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.WPF.Helper;
using JalteVel;

namespace BELTARIA.Studio.WPF.Dialog.Parameters
{
    /// <summary>
    /// Whether a parameter window creates a parameter or edits one (the name is fixed then).
    /// </summary>
    public enum ShowType
    {
        New,
        Update
    }

    /// <summary>
    /// Base of the parameter windows. The view model edits a copy; OK writes the copy's fields
    /// into Parameter, the entity the caller holds (or adds, for a new one).
    /// </summary>
    public class ParameterBaseForm : FixedWindow
    {
        public ParameterEntity Parameter { get; set; }

        /// <summary>
        /// The copy the window's view model edits.
        /// </summary>
        protected ParameterEntity Edited { get; set; }

        /// <summary>
        /// The constraints text the window's choices give; null keeps the edited copy's.
        /// </summary>
        protected virtual string BuildConstraints()
        {
            return null;
        }

        protected void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Edited.Name) || string.IsNullOrEmpty(Edited.Name.Trim()))
            {
                MessageHelper.ShowWarning(GeneralResources.MESSAGE_PARAMETERNAMEEMPTY);
                return;
            }
            string constraints = BuildConstraints();
            Parameter.Name = Edited.Name.Trim();
            Parameter.Description = Edited.Description;
            Parameter.Value = Edited.Value;
            Parameter.State = Edited.State;
            Parameter.Visibility = Edited.Visibility;
            Parameter.UserInterposal = Edited.UserInterposal;
            Parameter.XType = Edited.XType;
            Parameter.Constraints = constraints ?? Edited.Constraints;
            DialogResult = true;
        }

        protected void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
