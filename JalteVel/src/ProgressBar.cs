/*
 * A ProgressBar with three extra dependency properties for its theme style to bind to: a display
 * string, a flag for whether to show it, and a text brush that defaults to black.
 */
using System.Windows;


namespace JalteVel
{
    public class ProgressBar : System.Windows.Controls.ProgressBar
    {
        #region display String

        /// <summary>
        /// The null argument selects the PropertyChangedCallback constructor of
        /// FrameworkPropertyMetadata, so there is no callback and the default is null.
        /// </summary>
        public static readonly DependencyProperty DisplayStringProperty =
            DependencyProperty.Register("DisplayString", typeof (string), typeof (ProgressBar),
                new FrameworkPropertyMetadata(null));

        public string DisplayString
        {
            get { return (string) GetValue(DisplayStringProperty); }
            set { SetValue(DisplayStringProperty, value); }
        }

        #endregion

        #region ShowString

        /// <summary>
        /// For the same overload reason, null here means no callback. The default is therefore
        /// default(bool), which is false, so the getter's cast never sees null.
        /// </summary>
        public static readonly DependencyProperty ShowStringProperty =
            DependencyProperty.Register("ShowString", typeof (bool), typeof (ProgressBar),
                new FrameworkPropertyMetadata(null));

        public bool ShowString
        {
            get { return (bool) GetValue(ShowStringProperty); }
            set { SetValue(ShowStringProperty, value); }
        }

        #endregion

        #region TextColor

        /// <summary>
        /// Black is passed as an object, so it becomes the default value.
        /// </summary>
        public static readonly DependencyProperty TextColorProperty =
            DependencyProperty.Register("TextColor", typeof (System.Windows.Media.Brush), typeof (ProgressBar),
                new FrameworkPropertyMetadata(System.Windows.Media.Brushes.Black));

        public System.Windows.Media.Brush TextColor
        {
            get { return (System.Windows.Media.Brush) GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        #endregion

        static ProgressBar()
        {
            // Makes WPF look up this type's own theme style instead of the base ProgressBar style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProgressBar), new FrameworkPropertyMetadata(typeof(ProgressBar)));
        }
    }
}
