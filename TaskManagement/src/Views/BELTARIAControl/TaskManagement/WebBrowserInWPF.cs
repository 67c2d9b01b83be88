using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using Point = System.Windows.Point;
using Win32 = BELTARIA.TaskManagement.Views.BELTARIAControl.TaskManagement.Win32;

namespace BELTARIA.TaskManagement.Views.BELTARIAControl.TaskManagement
{
    /// <summary>
    /// A WPF hosting for System.Windows.Forms.WebBrowser 
    /// </summary>
    public class WebBrowserInWPF
    {
        /// <summary>
        /// The window that is used to host HTML. 
        /// </summary>
        private Window ownerWindow;
            
        /// <summary>
        /// Gets System.Windows.Forms.WebBrowser.
        /// </summary>
        public WebBrowser WebBrowser
        {
            get { return this.webBrowser; }
        }

        /// <summary>
        /// System.Windows.Forms.WebBrowser 
        /// </summary>
        private WebBrowser webBrowser = new WebBrowser();

        private System.Windows.FrameworkElement targetFramworkElementInWPF;

        /// <summary>
        /// These actual render to render Html web browser control. 
        /// </summary>
        private Form actualRenderForm;

        /// <summary>
        /// This is a call that is created when the size or location of the owner window changes 
        /// to reposition System.Windows.Forms.WebBrowser .
        /// </summary>
        private DispatcherOperation repositionCallback;

        /// <summary>
        /// Initializes a new instance of WebBrowserInWPF.
        /// </summary>
        /// <param name="target">The target WPF element when control will be located.</param>
        public WebBrowserInWPF(FrameworkElement target)
        {
            this.targetFramworkElementInWPF = target;

            // Obtain host window reference
            Window owner = Window.GetWindow(target);
            // The target must already sit in a window. Otherwise GetWindow returns null and
            // owner.Opacity throws.
            this.ownerWindow = owner;

            // Create the Windows Form that is used to host the System.Windows.Forms.WebBrowser 
            this.actualRenderForm = new Form();
            this.actualRenderForm.Opacity = owner.Opacity;
            this.actualRenderForm.ShowInTaskbar = false;
            // A borderless form with no taskbar entry makes the browser look like part of the WPF
            // window.
            this.actualRenderForm.FormBorderStyle = FormBorderStyle.None;

            // Create the System.Windows.Forms.WebBrowser 
            webBrowser.Dock = DockStyle.Fill;
            this.actualRenderForm.Controls.Add(this.webBrowser);

            // Attach to "SizeChanged" event
            owner.LocationChanged += delegate (object sender, EventArgs e)
            {
                OnSizeOrLocationChanged();
            };
            owner.SizeChanged += new SizeChangedEventHandler(owner_SizeChanged);
            // Hide the form when the owner starts closing so it does not stay on screen by itself.
            owner.Closing += delegate (object sender, CancelEventArgs e)
            {
                if (this.actualRenderForm != null)
                    this.actualRenderForm.Visible = false;
            };

            DependencyPropertyDescriptor desc = DependencyPropertyDescriptor.FromProperty(Window.OpacityProperty, typeof(Window));
            // The form has its own opacity, so every later change on the owner is copied here.
            desc.AddValueChanged(owner, delegate
            {
                this.actualRenderForm.Opacity = this.ownerWindow.Opacity;
            });
        }

        /// <summary>
        /// Displays WebBrowser
        /// </summary>
        public void InitialShow()
        {
            NativeWindow native = new NativeWindow();
            // Wrapping the WPF window handle lets Show make the form owned by it, which keeps the
            // form above its owner. Reposition runs first so the form appears in place.
            // ReleaseHandle only detaches the borrowed handle.
            native.AssignHandle((PresentationSource.FromVisual(this.ownerWindow) as HwndSource).Handle);
            Reposition();
            this.actualRenderForm.Show(native);
            native.ReleaseHandle();
        }

        public void CloseShow()
        {
            if (this.actualRenderForm != null)
                this.actualRenderForm.Visible = false;
        }

        /// <summary>
        /// Triggered to reposition the hosting control when WPF window is moved or resized.
        /// </summary>
        private void OnSizeOrLocationChanged()
        {
            // At most one reposition is queued at a time. A burst of move events during a drag
            // yields a single Reposition at Input priority.
            if (this.repositionCallback == null)
            {
                this.repositionCallback = this.ownerWindow.Dispatcher.BeginInvoke(new MethodInvoker(Reposition), DispatcherPriority.Input);
            }
        }

        // Called when the size of the WPF host window changes.
        private void owner_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.repositionCallback == null)
            {
                this.repositionCallback = this.ownerWindow.Dispatcher.BeginInvoke(new MethodInvoker(Reposition), DispatcherPriority.Input);
            }
        }

        /// <summary>
        /// Reposition the hosted webbrowser when the Window changes position or size
        /// </summary>
        private void Reposition()
        {
            // Clear this first so events raised after this point queue a new call.
            this.repositionCallback = null;

            Point topLeft = this.targetFramworkElementInWPF.TranslatePoint(default(Point), this.ownerWindow);
            // This holds the width and height, not a corner, and MoveWindow uses it as the size.
            Point bottomRight = new Point(this.targetFramworkElementInWPF.ActualWidth, this.targetFramworkElementInWPF.ActualHeight);

            HwndSource topLevelHwndSource = (HwndSource)PresentationSource.FromVisual(this.ownerWindow);
            CompositionTarget m = topLevelHwndSource.CompositionTarget;
            // Converts WPF units to device pixels. At 150% scaling, a 200x100 area becomes
            // 300x150.
            topLeft = m.TransformToDevice.Transform(topLeft);
            bottomRight = m.TransformToDevice.Transform(bottomRight);

            Win32.Point screenPoint = new Win32.Point(topLeft);
            // This turns the window-relative point into screen coordinates, which MoveWindow needs
            // for a top-level form.
            Win32.ClientToScreen(topLevelHwndSource.Handle, ref screenPoint);

            Win32.Point screenSize = new Win32.Point(bottomRight);
            Win32.MoveWindow(this.actualRenderForm.Handle, screenPoint.X, screenPoint.Y, screenSize.X, screenSize.Y, true);
        }
    }
}
