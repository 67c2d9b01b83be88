/*
 * A TextBox whose default style key is its own type, so a matching theme style applies.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class RSPValidateTextBox : TextBox
    {
        static RSPValidateTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPValidateTextBox), new FrameworkPropertyMetadata(typeof(RSPValidateTextBox)));
        }
    }
}
