namespace JalteVel
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// Simple Data Grid
    /// </summary>
    public class SimpleDataGrid : DataGridBase
    {
        /// <summary>
        /// Initializes static members of the <see cref="SimpleDataGrid"/> class.
        /// </summary>
        static SimpleDataGrid()
        {
            // Makes the control use the SimpleDataGrid style from the theme resources instead of
            // the DataGridBase one.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SimpleDataGrid),
                                                     new FrameworkPropertyMetadata(typeof(SimpleDataGrid)));
        }
    }
}
