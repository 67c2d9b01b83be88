using System.Windows;
using System.Windows.Controls;


namespace JalteVel
{
    /// <summary>
    /// Lookless control whose look comes entirely from the theme style keyed by this type.
    /// </summary>
    public class ResizedWindowMenu : Control
    {
        static ResizedWindowMenu()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizedWindowMenu),
                new FrameworkPropertyMetadata(typeof(ResizedWindowMenu)));
        }
    }
}
