/*
 * Button subclass whose static constructor makes WPF apply the default style keyed by BigButton.
 */
using System.Windows;

namespace JalteVel
{
    public class BigButton : System.Windows.Controls.Button
    {
        static BigButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BigButton), new FrameworkPropertyMetadata(typeof(BigButton)));
        }
    }
}
