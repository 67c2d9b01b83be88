/*
 * Code-behind for one valid-value row; its remove button hides the row by setting the bound
 * PropertyValid's IsVisible to Collapsed.
 */
namespace ARDGenerator.AddonProperty
{
    using ARDGenerator.ViewModel;
    using System.Windows;
    using System.Windows.Controls;

    public partial class PropertyValidValue : UserControl
    {
        public PropertyValidValue()
        {
            InitializeComponent();
        }

        private void RemovePropertyValidate_Click(object sender, RoutedEventArgs e)
        {
            PropertyValid pv = DataContext as PropertyValid;
            pv.IsVisible = Visibility.Collapsed;
        }
    }
}
