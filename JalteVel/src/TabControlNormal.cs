/*
 * Tab control that, like LineTabControl, takes its template from the theme style keyed by its own
 * type.
 */
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class TabControlNormal : TabControl
    {
        static TabControlNormal()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlNormal), new FrameworkPropertyMetadata(typeof(TabControlNormal)));
        }
    }
}
