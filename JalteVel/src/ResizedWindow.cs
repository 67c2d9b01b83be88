/*
 * A borderless window whose template supplies the title bar, minimize, maximize/restore and close
 * buttons and eight resize grips. OnApplyTemplate looks up these parts and wires them. The grips
 * hand resizing to the native window through WM_SYSCOMMAND, and a message hook rewrites
 * WM_GETMINMAXINFO so maximizing fills the monitor's work area. The maximize toggle, the IsMaxsize
 * property and WindowState are kept in step through a two-way binding and ChangeWindowState.
 * Minimum sizes come from ScreenHelper.
 */
using BELTARIA.Agent.Console.Globalization;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;

namespace JalteVel
{
    /// <summary>
    /// Named parts looked up in OnApplyTemplate and InitializeResizer; each one missing from the
    /// template is replaced by an unattached dummy element.
    /// </summary>
    [TemplatePart(Name = "PART_HeaderContainer", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_MinimizeButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_RestoreButton", Type = typeof(ToggleButton))]
    [TemplatePart(Name = "PART_CloseButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_TopResizer", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_LeftResizer", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_RightResizer", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_BottomResizer", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_BottomRightResizer", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_TopRightResizer", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_TopLeftResizer", Type = typeof(Thumb))]
    [TemplatePart(Name = "PART_BottomLeftResizer", Type = typeof(Thumb))]
    public class ResizedWindow : Window
    {
        private const string HeaderContainerName = "PART_HeaderContainer";
        private const string MinimizeButtonName = "PART_MinimizeButton";
        private const string RestoreButtonName = "PART_RestoreButton";
        private const string CloseButtonName = "PART_CloseButton";
        private const string TopResizerName = "PART_TopResizer";
        private const string LeftResizerName = "PART_LeftResizer";
        private const string RightResizerName = "PART_RightResizer";
        private const string BottomResizerName = "PART_BottomResizer";
        private const string BottomRightResizerName = "PART_BottomRightResizer";
        private const string TopRightResizerName = "PART_TopRightResizer";
        private const string TopLeftResizerName = "PART_TopLeftResizer";
        private const string BottomLeftResizerName = "PART_BottomLeftResizer";
        /// <summary>
        /// Menu and footer controls that the window template can host.
        /// </summary>
        public static readonly DependencyProperty WindowMenuProperty = DependencyProperty.Register("WindowMenu",
            typeof(Control), typeof(ResizedWindow), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty WindowFooterProperty = DependencyProperty.Register("WindowFooter",
            typeof(Control), typeof(ResizedWindow), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Bound two-way to the maximize toggle's IsChecked; the header double-click and
        /// ChangeWindowState write it.
        /// </summary>
        public static readonly DependencyProperty IsMaxsizeProperty = DependencyProperty.Register("IsMaxsize",
            typeof(bool), typeof(ResizedWindow), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Template parts, filled in OnApplyTemplate and InitializeResizer and never null after
        /// those run.
        /// </summary>
        private FrameworkElement headerContainer;
        private Button minimizeButton;
        private ToggleButton restoreButton;
        private Button closeButton;
        private Thumb topResizer;
        private Thumb leftResizer;
        private Thumb rightResizer;
        private Thumb bottomResizer;
        private Thumb bottomRightResizer;
        private Thumb topRightResizer;
        private Thumb topLeftResizer;
        private Thumb bottomLeftResizer;
        private Image bottomRight;

        private const int WM_SYSCOMMAND = 0x0112;
        private const int SWP_NOMOVE = 2;
        /// <summary>
        /// The native window source, set in OnSourceInitialized; ResizeWindow needs its Handle, so
        /// resizing works only after the native window exists.
        /// </summary>
        private System.Windows.Interop.HwndSource hwndSource;

        private static void OnHeaderChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ResizedWindow window = sender as ResizedWindow;
            window.RemoveLogicalChild(e.OldValue);
            window.AddLogicalChild(e.NewValue);
        }

        public Control WindowMenu
        {
            get { return ((Control)base.GetValue(WindowMenuProperty)); }
            set { base.SetValue(WindowMenuProperty, value); }
        }

        public Control WindowFooter
        {
            get { return ((Control)base.GetValue(WindowFooterProperty)); }
            set { base.SetValue(WindowFooterProperty, value); }
        }

        public bool IsMaxsize
        {
            get { return ((bool)base.GetValue(IsMaxsizeProperty)); }
            set { base.SetValue(IsMaxsizeProperty, value); }
        }

        static ResizedWindow()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizedWindow),
                new FrameworkPropertyMetadata(typeof(ResizedWindow)));
        }

        /// <summary>
        /// Re-applies the shared flow direction, which mirrors the layout and swaps which grip
        /// resizes which side.
        /// </summary>
        public virtual void Reload()
        {
            base.FlowDirection = FlowDirectionSetting.WindowFlowDirection;
        }

        /// <summary>
        /// Scales the window size by the device transform; at 150 percent scaling, where M11 is
        /// 1.5, a width of 800 becomes 1200.
        /// </summary>
        private void ResizedWindow_Loaded(object sender, RoutedEventArgs e)
        {
            PresentationSource source = PresentationSource.FromVisual(this);
            if (source != null)
            {
                System.Windows.Media.Matrix m = source.CompositionTarget.TransformToDevice;

                Width = Width * m.M11;
                Height = Height * m.M22;
            }
        }

        /// <summary>
        /// Refreshes the button tooltips from the current resources and re-wires the resize grips,
        /// so it must run after the template is applied.
        /// </summary>
        protected void OnCultureChanged()
        {
            if (minimizeButton != null) minimizeButton.ToolTip = GeneralResources.ToolTip_Minimize;
            if (restoreButton != null) restoreButton.ToolTip = restoreButton.IsChecked.Value ? GeneralResources.ToolTip_Restore : GeneralResources.ToolTip_Maximize;
            if (closeButton != null) closeButton.ToolTip = GeneralResources.ToolTip_Close;

            InitializeResizer();
        }

        /// <summary>
        /// Each grip removes its handler before adding it, so repeated calls from OnCultureChanged
        /// leave exactly one subscription per grip.
        /// </summary>
        private void InitializeResizer()
        {
            topResizer = GetTemplateChild<Thumb>(TopResizerName);
            topResizer.PreviewMouseDown -= TopResize;
            topResizer.PreviewMouseDown += TopResize;

            leftResizer = GetTemplateChild<Thumb>(LeftResizerName);
            leftResizer.PreviewMouseDown -= LeftResize;
            leftResizer.PreviewMouseDown += LeftResize;

            rightResizer = GetTemplateChild<Thumb>(RightResizerName);
            rightResizer.PreviewMouseDown -= RightResize;
            rightResizer.PreviewMouseDown += RightResize;

            bottomResizer = GetTemplateChild<Thumb>(BottomResizerName);
            bottomResizer.PreviewMouseDown -= BottomResize;
            bottomResizer.PreviewMouseDown += BottomResize;

            bottomRightResizer = GetTemplateChild<Thumb>(BottomRightResizerName);
            bottomRightResizer.PreviewMouseDown -= BottomRightResize;
            bottomRightResizer.PreviewMouseDown += BottomRightResize;

            topRightResizer = GetTemplateChild<Thumb>(TopRightResizerName);
            topRightResizer.PreviewMouseDown -= TopRightResize;
            topRightResizer.PreviewMouseDown += TopRightResize;

            topLeftResizer = GetTemplateChild<Thumb>(TopLeftResizerName);
            topLeftResizer.PreviewMouseDown -= TopLeftResize;
            topLeftResizer.PreviewMouseDown += TopLeftResize;

            bottomLeftResizer = GetTemplateChild<Thumb>(BottomLeftResizerName);
            bottomLeftResizer.PreviewMouseDown -= BottomLeftResize;
            bottomLeftResizer.PreviewMouseDown += BottomLeftResize;

            // An image part that acts as a second bottom-right grip.
            bottomRight = GetTemplateChild<Image>("PART_BottomRight");
            bottomRight.PreviewMouseDown -= BottomRightResize;
            bottomRight.PreviewMouseDown += BottomRightResize;
        }

        private void TopResize(object sender, MouseButtonEventArgs e)
        {
            ResizeWindow(ResizeDirection.Top);
        }

        private void BottomResize(object sender, MouseButtonEventArgs e)
        {
            ResizeWindow(ResizeDirection.Bottom);
        }

        /// <summary>
        /// In right-to-left layout the visual left edge is the native window's right edge, so the
        /// direction is swapped; the other side and corner handlers follow the same rule.
        /// </summary>
        private void LeftResize(object sender, MouseButtonEventArgs e)
        {
            ResizeDirection move = (FlowDirection == FlowDirection.LeftToRight) ? ResizeDirection.Left : ResizeDirection.Right;
            ResizeWindow(move);
        }

        private void RightResize(object sender, MouseButtonEventArgs e)
        {
            ResizeDirection move = (FlowDirection == FlowDirection.LeftToRight) ? ResizeDirection.Right : ResizeDirection.Left;
            ResizeWindow(move);
        }

        private void TopLeftResize(object sender, MouseButtonEventArgs e)
        {
            ResizeDirection move = (FlowDirection == FlowDirection.LeftToRight) ? ResizeDirection.TopLeft : ResizeDirection.TopRight;
            ResizeWindow(move);
        }

        private void BottomLeftResize(object sender, MouseButtonEventArgs e)
        {
            ResizeDirection move = (FlowDirection == FlowDirection.LeftToRight) ? ResizeDirection.BottomLeft : ResizeDirection.BottomRight;
            ResizeWindow(move);
        }

        private void BottomRightResize(object sender, MouseButtonEventArgs e)
        {
            ResizeDirection move = (FlowDirection == FlowDirection.LeftToRight) ? ResizeDirection.BottomRight : ResizeDirection.BottomLeft;
            ResizeWindow(move);
        }

        private void TopRightResize(object sender, MouseButtonEventArgs e)
        {
            ResizeDirection move = (FlowDirection == FlowDirection.LeftToRight) ? ResizeDirection.TopRight : ResizeDirection.TopLeft;
            ResizeWindow(move);
        }

        /// <summary>
        /// Starts the native sizing loop by sending a system command to the window handle. The
        /// command is the fixed base plus the direction value, for example BottomRight gives 61440
        /// + 8 = 61448.
        /// </summary>
        private void ResizeWindow(ResizeDirection direction)
        {
            SendMessage(hwndSource.Handle, WM_SYSCOMMAND, (IntPtr)(61440 + (int)direction), IntPtr.Zero);
        }

        /// <summary>
        /// These numeric values are added to the command base in ResizeWindow, so they must not be
        /// renumbered.
        /// </summary>
        private enum ResizeDirection
        {
            Left = 1,
            Right = 2,
            Top = 3,
            TopLeft = 4,
            TopRight = 5,
            Bottom = 6,
            BottomLeft = 7,
            BottomRight = 8,
        }

        /// <summary>
        /// Keeps the toggle's tooltip naming the action a click would take: Maximize when
        /// unchecked, Restore when checked.
        /// </summary>
        private void restoreButton_Unchecked(object sender, RoutedEventArgs e)
        {
            ToggleButton btn = (ToggleButton)sender;
            btn.ToolTip = GeneralResources.ToolTip_Maximize;
        }

        private void restoreButton_Checked(object sender, RoutedEventArgs e)
        {
            ToggleButton btn = (ToggleButton)sender;
            btn.ToolTip = GeneralResources.ToolTip_Restore;
        }

        /// <summary>
        /// Applies the shared flow direction before the template is applied.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            FlowDirection = FlowDirectionSetting.WindowFlowDirection;
        }

        /// <summary>
        /// The native window exists only from this point, so the handle source and the message hook
        /// are set up here and not in the constructor.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            hwndSource = PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;
            hwndSource.AddHook(new System.Windows.Interop.HwndSourceHook(WindowProc));
        }

