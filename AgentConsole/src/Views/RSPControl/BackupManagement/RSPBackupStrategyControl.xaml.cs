/*
 * Code-behind of the backup-strategy view, which opens modal strategy-setting dialogs either for a
 * single database or for a whole server group. Each handler first stores the chosen target in
 * CurrentUIBackupDatabaseEntity on the shared RSPBackupStrategyViewModel singleton and only then
 * calls ShowDialog, so that entity is in place when the form opens. Row buttons carry the entity
 * in their Tag. Group-header links carry a CollectionViewGroup whose name is matched to a
 * connection's full server name.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.RSPForm;
using JalteVel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BELTARIA.Agent.Console.Views.RSPControl.BackupManagement
{
    /// <summary>
    /// Interaction logic for RSPBackupStrategyControl.xaml
    /// </summary>
    public partial class RSPBackupStrategyControl : UserControl
    {
        public RSPBackupStrategyControl()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            if (button != null)
            {
                RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity = button.Tag as UIBackupDatabaseEntity;
                // HANA rows get the schema-level form, and every other server type gets the
                // database form.
                if (RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity.DBServerType == RSPAgentServiceClient.DbServerType.HANA)
                {
                    var schemaStrategySettingForm = new SchemaStrategySettingForm();
                    schemaStrategySettingForm.ShowDialog();
                }
                else
                {
                    var databaseStrategySettingForm = new DatabaseStrategySettingForm();
                    databaseStrategySettingForm.ShowDialog();
                }
            }
        }

        private void NewDataGridGrouping_OnBackupSettingClickEvent(object sender, RoutedEventArgs e)
        {
            // The event arrives wrapped: e.OriginalSource is itself a RoutedEventArgs, and its
            // OriginalSource is the link clicked in the group header.
            var btn = ((RoutedEventArgs)e.OriginalSource).OriginalSource as LinkButton;
            if (btn != null)
            {
                var groupItem = btn.Tag as System.Windows.Data.CollectionViewGroup;
                // Takes the first connection whose full server name equals the group name; when
                // none matches, no dialog is shown.
                var b1Connection = RSPAgentConsoleData.Instance.B1ConnectionEntities.FirstOrDefault(it => AgentStringHelper.GetServerFullName(it.WholeDbServer) == groupItem.Name.ToString());

                if (b1Connection != null)
                {
                    RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity = new UIBackupDatabaseEntity(b1Connection);
                    Window window=null;
                    // Here the test is for MSSQL, so a server type that is neither MSSQL nor HANA
                    // goes to the schema form, unlike in Button_Click.
                    if (b1Connection.dbServerType == RSPAgentServiceClient.DbServerType.MSSQL)
                    {
                        window = new DatabaseStrategySettingForm();
                    }
                    else
                    {
                        window = new SchemaStrategySettingForm();
                    }
                    window.ShowDialog();
                }

            }
        }

        private void NewDataGridGrouping_OnInstanceBackupSettingClickEvent(object sender, RoutedEventArgs e)
        {
            var btn = ((RoutedEventArgs)e.OriginalSource).OriginalSource as LinkButton;
            if (btn != null)
            {
                var groupItem = btn.Tag as System.Windows.Data.CollectionViewGroup;
                var b1Connection = RSPAgentConsoleData.Instance.B1ConnectionEntities.FirstOrDefault(it => AgentStringHelper.GetServerFullName(it.WholeDbServer) == groupItem.Name.ToString());
                if (b1Connection != null)
                {
                    RSPBackupStrategyViewModel.Instance.CurrentUIBackupDatabaseEntity = new UIBackupDatabaseEntity(b1Connection);
                    // Instance-level settings use this one form whatever the server type.
                    var window = new InstanceStrategySettingForm();
                    window.ShowDialog();

                }

            }
        }
    }
}
