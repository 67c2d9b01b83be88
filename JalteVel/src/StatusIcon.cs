/*
 * Shows exactly one of eleven Border parts from the template, chosen by DisplayIcon.
 * OnApplyTemplate resolves every named part, substituting a detached new Border for any that is
 * missing, and then applies the current value. After that, each DisplayIcon change hides all the
 * borders and makes the matching one visible. Changes made before the template is applied have no
 * effect until OnApplyTemplate runs, because the fields are still null then.
 */
using System.Windows;
using System.Windows.Controls;


namespace JalteVel
{
    public class StatusIcon : Control
    {
        #region DisplayIcon

        /// <summary>
        /// The default is None, so a new control shows the "none" part.
        /// </summary>
        public static readonly DependencyProperty DisplayIconProperty =
            DependencyProperty.Register("DisplayIcon", typeof(IconEnum), typeof(StatusIcon),
            new FrameworkPropertyMetadata(IconEnum.None));

        public IconEnum DisplayIcon
        {
            get { return (IconEnum)GetValue(DisplayIconProperty); }
            set { SetValue(DisplayIconProperty, value); }
        }

        #endregion

        #region private elements
        
        /// <summary>
        /// These fields are null until OnApplyTemplate runs. After it runs, none of them is null,
        /// because the helper substitutes a new Border.
        /// </summary>
        private Border borderProcessing;
        private Border borderGreen;
        private Border borderRed;
        private Border borderYellow;
        private Border borderGrey;
        private Border borderSuccess;
        private Border borderFailed;
        private Border borderWarnning;
        private Border borderAlert;
        private Border borderNone;
        private Border borderWait;

        #endregion

        #region contructor

        static StatusIcon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StatusIcon), new FrameworkPropertyMetadata(typeof(StatusIcon)));
        }

        #endregion

        #region override method

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A part name missing from the template yields a Border that is not in the visual
            // tree, so showing that icon changes nothing on screen.
            this.borderProcessing = GetTemplateChild<Border>("iconProcessing");
            this.borderWait = GetTemplateChild<Border>("iconWaiting");
            this.borderGreen = GetTemplateChild<Border>("iconGreen");
            this.borderRed = GetTemplateChild<Border>("iconRed");
            this.borderYellow = GetTemplateChild<Border>("iconYellow");
            this.borderGrey = GetTemplateChild<Border>("iconGrey");
            this.borderSuccess = GetTemplateChild<Border>("iconSuccess");
            this.borderFailed = GetTemplateChild<Border>("iconFailed");
            this.borderWarnning = GetTemplateChild<Border>("iconWarnning");
            this.borderAlert = GetTemplateChild<Border>("iconAlert");
            this.borderNone = GetTemplateChild<Border>("none");

            // Applies a DisplayIcon value that may have been set before the template existed.
            ChangeIconStatus(this.DisplayIcon);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // OnPropertyChanged fires for every dependency property, so this filters by the
            // registered name. Renaming the registration requires changing this string as well.
            if (e.Property.Name == "DisplayIcon")
            {
                ChangeIconStatus((IconEnum) e.NewValue);
            }
        }
        
        #endregion

        #region private method
        
        private void ChangeIconStatus(IconEnum icon)
        {
            // Checks borderProcessing as a sign that the template has been applied. All eleven
            // fields are assigned together in OnApplyTemplate, so if this one is set, all are set.
            if (this.borderProcessing != null)
            {
                // An IconEnum value with no case here leaves every border's visibility unchanged.
                switch (icon)
                {
                    case IconEnum.Waiting:
                        HideAllIcons();
                        this.borderWait.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Processing:
                        HideAllIcons();
                        this.borderProcessing.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Green:
                        HideAllIcons();
                        this.borderGreen.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Red:
                        HideAllIcons();
                        this.borderRed.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Yellow:
                        HideAllIcons();
                        this.borderYellow.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Grey:
                        HideAllIcons();
                        this.borderGrey.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Success:
                        HideAllIcons();
                        this.borderSuccess.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Failed:
                        HideAllIcons();
                        this.borderFailed.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Warnning:
                        HideAllIcons();
                        this.borderWarnning.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.Alert:
                        HideAllIcons();
                        this.borderAlert.Visibility = Visibility.Visible;
                        break;

                    case IconEnum.None:
                        HideAllIcons();
                        this.borderNone.Visibility = Visibility.Visible;
                        break;
                }
            }
        }

        /// <summary>
        /// Called before one border is set Visible, so at most one icon is visible afterwards.
        /// </summary>
        private void HideAllIcons()
        {
            this.borderProcessing.Visibility = Visibility.Collapsed;
            this.borderWait.Visibility = Visibility.Collapsed;
            this.borderGreen.Visibility = Visibility.Collapsed;
            this.borderRed.Visibility = Visibility.Collapsed;
            this.borderYellow.Visibility = Visibility.Collapsed;
            this.borderGrey.Visibility = Visibility.Collapsed;
            this.borderSuccess.Visibility = Visibility.Collapsed;
            this.borderFailed.Visibility = Visibility.Collapsed;
            this.borderWarnning.Visibility = Visibility.Collapsed;
            this.borderAlert.Visibility = Visibility.Collapsed;
            this.borderNone.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Returns the named template part as T. If the part is missing or of another type, it
        /// returns a new T, which callers can use without null checks.
        /// </summary>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T child = GetTemplateChild(childName) as T;
            if (child == null)
            {
                child = new T();
            }

            return (child);
        }

        #endregion
    }
}
