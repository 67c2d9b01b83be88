/*
 * Creates progress bars inside a WPF ItemsControl and gives callers a wrapper that reads and
 * writes each bar through the application dispatcher. SetProgressPanel has to run first: it sets a
 * new ObservableCollection<Control> as the panel's ItemsSource, and Add and RequestRemoval later
 * cast ItemsSource back to that type and change it. RequestProgressBar builds a bar on the UI
 * thread, adds it to the collection and returns a ProgressBarWrapper that points back at the
 * manager. The wrapper's getters wait on Dispatcher.Invoke so they can return current values,
 * while its setters and SetText queue work with BeginInvoke and return at once. Disposing a
 * wrapper asks the manager to take its bar out of the collection.
 */
using BELTARIA.Studio.Backend.Class;
using JalteVel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;


namespace BELTARIA.TaskManagement.Views
{
    public class ProgressBarManager
    {
        /// <summary>
        /// Stays null until SetProgressPanel is called, and Add and RequestRemoval do nothing while
        /// it is null.
        /// </summary>
        public ItemsControl progressBarPanel;

        public ProgressBarManager()
        {

        }

        /// <summary>
        /// RequestProgressBar calls this on the UI thread. The cast expects ItemsSource to still be
        /// the collection that SetProgressPanel installed.
        /// </summary>
        public void Add(Control progBar)
        {
            if (progressBarPanel != null)
            {
                var pb = progressBarPanel.ItemsSource as ObservableCollection<Control>;
                pb.Add(progBar);
            }
        }

        public void SetProgressPanel(ItemsControl progBarPanel)
        {
            this.progressBarPanel = progBarPanel;
            // Each call starts an empty collection, so bars added to an earlier collection no
            // longer show in the panel.
            progressBarPanel.ItemsSource = new ObservableCollection<Control>();
        }

        /// <summary>
        /// Returns null when there is no running Application. If no panel has been set, a bar is
        /// still created and wrapped but is not added anywhere.
        /// </summary>
        public ProgressBarWrapper RequestProgressBar()
        {
            JalteVel.ProgressBar newProgressBar = null;

            if (Application.Current == null)
                return null;

            // Invoke blocks until the lambda has run, so newProgressBar is assigned before the
            // wrapper is built below.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.DataBind, new Action(
                () =>
                {
                    // we do the DataBind thread level to ensure the
                    // ui updates, as otherwise we get some synchronisation 
                    // issues occuring.
                    newProgressBar = new JalteVel.ProgressBar();
                    newProgressBar.Visibility = Visibility.Visible;
                    newProgressBar.Margin = new Thickness(0, 0, 10, 0);
                    newProgressBar.HorizontalAlignment = HorizontalAlignment.Stretch;
                   
                    // The default range of 0 to 100 lets Val act as a percentage until a caller
                    // changes Min or Max through the wrapper.
                    newProgressBar.Minimum = 0;
                    newProgressBar.Maximum = 100;

                    Add(newProgressBar);
                }
            ));

            return new ProgressBarWrapper(newProgressBar, this);
        }

        /// <summary>
        /// Runs synchronously on the UI thread. A null bar or an unset panel makes it do nothing.
        /// </summary>
        public void RequestRemoval(JalteVel.ProgressBar progressBar)
        {
            if (Application.Current == null)
                return;

            Application.Current.Dispatcher.Invoke(DispatcherPriority.DataBind, new Action(
                () =>
                {
                    if (progressBar != null && progressBarPanel != null)
                    {
                        var pb = progressBarPanel.ItemsSource as ObservableCollection<Control>;
                        pb.Remove(progressBar);
                    }
                }
            ));
        }
    }

    /// <summary>
    /// Holds one bar and its manager, and turns every property access into a dispatcher call.
    /// </summary>
    public class ProgressBarWrapper : IDisposable, IProgressMonitor
    {
        private ProgressBarManager manager;
        private JalteVel.ProgressBar progressBarUI;

        public ProgressBarWrapper(JalteVel.ProgressBar progBar, ProgressBarManager parent)
        {
            progressBarUI = progBar;
            manager = parent;
        }

        public bool IsVisible
        {
            get
            {
                // Stays false when there is no Application, so the getter then reports the bar as
                // hidden.
                bool ret = false;

                if (Application.Current != null)
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.DataBind, new Action(
                        () =>
                        {
                            ret = (progressBarUI.Visibility == Visibility.Visible);
                        }
                    ));

                return ret;

            }
            set
            {
                if (Application.Current != null)
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(
                        () =>
                        {
                            // False gives Collapsed rather than Hidden, so the bar also gives up
                            // its layout space.
                            progressBarUI.Visibility = (value ? Visibility.Visible : Visibility.Collapsed);
                        }
                    ));
            }
        }

        private Brush GetTextColor(TextType textType)
        {
            switch (textType)
            {
                case TextType.Error:
                    return Brushes.Red;

                // Every type other than Error gets black text.
                default:
                    return Brushes.Black;
            }
        }

        public void SetText(String text, TextType type = TextType.Normal)
        {
            if (Application.Current == null)
                return;

            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(
                () =>
                {
                    // A null or empty string turns the text display off instead of showing an
                    // empty label.
                    progressBarUI.ShowString = !string.IsNullOrEmpty(text);
                    progressBarUI.DisplayString = text;
                    progressBarUI.TextColor = GetTextColor(type);
                }
            ));
        }

        public double Min
        {
            get
            {
                // Returns -1 when there is no Application. The same holds for Max and Val.
                if (Application.Current == null)
                    return -1;

                double val = -1;

                Application.Current.Dispatcher.Invoke(DispatcherPriority.DataBind, new Action(
                    () =>
                    {
                        val = progressBarUI.Minimum;
                    }
                ));

                return val;
            }
            set
            {
                if (Application.Current == null)
                    return;

                // The new value is only queued here and is not checked against Max.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(
                    () =>
                    {
                        progressBarUI.Minimum = value;
                    }
                ));
            }
        }

        public double Max
        {
            get
            {
                if (Application.Current == null)
                    return -1;

                double val = -1;

                Application.Current.Dispatcher.Invoke(DispatcherPriority.DataBind, new Action(
                    () =>
                    {
                        val = progressBarUI.Maximum;
                    }
                ));
                return val;
            }
            set
            {
                if (Application.Current == null)
                    return;

                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(
                    () =>
                    {
                        progressBarUI.Maximum = value;
                    }
                ));
            }
        }

        public double Val
        {
            get
            {
                if (Application.Current == null)
                    return -1;

                double val = -1;

                Application.Current.Dispatcher.Invoke(DispatcherPriority.DataBind, new Action(
                    () =>
                    {
                        val = progressBarUI.Value;
                    }
                ));
                return val;
            }
            set
            {
                if (Application.Current == null)
                    return;

                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(
                    () =>
                    {
                        progressBarUI.Value = value;
                    }
                ));
            }
        }

        /// <summary>
        /// Reads Val with a blocking Invoke and then queues the write. For example, with Val at 41
        /// this queues 42; with no Application the read gives -1 and the write is skipped.
        /// </summary>
        public void AddOne()
        {
            Val += 1;
        }

        public void Dispose()
        {
            // Removes the bar from the panel but keeps the references, so later setter calls still
            // change the detached bar.
            manager.RequestRemoval(progressBarUI);
        }
    }
}
