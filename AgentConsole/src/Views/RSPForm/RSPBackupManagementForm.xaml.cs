/*
 * Backup management window whose link opens the configuration form at a preset selection. Its tab
 * control refreshes the backup history each time the history tab is selected.
 */
using System;
using System.Linq;
using BELTARIA.Agent.Console.ViewModels;
using System.Windows.Controls;
using System.Windows;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// RSPBackupManagementForm.xaml 的交互逻辑
    /// </summary>
    public partial class RSPBackupManagementForm : JalteVel.FixedWindow
    {
        public RSPBackupManagementForm()
        {
            InitializeComponent();
        }

        private void LinkButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Window form = new BELTARIA.Agent.Console.Views.BELTARIAForm.BELTARIAConfigurationForm();
            form.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            // This is set on the shared configuration view model before ShowDialog, which blocks
            // until the form closes, so the form opens with index 7 already selected.
            RSPConfigurationViewModel.Instance.SelectedConfigIndex = 7;
            form.ShowDialog();
        }

        private void TabControlNormal_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from any selector inside the tabs. Checking AddedItems
            // for the history tab item limits the refresh to that tab being newly selected.
            if (e.AddedItems.Contains(BackupHistoryItem))
            {
                RSPBackupHistoryViewModel.Instance.Refresh();
            }
        }

    }
}
