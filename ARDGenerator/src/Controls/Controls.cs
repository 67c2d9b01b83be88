/*
 * Window and control subclasses the program uses in place of the WPF ones; only the window adds
 * behavior, and the rest inherit everything unchanged.
 */
namespace ARDGenerator.Controls
{
    using System.Windows;

    /// <summary>
    /// The program's main window kind: sizable, with a resize grip.
    /// </summary>
    public class ResizedWindow : Window
    {
        public ResizedWindow()
        {
            // Set in the constructor, so XAML can still override it.
            ResizeMode = ResizeMode.CanResizeWithGrip;
        }
    }

    public class Button : System.Windows.Controls.Button
    {
    }

    public class ImageButton : System.Windows.Controls.Button
    {
    }

    public class RadioButton : System.Windows.Controls.RadioButton
    {
    }

    public class Expander : System.Windows.Controls.Expander
    {
    }

    public class Label : System.Windows.Controls.Label
    {
    }
}
