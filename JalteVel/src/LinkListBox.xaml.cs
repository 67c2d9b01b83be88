/*
 * Makes LinkListBox find its default style by its own type rather than by ListBox's.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class LinkListBox : ListBox
    {
        static LinkListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkListBox), new FrameworkPropertyMetadata(typeof(LinkListBox)));
        }
    }
}
