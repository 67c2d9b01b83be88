/*
 * Lets the user add a blank parameter row: clicking Add appends a new BaseProperty to the
 * PropertyItems of the bound info.
 */
namespace ARDGenerator.AddonProperty
{
    using System.Windows;
    using System.Windows.Controls;
    using ARDGenerator.ViewModel;

    /// <summary>
    /// Editor of one parameter page; its DataContext is the page's PropertyConfigurationInfo.
    /// </summary>
    public partial class PropertyConfiguration : UserControl
    {
        public PropertyConfiguration()
        {
            InitializeComponent();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // If no PropertyConfigurationInfo is bound, the as cast gives null, and the click then
            // does nothing.
            PropertyConfigurationInfo info = DataContext as PropertyConfigurationInfo;
            if (info != null)
            {
                info.PropertyItems.Add(new BaseProperty());
            }
        }
    }
}
