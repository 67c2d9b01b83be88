/*
 * Implements an integer spin box. Typed text in the templated Part_InputBox TextBox, the Up and
 * Down keys, and the up and down routed commands all write Value, and stepping wraps between
 * MinValue and MaxValue. OnValueChanged checks each new Value: it sets ValidateResult to Failed
 * when the value is out of range and otherwise stores it as LastValue. When the box loses focus
 * after a failed check, Value is restored from LastValue or MinValue.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalteVel
{
    public class NumberUpDown : Control
    {
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(int),
            typeof(NumberUpDown), new FrameworkPropertyMetadata(int.MaxValue));
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(int),
            typeof(NumberUpDown), new FrameworkPropertyMetadata(0));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int),
            typeof(NumberUpDown), new FrameworkPropertyMetadata(0, OnValueChanged));
        internal static readonly DependencyProperty ValidateResultProperty = DependencyProperty.Register("ValidateResult",
            typeof(ValidateResult), typeof(NumberUpDown), new UIPropertyMetadata(ValidateResult.Succeed));

        static NumberUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumberUpDown),
               new FrameworkPropertyMetadata(typeof(NumberUpDown)));
        }

        public NumberUpDown()
        {
            CommandBindings.Add(new CommandBinding(upCommand, (sender, e) => OnValueAdded()));
            CommandBindings.Add(new CommandBinding(DownCommand, (sender, e) => OnValueReduced()));
        }

        public int MaxValue
        {
            get => (int)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public int MinValue
        {
            get => (int)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public int Value
        {
            get => (int)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        internal ValidateResult ValidateResult
        {
            get => (ValidateResult)GetValue(ValidateResultProperty);
            set => SetValue(ValidateResultProperty, value);
        }

        private TextBox InputBox;
        private int LastValue;

        private ICommand upCommand = new RoutedCommand();
        private ICommand downCommand = new RoutedCommand();

        /// <summary>
        /// Out-of-range values stay in Value but are flagged, and only in-range values update
        /// LastValue. With MinValue 1 and MaxValue 10, typing 25 gives Value 25 and Failed, while
        /// LastValue keeps the previous valid number. Changing the limits does not re-run this
        /// check.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumberUpDown numberUpDown = d as NumberUpDown;
            if (numberUpDown != null)
            {
                int value = (int)e.NewValue;
                if (value > numberUpDown.MaxValue || value < numberUpDown.MinValue)
                {
                    numberUpDown.ValidateResult = ValidateResult.Failed;
                }
                else
                {
                    numberUpDown.LastValue = numberUpDown.Value;
                    numberUpDown.ValidateResult = ValidateResult.Succeed;
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Without a TextBox named Part_InputBox in the template, no text handlers are attached
            // and only the commands change Value.
            InputBox = GetTemplateChild("Part_InputBox") as TextBox;
            if (InputBox != null)
            {
                InputBox.PreviewTextInput += InputBox_PreviewTextInput;
                InputBox.TextChanged += InputBox_TextChanged;
                InputBox.LostFocus += InputBox_LostFocus;
                InputBox.PreviewKeyDown += InputBox_PreviewKeyDown;
            }
        }

        public ICommand UpCommand
        {
            get => upCommand;
            set => upCommand = value;
        }

        public ICommand DownCommand
        {
            get => downCommand;
            set => downCommand = value;
        }

        #region 事件处理

        private void InputBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (ValidateResult == ValidateResult.Failed)
            {
                // LastValue can itself be out of range if the limits changed after it was stored
                // or if it still holds its initial 0, so MinValue is the fallback.
                if (LastValue < MinValue || LastValue > MaxValue)
                {
                    Value = MinValue;
                }
                else
                {
                    Value = LastValue;
                }
            }
        }

        private void InputBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            int value;
            // A failed parse leaves value at 0, so an empty box sets Value to 0 before the range
            // check.
            int.TryParse(InputBox.Text, out value);
            Value = value;
        }

        private void InputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    OnValueAdded();
                    // Puts the caret after the last character; marking the key handled stops the
                    // TextBox's own Up or Down caret movement.
                    InputBox.CaretIndex = InputBox.Text.Length;
                    e.Handled = true;
                    break;
                case Key.Down:
                    OnValueReduced();
                    InputBox.CaretIndex = InputBox.Text.Length;
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        private void InputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int value;
            // Each text chunk must parse as an int, so letters and a lone minus sign are refused.
            if (!int.TryParse(e.Text, out value))
            {
                e.Handled = true;
            }
        }

        private void OnValueAdded()
        {
            // Checking against MaxValue before adding keeps Value from passing it and from
            // overflowing at int.MaxValue. At the top it wraps: with limits 0 and 3, stepping up
            // from 3 gives 0.
            if (Value < MaxValue)
            {
                Value += 1;
            }
            else
            {
                Value = MinValue;
            }
        }

        private void OnValueReduced()
        {
            // At or below MinValue it wraps to MaxValue: with MaxValue 3, stepping down from 0
            // gives 3.
            if (Value > MinValue)
            {
                Value -= 1;
            }
            else
            {
                Value = MaxValue;
            }
        }

        #endregion
    }
}
