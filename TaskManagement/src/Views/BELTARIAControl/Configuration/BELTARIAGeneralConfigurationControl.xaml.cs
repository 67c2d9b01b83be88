/*
 * Code-behind for a WPF user control whose constructor only loads its XAML and adds no bindings or
 * handlers.
 */
using System.Windows.Controls;

namespace BELTARIA.TaskManagement.Views.BELTARIAControl.Configuration
{
    /// <summary>
    /// Interaction logic for BELTARIAGeneralConfigurationControl.xaml
    /// </summary>
    public partial class BELTARIAGeneralConfigurationControl : System.Windows.Controls.UserControl
    {
        public BELTARIAGeneralConfigurationControl()
        {
            InitializeComponent();
        }
        
    }
}
