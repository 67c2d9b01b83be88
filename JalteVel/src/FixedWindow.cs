/*
 * A Window subclass with its own default style, whose template supplies a header area plus
 * minimize and close buttons that are found by part name when the template is applied. Pressing
 * the left button on the header drags the window, the buttons minimize or close it, and their
 * tooltips come from GeneralResources. Flow direction is read from FlowDirectionSetting on
 * initialization and again on each Reload. Each template application may also cap the window size
 * after a screen comparison.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BELTARIA.Agent.Console.Globalization;

namespace JalteVel
{
    [TemplatePart(Name = HeaderContainerName, Type = typeof(FrameworkElement))]
    [TemplatePart(Name = MinimizeButtonName, Type = typeof(Button))]
    [TemplatePart(Name = CloseButtonName, Type = typeof(Button))]
    public class FixedWindow : Window
    {

        /// <summary>
        /// Dependency property of <see cref="ShowTitle"/>.
        /// </summary>
        public static readonly DependencyProperty ShowTitleProperty =
            DependencyProperty.Register("ShowTitle", typeof(bool), typeof(FixedWindow), new FrameworkPropertyMetadata(null));
        public bool ShowTitle
        {
            get { return (bool)GetValue(ShowTitleProperty); }
            set { SetValue(ShowTitleProperty, value); }
        }

        /// <summary>
        /// These names must match the x:Name of the elements in the window's template.
        /// </summary>
        private const string HeaderContainerName = "PART_HeaderContainer";
        private const string MinimizeButtonName = "PART_MinimizeButton";
        private const string CloseButtonName = "PART_CloseButton";

        static FixedWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FixedWindow), new FrameworkPropertyMetadata(typeof(FixedWindow)));
        }

        /// <summary>
        /// Keeps the logical tree in step with a changed value by detaching the old object and
        /// attaching the new one. The sender must be a FixedWindow, or the as-cast leaves null.
        /// </summary>
        static void OnHeaderChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            FixedWindow window = sender as FixedWindow;
            window.RemoveLogicalChild(e.OldValue);
            window.AddLogicalChild(e.NewValue);
        }
        #region Fields
        private FrameworkElement headerContainer;
        private System.Windows.Controls.Button minimizeButton;
        private System.Windows.Controls.Button closeButton;
        #endregion
        /// <summary>
        /// Re-reads the flow-direction setting so an open window can follow a change; it is virtual
        /// so subclasses can refresh more.
        /// </summary>
        public virtual void Reload()
        {
            this.FlowDirection = FlowDirectionSetting.WindowFlowDirection;
        }

        #region Override Methods

        /// <summary>
        /// This method is invoked after the <see cref="Window.Initialized"/>event occurs.
        /// </summary>
        /// <param name="e"><see cref="System.EventArgs"/> contains no event data.</param>
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            // Set after base.OnInitialized, so this value replaces any FlowDirection given in
            // markup.
            this.FlowDirection = FlowDirectionSetting.WindowFlowDirection;
        }

        /// <summary>
        /// Called when  template has been applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A missing part gives a detached element, so the handler attaches without error but
            // never fires.
            headerContainer = GetTemplateChild<FrameworkElement>(HeaderContainerName);
            headerContainer.MouseLeftButtonDown += HeaderContainerMouseLeftButtonDown;

            closeButton = GetTemplateChild<System.Windows.Controls.Button>(CloseButtonName);
            closeButton.Click += (s, e) => { this.Close(); };

            closeButton.ToolTip = GeneralResources.ToolTip_Close;

            minimizeButton = GetTemplateChild<System.Windows.Controls.Button>(MinimizeButtonName);
            minimizeButton.Click += minimizeButton_Click;

            minimizeButton.ToolTip = GeneralResources.ToolTip_Minimize;

            ApplyScreenResolution();
        }

        void minimizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }
        #endregion

        #region Get template child
        /// <summary>
        /// new a child on demand if the child is not found.
        /// </summary>
        /// <typeparam name="T">Type of the child.</typeparam>
        /// <param name="childName">Name of the child.</param>
        /// <returns>The template child.</returns>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T child = GetTemplateChild(childName) as T;
            if (child == null)
            {
                child = new T();
            }
            return child;
        }

        #endregion

        #region Controls Events Handlers
        /// <summary>
        /// DragMove needs the left button held down, which is true inside this MouseLeftButtonDown
        /// handler.
        /// </summary>
        void HeaderContainerMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        #endregion

        private void ApplyScreenResolution()
        {
            var compareResult = ScreenHelper.CompareStandardScreen;
            // A result ordered at or after WidthSmaller in CompareOperation leaves the window
            // unchanged; any earlier result caps it at 1024 by 768.
            if (compareResult >= CompareOperation.WidthSmaller)
                return;
            this.MaxHeight = 768;
            this.MaxWidth = 1024;
        }
    }
}
