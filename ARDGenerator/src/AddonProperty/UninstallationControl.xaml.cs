/*
 * Code-behind for editing one uninstall file entry bound as AddonUninstallFileInfo. The three
 * radio handlers keep Unreg32Check, Unreg64Check and NoActionCheck mutually exclusive, and the
 * shared checkbox decides whether No action may be chosen at all. Removing an entry only hides it
 * by collapsing IsValid.
 */
namespace ARDGenerator.AddonProperty
{
    using Microsoft.Win32;
    using ARDGenerator.ViewModel;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using ARDGenerator.Globalization;

    /// <summary>
    /// UninstallationControl.xaml 的交互逻辑
    /// </summary>
    public partial class UninstallationControl : UserControl
    {
        public UninstallationControl()
        {
            InitializeComponent();
            // No action starts disabled and is offered only while the shared checkbox is checked.
            radbtnNoAction.IsEnabled = false;
        }

        private void btnAddonExeUpload_Click(object sender, RoutedEventArgs e)
        {
            // The chosen path goes only into the uploadAddonPath text box; cancelling the dialog
            // leaves the box unchanged.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = ResourceEN.ARDCODE_DLL_FILTER;
            bool? result = dlg.ShowDialog();
            if (result.GetValueOrDefault() && result.HasValue)
            {
                string filePath = dlg.FileName;
                uploadAddonPath.Text = filePath;
            }
        }

        private void RemoveFile_Click(object sender, RoutedEventArgs e)
        {
            AddonUninstallFileInfo fileInfo = DataContext as AddonUninstallFileInfo;
            fileInfo.IsValid = Visibility.Collapsed;
        }

        private void radioUnreg32_Checked(object sender, RoutedEventArgs e)
        {
            // Runs only when the sender's exact type is RadioButton; the bound entry then records
            // 32-bit unregistering and clears the other two choices.
            if (sender.GetType() == typeof(RadioButton))
            {
                AddonUninstallFileInfo fileInfo = DataContext as AddonUninstallFileInfo;
                fileInfo.Unreg32Check = true;
                fileInfo.Unreg64Check = false;
                fileInfo.NoActionCheck = false;
            }
        }

        private void radioUnreg64_Checked(object sender, RoutedEventArgs e)
        {
            // Same as the 32-bit handler, but records 64-bit unregistering.
            if (sender.GetType() == typeof(RadioButton))
            {
                AddonUninstallFileInfo fileInfo = DataContext as AddonUninstallFileInfo;
                fileInfo.Unreg32Check = false;
                fileInfo.Unreg64Check = true;
                fileInfo.NoActionCheck = false;
            }
        }

        private void radioNoAction_Checked(object sender, RoutedEventArgs e)
        {
            // Records No action and clears both unregister flags.
            if (sender.GetType() == typeof(RadioButton))
            {
                AddonUninstallFileInfo fileInfo = DataContext as AddonUninstallFileInfo;
                fileInfo.Unreg32Check = false;
                fileInfo.Unreg64Check = false;
                fileInfo.NoActionCheck = true;
            }
        }

        private void chkBoxIsShared_Checked(object sender, RoutedEventArgs e)
        {
            radbtnNoAction.IsEnabled = true;
        }

        private void chkBoxIsShared_Unchecked(object sender, RoutedEventArgs e)
        {
            radbtnNoAction.IsEnabled = false;
            // Once the entry is no longer shared, a selected No action is replaced by 32-bit
            // unregistering, because that choice has just been disabled.
            AddonUninstallFileInfo fileInfo = DataContext as AddonUninstallFileInfo;
            if (fileInfo.NoActionCheck)
            {
                fileInfo.Unreg32Check = true;
            }
        }
    }
}
