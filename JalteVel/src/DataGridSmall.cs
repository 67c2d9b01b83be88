/*
 * DataGridBase variant that only switches the default style key to its own type.
 */
using System.Windows;

namespace JalteVel
{
    public class DataGridSmall : DataGridBase
    {
        static DataGridSmall()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridSmall), new FrameworkPropertyMetadata(typeof(DataGridSmall)));
        }
    }
}
