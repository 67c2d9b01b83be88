/*
 * DataGridBase variant that only switches the default style key to its own type.
 */
using System.Windows;

namespace JalteVel
{
    public class DataGridNormal : DataGridBase
    {
        static DataGridNormal()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridNormal), new FrameworkPropertyMetadata(typeof(DataGridNormal)));
        }
    }
}
