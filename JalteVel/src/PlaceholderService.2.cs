/*
 * Attached Placeholder property that puts a faint placeholder over an empty TextBox. Setting it
 * hooks the control's Loaded event and, for a TextBox, TextChanged. Both run HandlePlaceholder,
 * which finds or creates a PlaceholderAdorner in the control's adorner layer, showing it while the
 * text is empty and hiding it otherwise. When the placeholder is a TextBlock, Ctrl+Space in an
 * empty TextBox copies the placeholder text into it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace JalteVel
{
    public static class PlaceholderService
    {
        public static readonly DependencyProperty PlaceholderProperty =
            DependencyProperty.RegisterAttached("Placeholder", typeof(object), typeof(PlaceholderService), new FrameworkPropertyMetadata(null, OnPlaceholderChanged));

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
            Control c = dependObj as Control;
            if (c == null) { return; }

            // Loaded is needed because the adorner layer may not exist yet when the property is
            // set, so handling retries once the control is in the visual tree.
            c.Loaded += OnControlLoaded;

            if (c is TextBox)
            {
                (c as TextBox).TextChanged += OnTextChanged;
                if (eventArgs.NewValue is TextBlock)
                {
                    (c as TextBox).KeyDown += OnKeyDown;
                }
            }
        }

        /// <summary>
        /// 接收快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Modifier and key state are read from the keyboard directly, so Ctrl+Space matches
            // whichever Ctrl key is held.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                if (Keyboard.IsKeyDown(Key.Space))
                {
                    if (sender is Control)
                    {
                        Control control = sender as Control;
                        if (IsEmptyControl(control))
                        {
                            object placeholderControl = GetPlaceholder(control);
                            if (sender is TextBox)
                            {
                                var placeholder = placeholderControl as TextBlock;
                                if (placeholder != null)
                                {
                                    var textBox = sender as TextBox;
                                    // Setting Text raises TextChanged, which hides the adorner now
                                    // that the box is no longer empty.
                                    textBox.Text = placeholder.Text;
                                    e.Handled = true;
                                }
                            }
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
        /// Returns the last PlaceholderAdorner on the control, or null. It passes out the adorner
        /// layer, which is null when there is none above the control, such as when it is not yet in
        /// a visual tree.
        /// </summary>
        private static PlaceholderAdorner GetPlaceholderAdorner(Control control, out AdornerLayer adornerLayer)
        {
            PlaceholderAdorner placeholderAdorner = null;
            adornerLayer = null;

            AdornerLayer layer = AdornerLayer.GetAdornerLayer(control as Visual);
            if (layer != null)
            {
                adornerLayer = layer;
                Adorner[] adorners = layer.GetAdorners(control);
                if (adorners != null)
                {
                    foreach (Adorner adorner in adorners)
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
            AdornerLayer adornerLayer;
            PlaceholderAdorner placeholderAdorner = GetPlaceholderAdorner(c, out adornerLayer);

            if (IsEmptyControl(c))
            {
                if (placeholderAdorner == null)
                {
                    if (adornerLayer == null)
                    {
                        // With no adorner layer nothing can be shown yet, and the Loaded handler
                        // calls this again later.
                        return;
                    }
                    // The placeholder value is read once here, when the adorner is first created
                    // for this control.
                    placeholderAdorner = new PlaceholderAdorner(c, GetPlaceholder(c));
                    adornerLayer.Add(placeholderAdorner); 
                }
                // SetCurrentValue keeps the adorner's IsVisible binding in place, so later
                // visibility changes of the control still flow through.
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
            // Only a TextBox can count as empty, so other controls never show a placeholder.
            return (c is TextBox) && (c as TextBox).Text == string.Empty;
        }

    }

}
