/*
 * Saves one configuration section through the shared configuration view model, and the command is
 * enabled only while that section has unsaved changes. Both handlers take the command parameter as
 * an index and shift it by one before casting it to UIConfigType, so the bound index and the enum
 * values must stay aligned.
 */
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Properties;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Views;
using BELTARIA.Agent.Console.Views.RSPForm;
using BELTARIA.Agent.Console.Views.RSPWizard;
using System;

using System.Windows;

using System.Windows.Input;

namespace BELTARIA.Agent.Console.ViewModels.Commands.Configuration
{
    public class SaveConfigurationCommand : RSPCommand
    {
        private RSPConfigurationViewModel rspConfigurationViewModel;

        public SaveConfigurationCommand(RSPConfigurationViewModel viewModel)
        {
            this.rspConfigurationViewModel = viewModel;
        }
        protected override void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                // The parameter must be a boxed int, or the unboxing cast throws. For example,
                // index 0 becomes the UIConfigType value 1. When the parameter is null, CanExecute
                // keeps its incoming value.
                UIConfigType type = (UIConfigType)((int)e.Parameter + 1);
                e.CanExecute = this.rspConfigurationViewModel.IsConfigChanged(type);
            }
        }
        protected override void Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (e != null && e.Parameter != null)
            {
                UIConfigType type = (UIConfigType)((int)e.Parameter + 1);
                this.rspConfigurationViewModel.SaveConfiguration(type);
            }
        }
    }
}
