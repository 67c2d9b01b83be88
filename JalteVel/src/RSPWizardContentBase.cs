/*
 * Base control for one wizard step. It carries the values the wizard binds its buttons to: a
 * Visibility and an enabled flag for each of Next, Previous, Finish and Cancel, plus StepEnabled,
 * which navigation uses to skip the step. It also carries a name and a description, which
 * OnApplyTemplate binds into two named TextBlocks of its template. Three routed events let step
 * code react to navigation. The wizard raises them on the step, and this class raises OnLoaded
 * itself once during initialization.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace JalteVel
{
    public class RSPWizardContentBase : UserControl
    {
        #region Members
        /// <summary>
        /// Template part names for the step title and description; parts not found are replaced by
        /// detached TextBlocks.
        /// </summary>
        private const string WizardStepName = "wizardStepName";
        private const string WizardStepDescription = "wizardStepDescription";
        private const string WizardStepContent = "wizardStepContent";

        public static readonly DependencyProperty StepNameProperty = DependencyProperty.Register("StepName", typeof(string), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty StepDescriptionProperty = DependencyProperty.Register("StepDescription", typeof(string), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty CanMoveNextProperty = DependencyProperty.Register("CanMoveNext", typeof(Visibility), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The enabled flags default to true, so a step that sets none of them has every visible
        /// button enabled.
        /// </summary>
        public static readonly DependencyProperty NextEnabledProperty = DependencyProperty.Register("NextEnabled", typeof(bool), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty CanMovePreviousProperty = DependencyProperty.Register("CanMovePrevious", typeof(Visibility), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty PreviousEnabledProperty = DependencyProperty.Register("PreviousEnabled", typeof(bool), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty CanFinishProperty = DependencyProperty.Register("CanFinish", typeof(Visibility), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty FinishEnabledProperty = DependencyProperty.Register("FinishEnabled", typeof(bool), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(true));
        public static readonly DependencyProperty CanCancelProperty = DependencyProperty.Register("CanCancel", typeof(Visibility), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty CancelEnabledProperty = DependencyProperty.Register("CancelEnabled", typeof(bool), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// When false, MoveNext and MovePrevious pass over this step unless it is the last or the
        /// first one.
        /// </summary>
        public static readonly DependencyProperty StepEnabledProperty = DependencyProperty.Register("StepEnabled", typeof(bool), typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(true));


        /// <summary>
        /// Bubble strategy: raised on a step, these events also reach handlers on its ancestors in
        /// the element tree.
        /// </summary>
        public static readonly RoutedEvent OnLoadedEvent = EventManager.RegisterRoutedEvent("OnLoaded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        /// <summary>
        /// The wizard raises this before leaving the step forward; a handler that throws
        /// RSPWizardNavigateFailedException, for example by calling RSPWizardBase.FireMoveFailed,
        /// keeps the wizard on this step.
        /// </summary>
        public static readonly RoutedEvent OnMovingNextEvent = EventManager.RegisterRoutedEvent("OnMovingNext", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        /// <summary>
        /// Raised before leaving the step backward, with the same way to block the move.
        /// </summary>
        public static readonly RoutedEvent OnMovingPreviousEvent = EventManager.RegisterRoutedEvent("OnMovingPrevious", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));

        private TextBlock stepNameText;
        private TextBlock stepDescriptionText;
        #endregion

        #region Ctor
        static RSPWizardContentBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPWizardContentBase), new FrameworkPropertyMetadata(typeof(RSPWizardContentBase)));
        }
        #endregion

        #region Props
        /// <summary>
        /// The wizard binds this to the Next button's Visibility, so a step that sets Collapsed
        /// removes Next while it is shown.
        /// </summary>
        public Visibility CanMoveNext
        {
            get { return (Visibility)GetValue(CanMoveNextProperty); }
            set { SetValue(CanMoveNextProperty, value); }
        }

        /// <summary>
        /// Bound to the Next button's IsEnabled, so a step can grey out Next until its input is
        /// ready.
        /// </summary>
        public bool NextEnabled
        {
            get { return (bool)GetValue(NextEnabledProperty); }
            set { SetValue(NextEnabledProperty, value); }
        }

        /// <summary>
        /// The Previous, Finish and Cancel pairs below work the same way for their own buttons.
        /// </summary>
        public Visibility CanMovePrevious
        {
            get { return (Visibility)GetValue(CanMovePreviousProperty); }
            set { SetValue(CanMovePreviousProperty, value); }
        }

        public bool PreviousEnabled
        {
            get { return (bool)GetValue(PreviousEnabledProperty); }
            set { SetValue(PreviousEnabledProperty, value); }
        }

        public Visibility CanFinish
        {
            get { return (Visibility)GetValue(CanFinishProperty); }
            set { SetValue(CanFinishProperty, value); }
        }

        public bool FinishEnabled
        {
            get { return (bool)GetValue(FinishEnabledProperty); }
            set { SetValue(FinishEnabledProperty, value); }
        }

        public Visibility CanCancel
        {
            get { return (Visibility)GetValue(CanCancelProperty); }
            set { SetValue(CanCancelProperty, value); }
        }

        public bool CancelEnabled
        {
            get { return (bool)GetValue(CancelEnabledProperty); }
            set { SetValue(CancelEnabledProperty, value); }
        }

        public string StepName
        {
            get { return (string)GetValue(StepNameProperty); }
            set { SetValue(StepNameProperty, value); }
        }

        public string StepDescription
        {
            get { return (string)GetValue(StepDescriptionProperty); }
            set { SetValue(StepDescriptionProperty, value); }
        }

        public bool StepEnabled
        {
            get { return (bool)GetValue(StepEnabledProperty); }
            set { SetValue(StepEnabledProperty, value); }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by the wizard each time navigation lands on this step, including steps passed
        /// over for being disabled, and once by OnInitialized.
        /// </summary>
        public event RoutedEventHandler OnLoaded
        {
            add { AddHandler(OnLoadedEvent, value); }
            remove { RemoveHandler(OnLoadedEvent, value); }
        }

        public event RoutedEventHandler OnMovingNext
        {
            add { AddHandler(OnMovingNextEvent, value); }
            remove { RemoveHandler(OnMovingNextEvent, value); }
        }

        public event RoutedEventHandler OnMovingPrevious
        {
            add { AddHandler(OnMovingPreviousEvent, value); }
            remove { RemoveHandler(OnMovingPreviousEvent, value); }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Raises OnLoaded once during initialization, before the wizard shows the step; handlers
        /// added after this point only see the wizard's later raises.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            RaiseEvent(new RoutedEventArgs(OnLoadedEvent, this));
        }

        /// <summary>
        /// Binds the title and description TextBlocks to StepName and StepDescription, so later
        /// changes to either show up.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            stepNameText = GetTemplateChild<TextBlock>(WizardStepName);
            stepDescriptionText = GetTemplateChild<TextBlock>(WizardStepDescription);
            stepNameText.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("StepName") { Source = this });
            stepDescriptionText.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("StepDescription") { Source = this });
        }

        /// <summary>
        /// Same lookup as the wizard's: returns the named part, or a new unattached T, never null.
        /// </summary>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T returnValue = base.GetTemplateChild(childName) as T;
            if (returnValue == null)
            {
                returnValue = new T();
            }
            return returnValue;
        }
        #endregion
    }
}
