/*
 * Holds bindable state for the main window. Each setter stores the value and raises
 * PropertyChanged with the property's nameof, so bound elements refresh. The workflow and
 * stylesheet nodes and the New context item start visible. Customer data and the Rename and Delete
 * items start collapsed until a caller sets them.
 */
using System.Windows;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel
{
    /// <summary>
    /// Title and the visibility of the task tree's optional nodes and workflow menu items.
    /// </summary>
    public class MainFormViewModel : BELTARIABasicViewModel
    {
        private string titleName;
        private Visibility workflowVisibility = Visibility.Visible;
        private Visibility styleSheetsVisibility = Visibility.Visible;
        /// <summary>
        /// Collapsed takes the element out of layout, unlike Hidden, which keeps its space.
        /// </summary>
        private Visibility customerDataVisibility = Visibility.Collapsed;
        private Visibility contextMenuNewVisibility = Visibility.Visible;
        private Visibility contextMenuRenameVisibility = Visibility.Collapsed;
        private Visibility contextMenuDeleteVisibility = Visibility.Collapsed;

        public string TitleName
        {
            get { return titleName; }
            // Every setter raises the event even when the value is unchanged, so assigning the
            // same value still refreshes bindings.
            set { titleName = value; OnPropertyChanged(nameof(TitleName)); }
        }

        public Visibility WorkflowVisibility
        {
            get { return workflowVisibility; }
            set { workflowVisibility = value; OnPropertyChanged(nameof(WorkflowVisibility)); }
        }

        public Visibility StyleSheetsVisibility
        {
            get { return styleSheetsVisibility; }
            set { styleSheetsVisibility = value; OnPropertyChanged(nameof(StyleSheetsVisibility)); }
        }

        public Visibility CustomerDataVisibility
        {
            get { return customerDataVisibility; }
            set { customerDataVisibility = value; OnPropertyChanged(nameof(CustomerDataVisibility)); }
        }

        public Visibility ContextMenuNewVisibility
        {
            get { return contextMenuNewVisibility; }
            set { contextMenuNewVisibility = value; OnPropertyChanged(nameof(ContextMenuNewVisibility)); }
        }

        public Visibility ContextMenuRenameVisibility
        {
            get { return contextMenuRenameVisibility; }
            set { contextMenuRenameVisibility = value; OnPropertyChanged(nameof(ContextMenuRenameVisibility)); }
        }

        public Visibility ContextMenuDeleteVisibility
        {
            get { return contextMenuDeleteVisibility; }
            set { contextMenuDeleteVisibility = value; OnPropertyChanged(nameof(ContextMenuDeleteVisibility)); }
        }
    }
}
