/*
 * A radio button with its own default style key, so the theme's style and template for this class
 * apply.
 */
using System.Windows;
using System.Windows.Controls;


namespace JalteVel
{
    public class BELTARIANavigatorBarRadioButton : RadioButton
    {
        static BELTARIANavigatorBarRadioButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIANavigatorBarRadioButton),
                new FrameworkPropertyMetadata(typeof(BELTARIANavigatorBarRadioButton)));
        }
    }
}
