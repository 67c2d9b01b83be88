using BELTARIA.Agent.Common.Utilities;
using JalteVel;
using System.Windows;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPSIWToolInstructionsDialog.xaml
    /// </summary>
    public partial class RSPSIWToolInstructionsDialog : FixedWindow
    {
        /// <summary>
        /// Created on Loaded, so bindings are empty until the window is shown.
        /// </summary>
        private SIWToolInstructionsViewModel viewModel;

        public RSPSIWToolInstructionsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the click event for the close button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles the click event for the SIW Tool folder link.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Folder_Link_Click(object sender, RoutedEventArgs e)
        {
            // Opens the same folder the view model displays, read again from Utility.
            LinkUtility.OpenPath(BELTARIA.Agent.Common.Utilities.Utility.ServiceConnectionFolder);
        }

        private void FixedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            viewModel = new SIWToolInstructionsViewModel();
            DataContext = viewModel;
        }
    }
}
