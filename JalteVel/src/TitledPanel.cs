using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    // Represents a styleable and skinnable panel with a title that can be closed.
    public class TitledPanel : ContentControl
    {
        /// <summary>
        /// The look comes from the theme style keyed by TitledPanel.
        /// </summary>
        static TitledPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TitledPanel),new FrameworkPropertyMetadata(typeof(TitledPanel)));            
        }

        #region Fields & Constants

        //close button
        private Button closeButton;

        #endregion

        #region Properties & Events

        // Gets or sets the title.
        public object Title
        {
            set { SetValue(TitleProperty, value); }
            get { return GetValue(TitleProperty); }
        }
       

        // Occurs when the panel is closed.
        public event RoutedEventHandler PanelClosed
        {
            // Handlers are stored with the routed event system, so they receive PanelClosed when
            // it is raised with RaiseEvent.
            add { AddHandler(PanelClosedEvent, value); }
            remove { RemoveHandler(PanelClosedEvent, value); }
        }

        #endregion

        #region DependencyProperty and RoutedEvent

        /// <summary>
        /// Identifies the Title dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title",
            typeof(object),
            typeof(TitledPanel),
            new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// Identifies the PanelClosed routed event.
        /// </summary>
        public static readonly RoutedEvent PanelClosedEvent =
            EventManager.RegisterRoutedEvent("PanelClosed", RoutingStrategy.Bubble, typeof(RoutedEvent), typeof(Button));

        #endregion

        #region Methods
        //Apply a template to the TitledPanel.
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();           
        }
        /// <summary>
        /// close button routed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Raised on this panel and bubbled, so ancestors can also handle the close.
            RoutedEventArgs args = new RoutedEventArgs(PanelClosedEvent);
            this.RaiseEvent(args);
        }

        //get template child button
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            // Never returns null. When the named part is missing or of another type, a new
            // detached instance is returned instead, so callers can attach handlers without
            // checking. That instance is not part of the visual tree.
            T element = GetTemplateChild(childName) as T;
            if (element == null)
            {
                element = new T();
            }
            return element;
        }

        #endregion
    }
}
