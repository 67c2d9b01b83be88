/*
 * Runs a multi-step wizard in a templated window that shows one step control at a time from an
 * ordered collection. Next, Previous, Finish and Cancel buttons come from the template and are
 * bound through CurrntContent to the current step's visibility and enabled properties, so
 * switching steps restyles the buttons without further code. Before leaving a step, the wizard
 * raises a moving event on that step; a handler can call FireMoveFailed, which throws, to keep the
 * wizard where it is. Navigation skips steps whose StepEnabled is false. It raises OnLoaded on
 * each step it arrives at and updates the step counter label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Data;
using BELTARIA.Agent.Console.Globalization;

namespace JalteVel
{
    /// <summary>
    /// Wizard window. Steps are added to StepItems before the template is applied, because
    /// OnApplyTemplate selects the first step.
    /// </summary>
    public class BELTARIAWizardBase : FixedWindow
    {
        #region Wizard button template part names
        /// <summary>
        /// Names of the template parts looked up in OnApplyTemplate. A part missing from the
        /// template is replaced by a new control that is not shown.
        /// </summary>
        private const string NextButtonName = "wizardNextButton";
        private const string PreviousButtonName = "wizardPreviousButton";
        private const string FinishButtonName = "wizardFinishButton";
        private const string CancelButtonName = "wizardCancelButton";
        private const string StepCountLabelName = "wizardStepCountLabel";
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Ordered steps of the wizard; the index into this collection is kept in
        /// currentContentIndex.
        /// </summary>
        public static readonly DependencyProperty StepItemsProperty = DependencyProperty.Register("StepItems", typeof(ObservableCollection<BELTARIAWizardContentBase>), typeof(BELTARIAWizardBase),
                  new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ShowStepCountProperty = DependencyProperty.Register("ShowStepCount", typeof(bool), typeof(BELTARIAWizardBase),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defaults to true; this class only stores the value.
        /// </summary>
        public static readonly DependencyProperty EnabledCloseButtonProperty = DependencyProperty.Register("EnabledCloseButton", typeof(bool), typeof(BELTARIAWizardBase),
                new FrameworkPropertyMetadata(true));


        #endregion

        #region Routed Events

        /// <summary>
        /// Bubbling event raised from OnInitialized, once initialization of the window completes.
        /// </summary>
        public static readonly RoutedEvent WizardLoadedEvent = EventManager.RegisterRoutedEvent("OnWizardLoaded",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public event RoutedEventHandler OnWizardLoaded
        {
            add { AddHandler(WizardLoadedEvent, value); }
            remove { RemoveHandler(WizardLoadedEvent, value); }
        }

        /// <summary>
        /// Raised by Finish before DialogResult is set and the window closes.
        /// </summary>
        public static readonly RoutedEvent WizardFinishedEvent = EventManager.RegisterRoutedEvent("OnWizardFinished",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public event RoutedEventHandler OnWizardFinished
        {
            add { AddHandler(WizardFinishedEvent, value); }
            remove { RemoveHandler(WizardFinishedEvent, value); }
        }

        public static readonly RoutedEvent WizardErrorEvent = EventManager.RegisterRoutedEvent("OnWizardError",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public event RoutedEventHandler OnWizardError
        {
            add { AddHandler(WizardErrorEvent, value); }
            remove { RemoveHandler(WizardErrorEvent, value); }
        }

        /// <summary>
        /// Raised by Cancel before the window closes. Handlers cannot stop the close, because Close
        /// is called right after.
        /// </summary>
        public static readonly RoutedEvent WizardCancelEvent = EventManager.RegisterRoutedEvent("OnWizardCancel",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public event RoutedEventHandler OnWizardCancel
        {
            add { AddHandler(WizardCancelEvent, value); }
            remove { RemoveHandler(WizardCancelEvent, value); }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Filled in OnApplyTemplate and null before it runs; MoveNext and MovePrevious write to
        /// stepCountLabel, so they depend on the template having been applied.
        /// </summary>
        BigButton nextButton;
        BigButton previousButton;
        BigButton cancelButton;
        BigButton finishButton;
        ContentControl currentContentControl;
        Label stepCountLabel;
        /// <summary>
        /// Position of CurrntContent within StepItems. Only MoveNext and MovePrevious change it,
        /// and both keep it within 0 to Count - 1.
        /// </summary>
        int currentContentIndex = 0;
        #endregion

        #region Constructors
        static BELTARIAWizardBase()
        {
            //This OverrideMetadata call tells the system that this element wants to provide a style that is different than its base class.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIAWizardBase),
                    new FrameworkPropertyMetadata(typeof(BELTARIAWizardBase)));
        }

        /// <summary>
        /// Gives each wizard its own collection. Without this, StepItems would keep its registered
        /// default of null.
        /// </summary>
        public BELTARIAWizardBase()
        {
            StepItems = new ObservableCollection<BELTARIAWizardContentBase>();
        }

        #endregion

        #region Dependency Properties

        public ObservableCollection<BELTARIAWizardContentBase> StepItems
        {
            get { return (ObservableCollection<BELTARIAWizardContentBase>)GetValue(StepItemsProperty); }
            set { SetValue(StepItemsProperty, value); }
        }

        public bool EnabledCloseButton
        {
            get { return (bool)GetValue(EnabledCloseButtonProperty); }
            set { SetValue(EnabledCloseButtonProperty, value); }
        }        

        public bool ShowStepCount
        {
            get { return (bool)GetValue(ShowStepCountProperty); }
            set { SetValue(ShowStepCountProperty, value); }
        }
        #endregion

        #region Internal Functions
        /// <summary>
        /// First lets the current step veto the move: a handler of OnMovingNext that calls
        /// FireMoveFailed throws out of RaiseEvent, and the catch below leaves the index unchanged.
        /// If there is a later step, the wizard advances, raising OnLoaded on each step it lands
        /// on, and keeps going while the step is disabled and more steps remain. The last step is
        /// shown even when it is disabled.
        /// </summary>
        public void MoveNext()
        {
            try
            {
                //Fire the onmovenext event of the current step to check if the WizardBase should move next.
                CurrntContent.RaiseEvent(new RoutedEventArgs(BELTARIAWizardContentBase.OnMovingNextEvent, CurrntContent));

                //Navigate to the next content
                if (StepItems != null && StepItems.Count - 1 > currentContentIndex)
                {
                    // With four steps, index 0 and step 1 disabled: the index moves to 1, that
                    // step gets OnLoaded and the label reads step 2 of 4, then because step 1 is
                    // disabled and 3 > 1 the loop moves on to index 2 and stops there.
                    do
                    {
                        currentContentIndex++;
                        CurrntContent = StepItems[currentContentIndex];
                        CurrntContent.RaiseEvent(new RoutedEventArgs(BELTARIAWizardContentBase.OnLoadedEvent, CurrntContent));
                        // Converts the zero-based index to a one-based step number for the
                        // resource format, together with the total count.
                        stepCountLabel.Content = string.Format(GeneralResources.Wizard_Step_Label, currentContentIndex + 1, StepItems.Count);
                    }
                    while (StepItems.Count - 1 > currentContentIndex && !CurrntContent.StepEnabled);
                }
            }
            catch (BELTARIAWizardNavigateFailedException)
            {
            }
        }

        /// <summary>
        /// Mirror of MoveNext. The step can veto through OnMovingPrevious, and disabled steps are
        /// skipped going backward. The first step is shown even when it is disabled, because the
        /// loop stops at index 0.
        /// </summary>
        public void MovePrevious()
        {
            try
            {
                //Fire the onmoveprevious event of the current step to check if the WizardBase should move previous.
                CurrntContent.RaiseEvent(new RoutedEventArgs(BELTARIAWizardContentBase.OnMovingPreviousEvent, CurrntContent));

                //Navigate to the previous content
                if (StepItems != null && currentContentIndex > 0)
                {
                    do
                    {
                        currentContentIndex--;
                        CurrntContent = StepItems[currentContentIndex];
                        CurrntContent.RaiseEvent(new RoutedEventArgs(BELTARIAWizardContentBase.OnLoadedEvent, CurrntContent));
                        stepCountLabel.Content = string.Format(GeneralResources.Wizard_Step_Label, currentContentIndex + 1, StepItems.Count);
                    }
                    while (currentContentIndex > 0 && !CurrntContent.StepEnabled);
                }
            }
            catch (BELTARIAWizardNavigateFailedException)
            {
            }
        }

        /// <summary>
        /// Raises OnWizardCancel, then closes the window.
        /// </summary>
        public void Cancel()
        {
            //Fire the OnWizardCancel event
            RaiseEvent(new RoutedEventArgs(WizardCancelEvent, this));
            Close();
        }

        /// <summary>
        /// Raises OnWizardFinished first so handlers can act while the window is still open, then
        /// reports success through DialogResult and closes.
        /// </summary>
        public void Finish()
        {
            //Fire the OnWizardFinish event
            RaiseEvent(new RoutedEventArgs(WizardFinishedEvent, this));
            DialogResult = true;
            Close();
        }
        #endregion

        #region External Properties

        /// <summary>
        /// Step now on screen. The content control and all eight button bindings use this property
        /// as their source path, so assigning it swaps both the shown step and the button states.
        /// </summary>
        public BELTARIAWizardContentBase CurrntContent
        {
            get { return (BELTARIAWizardContentBase)GetValue(CurrntContentProperty); }
            set { SetValue(CurrntContentProperty, value); }
        }

        public static readonly DependencyProperty CurrntContentProperty = DependencyProperty.Register("CurrntContent", typeof(BELTARIAWizardContentBase), typeof(BELTARIAWizardBase),
                 new FrameworkPropertyMetadata(null));

        #endregion

        #region Overrides
        /// <summary>
        /// Raises OnWizardLoaded when initialization completes, before OnApplyTemplate selects the
        /// first step.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            RaiseEvent(new RoutedEventArgs(WizardLoadedEvent, this));
        }

        /// <summary>
        /// Binds the template parts to this window. The order matters: the content binding and the
        /// first-step selection come before the button bindings, and those read properties of
        /// CurrntContent.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // This part name is a literal, not one of the constants above.
            currentContentControl = GetTemplateChild<ContentControl>("wizardCurrentContent");

            nextButton = GetTemplateChild<BigButton>(NextButtonName);
            previousButton = GetTemplateChild<BigButton>(PreviousButtonName);
            cancelButton = GetTemplateChild<BigButton>(CancelButtonName);
            finishButton = GetTemplateChild<BigButton>(FinishButtonName);
            stepCountLabel = GetTemplateChild<Label>(StepCountLabelName);

            currentContentControl.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("CurrntContent")
            {
                Source = this
            });

            // Selects the first step when there is one. The wizard itself raises no OnLoaded here;
            // the first step only gets OnLoaded from its own OnInitialized.
            if (StepItems != null && StepItems.Count > 0)
            {
                CurrntContent = StepItems[0];
                stepCountLabel.Content = string.Format(GeneralResources.Wizard_Step_Label, 1, StepItems.Count);
            }

            // All four buttons share Button_Click, which tells them apart by reference.
            nextButton.Click += new RoutedEventHandler(Button_Click);
            previousButton.Click += new RoutedEventHandler(Button_Click);
            cancelButton.Click += new RoutedEventHandler(Button_Click);
            finishButton.Click += new RoutedEventHandler(Button_Click);

            // The binding paths go through CurrntContent, so each step decides which buttons
            // appear, using its Visibility-typed Can* properties.
            nextButton.SetBinding(VisibilityProperty, new Binding("CurrntContent.CanMoveNext") { Source = this });
            previousButton.SetBinding(VisibilityProperty, new Binding("CurrntContent.CanMovePrevious") { Source = this });
            finishButton.SetBinding(VisibilityProperty, new Binding("CurrntContent.CanFinish") { Source = this });
            cancelButton.SetBinding(VisibilityProperty, new Binding("CurrntContent.CanCancel") { Source = this });

            // Enabled state comes from the step's *Enabled properties, which default to true.
            nextButton.SetBinding(IsEnabledProperty, new Binding("CurrntContent.NextEnabled") { Source = this });
            previousButton.SetBinding(IsEnabledProperty, new Binding("CurrntContent.PreviousEnabled") { Source = this });
            finishButton.SetBinding(IsEnabledProperty, new Binding("CurrntContent.FinishEnabled") { Source = this });
            cancelButton.SetBinding(IsEnabledProperty, new Binding("CurrntContent.CancelEnabled") { Source = this });

            // Captions come from the localized GeneralResources strings.
            nextButton.Content = GeneralResources.Button_NextWithArrow;
            previousButton.Content = GeneralResources.Button_PreviousWithArrow;
            finishButton.Content = GeneralResources.Button_Finish;
            cancelButton.Content = GeneralResources.Button_Cancel;
        }
        #endregion

        #region Event handler functions

        /// <summary>
        /// Dispatches by comparing the sender with the stored button references. A click from any
        /// other sender does nothing.
        /// </summary>
        void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender == nextButton)
            {
                MoveNext();
            }
            else if (sender == previousButton)
            {
                MovePrevious();
            }
            else if (sender == finishButton)
            {
                Finish();
            }
            else if (sender == cancelButton)
            {
                Cancel();
            }
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Returns the named template part, or a new instance when the part is missing or of
        /// another type. This lets callers use the result without a null check, but a new instance
        /// is not in the visual tree, so nothing it holds is displayed.
        /// </summary>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T child = this.GetTemplateChild(childName) as T;

            if (child == null)
            {
                child = new T();
            }

            return child;
        }
        #endregion

        #region Static functions

        /// <summary>
        /// Called from a step's OnMovingNext or OnMovingPrevious handler to veto navigation. The
        /// exception propagates out of RaiseEvent and is swallowed by MoveNext or MovePrevious.
        /// Called from anywhere else, it throws to its caller.
        /// </summary>
        public static void FireMoveFailed()
        {
            throw new BELTARIAWizardNavigateFailedException();
        }

        #endregion

    }
    /// <summary>
    /// Base class for wizard steps. It holds the per-step flags the wizard binds its buttons to,
    /// and it binds its own name and description into its template.
    /// </summary>
    public class BELTARIAWizardContentBase : UserControl
    {
        #region Wizard content template part names
        /// <summary>
        /// Template part names; the name and description parts are looked up in OnApplyTemplate.
        /// </summary>
        private const string WizardStepName = "wizardStepName";
        private const string WizardStepDescription = "wizardStepDescription";
        private const string WizardStepContent = "wizardStepContent";

        #endregion

        #region Dependency properties

        /// <summary>
        /// Shown through the wizardStepName text block, which OnApplyTemplate binds to this
        /// property.
        /// </summary>
        public static readonly DependencyProperty StepNameProperty = DependencyProperty.Register("StepName", typeof(string), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty StepDescriptionProperty = DependencyProperty.Register("StepDescription", typeof(string), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Bound to the Next button's Visibility, so its type is Visibility rather than bool.
        /// </summary>
        public static readonly DependencyProperty CanMoveNextProperty = DependencyProperty.Register("CanMoveNext", typeof(Visibility), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Bound to the Next button's IsEnabled; a step sets it to false to block moving on.
        /// </summary>
        public static readonly DependencyProperty NextEnabledProperty = DependencyProperty.Register("NextEnabled", typeof(bool), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty CanMovePreviousProperty = DependencyProperty.Register("CanMovePrevious", typeof(Visibility), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty PreviousEnabledProperty = DependencyProperty.Register("PreviousEnabled", typeof(bool), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty CanFinishProperty = DependencyProperty.Register("CanFinish", typeof(Visibility), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty FinishEnabledProperty = DependencyProperty.Register("FinishEnabled", typeof(bool), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty CanCancelProperty = DependencyProperty.Register("CanCancel", typeof(Visibility), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CancelEnabledProperty = DependencyProperty.Register("CancelEnabled", typeof(bool), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(true));

        /// <summary>
        /// When false, MoveNext and MovePrevious pass over this step, except when it is the first
        /// or last step in the direction of travel.
        /// </summary>
        public static readonly DependencyProperty StepEnabledProperty = DependencyProperty.Register("StepEnabled", typeof(bool), typeof(BELTARIAWizardContentBase),
                 new FrameworkPropertyMetadata(true));

        #endregion

        #region Routed Events

        /// <summary>
        /// Raised by the step's own OnInitialized and again by the wizard each time navigation
        /// lands on this step, so a handler can run more than once.
        /// </summary>
        public static readonly RoutedEvent OnLoadedEvent = EventManager.RegisterRoutedEvent("OnLoaded",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public event RoutedEventHandler OnLoaded
        {
            add { AddHandler(OnLoadedEvent, value); }
            remove { RemoveHandler(OnLoadedEvent, value); }
        }

        /// <summary>
        /// Raised on the current step before MoveNext leaves it; the handler can call
        /// BELTARIAWizardBase.FireMoveFailed to cancel the move.
        /// </summary>
        public static readonly RoutedEvent OnMovingNextEvent = EventManager.RegisterRoutedEvent("OnMovingNext",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public event RoutedEventHandler OnMovingNext
        {
            add { AddHandler(OnMovingNextEvent, value); }
            remove { RemoveHandler(OnMovingNextEvent, value); }
        }

        /// <summary>
        /// Counterpart of OnMovingNext, raised by MovePrevious.
        /// </summary>
        public static readonly RoutedEvent OnMovingPreviousEvent = EventManager.RegisterRoutedEvent("OnMovingPrevious",
                RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public event RoutedEventHandler OnMovingPrevious
        {
            add { AddHandler(OnMovingPreviousEvent, value); }
            remove { RemoveHandler(OnMovingPreviousEvent, value); }
        }
        #endregion

        #region Fileds
        /// <summary>
        /// Template text blocks, set in OnApplyTemplate.
        /// </summary>
        TextBlock stepNameText;
        TextBlock stepDescriptionText;
        #endregion

        #region Constructor
        static BELTARIAWizardContentBase()
        {
            //This OverrideMetadata call tells the system that this element wants to provide a style that is different than its base class.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIAWizardContentBase),
                    new FrameworkPropertyMetadata(typeof(BELTARIAWizardContentBase)));
        }
        #endregion

        #region Dependency Properties
        public Visibility CanMoveNext
        {
            get { return (Visibility)GetValue(CanMoveNextProperty); }
            set { SetValue(CanMoveNextProperty, value); }
        }

        public bool NextEnabled
        {
            get { return (bool)GetValue(NextEnabledProperty); }
            set { SetValue(NextEnabledProperty, value); }
        }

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

        #region Overrides
        /// <summary>
        /// Raises OnLoaded when initialization of the step completes.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            RaiseEvent(new RoutedEventArgs(OnLoadedEvent, this));
        }

        /// <summary>
        /// Binds the template's name and description text blocks to StepName and StepDescription,
        /// with this step as source.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            stepNameText = GetTemplateChild<TextBlock>(WizardStepName);
            stepDescriptionText = GetTemplateChild<TextBlock>(WizardStepDescription);

            stepNameText.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("StepName")
            {
                Source = this
            });

            stepDescriptionText.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("StepDescription")
            {
                Source = this
            });
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Same fallback as the wizard's helper: a missing part yields a new, undisplayed
        /// TextBlock, so the bindings below still succeed.
        /// </summary>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement, new()
        {
            T child = this.GetTemplateChild(childName) as T;

            if (child == null)
            {
                child = new T();
            }

            return child;
        }
        #endregion
    }
    /// <summary>
    /// Step type for a welcome page; it only switches to its own default style key.
    /// </summary>
    public class BELTARIAWizardWelcomeContent : BELTARIAWizardContentBase
    {
        #region Constructor
        static BELTARIAWizardWelcomeContent()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIAWizardWelcomeContent),
                    new FrameworkPropertyMetadata(typeof(BELTARIAWizardWelcomeContent)));
        }
        #endregion
    }
    #region Exception Classes
    /// <summary>
    /// Thrown by FireMoveFailed to signal a vetoed navigation; MoveNext and MovePrevious catch it
    /// and stay on the current step.
    /// </summary>
    public class BELTARIAWizardNavigateFailedException : Exception
    {
        public BELTARIAWizardNavigateFailedException() { }

        public BELTARIAWizardNavigateFailedException(string message) : base(message) { }
    }
    #endregion
}
