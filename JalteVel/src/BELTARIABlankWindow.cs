/*
 * Shows a zero-size, borderless window with a nearly transparent background at the screen's
 * top-left corner, and closes it two seconds after it loads.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Media;

namespace JalteVel
{
    public class BELTARIABlankWindow: Window
    {  
        Timer t = new Timer();

        public BELTARIABlankWindow()
        {
            Width = 0;
            Height = 0;
            Left = 0;
            Top = 0;
            AllowsTransparency = true;
            WindowStyle = WindowStyle.None;          
            Background = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
            Loaded += BELTARIABlankWindow_Loaded;
        }

        private void BELTARIABlankWindow_Loaded(object sender, RoutedEventArgs e)
        {
            t.Interval = 2000;
            t.Elapsed += t_Elapsed;
            t.Start();
        }

        private void  t_Elapsed(object sender, ElapsedEventArgs e)
        {            
            // Elapsed runs off the UI thread, so Close and the timer stop are marshalled through
            // the window's Dispatcher.
            this.Dispatcher.Invoke(new Action(() => { Close(); t.Stop(); }), null);            
        }
    }
}
