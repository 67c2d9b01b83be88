/*
 * Button subclass that makes WPF apply the default style keyed by this type.
 */
using System.Windows;

namespace JalteVel
{
    public class Button : System.Windows.Controls.Button
    {
        static Button()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Button), new FrameworkPropertyMetadata(typeof(Button)));
        }
    }
}
