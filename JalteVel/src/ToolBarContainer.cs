/*
 * Gives a Border its own default style key, so a theme style keyed to ToolBarContainer applies to
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class ToolBarContainer : Border
    {
        static ToolBarContainer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolBarContainer), new FrameworkPropertyMetadata(typeof(ToolBarContainer)));
        }       
    }
}
