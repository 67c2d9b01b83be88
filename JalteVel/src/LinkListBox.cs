using System.Windows;
using System.Windows.Controls;
namespace JalteVel
{
    /// <summary>
    /// It is like a listbox, but uses the default key property.
    /// </summary>
    public class LinkListBox : ListBox
    {
        /// <summary>
        /// Points the default style key at this type so the theme style keyed by LinkListBox
        /// applies.
        /// </summary>
        static LinkListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkListBox),
                new FrameworkPropertyMetadata(typeof(LinkListBox)));
        }
    }
}
