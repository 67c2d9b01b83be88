/*
 * Shows a zero-sized, borderless, see-through window at the screen origin that closes itself about
 * two seconds after it loads. Loaded starts the timer, and the timer's callback closes the window
 * on the UI thread.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Media;

namespace JalteVel
{
    public class BELTARIABlankWindow : Window
    {
        private Timer t = new Timer();

        public BELTARIABlankWindow()
        {
            Width = 0;
            Height = 0;
            Left = 0;
            Top = 0;
           

            AllowsTransparency = true;
           
            WindowStyle = WindowStyle.None;
            Background = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));

            this.Loaded += BELTARIABlankWindow_Loaded;
        }

        void BELTARIABlankWindow_Loaded(object sender, RoutedEventArgs e)
        {
            t.Interval = 2000;
            t.Elapsed+=t_Elapsed;
            t.Start();
        }


        void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed fires on a thread-pool thread, so Close has to run through the window's
            // dispatcher.
            this.Dispatcher.Invoke(new Action(() =>
            {
                Close();
                t.Stop();
            }), null);
        }
    }
}
