/*
 * A ListBox whose default style key is its own type, so a matching theme style applies.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class RSPListBox : ListBox
    {
        static RSPListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPListBox), new FrameworkPropertyMetadata(typeof(RSPListBox)));
        }
    }
}
