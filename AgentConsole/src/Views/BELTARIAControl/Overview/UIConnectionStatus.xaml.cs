/*
 * Opens the configuration form from a connection-status link, first steering the shared
 * configuration view model to the page for the clicked connection. The handler reads a
 * ConnectionKind from the button's Tag, sets the singleton's page index (and, for channel kinds,
 * the sub-selection), then shows the form modally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.BELTARIAControl.Overview
{
    /// <summary>
    /// Interaction logic for UIConnectionStatus.xaml
    /// </summary>
    public partial class UIConnectionStatus : UserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UIConnectionStatus()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This method will handle the click event of link button.
        /// </summary>
        /// <param name="sender">Button with the tag information of connection configuration.</param>
        /// <param name="e">relate event arguments</param>
        private void OnConnectionSetting(object sender, RoutedEventArgs e)
        {
            var button = sender as LinkButton;
            // Senders other than a LinkButton are ignored and no form opens.
            if (button != null)
            {
                var beltariaConfigurationForm = new BELTARIAConfigurationForm();
                beltariaConfigurationForm.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                // Tag must hold a boxed ConnectionKind; a null or other type makes this cast
                // throw.
                switch ((ConnectionKind)button.Tag)
                {
                    case ConnectionKind.Database:
                        // Database uses page 3, while Email, SAP and WebDAV share page 4 and
                        // differ only by SelectConfig 1, 2 or 3.
                        RSPConfigurationViewModel.Instance.SelectedConfigIndex = 3;
                        break;
                    case ConnectionKind.Email:
                        RSPConfigurationViewModel.Instance.SelectedConfigIndex = 4;
                        RSPConfigurationViewModel.Instance.BELTARIAChannelConfiguration.SelectConfig = 1;
                        break;
                    case ConnectionKind.SAP:
                        RSPConfigurationViewModel.Instance.SelectedConfigIndex = 4;
                        RSPConfigurationViewModel.Instance.BELTARIAChannelConfiguration.SelectConfig = 2;
                        break;
                    case ConnectionKind.WebDAV:
                        RSPConfigurationViewModel.Instance.SelectedConfigIndex = 4;
                        RSPConfigurationViewModel.Instance.BELTARIAChannelConfiguration.SelectConfig = 3;
                        break;
                    // Other kinds leave the previous selection in place.
                    default:
                        break;
                }

                // Both selections are already set on the singleton before the modal form is shown.
                beltariaConfigurationForm.ShowDialog();
            }
        }
    }
}
