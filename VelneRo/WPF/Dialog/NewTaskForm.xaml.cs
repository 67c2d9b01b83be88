using System.IO;
using System.Windows;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Studio.WPF.Helper;
using BELTARIA.Studio.WPF.ViewModel;
using JalteVel;

namespace BELTARIA.Studio.WPF.Dialog
{
    /// <summary>
    /// Asks for the name and category of a new task; MainForm loads the category's template.
    /// </summary>
    public partial class NewTaskForm : FixedWindow
    {
        public NewTaskForm()
        {
            InitializeComponent();
            Title = GeneralResources.NewTask_Title;
            CategoryLabel.Text = GeneralResources.NewTask_Category_Title;
            NewTaskViewModel.Instance.TaskName = string.Empty;
            DataContext = NewTaskViewModel.Instance;
        }

        /// <summary>
        /// The name becomes the file name offered on save, so it must be given and hold no
        /// character a file name cannot hold.
        /// </summary>
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            string name = NewTaskViewModel.Instance.TaskName.Trim();
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageHelper.ShowWarning(GeneralResources.MessageBox_IllegalChar);
                return;
            }
            NewTaskViewModel.Instance.TaskName = name;
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
