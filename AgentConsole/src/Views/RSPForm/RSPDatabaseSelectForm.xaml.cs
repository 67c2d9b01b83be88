/*
 * A dialog for choosing databases for content upload, working entirely through the view model
 * passed in. That view model is both the binding source and the object the handlers call. OK saves
 * through it and closes, Cancel closes without saving, and the select-all and unselect-all toggles
 * forward to it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPDatabaseSelectForm.xaml
    /// </summary>
    public partial class RSPDatabaseSelectForm : FixedWindow
    {
        private ContentUploadDatabaseSelectionViewModel viewModel;

        public RSPDatabaseSelectForm(ContentUploadDatabaseSelectionViewModel viewModel)
        {
            InitializeComponent();

            this.DataContext = viewModel;
            this.viewModel = viewModel;
        }

        private void Button_Click_OK(object sender, RoutedEventArgs e)
        {
            // Save runs before Close, so the selection is saved while the window still exists.
            viewModel.Save();
            this.Close();
        }

        private void Button_Click_Cancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            // Checked handlers can run while InitializeComponent builds the XAML, before the
            // constructor assigns the field, so a null view model is skipped.
            if (viewModel != null)
            {
                viewModel.SelectedAll();
            }
        }

        private void UnSelectedAll_Checked(object sender, RoutedEventArgs e)
        {
            if (viewModel != null)
            {
                viewModel.UnSelectedAll();
            }
        }
    }
}
