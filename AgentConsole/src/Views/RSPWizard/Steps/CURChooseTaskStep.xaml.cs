/*
 * Code-behind for a wizard step that asks for a key and, while its file box is visible, a file
 * path. The step starts with Next and Cancel shown and Next disabled. The text-change handler
 * re-checks the input on each edit, and the browse button fills the file box from a standard
 * open-file dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPWizard.Steps
{
    /// <summary>
    /// Interaction logic for CURChooseTaskStep.xaml
    /// </summary>
    public partial class CURChooseTaskStep : RSPWizardContentBase
    {
        public CURChooseTaskStep()
        {
            this.InitializeComponent();

            this.CanMoveNext = Visibility.Visible;
            this.CanMovePrevious = Visibility.Collapsed;
            this.CanCancel = Visibility.Visible;
            this.CanFinish = Visibility.Collapsed;
            // Next stays off until RSPTextBox_TextChanged finds the required text present.
            this.NextEnabled = false;
        }

        /// <summary>
        /// A hidden file box counts as filled. So a hidden file box with key "abc" enables Next,
        /// while a visible, empty file box disables it whatever the key holds.
        /// </summary>
        private void RSPTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            //File should not be empty
            if (this.curFile.Visibility != Visibility.Visible || !string.IsNullOrEmpty(this.curFile.Text))
            {
                //Key should not be empty
                if (!string.IsNullOrEmpty(this.curKey.Text))
                {
                    this.NextEnabled = true;
                    return;
                }
            }

            this.NextEnabled = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
            // A cancelled dialog leaves the current path as it was.
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.curFile.Text = openFileDialog.FileName;
            }
        }
    }
}
