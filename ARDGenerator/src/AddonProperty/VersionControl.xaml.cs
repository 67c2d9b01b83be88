/*
 * Code-behind for one version compatibility row; its button deletes the bound
 * AddonVersionCompatibility from the Items list of the shared AddonValidity.Instance.
 */
namespace ARDGenerator.AddonProperty
{
    using System.Windows;
    using System.Windows.Controls;
    using ARDGenerator.ViewModel;

    public partial class VersionControl : UserControl
    {
        public VersionControl()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            AddonValidity addonValidity = AddonValidity.Instance;
            addonValidity.Items.Remove(this.DataContext as AddonVersionCompatibility);
        }
    }
}
