using System.Windows;

namespace JalteVel
{
    /// <summary>
    /// Combo box that takes its look from the theme style keyed by its own type. Within namespace
    /// JalteVel this class hides System.Windows.Controls.ComboBox.
    /// </summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
        static ComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBox), new FrameworkPropertyMetadata(typeof(ComboBox)));
        }
    }
}
