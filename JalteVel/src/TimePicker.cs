/*
 * A time entry control that splits a TimeSpan into hour, minute and second fields, each edited in
 * its own template text box. Typing, arrow keys and the up and down commands change the Hour,
 * Minute and Second dependency properties. Their change callbacks wrap out-of-range values and
 * rebuild Time, while a change to Time writes back into the three parts with the rebuild switched
 * off. The focused box decides SelectedItem, which tells the commands and the text input which
 * part to change, and leaving a box whose text is empty resets that part to zero. OnApplyTemplate
 * must run before typing or arrow navigation, since those handlers use the part fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalteVel
{
    public class TimePicker : Control
    {
        #region Parts

        /// <summary>
        /// Template parts found in OnApplyTemplate; they stay null when the template lacks the
        /// named element, and the key, focus and text-input handlers read all three.
        /// </summary>
        private TextBox HourItem;
        private TextBox MinuteItem;
        private TextBox SecondItem;


        #endregion

        #region DependencyProperties

        /// <summary>
        /// True while any of the three part boxes has focus; set by TextBox_GotFocus and cleared by
        /// TextBox_LostFocus.
        /// </summary>
        public static readonly DependencyProperty HasElementFocusedProperty = DependencyProperty.Register("HasElementFocused",
            typeof(bool),
            typeof(TimePicker),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Hour, Minute and Second default to 0, and each has a change callback that wraps the
        /// value and recomputes Time.
        /// </summary>
        public static readonly DependencyProperty HourProperty = DependencyProperty.Register("Hour",
            typeof(int),
            typeof(TimePicker),
            new FrameworkPropertyMetadata(0, OnHourChanged));

        public static readonly DependencyProperty MinuteProperty = DependencyProperty.Register("Minute",
            typeof(int),
            typeof(TimePicker),
            new FrameworkPropertyMetadata(0, OnMinuteChanged));

        public static readonly DependencyProperty SecondProperty = DependencyProperty.Register("Second",
            typeof(int),
            typeof(TimePicker),
            new FrameworkPropertyMetadata(0, OnSecondChanged));

        /// <summary>
        /// Defaults to Second, so the up and down commands step the seconds until a box has been
        /// focused.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem",
            typeof(TimePickerItem),
            typeof(TimePicker),
            new FrameworkPropertyMetadata(TimePickerItem.Second));

        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(TimeSpan), typeof(TimePicker),
            new FrameworkPropertyMetadata(new TimeSpan(), OnTimeChanged));


        #endregion

        #region Constructors

        static TimePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePicker), new FrameworkPropertyMetadata(typeof(TimePicker)));
        }


        /// <summary>
        /// Cleared by OnTimeChanged while it copies Time into Hour, Minute and Second, so each
        /// part's callback does not rebuild Time from a half-updated set of parts and feed back
        /// into OnTimeChanged.
        /// </summary>
        private bool UpdateTimeTriggerEnable = true;

        public TimePicker()
        {
            // The bindings capture the command objects present at construction; assigning
            // UpCommand or DownCommand later does not change which commands these bindings respond
            // to.
            CommandBindings.Add(new CommandBinding(upCommand, OnUpButtonClick));
            CommandBindings.Add(new CommandBinding(DownCommand, OnDownButtonClick));

            // The control subscribes itself, so SelectedChangedEvent is non-null when the
            // SelectedItem setter raises it.
            SelectedChangedEvent += new TimePickerSelectedChangedEventHandler(TimePicker_SelectedChangedEvent);

        }

        #endregion

        public event TimePickerSelectedChangedEventHandler SelectedChangedEvent;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Every part gets the same focus and text-input handlers but its own PreviewKeyDown
            // handler, because arrow navigation differs: the hour box can only move right, the
            // second box only left, and the minute box both ways.
            HourItem = this.GetTemplateChild("Part_Hour") as TextBox;
            if (HourItem != null)
            {
                HourItem.PreviewTextInput += new TextCompositionEventHandler(TextBox_PreviewTextInput);
                HourItem.GotFocus += new RoutedEventHandler(TextBox_GotFocus);
                HourItem.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                HourItem.PreviewKeyDown += new KeyEventHandler(HourItem_PreviewKeyDown);
            }

            MinuteItem = this.GetTemplateChild("Part_Minute") as TextBox;
            if (MinuteItem != null)
            {
                MinuteItem.GotFocus += new RoutedEventHandler(TextBox_GotFocus);
                MinuteItem.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                MinuteItem.PreviewTextInput += new TextCompositionEventHandler(TextBox_PreviewTextInput);
                MinuteItem.PreviewKeyDown += new KeyEventHandler(MinuteItem_PreviewKeyDown);
            }

            SecondItem = this.GetTemplateChild("Part_Second") as TextBox;
            if (SecondItem != null)
            {
                SecondItem.GotFocus += new RoutedEventHandler(TextBox_GotFocus);
                SecondItem.LostFocus += new RoutedEventHandler(TextBox_LostFocus);
                SecondItem.PreviewTextInput += new TextCompositionEventHandler(TextBox_PreviewTextInput);
                SecondItem.PreviewKeyDown += new KeyEventHandler(SecondItem_PreviewKeyDown);
            }
        }


        #region Propeties

        public bool HasElementFocused
        {
            get { return (bool)GetValue(HasElementFocusedProperty); }
            set { SetValue(HasElementFocusedProperty, value); }
        }

        public int Hour
        {
            get { return (int)GetValue(HourProperty); }
            set { SetValue(HourProperty, value); }
        }

        public int Minute
        {
            get { return (int)GetValue(MinuteProperty); }
            set { SetValue(MinuteProperty, value); }
        }

        public int Second
        {
            get { return (int)GetValue(SecondProperty); }
            set { SetValue(SecondProperty, value); }
        }

        public TimeSpan Time
        {
            get { return (TimeSpan)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        public TimePickerItem SelectedItem
        {
            get { return (TimePickerItem)GetValue(SelectedItemProperty); }
            set
            {
                // The event is raised before the new value is stored, with the old and new items
                // and the text of both boxes. Only assignments through this CLR property raise it;
                // a binding or a direct SetValue on SelectedItemProperty skips it.
                TimePickerItem selectedItem = (TimePickerItem)GetValue(SelectedItemProperty);
                SelectedChangedEvent(this, new TimePickerSelectedChangedEventAgrs(selectedItem, value, GetItemValue(selectedItem), GetItemValue(value)));

                SetValue(SelectedItemProperty, value);
            }
        }


        #endregion

        /// <summary>
        /// Up and Down step the seconds, wrapped by OnSecondChanged, and put the caret back at its
        /// earlier index; Left at the start of the box moves focus to the minutes.
        /// </summary>
        private void SecondItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int index = SecondItem.CaretIndex;
            switch (e.Key)
            {
                case Key.Up:
                    Second++;
                    SecondItem.CaretIndex = index;
                    e.Handled = true;
                    break;
                case Key.Down:
                    Second--;
                    SecondItem.CaretIndex = index;
                    e.Handled = true;
                    break;
                case Key.Left:
                    if (SecondItem.CaretIndex == 0)
                    {
                        MinuteItem.Focus();
                        e.Handled = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Up and Down step the minutes and restore the caret; Right at index 2, the end of
        /// two-digit text, moves to the seconds, and Left at index 0 moves to the hours.
        /// </summary>
        private void MinuteItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int index = MinuteItem.CaretIndex;
            switch (e.Key)
            {
                case Key.Up:
                    Minute++;
                    MinuteItem.CaretIndex = index;
                    e.Handled = true;
                    break;
                case Key.Down:
                    Minute--;
                    MinuteItem.CaretIndex = index;
                    e.Handled = true;
                    break;
                case Key.Right:
                    if (MinuteItem.CaretIndex == 2)
                    {
                        SecondItem.Focus();
                        e.Handled = true;
                    }
                    break;
                case Key.Left:
                    if (MinuteItem.CaretIndex == 0)
                    {
                        HourItem.Focus();
                        e.Handled = true;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Up and Down step the hours and restore the caret; Right at index 2 moves focus to the
        /// minutes.
        /// </summary>
        private void HourItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int index = HourItem.CaretIndex;
            switch (e.Key)
            {
                case Key.Up:
                    Hour++;
                    HourItem.CaretIndex = index;
                    e.Handled = true; ;
                    break;
                case Key.Down:
                    Hour--;
                    HourItem.CaretIndex = index;
                    e.Handled = true; ;
                    break;
                case Key.Right:
                    if (HourItem.CaretIndex == 2)
                    {
                        MinuteItem.Focus();
                        e.Handled = true;
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Handles every typed character itself: non-digit input is dropped, and a digit is merged
        /// with the current text to form the new part value, which is stored through the dependency
        /// property.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {


            int selectedingValue;

            // Anything int.TryParse rejects, such as a letter or a colon, is swallowed here.
            if (!int.TryParse(e.Text, out selectedingValue))
            {
                e.Handled = true;
                return;
            }

            int value = 0;

            switch (SelectedItem)
            {
                case TimePickerItem.Hour:
                    // Focus moves to the minutes before Hour is stored, so the selection change
                    // raised by that focus sees the hour box's text as it was before this digit.
                    if (IsNeedMoveNextTextBox(e.Text, HourItem, out value))
                    {
                        MinuteItem.Focus();
                        Hour = value;
                    }
                    else
                    {
                        Hour = value;
                        // Only the first digit has been entered, so the caret goes after it, ready
                        // for the second.
                        HourItem.CaretIndex = 1;
                    }
                    break;
                case TimePickerItem.Minute:
                    if (IsNeedMoveNextTextBox(e.Text, MinuteItem, out value))
                    {
                        SecondItem.Focus();
                        Minute = value;
                    }
                    else
                    {
                        Minute = value;
                        MinuteItem.CaretIndex = 1;
                    }
                    break;
                case TimePickerItem.Second:
                    // Seconds have no next box, so the returned flag is ignored and the caret
                    // stays after the first digit.
                    IsNeedMoveNextTextBox(e.Text, SecondItem, out value);
                    Second = value;
                    SecondItem.CaretIndex = 1;
                    break;
                default:
                    break;
            }
            // Marked handled in every digit case, so the TextBox never inserts the typed character
            // itself.
            e.Handled = true;


        }

        /// <summary>
        /// Combines a typed digit with the box's existing text. At caret 0 the digit replaces the
        /// first character and the old second one is kept: with text "45", typing "1" gives 15 and
        /// returns false. Anywhere else the existing first character is kept and the digit becomes
        /// the second: with text "15" and the caret at 1, typing "7" gives 17 and returns true,
        /// meaning the part is complete. Out-of-range results are wrapped by the property
        /// callbacks, so hour text "12" with "9" typed at caret 0 gives 92, which becomes 0.
        /// </summary>
        private bool IsNeedMoveNextTextBox(string inputText, TextBox textBox, out int value)
        {

            if (textBox.CaretIndex == 0)
            {
                if (textBox.Text.Length > 1)
                    inputText += textBox.Text[1];
                value = int.Parse(inputText);
                return false;
            }
            else
            {
                value = int.Parse(textBox.Text[0] + inputText);
                return true;
            }
        }

        /// <summary>
        /// Returns the text of the box for an item, used as the old and new values of the
        /// selection-change event; any other item gives null.
        /// </summary>
        private object GetItemValue(TimePickerItem item)
        {
            switch (item)
            {
                case TimePickerItem.Hour:
                    return HourItem.Text;
                case TimePickerItem.Minute:
                    return MinuteItem.Text;
                case TimePickerItem.Second:
                    return SecondItem.Text;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs when DownCommand executes: steps the selected part down by one. The part's callback
        /// wraps the bottom to the top of its range, so second 0 becomes 59, and nothing is
        /// borrowed from the next larger part.
        /// </summary>
        private void OnDownButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            switch (SelectedItem)
            {
                case TimePickerItem.Hour:
                    Hour--;
                    break;
                case TimePickerItem.Minute:
                    Minute--;
                    break;
                case TimePickerItem.Second:
                    Second--;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Runs when UpCommand executes: steps the selected part up by one, so minute 59 becomes 0
        /// without changing the hour.
        /// </summary>
        void OnUpButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            switch (SelectedItem)
            {
                case TimePickerItem.Hour:
                    Hour++;
                    break;
                case TimePickerItem.Minute:
                    Minute++;
                    break;
                case TimePickerItem.Second:
                    Second++;
                    break;
                default:
                    break;
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Each part's Tag must hold a TimePickerItem, because the cast decides which part
            // becomes selected.
            TextBox textBox = (TextBox)sender;
            if (textBox != null)
            {
                SelectedItem = (TimePickerItem)textBox.Tag;
                textBox.SelectAll();
                HasElementFocused = true;
            }
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Another part may already hold focus when one loses it, so the flag is cleared only
            // when none of the three is focused.
            if (!HourItem.IsFocused && !MinuteItem.IsFocused && !SecondItem.IsFocused)
            {
                HasElementFocused = false;
            }
        }

        /// <summary>
        /// When the part just left has empty text, it is reset to zero. If the property is already
        /// 0, assigning 0 again raises no change, so "00" is written to the box directly; otherwise
        /// the property is set to 0 and goes through its change callback.
        /// </summary>
        private void TimePicker_SelectedChangedEvent(object sender, TimePickerSelectedChangedEventAgrs e)
        {

            string value = e.OldItemValue as string;
            if (string.IsNullOrEmpty(value))
            {
                switch (e.OldItem)
                {
                    case TimePickerItem.Hour:
                        if (Hour == 0)
                        {
                            HourItem.Text = "00";
                        }
                        else
                        {
                            Hour = 0;
                        }
                        break;
                    case TimePickerItem.Minute:
                        if (Minute == 0)
                        {
                            MinuteItem.Text = "00";
                        }
                        else
                        {
                            Minute = 0;
                        }
                        break;
                    case TimePickerItem.Second:
                        if (Second == 0)
                        {
                            SecondItem.Text = "00";
                        }
                        else
                        {
                            Second = 0;
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        #region DependencyProperies Changed

        private static void OnHourChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker timePicker = d as TimePicker;

            if (timePicker != null)
            {
                // Wraps only by one step: 24 or more becomes 0 and any negative becomes 23, so 30
                // gives 0, not 6. Setting Hour here re-enters this callback with the wrapped value
                // before this call goes on to rebuild Time from the corrected Hour.
                if ((int)e.NewValue >= 24)
                {
                    timePicker.Hour = 0;
                }
                else if ((int)e.NewValue < 0)
                {
                    timePicker.Hour = 23;
                }

                // Skipped while OnTimeChanged is copying Time in; otherwise Time is rebuilt from
                // all three parts, so Hour 5, Minute 7 and Second 9 give 05:07:09.
                if (timePicker.UpdateTimeTriggerEnable)
                {
                    timePicker.Time = new TimeSpan(timePicker.Hour, timePicker.Minute, timePicker.Second);
                }
            }
        }

        private static void OnMinuteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker timePicker = d as TimePicker;

            if (timePicker != null)
            {
                // Minutes use the same one-step wrap: 60 or more becomes 0, and negatives become
                // 59.
                if ((int)e.NewValue >= 60)
                {
                    timePicker.Minute = 0;
                }
                else if ((int)e.NewValue < 0)
                {
                    timePicker.Minute = 59;
                }
                if (timePicker.UpdateTimeTriggerEnable)
                {
                    timePicker.Time = new TimeSpan(timePicker.Hour, timePicker.Minute, timePicker.Second);
                }
            }
        }

        private static void OnSecondChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker timePicker = d as TimePicker;

            if (timePicker != null)
            {
                // Seconds wrap the same way: 60 or more becomes 0, and negatives become 59.
                if ((int)e.NewValue >= 60)
                {
                    timePicker.Second = 0;
                }
                else if ((int)e.NewValue < 0)
                {
                    timePicker.Second = 59;
                }

                if (timePicker.UpdateTimeTriggerEnable)
                {
                    timePicker.Time = new TimeSpan(timePicker.Hour, timePicker.Minute, timePicker.Second);
                }
            }
        }

        /// <summary>
        /// Copies the new TimeSpan into the parts with the rebuild flag off. Only the Hours,
        /// Minutes and Seconds components are taken, so days and fractions are dropped:
        /// 1.02:03:04.5 sets 2, 3 and 4, while Time itself keeps the full value.
        /// </summary>
        private static void OnTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimePicker timePicker = d as TimePicker;

            if (timePicker != null)
            {
                timePicker.UpdateTimeTriggerEnable = false;
                timePicker.Hour = ((TimeSpan)e.NewValue).Hours;
                timePicker.Minute = ((TimeSpan)e.NewValue).Minutes;
                timePicker.Second = ((TimeSpan)e.NewValue).Seconds;
                timePicker.UpdateTimeTriggerEnable = true;

            }
        }

        #endregion


        /// <summary>
        /// The constructor binds these to the up and down handlers, so executing them on this
        /// control steps the selected part.
        /// </summary>
        private ICommand upCommand = new RoutedCommand();
        public ICommand UpCommand
        {
            get { return upCommand; }
            set { upCommand = value; }
        }

        private ICommand downCommand = new RoutedCommand();
        public ICommand DownCommand
        {
            get { return downCommand; }
            set { downCommand = value; }
        }


    }
}
