/*
 * Button subclass with a default style keyed by its type. It exposes two properties for its
 * template: HideLine, false by default, and ForegroundColor, a Brush.
 */
using System.Windows;
using System.Windows.Media;

namespace JalteVel
{
    public class LinkButton : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty HideLineProperty =
     DependencyProperty.Register("HideLine", typeof(bool), typeof(LinkButton), new FrameworkPropertyMetadata(false));
        public bool HideLine
        {
            get { return (bool)GetValue(HideLineProperty); }
            set { SetValue(HideLineProperty, value); }
        }

        /// <summary>
        /// The default is read once from Application.Current.Resources["Gray_Foreground"] when the
        /// class is first used, so Application.Current must already exist then. A missing key gives
        /// a null default.
        /// </summary>
        public static readonly DependencyProperty ForegroundColorProperty =
           DependencyProperty.Register("ForegroundColor", typeof(Brush), typeof(LinkButton), new FrameworkPropertyMetadata(System.Windows.Application.Current.Resources["Gray_Foreground"]));
        public Brush ForegroundColor
        {
            get { return (Brush)GetValue(ForegroundColorProperty); }
            set { SetValue(ForegroundColorProperty, value); }
        }
        static LinkButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkButton), new FrameworkPropertyMetadata(typeof(LinkButton)));
        }
    }
}
