/*
 * Base text box whose only change is its own default style key, so a theme can style it apart from
 * a plain TextBox.
 */
using System.Windows.Controls;
using System.Windows;

namespace JalteVel
{
    public class RSPTextBox:TextBox
    {
        static RSPTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPTextBox), new FrameworkPropertyMetadata(typeof(RSPTextBox)));
        }
    }
}
