/*
 * Puts a captioned group box around a wrap panel holding one check box per text given to the
 * protected constructor. The subclasses fix those texts. Checked state is read and written by
 * matching each box's Content text, so the texts act as keys. CheckedItems returns them in panel
 * order, and setting it checks exactly the boxes whose text is in the given array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace BELTARIA.Studio.WPF.Controls.User
{
    /// <summary>
    /// A captioned list of check boxes; CheckedItems gives and takes the checked texts.
    /// </summary>
    public class ValidityItemControl : UserControl
    {
        private readonly GroupBox group = new GroupBox();
        private readonly WrapPanel panel = new WrapPanel();

        protected ValidityItemControl(params string[] items)
        {
            group.Content = panel;
            Content = group;
            foreach (string item in items)
                panel.Children.Add(new CheckBox { Content = item, Margin = new System.Windows.Thickness(2) });
        }

        public string Caption
        {
            get { return group.Header as string; }
            set { group.Header = value; }
        }

        public string[] Items
        {
            get { return panel.Children.OfType<CheckBox>().Select(c => (string)c.Content).ToArray(); }
        }

        public string[] CheckedItems
        {
            get { return panel.Children.OfType<CheckBox>().Where(c => c.IsChecked == true).Select(c => (string)c.Content).ToArray(); }
            set
            {
                // A null array unchecks every box, and texts matching no box are ignored. For
                // example, setting {"HANA", "Other"} on the database control leaves only HANA
                // checked.
                List<string> chosen = new List<string>(value ?? new string[0]);
                foreach (CheckBox box in panel.Children.OfType<CheckBox>())
                    box.IsChecked = chosen.Contains((string)box.Content);
            }
        }

        public bool IsChecked(string item)
        {
            // Rebuilds the checked array on each call and compares by exact, case-sensitive text.
            // For example, "hana" does not match the HANA box.
            return CheckedItems.Contains(item);
        }
    }

    /// <summary>
    /// Database types a task runs on.
    /// </summary>
    public class DBTypeValidityItemControl : ValidityItemControl
    {
        public DBTypeValidityItemControl() : base("Any", "MSSQL", "HANA")
        {
        }

        public bool isAnyChecked() { return IsChecked("Any"); }

        public bool isHanaChecked() { return IsChecked("HANA"); }
    }

    /// <summary>
    /// Installation types a task runs on.
    /// </summary>
    public class InstallationTypeValidityItemControl : ValidityItemControl
    {
        public const string OnPremiseString = "On Premise";
        public const string OnDemandString = "On Demand";

        public InstallationTypeValidityItemControl() : base(OnPremiseString, OnDemandString)
        {
        }
    }
}
