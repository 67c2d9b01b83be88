/*
 * Integer text box that takes only digit and Tab keys, checks pasted text, and clamps the typed
 * value into the Min..Max range. PasteHandler records an accepted paste in textToPaste and
 * originalText. The TextChanged handler that follows uses that state to undo a paste whose result
 * doesn't parse, and then clears it. Next the text is parsed and replaced by Max or Min when it is
 * out of range, or by Min when it can't be parsed at all. Right-button presses are marked handled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace JalteVel
{
    public class RSPIntTextBox : RSPTextBox
    {
        #region Members

        /// <summary>
        /// Text as it stood just before an accepted paste; TextChanged puts it back when the pasted
        /// result is rejected.
        /// </summary>
        private string originalText = string.Empty;
        /// <summary>
        /// Non-empty only between an accepted paste and the TextChanged it causes, and that is what
        /// switches on the paste check there.
        /// </summary>
        private string textToPaste = string.Empty;

        /// <summary>
        /// Inclusive bounds applied by the TextChanged handler; the defaults give 0..65535.
        /// </summary>
        public static readonly DependencyProperty MaxProperty = DependencyProperty.Register("Max", typeof(int), typeof(RSPIntTextBox), new FrameworkPropertyMetadata(65535));
        public static readonly DependencyProperty MinProperty = DependencyProperty.Register("Min", typeof(int), typeof(RSPIntTextBox), new FrameworkPropertyMetadata(0));
        #endregion

        #region Props

        /// <summary>
        /// Gets or sets the maximum value
        /// </summary>
        public int Max
        {
            get { return (int)GetValue(MaxProperty); }
            set { SetValue(MaxProperty, value); }
        }
        /// <summary>
        /// Gets or sets the minimum value
        /// </summary>
        public int Min
        {
            get { return (int)GetValue(MinProperty); }
            set { SetValue(MinProperty, value); }
        }
        #endregion

        #region Ctor
        static RSPIntTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPIntTextBox), new FrameworkPropertyMetadata(typeof(RSPIntTextBox)));
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Handlers are attached once per instance during initialization.
        /// DataObject.AddPastingHandler hooks the paste pipeline, so a paste is seen before the
        /// text changes.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(RSPUIntTextBox_MouseRightButtonDown);
            this.MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(RSPUIntTextBox_MouseRightButtonUp);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(RSPUIntTextBox_KeyDown);
            this.TextChanged += new System.Windows.Controls.TextChangedEventHandler(RSPIntTextBox_TextChanged);
            DataObject.AddPastingHandler(this, (DataObjectPastingEventHandler)PasteHandler);
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs before the pasted text is inserted. Clipboard text that isn't an Int32 cancels the
        /// paste outright. Numeric text is let through, and the current text is saved so
        /// TextChanged can restore it if the combined result is rejected. Convert.ToString turns a
        /// missing string format into an empty string, which skips the check.
        /// </summary>
        private void PasteHandler(object sender, DataObjectPastingEventArgs e)
        {
            originalText = string.Empty;
            textToPaste = Convert.ToString(e.DataObject.GetData(typeof(string)));
            Int32 temp;
            if (textToPaste != string.Empty && Int32.TryParse(textToPaste, out temp) == false)
            {
                textToPaste = string.Empty;
                e.CancelCommand();
                return;
            }
            originalText = this.Text;
        }

        /// <summary>
        /// Every change, typed or pasted, passes here. Writing Text from inside this handler raises
        /// TextChanged again, so a correction re-enters once with the paste state already cleared.
        /// Example with Max 65535: pasting 70000 into an empty box passes both parse checks, then
        /// 70000 &gt; Max sets the text to 65535, and the nested call finds that in range.
        /// </summary>
        private void RSPIntTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            UInt32 temp;
            if (textToPaste != string.Empty && UInt32.TryParse(textBox.Text, out temp)== false)
            {
                textBox.Text = originalText;
            }
            // Clearing before any clamping keeps the nested call that clamping causes from running
            // the paste check again.
            originalText = textToPaste = string.Empty;
            int value;
            try
            {
                // int.Parse throws on empty text, on values beyond Int32 and on anything else not
                // numeric. The catch then resets the text to Min, so emptying the box shows Min.
                value = int.Parse(textBox.Text);
                if (value > Max)
                {
                    textBox.Text = Max.ToString();
                }
                if (value < Min)
                {
                    textBox.Text = Min.ToString();
                }
            }
            catch
            {
                textBox.Text = Min.ToString();
            }
        }

        /// <summary>
        /// Both right-button handlers mark the event handled, so later handlers on the route that
        /// don't ask for handled events never see it.
        /// </summary>
        private void RSPUIntTextBox_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void RSPUIntTextBox_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Lets through keypad digits, Tab, and top-row digits unless the modifier state is exactly
        /// Shift; every other key is marked handled. Shift held together with Ctrl is not exactly
        /// Shift, so a digit still passes.
        /// </summary>
        private void RSPUIntTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key.ToString() == "Tab")
            {
                e.Handled = false;
            }
            else if ((e.Key >= Key.D0 && e.Key <= Key.D9) && e.KeyboardDevice.Modifiers != ModifierKeys.Shift)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
