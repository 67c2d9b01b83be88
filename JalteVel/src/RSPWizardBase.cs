/*
 * Wizard window that shows one step control from StepItems at a time and moves through the steps
 * with Next, Previous, Finish and Cancel buttons taken from its template. OnApplyTemplate finds
 * the template parts, shows the first step, and binds each button's visibility and enabled state
 * to properties of the current step, so the steps steer the buttons. Navigation raises a moving
 * event on the current step, and a handler can throw RSPWizardNavigateFailedException through
 * FireMoveFailed to keep the wizard where it is. Steps whose StepEnabled is false are passed over
 * on the way. Finish and Cancel raise their routed events and then close the window.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BELTARIA.Agent.Console.Globalization;

namespace JalteVel
{
    public class RSPWizardBase : FixedWindow
    {
        # region Members
        /// <summary>
        /// Names of the template parts looked up in OnApplyTemplate; a missing part is replaced by
        /// a detached control of the same type.
        /// </summary>
        private const string NextButtonName = "wizardNextButton";
        private const string PreviousButtonName = "wizardPreviousButton";
        private const string FinishButtonName = "wizardFinishButton";
        private const string CancelButtonName = "wizardCancelButton";
        private const string StepCountLabelName = "wizardStepCountLabel";

        /// <summary>
        /// The metadata default is null; the instance constructor puts a fresh collection in each
        /// wizard.
        /// </summary>
        public static readonly DependencyProperty StepItemsProperty = DependencyProperty.Register("StepItems", typeof(ObservableCollection<RSPWizardContentBase>), typeof(RSPWizardBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty ShowStepCountProperty = DependencyProperty.Register("ShowStepCount", typeof(bool), typeof(RSPWizardBase), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty EnabledCloseButtonProperty = DependencyProperty.Register("EnabledCloseButton", typeof(bool), typeof(RSPWizardBase), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Bubbling events raised on the wizard itself, registered with Control as owner type.
        /// </summary>
        public static readonly RoutedEvent WizardLoadedEvent = EventManager.RegisterRoutedEvent("OnWizardLoaded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public static readonly RoutedEvent WizardFinishedEvent = EventManager.RegisterRoutedEvent("OnWizardFinished", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public static readonly RoutedEvent WizardErrorEvent = EventManager.RegisterRoutedEvent("OnWizardError", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));
        public static readonly RoutedEvent WizardCancelEvent = EventManager.RegisterRoutedEvent("OnWizardCancel", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Control));

        private BigButton nextButton;
        private BigButton previousButton;
        private BigButton cancelButton;
        private BigButton finishButton;
        /// <summary>
        /// Index into StepItems of the step shown, kept in step with CurrntContent by MoveNext and
        /// MovePrevious.
        /// </summary>
        private int currentContentIndex = 0;
        private ContentControl currentContentControl;
        private Label stepCountLabel;
        #endregion

        #region Ctor
        static RSPWizardBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPWizardBase), new FrameworkPropertyMetadata(typeof(RSPWizardBase)));
        }

        /// <summary>
        /// OnApplyTemplate reads the first step, so steps added after the template is applied are
        /// not shown until a navigation call.
        /// </summary>
        public RSPWizardBase()
        {
            StepItems = new ObservableCollection<RSPWizardContentBase>();
        }
        #endregion

        #region Props
        public ObservableCollection<RSPWizardContentBase> StepItems
        {
            get { return (ObservableCollection<RSPWizardContentBase>)GetValue(StepItemsProperty); }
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

        #region Events

        public event RoutedEventHandler OnWizardLoaded
        {
            add { AddHandler(WizardLoadedEvent, value); }
            remove { RemoveHandler(WizardLoadedEvent, value); }
        }

        public event RoutedEventHandler OnWizardFinished
        {
            add { AddHandler(WizardFinishedEvent, value); }
            remove { RemoveHandler(WizardFinishedEvent, value); }
        }

        public event RoutedEventHandler OnWizardError
        {
            add { AddHandler(WizardErrorEvent, value); }
            remove { RemoveHandler(WizardErrorEvent, value); }
        }

        public event RoutedEventHandler OnWizardCancel
        {
            add { AddHandler(WizardCancelEvent, value); }
            remove { RemoveHandler(WizardCancelEvent, value); }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Raises OnMovingNext on the current step first. If a handler throws
        /// RSPWizardNavigateFailedException, it comes back through RaiseEvent and the catch leaves
        /// index and content as they were. Otherwise the index moves forward, raising OnLoaded on
        /// each step it lands on, and keeps going past steps with StepEnabled false, but never past
        /// the last. Example: four steps at index 0 with step 1 disabled: index 1 is loaded and
        /// found disabled, then index 2 is loaded and kept. On the last step the moving event is
        /// still raised, but the index stays.
        /// </summary>
        public void MoveNext()
        {
            try
            {
                CurrntContent.RaiseEvent(new RoutedEventArgs(RSPWizardContentBase.OnMovingNextEvent, CurrntContent));
                if (StepItems != null && StepItems.Count - 1 > currentContentIndex)
                {
                    do
                    {
                        currentContentIndex++;
                        CurrntContent = StepItems[currentContentIndex];
                        CurrntContent.RaiseEvent(new RoutedEventArgs(RSPWizardContentBase.OnLoadedEvent, CurrntContent));
                        // Fills the localized format with the 1-based step number and the total;
                        // the third of five steps passes 3 and 5.
                        stepCountLabel.Content = string.Format(GeneralResources.Wizard_Step_Label, currentContentIndex + 1, StepItems.Count);
                    }
                    while (StepItems.Count - 1 > currentContentIndex && CurrntContent.StepEnabled == false);
                }
            }
            catch (RSPWizardNavigateFailedException)
            {
            }
        }

        /// <summary>
        /// Mirror of MoveNext going back. A throwing OnMovingPrevious handler stops the move, and
        /// disabled steps are skipped down to the first step but never past it, even when that step
        /// is disabled.
        /// </summary>
        public void MovePrevious()
        {
            try
            {
                CurrntContent.RaiseEvent(new RoutedEventArgs(RSPWizardContentBase.OnMovingPreviousEvent, CurrntContent));
                if (StepItems != null && currentContentIndex > 0)
                {
                    do
                    {
                        currentContentIndex--;
                        CurrntContent = StepItems[currentContentIndex];
                        CurrntContent.RaiseEvent(new RoutedEventArgs(RSPWizardContentBase.OnLoadedEvent, CurrntContent));
                        stepCountLabel.Content = string.Format(GeneralResources.Wizard_Step_Label, currentContentIndex + 1, StepItems.Count);
                    }
                    while (currentContentIndex > 0 && CurrntContent.StepEnabled == false);
                }
            }
            catch (RSPWizardNavigateFailedException)
            {
            }
        }

        /// <summary>
        /// Cancel handlers run before the window closes, so they can still read the wizard's state.
        /// </summary>
        public void Cancel()
        {
            RaiseEvent(new RoutedEventArgs(WizardCancelEvent, this));
            Close();
        }

        /// <summary>
        /// Finished handlers run first. Setting DialogResult then hands true to the caller of
        /// ShowDialog and closes the window; WPF throws if the window was not opened with
        /// ShowDialog.
        /// </summary>
        public void Finish()
        {
            RaiseEvent(new RoutedEventArgs(WizardFinishedEvent, this));
            this.DialogResult = true;
            Close();
        }
        #endregion

        #region Props

        public static readonly DependencyProperty CurrntContentProperty = DependencyProperty.Register("CurrntContent", typeof(RSPWizardContentBase), typeof(RSPWizardBase), new FrameworkPropertyMetadata(null));
        public RSPWizardContentBase CurrntContent
        {
            get { return (RSPWizardContentBase)GetValue(CurrntContentProperty); }
            set { SetValue(CurrntContentProperty, value); }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// WizardLoaded is raised during initialization, before OnApplyTemplate has fetched the
        /// buttons or shown the first step.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            RaiseEvent(new RoutedEventArgs(WizardLoadedEvent, this));
        }

        /// <summary>
        /// The order matters: parts are fetched first, then the content binding, the first step and
        /// the label, then the clicks and bindings that use those parts.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            currentContentControl = GetTemplateChild<ContentControl>("wizardCurrentContent");

            #region Setting up the buttons
            nextButton = GetTemplateChild<BigButton>(NextButtonName);
            previousButton = GetTemplateChild<BigButton>(PreviousButtonName);
            cancelButton = GetTemplateChild<BigButton>(CancelButtonName);
            finishButton = GetTemplateChild<BigButton>(FinishButtonName);
            stepCountLabel = GetTemplateChild<Label>(StepCountLabelName);
            #endregion

            #region Binds current content to content control
            // Binding to CurrntContent makes the content control follow every change made by
            // navigation with no further code.
            currentContentControl.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("CurrntContent") { Source = this });
            #endregion


            #region Binding steps
            // With no steps, CurrntContent stays null and the step label keeps its template
            // content.
            if (StepItems != null && StepItems.Count > 0)
            {
                CurrntContent = StepItems[0];
                stepCountLabel.Content = string.Format(GeneralResources.Wizard_Step_Label, 1, StepItems.Count);
            }
            #endregion

            #region clicks

            // All four buttons share one handler, which tells them apart by sender.
            nextButton.Click += new RoutedEventHandler(Button_Click);
            previousButton.Click += new RoutedEventHandler(Button_Click);
            cancelButton.Click += new RoutedEventHandler(Button_Click);
            finishButton.Click += new RoutedEventHandler(Button_Click);
            #endregion

            #region Bindings

            // The paths go through CurrntContent, so when navigation replaces the step, the
            // buttons pick up the new step's visibility and enabled values.
            nextButton.SetBinding(Button.VisibilityProperty, new System.Windows.Data.Binding("CurrntContent.CanMoveNext") { Source = this });
            previousButton.SetBinding(Button.VisibilityProperty, new System.Windows.Data.Binding("CurrntContent.CanMovePrevious") { Source = this });
            finishButton.SetBinding(Button.VisibilityProperty, new System.Windows.Data.Binding("CurrntContent.CanFinish") { Source = this });
            cancelButton.SetBinding(Button.VisibilityProperty, new System.Windows.Data.Binding("CurrntContent.CanCancel") { Source = this });
            nextButton.SetBinding(Button.IsEnabledProperty, new System.Windows.Data.Binding("CurrntContent.NextEnabled") { Source = this });
            previousButton.SetBinding(Button.IsEnabledProperty, new System.Windows.Data.Binding("CurrntContent.PreviousEnabled") { Source = this });
            finishButton.SetBinding(Button.IsEnabledProperty, new System.Windows.Data.Binding("CurrntContent.FinishEnabled") { Source = this });
            cancelButton.SetBinding(Button.IsEnabledProperty, new System.Windows.Data.Binding("CurrntContent.CancelEnabled") { Source = this });

            #endregion

            #region Sets captions
            nextButton.Content = GeneralResources.Button_NextWithArrow;
            previousButton.Content = GeneralResources.Button_PreviousWithArrow;
            finishButton.Content = GeneralResources.Button_Finish;
            cancelButton.Content = GeneralResources.Button_Cancel;
           
            #endregion
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Compares the sender by reference with the four stored buttons; a click from any other
        /// source does nothing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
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

        /// <summary>
        /// Returns the named template part as T, or a new unattached T when the part is missing or
        /// of another type, so callers never get null. The new instance is not in the visual tree,
        /// so it is never shown or clicked.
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

        #region Static methods
        /// <summary>
        /// When called from an OnMovingNext or OnMovingPrevious handler, the exception travels back
        /// through RaiseEvent into MoveNext or MovePrevious, which catch it and cancel the move.
        /// </summary>
        public static void FireMoveFailed()
        {
            throw new RSPWizardNavigateFailedException();
        }
        #endregion
    }
}