        /// <summary>
        /// Scales the window from a design resolution to the primary screen while keeping its own
        /// aspect ratio. The scale follows the dimension that limits the fit. With a base of
        /// 1920x1080 (about 1.78) and a 1280x1024 screen (1.25), the width branch runs: a 960x540
        /// window becomes 640 wide and 360 high.
        /// </summary>
        protected void ApplyResolution(double baseWidth, double baseHeight)
        {
            double win_ratio = this.Width / this.Height;
            double physical_ratio = baseWidth / baseHeight;
            double primary_ratio = SystemParameters.PrimaryScreenWidth / SystemParameters.PrimaryScreenHeight;

            // The window's ratio is read before any assignment, so changing Width here does not
            // distort the Height that follows.
            if (physical_ratio >= primary_ratio)
            {
                Width = ((Width / baseWidth) * SystemParameters.PrimaryScreenWidth);
                Height = Width / win_ratio;
            }
            else
            {
                Height = ((Height / baseHeight) * SystemParameters.PrimaryScreenHeight);
                Width = Height * win_ratio;
            }

            // The minimum size is taken from ScreenHelper's work area, which is 1024x768 unless
            // the smallest screen qualifies.
            MinHeight = ScreenHelper.ScreenHeight;
            MinWidth = ScreenHelper.ScreenWidth;
        }

