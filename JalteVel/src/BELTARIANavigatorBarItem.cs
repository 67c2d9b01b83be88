/*
 * Gives the tab item its own default style key, so the theme can style navigator tabs apart from
 * plain TabItem.
 */
using System.Windows;
using System.Windows.Controls;


namespace JalteVel
{
    public class BELTARIANavigatorBarItem : TabItem
    {
        static BELTARIANavigatorBarItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIANavigatorBarItem),
                new FrameworkPropertyMetadata(typeof(BELTARIANavigatorBarItem)));
        }
    }
}
