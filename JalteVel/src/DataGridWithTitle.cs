/*
 * A plain Control, not a DataGridBase, whose whole look comes from the style keyed by its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class DataGridWithTitle : Control
    {
        static DataGridWithTitle()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridWithTitle), new FrameworkPropertyMetadata(typeof(DataGridWithTitle)));
        }
    }
}
