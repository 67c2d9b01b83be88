/*
 * Defines a certificate wizard step where a file path is typed or picked with a file dialog. Next
 * is enabled only while the path box is not empty.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using TextBox = System.Windows.Controls.TextBox;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.Views.RSPForm;


namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// CertificateSelectFileStep.xaml 的交互逻辑
    /// </summary>
    public partial class CertificateSelectFileStep : RSPWizardContentBase
    {
        public CertificateSelectFileStep()
        {
            InitializeComponent();
            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
        }

        private void RSPTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only emptiness is tested, so whitespace or a path to no existing file still enables
            // Next.
            if (!String.IsNullOrEmpty(this.curFile.Text))
            {
                this.NextEnabled = true;
            }
            else
            {
                this.NextEnabled = false;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = RSPFolderBrowserForm.CreateLocalOpenFileDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Setting Text raises TextChanged, so picking a file also enables Next through the
                // handler above. A cancelled dialog leaves the text as it was.
                this.curFile.Text = dialog.FileName;
            }
        }
    }
}
