/*
 * Declares a Button subclass carrying three image sources, one each for the normal, mouse-over and
 * disabled looks. The static constructor points its default style at a style keyed by the
 * IconButton type, and the three dependency properties hold the images for that style's template
 * to bind to. Nothing in the class switches between the icons; choosing one by state is left to
 * the template.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace JalteVel
{
    /// <summary>
    /// 自定义图标按钮
    /// </summary>
    public class IconButton:Button
    {
        static IconButton()
        {
            // Without this override the control would keep Button's default style key and pick up
            // the plain Button look instead of an IconButton style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));
        }

        /// <summary>
        /// 一般图标
        /// </summary>
        public static readonly DependencyProperty NormalIconProperty = DependencyProperty.Register(
            name:"NormalIcon",
            propertyType:typeof(ImageSource),
            ownerType:typeof(IconButton),
            typeMetadata:new FrameworkPropertyMetadata(null));
        /// <summary>
        /// 鼠标悬浮图标
        /// </summary>
        public static readonly DependencyProperty MouseOverIconProperty = DependencyProperty.Register(
            name: "MouseOverIcon",
            propertyType: typeof(ImageSource),
            ownerType: typeof(IconButton),
            typeMetadata: new FrameworkPropertyMetadata(null));
        /// <summary>
        /// 禁用图标
        /// </summary>
        public static readonly DependencyProperty DisableIconProperty = DependencyProperty.Register(
            name: "DisableIcon",
            propertyType: typeof(ImageSource),
            ownerType: typeof(IconButton),
            typeMetadata: new FrameworkPropertyMetadata(null));

        public ImageSource NormalIcon
        {
            get => (ImageSource)GetValue(NormalIconProperty);
            set => SetValue(NormalIconProperty, value);
        }

        public ImageSource MouseOverIcon
        {
            get => (ImageSource)GetValue(MouseOverIconProperty);
            set => SetValue(MouseOverIconProperty, value);
        }

        public ImageSource DisableIcon
        {
            get => (ImageSource)GetValue(DisableIconProperty);
            set => SetValue(DisableIconProperty, value);
        }
    }
}
