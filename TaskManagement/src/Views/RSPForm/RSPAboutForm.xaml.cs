using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Globalization;
using JalteVel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELTARIA.TaskManagement.Views.RSPForm
{
    /// <summary>
    /// Interaction logic for RSPAboutForm.xaml
    /// </summary>
    public partial class RSPAboutForm : FixedWindow
    {
        public RSPAboutForm()
        {
            InitializeComponent();

            version.Content = "RSP Studio: " + Utility.GetFullVersion();
            copyrightInfo.Content = string.Format(GeneralResources.About_Label_CopyrightInfo, '©', Utility.CopyrightDate);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The clicked TextBlock's own text is handed to Process.Start as the thing to
                // open, so the text must be something the shell can launch.
                System.Diagnostics.Process.Start(((TextBlock)sender).Text);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
        }
    }
}
