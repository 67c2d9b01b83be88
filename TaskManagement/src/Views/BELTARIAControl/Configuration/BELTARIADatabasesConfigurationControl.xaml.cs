/*
 * Code-behind for a WPF user control. After loading its XAML, it binds the shared configuration
 * view model's test-connection command to this control, so the command's execute and can-execute
 * handlers run when the command is raised inside this control's element tree.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.Agent.Common;
using BELTARIA.TaskManagement.ViewModels;

namespace BELTARIA.TaskManagement.Views.BELTARIAControl.Configuration
{
    /// <summary>
    /// Interaction logic for BELTARIADatabasesConfigurationControl.xaml
    /// </summary>
    public partial class BELTARIADatabasesConfigurationControl : System.Windows.Controls.UserControl
    {
        public BELTARIADatabasesConfigurationControl()
        {
            InitializeComponent();

            // The view model comes from a shared Instance, so every copy of this control binds to
            // the same command object and its handlers.
            ConfigurationViewModel configurationViewModel = ConfigurationViewModel.Instance;

            // Add command for top tool bar
            this.CommandBindings.Add(new CommandBinding(configurationViewModel.TestConnectionCommand,
                                                       configurationViewModel.TestConnectionCommand.ExecutedEventHandler,
                                                       configurationViewModel.TestConnectionCommand.CanExecuteEventHandler));
            
        }
    }

}
