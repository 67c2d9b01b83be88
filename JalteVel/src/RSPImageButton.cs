/*
 * Button subclass with a default style keyed by its type. It exposes an ImageSource dependency
 * property, null by default, that its template can bind to for the picture it shows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace JalteVel
{
    public class RSPImageButton : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty ImageSourceProperty =
      DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(RSPImageButton), new FrameworkPropertyMetadata(null));

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        static RSPImageButton()
        {
            Image image = new Image();
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPImageButton), new FrameworkPropertyMetadata(typeof(RSPImageButton)));
        }
    }
}
