using System.Windows;

namespace JalteVel
{
    /// <summary>
    /// Carries the name of the item property a GridView column sorts by. DataGridBase copies each
    /// column's SortPropertyName onto its GridViewColumn through PropertyName.
    /// </summary>
    public static class GridViewSort
    {
        public static readonly DependencyProperty PropertyNameProperty =
            DependencyProperty.RegisterAttached("PropertyName", typeof(string), typeof(GridViewSort), new UIPropertyMetadata(null));

        public static string GetPropertyName(DependencyObject obj)
        {
            return (string)obj.GetValue(PropertyNameProperty);
        }

        public static void SetPropertyName(DependencyObject obj, string value)
        {
            obj.SetValue(PropertyNameProperty, value);
        }
    }
}
