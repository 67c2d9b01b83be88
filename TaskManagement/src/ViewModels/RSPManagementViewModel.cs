using BELTARIA.TaskManagement.Views;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The management window's state: the window itself, its search box, its progress bars and
    /// whether the configuration menu is shown (administrators only).
    /// </summary>
    public class RSPManagementViewModel : ViewModelBase
    {
        private static readonly RSPManagementViewModel instance = new RSPManagementViewModel();
        private Visibility configVisibility = Visibility.Visible;

        public static RSPManagementViewModel Instance
        {
            get { return instance; }
        }

        public RSPManagementForm CurrentMainConsole { get; set; }

        public TextBox SearchTextBox { get; set; }

        public ProgressBarManager ProgressBarManager { get; } = new ProgressBarManager();

        public Visibility ConfigVisibility
        {
            get { return configVisibility; }
            set { Set(ref configVisibility, value, "ConfigVisibility"); }
        }

        public void ClearSearchText()
        {
            if (CurrentMainConsole != null)
                CurrentMainConsole.SearchText = string.Empty;
        }
    }
}
