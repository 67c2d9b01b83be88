using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    /// <summary>
    /// Shows its content and, while IsDropDownOpen is true, a drop-down below it holding its
    /// ToolTip. A click outside the drop-down closes it and sets IsDropDownOpen back to false.
    /// </summary>
    public class ContentWithToolTip : ContentControl
    {
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(ContentWithToolTip),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        static ContentWithToolTip()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentWithToolTip), new FrameworkPropertyMetadata(typeof(ContentWithToolTip)));
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }
    }
}