        /// <summary>
        /// Uses a 1920x1080 design resolution.
        /// </summary>
        protected void ApplyResolution()
        {
            ApplyResolution(1920, 1080);
        }

        /// <summary>
        /// Wires the template parts. The order matters: the restore toggle is bound before its
        /// Checked handlers are added, and the resize grips are set up last.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.Loaded += new RoutedEventHandler(ResizedWindow_Loaded);

            headerContainer = GetTemplateChild<FrameworkElement>(HeaderContainerName);
            headerContainer.MouseLeftButtonDown += HeaderContainerMouseLeftButtonDown;

            closeButton = GetTemplateChild<Button>(CloseButtonName);
            closeButton.Click += (s, e) => { Close(); };
            closeButton.ToolTip = GeneralResources.Button_Close;

            restoreButton = GetTemplateChild<ToggleButton>(RestoreButtonName);
            // The two-way binding makes IsMaxsize and the toggle move together. Flipping IsMaxsize
            // by a header double-click checks or unchecks the toggle, and its handlers then call
            // ChangeWindowState.
            Binding isMaxsizeBinding = new Binding("IsMaxsize");
            isMaxsizeBinding.Source = this;
            isMaxsizeBinding.Mode = BindingMode.TwoWay;
            restoreButton.SetBinding(ToggleButton.IsCheckedProperty, isMaxsizeBinding);
            // Checking the toggle runs two handlers: one changes the window state, the other
            // updates the tooltip.
            restoreButton.Checked += (s, e) => { ChangeWindowState(WindowState.Maximized); };
            restoreButton.Unchecked += (s, e) => { ChangeWindowState(WindowState.Normal); };
            restoreButton.Checked += restoreButton_Checked;
            restoreButton.Unchecked += restoreButton_Unchecked;

