/*
 * Tab control whose template comes from the theme style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class LineTabControl : TabControl
    {
        static LineTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LineTabControl), new FrameworkPropertyMetadata(typeof(LineTabControl)));
        }
    }
}
