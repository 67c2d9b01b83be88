/*
 * DataGridBase variant that only switches the default style key to its own type.
 */
using System.Windows;

namespace JalteVel
{
    public class DataGridWithoutTitle : DataGridBase
    {
        static DataGridWithoutTitle()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridWithoutTitle), new FrameworkPropertyMetadata(typeof(DataGridWithoutTitle)));
        }
    }
}
