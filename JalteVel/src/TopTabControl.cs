/*
 * Derives a TabControl only to override its default style key, so a theme style keyed to
 * TopTabControl replaces the inherited TabControl look.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class TopTabControl:TabControl
    {
        static TopTabControl()
        {
            //override style from parent control
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TopTabControl), 
                new FrameworkPropertyMetadata(typeof(TopTabControl)));
        }
    }
}
