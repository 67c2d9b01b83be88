/*
 * Integer spin control whose Value can be stepped by the Up/Down commands or the arrow keys, or
 * typed into the template's Part_InputBox. Every Value change goes through OnValueChanged. It
 * flags an out-of-range value as Failed instead of rejecting it, and otherwise records the value
 * in LastValue. Typed text is filtered to digits and parsed straight into Value, and losing focus
 * while Failed restores LastValue. Stepping wraps around between MinValue and MaxValue.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalteVel
{
    public class NumberUpDown : Control
    {
        static NumberUpDown()
        {

            // Points the default style lookup at a style keyed by this type, which is where
            // Part_InputBox is expected to come from.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumberUpDown), new FrameworkPropertyMetadata(typeof(NumberUpDown)));
        }

        public NumberUpDown()
        {
            // The bindings capture the command objects present at construction, so assigning
            // UpCommand or DownCommand later leaves these bindings on the original RoutedCommand
            // instances.
            this.CommandBindings.Add(new CommandBinding(UpCommand, (sender, e) =>
            {

                OnValueAdded();
            }));

            this.CommandBindings.Add(new CommandBinding(DownCommand, (sender, e) =>
            {

                OnValueReduced();

            }));
        }

        #region Dependency Property
        public int MaxValue
        {
            get
            {
                return (int)this.GetValue(MaxValueProperty);
            }
            set
            {
                this.SetValue(MaxValueProperty, value);
            }
        }

        public int MinValue
        {
            get
            {
                return (int)this.GetValue(MinValueProperty);
            }
            set
            {
                this.SetValue(MinValueProperty, value);
            }
        }

        public int Value
        {
            get
            {
                return (int)this.GetValue(ValueProperty);
            }
            set
            {
                this.SetValue(ValueProperty, value);
            }
        }

        internal ValidateResult ValidateResult
        {
            get
            {
                return (ValidateResult)this.GetValue(ValidateResultProperty);
            }
            set
            {
                this.SetValue(ValidateResultProperty, value);
            }
        }

        /// <summary>
        /// 用于最大值
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty
            .Register("MaxValue", typeof(int), typeof(NumberUpDown), new FrameworkPropertyMetadata(int.MaxValue));

        /// <summary>
        /// 用于最小值
        /// </summary>
        public static readonly DependencyProperty MinValueProperty = DependencyProperty
            .Register("MinValue", typeof(int), typeof(NumberUpDown), new FrameworkPropertyMetadata(0));

        /// <summary>
        /// 用于当前值
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty
            .Register("Value", typeof(int), typeof(NumberUpDown), new FrameworkPropertyMetadata(0, OnValueChanged));

        /// <summary>
        /// 用于输入验证结果
        /// </summary>
        internal static readonly DependencyProperty ValidateResultProperty = DependencyProperty
            .Register("ValidateResult", typeof(ValidateResult), typeof(NumberUpDown), new UIPropertyMetadata(ValidateResult.Succeed));

        /// <summary>
        /// Range check for every Value change. An out-of-range value stays in Value but marks
        /// ValidateResult Failed and leaves LastValue untouched. Changing MinValue or MaxValue does
        /// not run this check. Example with 0..10: typing 7 stores LastValue 7, then 25 gives
        /// Failed with LastValue still 7.
        /// </summary>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumberUpDown numberUpDown = d as NumberUpDown;
            if (numberUpDown != null)
            {
                if ((int)e.NewValue > numberUpDown.MaxValue || (int)e.NewValue < numberUpDown.MinValue)
                {
                    numberUpDown.ValidateResult = ValidateResult.Failed;
                    return;
                }

                // Value already holds the new value here, so this records the last in-range value
                // for InputBox_LostFocus to restore.
                numberUpDown.LastValue = numberUpDown.Value;
                numberUpDown.ValidateResult = ValidateResult.Succeed;
            }
        }

        #endregion

        #region OverrideMethod
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Without a Part_InputBox in the template, the text, focus and arrow-key handling is
            // not attached, but the commands still work.
            this.InputBox = this.GetTemplateChild("Part_InputBox") as TextBox;
            if (this.InputBox != null)
            {
                this.InputBox.PreviewTextInput += this.InputBox_PreviewTextInput;
                this.InputBox.TextChanged += this.InputBox_TextChanged;
                this.InputBox.LostFocus += this.InputBox_LostFocus;
                this.InputBox.PreviewKeyDown += this.InputBox_PreviewKeyDown;
            }
        }
        #endregion

        #region Command
        private ICommand upCommand = new RoutedCommand();
        private ICommand downCommand = new RoutedCommand();

        public ICommand UpCommand
        {
            get { return upCommand; }
            set
            {
                upCommand = value;
            }
        }

        public ICommand DownCommand
        {
            get { return downCommand; }
            set { downCommand = value; }
        }

        #endregion

        #region Value Changed
        private TextBox InputBox;

        private int LastValue;

        private void InputBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // LastValue can itself be out of range if the bounds changed after it was recorded,
            // and then MinValue is used instead. Example with 0..10: LastValue 7 and text 25
            // restore 7 on focus loss.
            if (this.ValidateResult == ValidateResult.Failed)
            {
                if (this.LastValue < this.MinValue || this.LastValue > this.MaxValue)
                {
                    this.Value = this.MinValue;
                    return;
                }
                this.Value = this.LastValue;
            }
        }

        private void InputBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            int j;
            // A failed parse leaves j at 0, so empty text or a number too large for int sets Value
            // to 0.
            int.TryParse(this.InputBox.Text, out j);
            this.Value = j;
        }

        private void InputBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Up:
                    this.OnValueAdded();
                    // Marking the key handled stops the TextBox's own caret movement, and the
                    // caret is put after the last character of the current text.
                    this.InputBox.CaretIndex = this.InputBox.Text.Length;
                    e.Handled = true;
                    break;
                case Key.Down:
                    this.OnValueReduced();
                    this.InputBox.CaretIndex = this.InputBox.Text.Length;
                    e.Handled = true;
                    break;
            }
        }

        private void InputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int i;
            // Each typed chunk must parse as an int, so digits pass while letters and a lone minus
            // or plus sign are dropped.
            if (!int.TryParse(e.Text, out i))
            {
                e.Handled = true;
            }
        }

        private void OnValueAdded()
        {
            // Wraps to MinValue once MaxValue is reached or exceeded. Example with 0..9: 9 becomes
            // 0, and a Failed value of 25 also becomes 0.
            if (this.Value < this.MaxValue)
            {
                this.Value++;
                return;
            }
            this.Value = this.MinValue;
        }

        private void OnValueReduced()
        {
            // Wraps to MaxValue at or below MinValue. With the default MaxValue of int.MaxValue,
            // stepping down from 0 jumps to int.MaxValue.
            if (this.Value > this.MinValue)
            {
                this.Value--;
                return;
            }
            this.Value = this.MaxValue;
        }
        #endregion
    }



}
