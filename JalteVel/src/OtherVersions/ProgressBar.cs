namespace JalteVel
{
    using System.Windows;

    using System.Windows.Media;
    

    /// <summary>
    /// A progress bar that can show a text.
    /// </summary>
    public class ProgressBar : System.Windows.Controls.ProgressBar
    {
        /// <summary>The display string dependency property</summary>
        public static readonly DependencyProperty DisplayStringProperty;
        /// <summary>
        /// These properties only store values here. The style picked up through DefaultStyleKey is
        /// what displays them.
        /// </summary>
        public static readonly DependencyProperty ShowStringProperty;
        public static readonly DependencyProperty TextColorProperty;
	    #region Constructors
        /// <summary>
        /// Initializes static members of the <see cref="ProgressBar"/> class.
        /// </summary>
        static ProgressBar()
        {
            // No default is given, so DisplayString stays null until it is set.
            DisplayStringProperty = DependencyProperty.Register(
                "DisplayString", typeof (string), typeof (ProgressBar), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
            // As a bool property with no default given, ShowString starts out false.
            ShowStringProperty = DependencyProperty.Register(
                "ShowString", typeof(bool), typeof(ProgressBar), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
            // The default is the shared Brushes.Black, which is frozen, so assign a new brush
            // instead of modifying this one.
            TextColorProperty = DependencyProperty.Register(
                   "TextColor", typeof(Brush), typeof(ProgressBar), new FrameworkPropertyMetadata(Brushes.Black));
            // Makes the control use the ProgressBar style from the theme resources instead of the
            // base ProgressBar style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof (ProgressBar), new FrameworkPropertyMetadata(typeof (ProgressBar)));
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the display string.
        /// </summary>
        /// <value>The display string.</value>
        public string DisplayString
        {
            get
            {
                return (string)this.GetValue(DisplayStringProperty);
            }
            set
            {
                this.SetValue(DisplayStringProperty, value);
            }
        }
		

        /// <summary>
        /// Gets or sets whether to show the string.
        /// </summary>
        /// <value>Whether to show the string.</value>
        public bool ShowString
        {
            get
            {
                return (bool)this.GetValue(ShowStringProperty);
            }
            set
            {
                this.SetValue(ShowStringProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the text color.
        /// </summary>
        /// <value>The text color.</value>
        public Brush TextColor
        {
            get
            {
                return (Brush)this.GetValue(TextColorProperty);
            }
            set
            {
                this.SetValue(TextColorProperty, value);
            }
        }
		



        #endregion
    }
}
