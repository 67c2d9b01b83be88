/*
 * Edits a time of day through three template TextBoxes that feed the Hour, Minute and Second
 * dependency properties, whose change callbacks wrap out-of-range values and rebuild the Time
 * TimeSpan. Arrow keys, typed digits and the Up/Down commands each change one part through those
 * properties. Setting Time runs the other way, splitting it into parts while a flag stops the part
 * callbacks from rebuilding Time midway. Focus decides the selected part, and each selection
 * change raises SelectedChangedEvent, whose built-in handler resets a part left empty to zero.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalteVel
{
    public class TimePicker : Control
    {
        static TimePicker()
        {
            // Points the default style key at this type, so a theme style keyed to TimePicker,
            // which must supply the template and its named parts, is used instead of the plain
            // Control style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimePicker), new FrameworkPropertyMetadata(typeof(TimePicker)));
        }

        /// <summary>
        /// get button click trigger update date and time
        /// </summary>
        private bool UpdateTimeTriggerEnable = true;
        /// <summary>
        /// up time command
        /// </summary>
        private ICommand upCommand = new RoutedCommand();

        /// <summary>
        /// up command property
        /// </summary>
        public ICommand UpCommand 
        { 
            get 
            { 
                return upCommand; 
            } 
            set 
            { 
                upCommand = value; 
            } 
        }

        /// <summary>
        /// down time command
        /// </summary>
        private ICommand downCommand = new RoutedCommand();

        /// <summary>
        /// down command property
        /// </summary>
        public ICommand DownCommand 
        { 
            get 
            { 
                return downCommand; 
            } 
            set 
            { 
                downCommand = value; 
            } 
        }

        /// <summary>
        /// constract function
        /// </summary>
        public TimePicker()
        {
            // The bindings capture the command objects held at construction, so a command assigned
            // later through UpCommand or DownCommand is not bound by these lines.
            CommandBindings.Add(new CommandBinding(upCommand, OnUpButtonClick));
            CommandBindings.Add(new CommandBinding(DownCommand, OnDownButtonClick));
            // Subscribing the built-in handler here means SelectedChangedEvent always has at least
            // one handler, which the SelectedItem setter relies on when it invokes the event
            // directly.
            SelectedChangedEvent += new TimePickerSelectedChangedEventHandler(TimePicker_SelectedChangedEvent);
        }


        /// <summary>
        /// selected time part changed event 
        /// </summary>
        public event TimePickerSelectedChangedEventHandler SelectedChangedEvent;

        #region base override

        /// <summary>
        /// when TimePicker object has initialized
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Each part is looked up by name and wired only when the template provides it as a
            // TextBox. All three boxes share the focus and text-input handlers, while each gets
            // its own key handler that knows its neighbours.
            base.OnApplyTemplate();
            //get text box object from control
            HourItem = GetTemplateChild("Part_Hour") as TextBox;
            if (HourItem != null)
            {
                HourItem.PreviewTextInput += TextBox_PreviewTextInput;
                HourItem.GotFocus += TextBox_GotFocus;
                HourItem.LostFocus += TextBox_LostFocus;
                HourItem.PreviewKeyDown += HourItem_PreviewKeyDown;
            }
            MinuteItem = GetTemplateChild("Part_Minute") as TextBox;
            if (MinuteItem != null)
            {
                MinuteItem.GotFocus += TextBox_GotFocus;
                MinuteItem.LostFocus += TextBox_LostFocus;
                MinuteItem.PreviewTextInput += TextBox_PreviewTextInput;
                MinuteItem.PreviewKeyDown += MinuteItem_PreviewKeyDown;
            }
            SecondItem = GetTemplateChild("Part_Second") as TextBox;
            if (SecondItem != null)
            {
                SecondItem.GotFocus += TextBox_GotFocus;
                SecondItem.LostFocus += TextBox_LostFocus;
                SecondItem.PreviewTextInput += TextBox_PreviewTextInput;
                SecondItem.PreviewKeyDown += SecondItem_PreviewKeyDown;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// has hour minute seconds text box focused
        /// </summary>
        public bool HasElementFocused
        {
            // True while any of the three boxes holds focus; it is set by TextBox_GotFocus and
            // cleared by TextBox_LostFocus, and defaults to false.
            get { return (bool)GetValue(HasElementFocusedProperty); }
            set { SetValue(HasElementFocusedProperty, value); }
        }

        /// <summary>
        /// hour part
        /// </summary>
        public int Hour
        {
            // Kept within 0 to 23 by OnHourChanged, which turns 24 or more into 0 and any negative
            // value into 23.
            get { return (int)GetValue(HourProperty); }
            set { SetValue(HourProperty, value); }
        }

        /// <summary>
        /// minute part
        /// </summary>
        public int Minute
        {
            // Kept within 0 to 59 by OnMinuteChanged.
            get { return (int)GetValue(MinuteProperty); }
            set { SetValue(MinuteProperty, value); }
        }

        /// <summary>
        /// second part
        /// </summary>
        public int Second
        {
            // Kept within 0 to 59 by OnSecondChanged.
            get { return (int)GetValue(SecondProperty); }
            set { SetValue(SecondProperty, value); }
        }

        /// <summary>
        /// time dependency property
        /// </summary>
        public TimeSpan Time
        {
            // Rebuilt from the three parts whenever one of them changes. Setting it pushes Hours,
            // Minutes and Seconds back into the parts, and whole days are dropped.
            get { return (TimeSpan)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }

        /// <summary>
        /// on item selected change
        /// </summary>
        public TimePickerItem SelectedItem
        {
            get { return (TimePickerItem)GetValue(SelectedItemProperty); }
            // Raises SelectedChangedEvent before storing the new value, passing both parts and the
            // current text of each part's box. It fires even when the item does not change. Only
            // this CLR setter raises it, since SetValue or a binding goes around it.
            set
            {
                //send selected item changed event
                var oldItem = (TimePickerItem)GetValue(SelectedItemProperty);
                SelectedChangedEvent(this, new TimePickerSelectedChangedEventAgrs(oldItem, value, GetItemValue(oldItem), GetItemValue(value)));
                //set new value
                SetValue(SelectedItemProperty, value);
            }
        }

        #endregion
        #region dependency property

        public static readonly DependencyProperty HasElementFocusedProperty =
            DependencyProperty.Register("HasElementFocused", typeof(bool), typeof(TimePicker), new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Hour, Minute and Second each default to 0 and send every change through a callback that
        /// wraps the value and recomputes Time.
        /// </summary>
        public static readonly DependencyProperty HourProperty =
            DependencyProperty.Register("Hour", typeof(int), typeof(TimePicker), new FrameworkPropertyMetadata(0, OnHourChanged));
        public static readonly DependencyProperty MinuteProperty =
            DependencyProperty.Register("Minute", typeof(int), typeof(TimePicker), new FrameworkPropertyMetadata(0, OnMinuteChanged));
        public static readonly DependencyProperty SecondProperty =
           DependencyProperty.Register("Second", typeof(int), typeof(TimePicker), new FrameworkPropertyMetadata(0, OnSecondChanged));
        /// <summary>
        /// Defaults to TimePickerItem.Second, the zero value of that enum.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(TimePickerItem), typeof(TimePicker), new FrameworkPropertyMetadata(TimePickerItem.Second));
        /// <summary>
        /// Any change calls OnTimeChanged, which splits the new value back into the three parts.
        /// </summary>
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(TimeSpan), typeof(TimePicker), new FrameworkPropertyMetadata(TimeSpan.Zero, OnTimeChanged));

        #endregion
        #region event handle

        /// <summary>
        /// Up and Down step the second by one, wrapping through OnSecondChanged (0 down gives 59),
        /// then restore the saved caret position. Left at the very start of the box moves focus to
        /// the minute box. Setting Handled keeps the TextBox from also acting on these keys.
        /// </summary>
        private void SecondItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var currendCaretIndex = SecondItem.CaretIndex;
            switch (e.Key)
            {
                case Key.Up:
                    Second += 1;
                    SecondItem.CaretIndex = currendCaretIndex;
                    e.Handled = true;
                    break;
                case Key.Down:
                    Second -= 1;
                    SecondItem.CaretIndex = currendCaretIndex;
                    e.Handled = true;
                    break;
                case Key.Left:
                    if (SecondItem.CaretIndex == 0)
                    {
                        MinuteItem.Focus();
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Up and Down step the minute the same way. Right at caret 2, the end of a two-digit
        /// value, jumps to the seconds box, and Left at caret 0 jumps to the hour box; in other
        /// positions the arrows move the caret as usual.
        /// </summary>
        private void MinuteItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var currendCaretIndex = MinuteItem.CaretIndex;
            switch (e.Key)
            {
                case Key.Up:
                    Minute += 1;
                    MinuteItem.CaretIndex = currendCaretIndex;
                    e.Handled = true;
                    break;
                case Key.Down:
                    Minute -= 1;
                    MinuteItem.CaretIndex = currendCaretIndex;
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
            }
        }

        /// <summary>
        /// Up and Down step the hour with wrap-around (23 up gives 0). Right at caret 2 moves to
        /// the minute box. Left has no box before it, so it is left to the TextBox.
        /// </summary>
        private void HourItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var currendCaretIndex = HourItem.CaretIndex;
            switch (e.Key)
            {
                case Key.Up:
                    Hour += 1;
                    HourItem.CaretIndex = currendCaretIndex;
                    e.Handled = true;
                    break;
                case Key.Down:
                    Hour -= 1;
                    HourItem.CaretIndex = currendCaretIndex;
                    e.Handled = true;
                    break;
                case Key.Right:
                    if (HourItem.CaretIndex == 2)
                    {
                        MinuteItem.Focus();
                        e.Handled = true;
                    }
                    break;
            }
        }


        /// <summary>
        /// These are the template parts found in OnApplyTemplate; they stay null until a template
        /// providing them is applied.
        /// </summary>
        private TextBox HourItem;
        private TextBox MinuteItem;
        private TextBox SecondItem;

        /// <summary>
        /// Takes over all typed input. Non-numeric text is rejected, and numeric text is never
        /// inserted by the TextBox itself, because Handled is set at the end. Instead it is turned
        /// into a value for the selected part.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //if input is'nt a number
            int inputValue;
            // TryParse fails for letters, spaces and lone signs, so those keystrokes are swallowed
            // and nothing changes.
            if (!int.TryParse(e.Text, out inputValue))
            {
                e.Handled = true;
                return;
            }
            var moveNextItem = false;
            int currentValue = 0;
            // The box is chosen by the selected part rather than the sender; that part was set
            // when the box got focus.
            switch (SelectedItem)
            {
                case TimePickerItem.Hour:
                    {
                        moveNextItem = IsNeedMoveNextTextBox(e.Text, HourItem, out currentValue);
                        // A digit typed after the first position completes the hour, so focus
                        // moves to the minute box before Hour is assigned. A digit typed at the
                        // start keeps focus here, and the caret is placed after it.
                        if (moveNextItem)
                        {                            
                            MinuteItem.Focus();
                        }
                        // Values above 23 are wrapped by OnHourChanged: typing 3 then 5 gives 35,
                        // which becomes 0.
                        Hour = currentValue;
                        if(!moveNextItem)
                        {
                            HourItem.CaretIndex = 1;
                        }
                        break;
                    }
                case TimePickerItem.Minute:
                    {
                        moveNextItem = IsNeedMoveNextTextBox(e.Text, MinuteItem, out currentValue);
                        if (moveNextItem)
                        {
                            SecondItem.Focus();
                        }
                        Minute = currentValue;
                        if (!moveNextItem)
                        {
                            MinuteItem.CaretIndex = 1;
                        }
                        break;
                    }
                case TimePickerItem.Second:
                    {
                        // Seconds is the last box, so the move signal is ignored and the caret
                        // always goes back to 1, just after the first digit.
                        IsNeedMoveNextTextBox(e.Text, SecondItem, out currentValue);
                        Second = currentValue;
                        SecondItem.CaretIndex = 1;
                        break;
                    }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Builds a two-digit value from the typed digit and the box text. At caret 0 the digit
        /// takes the first position and keeps any existing second character: text "07" plus input
        /// "1" gives 17, and the method returns false. At any later caret the digit follows the
        /// existing first character and the part counts as complete. Empty text at caret 0 gives
        /// the digit alone.
        /// </summary>
        private bool IsNeedMoveNextTextBox(string inputText, TextBox textBox, out int value)
        {
            //if need move next control
            bool needMoveFocus = false;
            if (textBox.CaretIndex == 0)
            {
                if (textBox.Text.Length > 1)
                {
                    inputText += textBox.Text[1];
                }
                value = int.Parse(inputText);
            }
            else
            {
                // A char plus a string concatenates, so text "17" with input "5" gives "1" + "5" =
                // "15", which parses to 15, not a numeric sum.
                value = int.Parse(textBox.Text[0] + inputText);
                needMoveFocus = true;
            }
            return needMoveFocus;
        }

        /// <summary>
        /// Returns the text currently shown in the part's box, which may be empty. The default
        /// branch returns null for values outside the three parts.
        /// </summary>
        private object GetItemValue(TimePickerItem item)
        {
            switch (item)
            {
                case TimePickerItem.Hour:
                    {
                        return HourItem.Text;
                    }
                case TimePickerItem.Minute:
                    {
                        return MinuteItem.Text;
                    }
                case TimePickerItem.Second:
                    {
                        return SecondItem.Text;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Steps the selected part down by one. Wrapping is left to the change callbacks, so minute
        /// 0 becomes 59 without borrowing from the hour.
        /// </summary>
        private void OnDownButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            switch (SelectedItem)
            {
                case TimePickerItem.Hour:
                    {
                        Hour -= 1;
                        break;
                    }
                case TimePickerItem.Minute:
                    {
                        Minute -= 1;
                        break;
                    }
                case TimePickerItem.Second:
                    {
                        Second -= 1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Mirrors the down handler: second 59 steps to 0 with no carry into the minute.
        /// </summary>
        private void OnUpButtonClick(object sender, ExecutedRoutedEventArgs e)
        {
            switch (SelectedItem)
            {
                case TimePickerItem.Hour:
                    {
                        Hour += 1;
                        break;
                    }
                case TimePickerItem.Minute:
                    {
                        Minute += 1;
                        break;
                    }
                case TimePickerItem.Second:
                    {
                        Second += 1;
                        break;
                    }
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt != null)
            {
                // Selecting the focused part fires SelectedChangedEvent for the part being left.
                // The cast needs each box's Tag to hold its TimePickerItem.
                SelectedItem = (TimePickerItem)txt.Tag;
                txt.SelectAll();
                HasElementFocused = true;
            }            
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // The flag is cleared only when none of the three boxes reports focus.
            if (!HourItem.IsFocused && !MinuteItem.IsFocused && !SecondItem.IsFocused)
            {
                HasElementFocused = false;
            }
        }

        /// <summary>
        /// Resets the part being left to zero when its box is empty. If the property is already 0,
        /// setting it again is not a change and runs no callback, so "00" is written to the text
        /// directly; otherwise the property is set to 0.
        /// </summary>
        private void TimePicker_SelectedChangedEvent(object sender, TimePickerSelectedChangedEventAgrs e)
        {
            string oldValue = e.OldItemValue as string;
            // OldItemValue carries the old box's text. The "as string" cast turns any other value
            // into null, which counts as empty here.
            if (string.IsNullOrEmpty(oldValue))
            {
                switch (e.OldItem)
                {
                    case TimePickerItem.Hour:
                        {
                            if (Hour == 0)
                            {
                                HourItem.Text = "00";
                            }
                            else
                            {
                                Hour = 0;
                            }
                            break;
                        }
                    case TimePickerItem.Minute:
                        {
                            if (Minute == 0)
                            {
                                MinuteItem.Text = "00";
                            }
                            else
                            {
                                Minute = 0;
                            }
                            break;
                        }
                    case TimePickerItem.Second:
                        {
                            if (Second == 0)
                            {
                                SecondItem.Text = "00";
                            }
                            else
                            {
                                Second = 0;
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Wraps out-of-range hours. The corrective assignment re-enters this callback with the
        /// valid value, and that inner call updates Time. The outer call then builds the same Time
        /// again from the now-valid parts, which is no change.
        /// </summary>
        private static void OnHourChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as TimePicker;
            if (self != null)
            {
                //validate control value
                var newValue = (int)e.NewValue;
                if (newValue >= 24)
                {
                    self.Hour = 0;
                }
                else if(newValue < 0)
                {
                    self.Hour = 23;
                }

                //update time
                if (self.UpdateTimeTriggerEnable)
                {
                    self.Time = new TimeSpan(self.Hour,self.Minute,self.Second);
                }
            }
        }

        /// <summary>
        /// Wraps minutes the same way: 60 or more gives 0, and a negative value gives 59.
        /// </summary>
        private static void OnMinuteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as TimePicker;
            if (self != null)
            {
                //validate control value
                var newValue = (int)e.NewValue;
                if (newValue >= 60)
                {
                    self.Minute = 0;
                }
                else if (newValue < 0)
                {
                    self.Minute = 59;
                }
                //update time
                if (self.UpdateTimeTriggerEnable)
                {
                    self.Time = new TimeSpan(self.Hour, self.Minute, self.Second);
                }
            }
        }

        /// <summary>
        /// Wraps seconds like minutes, so 60 gives 0 and -1 gives 59, then rebuilds Time unless
        /// OnTimeChanged is feeding the parts.
        /// </summary>
        private static void OnSecondChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as TimePicker;
            if (self != null)
            {
                //validate control value
                var newValue = (int)e.NewValue;
                if (newValue >= 60)
                {
                    self.Second = 0;
                }
                else if (newValue < 0)
                {
                    self.Second = 59;
                }
                //update time
                if (self.UpdateTimeTriggerEnable)
                {
                    self.Time = new TimeSpan(self.Hour, self.Minute, self.Second);
                }
            }
        }

        /// <summary>
        /// Splits the new Time into parts with the trigger flag off, so the part callbacks do not
        /// rebuild Time from a mix of old and new parts. For example, when moving from 01:59:00 to
        /// 02:00:00, setting Hour first would otherwise build 02:59:00 and overwrite the Time being
        /// applied. TimeSpan.Hours ignores whole days, so 1.02:03:04 gives 2, 3 and 4. A negative
        /// Time gives negative parts, which the callbacks wrap to the top of their range.
        /// </summary>
        private static void OnTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var self = d as TimePicker;
            if (self != null)
            {
                //update disable
                self.UpdateTimeTriggerEnable = false;
                //set hour minute second property 
                self.Hour = ((TimeSpan)e.NewValue).Hours;
                self.Minute = ((TimeSpan)e.NewValue).Minutes;
                self.Second = ((TimeSpan)e.NewValue).Seconds;
                //update enable
                self.UpdateTimeTriggerEnable = true;
            }
        }


        #endregion
    }
    /// <summary>
    /// time selected changed event agrs
    /// </summary>
    public class TimePickerSelectedChangedEventAgrs : RoutedEventArgs
    {
        /// <summary>
        /// old item
        /// </summary>
        public TimePickerItem OldItem { get; set; }
        /// <summary>
        /// new item
        /// </summary>
        public TimePickerItem NewItem { get; set; }
        /// <summary>
        /// old item value
        /// </summary>
        public object OldItemValue { get; set; }
        /// <summary>
        /// new item value
        /// </summary>
        public object NewItemValue { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="oldItem"></param>
        /// <param name="newItem"></param>
        /// <param name="oldItemValue"></param>
        /// <param name="newItemValue"></param>
        public TimePickerSelectedChangedEventAgrs(TimePickerItem oldItem, TimePickerItem newItem,object oldItemValue, object newItemValue)
        {
            // Holds both parts and the box texts captured by the SelectedItem setter. No
            // RoutedEvent is set, because these args are passed through a plain CLR event.
            OldItem = oldItem;
            NewItem = newItem;
            OldItemValue = oldItemValue;
            NewItemValue = newItemValue;
        }
    }

    /// <summary>
    /// selected time part changed event handler
    /// </summary>
    public delegate void TimePickerSelectedChangedEventHandler(object sender, TimePickerSelectedChangedEventAgrs e);
}
