using System.Windows;

namespace JalteVel
{
    /// <summary>
    /// List box that takes its look from the theme style keyed by its own type. Within namespace
    /// JalteVel this class hides System.Windows.Controls.ListBox.
    /// </summary>
    public class ListBox : System.Windows.Controls.ListBox
    {
        static ListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ListBox), new FrameworkPropertyMetadata(typeof(ListBox)));
        }
    }
}
