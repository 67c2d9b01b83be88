using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace JalteVel
{
    /// <summary>
    /// Puts an icon in the notification area for as long as the dispatcher runs. The icon shows
    /// IconSource, switches to HotTrackingIconSource while the mouse moves over it, opens
    /// MenuItems on a right click and runs DoubleClickCommand on a double click. The element itself
    /// draws nothing.
    /// </summary>
    public class NotificationAreaIcon : Control
    {
        public static readonly DependencyProperty IconSourceProperty =
            DependencyProperty.Register("IconSource", typeof(ImageSource), typeof(NotificationAreaIcon), new PropertyMetadata(null, OnIconSourceChanged));

        public static readonly DependencyProperty HotTrackingIconSourceProperty =
            DependencyProperty.Register("HotTrackingIconSource", typeof(ImageSource), typeof(NotificationAreaIcon), new PropertyMetadata(null));

        public static readonly DependencyProperty DoubleClickCommandProperty =
            DependencyProperty.Register("DoubleClickCommand", typeof(ICommand), typeof(NotificationAreaIcon), new PropertyMetadata(null));

        /// <summary>
        /// The tray icon itself; callers use it for balloon tips.
        /// </summary>
        public System.Windows.Forms.NotifyIcon notifyIcon;

        private readonly DispatcherTimer hotTrackingTimer;
        private System.Drawing.Icon icon;
        private System.Drawing.Icon hotTrackingIcon;

        public NotificationAreaIcon()
        {
            MenuItems = new List<System.Windows.Forms.MenuItem>();
            // The mouse leaving the tray icon raises no event, so the hot icon is dropped once the
            // mouse has not moved over it for half a second.
            hotTrackingTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
            hotTrackingTimer.Tick += (sender, e) =>
            {
                hotTrackingTimer.Stop();
                if (notifyIcon != null)
                {
                    notifyIcon.Icon = icon;
                }
            };
        }

        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        public ImageSource HotTrackingIconSource
        {
            get { return (ImageSource)GetValue(HotTrackingIconSourceProperty); }
            set { SetValue(HotTrackingIconSourceProperty, value); }
        }

        public ICommand DoubleClickCommand
        {
            get { return (ICommand)GetValue(DoubleClickCommandProperty); }
            set { SetValue(DoubleClickCommandProperty, value); }
        }

        /// <summary>
        /// Items of the context menu, read once when the element is initialized.
        /// </summary>
        public List<System.Windows.Forms.MenuItem> MenuItems { get; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            icon = ToIcon(IconSource);
            hotTrackingIcon = ToIcon(HotTrackingIconSource);

            notifyIcon = new System.Windows.Forms.NotifyIcon
            {
                Icon = icon,
                ContextMenu = new System.Windows.Forms.ContextMenu(MenuItems.ToArray()),
                Visible = true
            };
            notifyIcon.MouseDoubleClick += (sender, args) =>
            {
                ICommand command = DoubleClickCommand;
                if (command != null && command.CanExecute(null))
                {
                    command.Execute(null);
                }
            };
            notifyIcon.MouseMove += (sender, args) =>
            {
                if (hotTrackingIcon != null)
                {
                    notifyIcon.Icon = hotTrackingIcon;
                    hotTrackingTimer.Stop();
                    hotTrackingTimer.Start();
                }
            };

            // Without this the icon stays in the notification area after the program ends.
            Dispatcher.ShutdownStarted += (sender, args) => notifyIcon.Dispose();
        }

        private static void OnIconSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = (NotificationAreaIcon)d;
            if (owner.notifyIcon != null)
            {
                owner.icon = ToIcon((ImageSource)e.NewValue);
                owner.notifyIcon.Icon = owner.icon;
            }
        }

        /// <summary>
        /// Draws the image as a bitmap and builds the icon from it; a source that is no bitmap
        /// gives null, which shows no icon.
        /// </summary>
        private static System.Drawing.Icon ToIcon(ImageSource source)
        {
            var bitmapSource = source as BitmapSource;
            if (bitmapSource == null)
            {
                return null;
            }

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                stream.Position = 0;
                using (var bitmap = new System.Drawing.Bitmap(stream))
                {
                    return System.Drawing.Icon.FromHandle(bitmap.GetHicon());
                }
            }
        }
    }
}
