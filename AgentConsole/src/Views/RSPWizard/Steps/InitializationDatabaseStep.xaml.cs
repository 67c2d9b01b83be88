/*
 * Binds a DatabaseConfigViewModel to the database wizard step and clears the entered user name and
 * password whenever the server type selection changes.
 */
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using System.Windows.Controls;
using DbServerType = BELTARIA.Agent.Console.RSPAgentServiceClient.DbServerType;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    public partial class InitializationDatabaseStep : RSPWizardContentBase
    {
        private DatabaseConfigViewModel viewModel;

        public InitializationDatabaseStep()
            : base()
        {
            InitializeComponent();
        }

        public DatabaseConfigViewModel ViewModel
        {
            get => viewModel;

            set
            {
                viewModel = value;

                DataContext = value;
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Enum.Parse throws unless the selected value's text is a DbServerType member name, so
            // the combo box values must match those names.
            DbServerType serverType = (DbServerType)System.Enum.Parse(typeof(DbServerType), databaseType.SelectedValue.ToString());
            valueUserName.Text = "";
            valuePassword.Clear();
        }
    }
}
