/*
 * Adds a Placeholder attached property that shows a PlaceholderAdorner over a TextBox while its
 * text is empty. Setting the property on any Control hooks Loaded, and on a TextBox also
 * TextChanged. Both handlers call HandlePlaceholder, which finds or creates the adorner in the
 * control's adorner layer and shows or hides it. When the placeholder is a TextBlock, Ctrl+Space
 * copies its text into an empty TextBox. Other controls never count as empty, so they get no
 * adorner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace JalteVel
{
    public static class PlaceholderService
    {
        public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.RegisterAttached(
          "Placeholder",
          typeof(object),
          typeof(PlaceholderService),
          new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnPlaceholderChanged))
            );

        public static object GetPlaceholder(DependencyObject dependObj)
        {
            return dependObj.GetValue(PlaceholderProperty);
        }

        public static void SetPlaceholder(DependencyObject dependObj, object value)
        {
            dependObj.SetValue(PlaceholderProperty, value);
        }

        private static void OnPlaceholderChanged(DependencyObject dependObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            //若不是Control，则返回
            Control control = dependObj as Control;
            if (control == null)
            {
                return;
            }

            //加载事件    
            control.Loaded += OnControlLoaded;
            //若Control继承于TextBox，则添加TextChanged事件,添加按键事件
            if (control is TextBox)
            {
                (control as TextBox).TextChanged += OnTextChanged;
                // The keyboard shortcut is hooked only when the placeholder set at this change is
                // a TextBlock, since its Text is what gets copied.
                if (eventArgs.NewValue is TextBlock)
                {
                    (control as TextBox).KeyDown += OnKeyDown;
                }
            }
        }

        private static void OnKeyDown(object sender, KeyEventArgs e)
        {
            //若ctrl + space，则使Placeholder内容自动输入
            if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.Space))
            {
                // Filling only an empty box keeps typed text from being overwritten; setting Text
                // raises TextChanged, which then hides the adorner.
                if (sender is Control && IsEmptyControl(sender as Control))
                {
                    object placeholder = GetPlaceholder(sender as Control);
                    if (sender is TextBox && placeholder is TextBlock)
                    {
                        (sender as TextBox).Text = (placeholder as TextBlock).Text;
                        e.Handled = true;
                    }
                }
            }
        }

        private static void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            HandlePlaceholder(sender as Control);
        }

        private static void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            HandlePlaceholder(sender as Control);
        }

        /// <summary>
        /// Returns the last PlaceholderAdorner on the control, or null; adornerLayer is null only
        /// when the control has no adorner layer above it.
        /// </summary>
        private static PlaceholderAdorner GetPlaceholderAdorner(Control control, out AdornerLayer adornerLayer)
        {
            PlaceholderAdorner placeholderAdorner = null;
            adornerLayer = null;
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(control);
            if (layer != null)
            {
                adornerLayer = layer;
                Adorner[] arrAdorner = layer.GetAdorners(control);
                if (arrAdorner != null)
                {
                    foreach (Adorner adorner in arrAdorner)
                    {
                        if (adorner is PlaceholderAdorner)
                        {
                            placeholderAdorner = adorner as PlaceholderAdorner;
                        }
                    }
                }
            }
            return placeholderAdorner;
        }

        private static void HandlePlaceholder(Control c)
        {
            AdornerLayer adornerLayer = null;
            PlaceholderAdorner placeholderAdorner = GetPlaceholderAdorner(c, out adornerLayer);

            if (IsEmptyControl(c))
            {
                if (placeholderAdorner == null)
                {
                    // Without an adorner layer nothing is shown; the Loaded and TextChanged
                    // handlers call this again later.
                    if (adornerLayer == null)
                    {
                        return;
                    }
                    // The adorner is created once, with the placeholder value current at that
                    // moment, and is afterwards only toggled between Visible and Hidden.
                    placeholderAdorner = new PlaceholderAdorner(c, GetPlaceholder(c));
                    adornerLayer.Add(placeholderAdorner);
                }
                // SetCurrentValue changes Visibility without replacing any binding or style value
                // on it.
                placeholderAdorner.SetCurrentValue(UIElement.VisibilityProperty, Visibility.Visible);
            }
            else
            {
                if (placeholderAdorner != null)
                {
                    placeholderAdorner.SetCurrentValue(UIElement.VisibilityProperty, Visibility.Hidden);
                }
            }

        }

        private static bool IsEmptyControl(Control c)
        {
            if (c is TextBox)
            {
                //判断文本框是否为空
                return (c as TextBox).Text == string.Empty;
            }


            return false;
        }
    }
}
