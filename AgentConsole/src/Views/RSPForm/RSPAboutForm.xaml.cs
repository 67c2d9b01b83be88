/*
 * About dialog that shows the console version and the version and build number reported by the
 * service, each prefixed with a localized label. Clicking a text block opens its text as a link,
 * and the button closes the window.
 */
using System;
using JalteVel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPAboutForm.xaml
    /// </summary>
    public partial class RSPAboutForm : JalteVel.FixedWindow
    {
        public RSPAboutForm()
        {
            InitializeComponent();
            // The version lookups are skipped in the designer, so the labels are filled only at
            // run time.
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                consoleVersion.Content = Globalization.GeneralResources.CUR_Text_Location_Console + ": " + Common.Utilities.Utility.GetFullVersion();
                // The service's version and build number are combined by GetFullVersion in the
                // same format as the console's own version.
                int serviceVersion = Utility.VersionCheckUtility.GetServiceVersion();
                int buildNumber = Utility.VersionCheckUtility.GetServiceBuildNumber();
                this.serviceVersion.Content = Globalization.GeneralResources.CUR_Text_Location_Service + ": " + Common.Utilities.Utility.GetFullVersion(serviceVersion, buildNumber);
            }
        }
        void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The clicked block's own text is used as the address, so the XAML must display the
            // full link.
            var text = ((TextBlock)sender).Text;
            Common.Utilities.LinkUtility.OpenURL(text);
        }
    }
}
