using System.Windows;
using System.Windows.Controls;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.BELTARIAControl.Overview
{
    /// <summary>
    /// Interaction logic for SystemStatusCellTemplateUserControl.xaml
    /// </summary>
    public partial class SystemStatusCellTemplateUserControl : UserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SystemStatusCellTemplateUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Method to handle button click event on Status cell template.
        /// </summary>
        /// <param name="sender">sender parameter</param>
        /// <param name="e">e parameter</param>
        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            if (button != null)
            {
                // Tag holds the status icon path, so only the red and yellow icons open the
                // details. Any other path or a null Tag leaves the drop-down alone, and a
                // non-string Tag throws.
                if ((string)button.Tag == "/JalteVel;component/Resources/icons/red.png" || (string)button.Tag == "/JalteVel;component/Resources/icons/yellow.png")
                {
                    // Toggling means a second click on the same cell closes the drop-down again.
                    this.statusButton.IsDropDownOpen = !this.statusButton.IsDropDownOpen;
                }
            }
        }
    }
}
