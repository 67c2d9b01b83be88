/*
 * Shows one of eleven template borders according to the DisplayIcon value. OnApplyTemplate
 * collects the borders by name and applies the current value. After that, OnPropertyChanged routes
 * each DisplayIcon change to ChangeIconStatus, which hides every border through HideAllIcons and
 * reveals the matching one. Missing template parts are replaced by detached Border instances, so
 * the switching code meets no null border once a template has been applied.
 */
namespace JalteVel
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Represent cell enum on control of <see cref="StatusIcon"/>.
    /// </summary>
    public class StatusIcon : Control
    {
        /// <summary>The display icon dependency property</summary>
        public static readonly DependencyProperty DisplayIconProperty;

        /// <summary>
        /// The border processing
        /// </summary>
        private Border borderProcessing;

        /// <summary>
        /// The border green
        /// </summary>
        private Border borderGreen;

        /// <summary>
        /// The border red
        /// </summary>
        private Border borderRed;

        /// <summary>
        /// The border yellow
        /// </summary>
        private Border borderYellow;

        /// <summary>
        /// The border grey
        /// </summary>
        private Border borderGrey;

        /// <summary>
        /// The border success
        /// </summary>
        private Border borderSuccess;

        /// <summary>
        /// The border failed
        /// </summary>
        private Border borderFailed;

        /// <summary>
        /// The border warnning
        /// </summary>
        private Border borderWarnning;

        /// <summary>
        /// The border alert
        /// </summary>
        private Border borderAlert;

        /// <summary>
        /// The border none
        /// </summary>
        private Border borderNone;

        /// <summary>
        /// The border wait
        /// </summary>
        private Border borderWait;

        /// <summary>
        /// Initializes static members of the <see cref="StatusIcon"/> class.
        /// </summary>
        static StatusIcon()
        {
            // DisplayIcon defaults to None, so once the template loads the "none" border is the
            // visible one unless another value was set.
            DisplayIconProperty = DependencyProperty.Register(
                "DisplayIcon", typeof(IconEnum), typeof(StatusIcon), new FrameworkPropertyMetadata(IconEnum.None));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(StatusIcon), new FrameworkPropertyMetadata(typeof(StatusIcon)));
        }

        /// <summary>
        /// Gets or sets the status icon.
        /// </summary>
        /// <value>The status icon.</value>
        public IconEnum DisplayIcon
        {
            get
            {
                return (IconEnum)this.GetValue(DisplayIconProperty);
            }
            set
            {
                this.SetValue(DisplayIconProperty, value);
            }
        }

        /// <summary>
        /// Called when [apply template].
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Some template names differ from the field names: iconWaiting feeds borderWait and
            // none feeds borderNone. Renaming an element in the template needs the same string
            // changed here.
            this.borderProcessing = this.GetTemplateChild<Border>("iconProcessing");
            this.borderWait = this.GetTemplateChild<Border>("iconWaiting");
            this.borderGreen = this.GetTemplateChild<Border>("iconGreen");
            this.borderRed = this.GetTemplateChild<Border>("iconRed");
            this.borderYellow = this.GetTemplateChild<Border>("iconYellow");
            this.borderGrey = this.GetTemplateChild<Border>("iconGrey");
            this.borderSuccess = this.GetTemplateChild<Border>("iconSuccess");
            this.borderFailed = this.GetTemplateChild<Border>("iconFailed");
            this.borderWarnning = this.GetTemplateChild<Border>("iconWarnning");
            this.borderAlert = this.GetTemplateChild<Border>("iconAlert");
            this.borderNone = this.GetTemplateChild<Border>("none");
            // A DisplayIcon value set before the template existed was skipped by ChangeIconStatus,
            // so it is applied here. Example: if Red is set before loading, nothing changes at
            // first; here HideAllIcons runs and borderRed becomes Visible.
            this.ChangeIconStatus(this.DisplayIcon);
        }

        /// <summary>
        /// This member overrides <see cref="M:System.Windows.DependencyObject.OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs)"/>.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // The property is matched by its registered name string, so every other dependency
            // property change on the control passes through without effect.
            if (e.Property.Name == "DisplayIcon")
            {
                // e.NewValue is the value just stored, so the icon follows every change of
                // DisplayIcon, whatever its source.
                this.ChangeIconStatus((IconEnum)e.NewValue);
            }
        }

        /// <summary>
        /// Changes the icon status.
        /// </summary>
        /// <param name="icon">The icon.</param>
        private void ChangeIconStatus(IconEnum icon)
        {
            // borderProcessing stands in for all eleven fields. It is null only before
            // OnApplyTemplate, and that method fills every field together, so a null here means
            // there is no template yet and the change is skipped.
            if (this.borderProcessing != null)
            {
                // Each defined value hides everything first and then shows one border, so
                // switching from Green to Red leaves only borderRed visible.
                switch (icon)
                {
                    case IconEnum.Waiting:
                        this.HideAllIcons();
                        this.borderWait.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Processing:
                        this.HideAllIcons();
                        this.borderProcessing.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Green:
                        this.HideAllIcons();
                        this.borderGreen.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Red:
                        this.HideAllIcons();
                        this.borderRed.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Yellow:
                        this.HideAllIcons();
                        this.borderYellow.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Grey:
                        this.HideAllIcons();
                        this.borderGrey.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Success:
                        this.HideAllIcons();
                        this.borderSuccess.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Failed:
                        this.HideAllIcons();
                        this.borderFailed.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Warnning:
                        this.HideAllIcons();
                        this.borderWarnning.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.Alert:
                        this.HideAllIcons();
                        this.borderAlert.Visibility = Visibility.Visible;
                        break;
                    case IconEnum.None:
                        this.HideAllIcons();
                        this.borderNone.Visibility = Visibility.Visible;
                        break;
                    // A value outside the defined names changes nothing and leaves the previously
                    // shown border visible.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Hides all icons.
        /// </summary>
        private void HideAllIcons()
        {
            // Hidden, unlike Collapsed, keeps each border's layout space, so the borders still
            // take part in layout while invisible.
            this.borderProcessing.Visibility = Visibility.Hidden;
            this.borderWait.Visibility = Visibility.Hidden;
            this.borderGreen.Visibility = Visibility.Hidden;
            this.borderRed.Visibility = Visibility.Hidden;
            this.borderYellow.Visibility = Visibility.Hidden;
            this.borderGrey.Visibility = Visibility.Hidden;
            this.borderSuccess.Visibility = Visibility.Hidden;
            this.borderFailed.Visibility = Visibility.Hidden;
            this.borderWarnning.Visibility = Visibility.Hidden;
            this.borderAlert.Visibility = Visibility.Hidden;
            this.borderNone.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Gets the template child.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="childName">Name of the child.</param>
        /// <returns></returns>
        private T GetTemplateChild<T>(string childName)
            where T : FrameworkElement, new()
        {
            // GetTemplateChild returns null for an absent name, and the as cast also yields null
            // for a wrong type. Either way a new, detached element is created, so callers never
            // receive null.
            T child = this.GetTemplateChild(childName) as T;
            if (child == null)
            {
                child = new T();
            }
            return child;
        }
    }
}
