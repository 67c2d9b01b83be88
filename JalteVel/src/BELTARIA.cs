/*
 * Declares two TextBox subclasses with no behavior of their own; each static constructor points
 * the default style key at its own type, so a theme style keyed by that type is used for it.
 */
using System.Windows.Controls;
using System.Windows;

namespace JalteVel
{
    public class RSPMultipleTextBox : TextBox
    {
        static RSPMultipleTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPMultipleTextBox), new FrameworkPropertyMetadata(typeof(RSPMultipleTextBox)));
        }
    }

    public class RSPGridEditTextBox : TextBox
    {
        static RSPGridEditTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPGridEditTextBox), new FrameworkPropertyMetadata(typeof(RSPGridEditTextBox)));
        }
    }
}
