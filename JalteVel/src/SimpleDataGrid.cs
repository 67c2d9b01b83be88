namespace JalteVel
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Security.Permissions;

    public class SimpleDataGrid : DataGridBase 
    {
        /// <summary>
        /// Initializes the SimpleDataGrid type so that it uses the global styles
        /// </summary>
        static SimpleDataGrid()
        {
            // Points the default style key at this type, so its own theme style applies instead of
            // the base one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SimpleDataGrid), new FrameworkPropertyMetadata(typeof(SimpleDataGrid)));
        }
    }
}