            // Only a change to Maximized is copied back to the toggle, which covers maximizing
            // from outside the buttons.
            this.StateChanged += HeaderedWindowStateChanged;

            minimizeButton = GetTemplateChild<Button>(MinimizeButtonName);
            minimizeButton.Click += (s, e) => { ChangeWindowState(WindowState.Minimized); };
            minimizeButton.ToolTip = GeneralResources.ToolTip_Minimize;

            InitializeResizer();
        }

        /// <summary>
        /// Leaves the maximized state and re-enters it so the maximized bounds are computed again
        /// from the current monitor.
        /// </summary>
        protected void ApplyScreenMaxSize()
        {
            if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
                WindowState = WindowState.Maximized;
                IsMaxsize = true;
            }
        }

        /// <summary>
        /// Rewrites only WM_GETMINMAXINFO and never sets handled, so every message, this one
        /// included, still gets default processing.
        /// </summary>
        private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x0024:/* WM_GETMINMAXINFO */
                    WmGetMinMaxInfo(hwnd, lParam);
                    break;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Edits the maximize data in place. The maximized position becomes the work area's offset
        /// inside the monitor and the maximized size becomes the work area's size, so a maximized
        /// window leaves the taskbar uncovered.
        /// </summary>
        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));
            // MONITOR_DEFAULTTONEAREST = 2
            // MONITOR_DEFAULTTONULL = 0
            // MONITOR_DEFAULTTOPRIMARY = 1
            int MONITOR_DEFAULTTONEAREST = 2;
            // Uses the monitor nearest the window, so the values follow the window onto another
            // display.
            IntPtr monitor = MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);

            if (monitor != IntPtr.Zero)
            {
                MONITORINFO monitorInfo = new MONITORINFO();
                GetMonitorInfo(monitor, monitorInfo);
                RECT rcWorkArea = monitorInfo.rcWork;
                RECT rcMonitorArea = monitorInfo.rcMonitor;
                // For example, with a monitor at 0,0 to 1920,1080 and a taskbar on the left 40
                // pixels wide, the position is 40,0 and the size is 1880x1080.
                mmi.ptMaxPosition.x = Math.Abs(rcWorkArea.left - rcMonitorArea.left);
                mmi.ptMaxPosition.y = Math.Abs(rcWorkArea.top - rcMonitorArea.top);
                mmi.ptMaxSize.x = Math.Abs(rcWorkArea.right - rcWorkArea.left);
                mmi.ptMaxSize.y = Math.Abs(rcWorkArea.bottom - rcWorkArea.top);
            }

            // Writes the edited structure back to the caller's memory; without this the changes
            // would stay in the local copy.
            Marshal.StructureToPtr(mmi, lParam, true);
        }

        /// <summary>
        /// A class with sequential layout, so it is passed to GetMonitorInfo by reference and
        /// filled in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public class MONITORINFO
        {
            /// <summary>
            /// Must hold the structure's size before the native call.
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(MONITORINFO));
            public RECT rcMonitor = new RECT();
            public RECT rcWork = new RECT();
            public int dwFlags = 0;
        }

        // 구조체 정의
        public struct POINT
        {
            public int x;
            public int y;

            public POINT(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// The field order matches the native layout read and written by the marshaller, so the
        /// fields must not be reordered.
        /// </summary>
        public struct MINMAXINFO
        {
            public POINT ptReserved;
            public POINT ptMaxSize;
            public POINT ptMaxPosition;
            public POINT ptMinTrackSize;
            public POINT ptMaxTrackSize;
        };

        internal struct WINDOWPOS
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public int flags;
        }

        /// <summary>
        /// A native rectangle given by its edges, with memberwise equality.
        /// </summary>
        public struct RECT
        {
            public static readonly RECT Empty = new RECT();

            public int left;
            public int top;
            public int right;
            public int bottom;

            /// <summary>
            /// Width is an absolute value while Height is signed, so a flipped rectangle reports a
            /// negative height.
            /// </summary>
            public int Width { get { return Math.Abs(right - left); } }

            public int Height { get { return bottom - top; } }

            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            public RECT(RECT rcSrc)
            {
                this.left = rcSrc.left;
                this.top = rcSrc.top;
                this.right = rcSrc.right;
                this.bottom = rcSrc.bottom;
            }

            public bool IsEmpty
            {
                get
                {
                    // True for a zero or negative area, for example when left equals right.
                    return left >= right || top >= bottom;
                }
            }

            public override string ToString()
            {
                // Uses the overloaded equality, so any all-zero rectangle prints as Empty.
                if (this == Empty) { return "RECT {Empty}"; }
                return "RECT { left : " + left + " / top : " + top + " / right : " + right + " / bottom : " + bottom + " }";
            }

            public override bool Equals(object obj)
            {
                if (!(obj is RECT)) { return false; }
                return (this == (RECT)obj);
            }

            /// <summary>Return the HashCode for this struct (not garanteed to be unique)</summary>
            public override int GetHashCode()
            {
                // Summing the edges makes rectangles with swapped values hash alike.
                return left.GetHashCode() + top.GetHashCode() + right.GetHashCode() + bottom.GetHashCode();
            }

            /// <summary> Determine if 2 RECT are equal (deep compare)</summary>
            public static bool operator ==(RECT rect1, RECT rect2)
            {
                return (rect1.left == rect2.left && rect1.top == rect2.top && rect1.right == rect2.right && rect1.bottom == rect2.bottom);
            }

            /// <summary> Determine if 2 RECT are different(deep compare)</summary>
            public static bool operator !=(RECT rect1, RECT rect2)
            {
                return !(rect1 == rect2);
            }
        }

        /// <summary>
        /// Fills the work area and monitor bounds of the given monitor.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool GetMonitorInfo(IntPtr hMonitor, MONITORINFO lpmi);

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr handle, int flags);

        /// <summary>
        /// Sends the message synchronously; ResizeWindow uses it to start native sizing.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Returns the named part or, if the template lacks it, a new unattached instance, so the
        /// wiring code never sees null; events on the fallback element never fire.
        /// </summary>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T child = base.GetTemplateChild(childName) as T;

            if (child == null)
            {
                child = new T();
            }

            return child;
        }

        /// <summary>
        /// One click starts dragging the window; a double click flips IsMaxsize, which reaches
        /// ChangeWindowState through the bound toggle.
        /// </summary>
        private void HeaderContainerMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 1)
            {
                this.DragMove();
            }
            else if (e.ClickCount == 2)
            {
                this.IsMaxsize = !IsMaxsize;
            }
        }

        /// <summary>
        /// Updates the toggle and IsMaxsize, then the real WindowState, then the minimum size.
        /// Minimizing leaves the toggle and IsMaxsize as they were.
        /// </summary>
        private void ChangeWindowState(WindowState state)
        {
            if (state == WindowState.Maximized)
            {
                // Writes the toggle only when it differs, so calls made from its own Checked
                // handler do not raise Checked again.
                if (!restoreButton.IsChecked.Value) restoreButton.IsChecked = true;
                IsMaxsize = true;
            }
            else if (state == WindowState.Normal)
            {
                if (restoreButton.IsChecked.Value) restoreButton.IsChecked = false;
                IsMaxsize = false;
            }

            this.WindowState = state;

            // Resets the minimum size after every state change.
            MinHeight = ScreenHelper.ScreenHeight;
            MinWidth = ScreenHelper.ScreenWidth;
        }

        /// <summary>
        /// Setting IsChecked when it is already true raises nothing. Otherwise Checked runs
        /// ChangeWindowState, which sets Maximized again with no effect.
        /// </summary>
        private void HeaderedWindowStateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == WindowState.Maximized)
                restoreButton.IsChecked = true;
        }
    }
}
