/*
 * Restricts a text box to typing a decimal number: digits from the number row or keypad and at
 * most one period, with Ctrl+V paste and right-button presses blocked. The handlers and the key
 * binding are attached in OnInitialized, after the base setup has run.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalteVel
{
    public class RSPDoubleTextBox : RSPTextBox
    {

        static RSPDoubleTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPDoubleTextBox), new FrameworkPropertyMetadata(typeof(RSPDoubleTextBox)));
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            MouseRightButtonDown += RSPUIntTextBox_MouseRightButtonDown;
            MouseRightButtonUp += RSPUIntTextBox_MouseRightButtonUp;
            KeyDown += RSPUIntTextBox_KeyDown;

            // Binding Ctrl+V to NotACommand takes that gesture away from the paste command.
            KeyBinding kb = new KeyBinding();
            kb.Command = ApplicationCommands.NotACommand;
            kb.Key = Key.V;
            kb.Modifiers = ModifierKeys.Control;

            InputBindings.Add(kb);
        }

        void RSPUIntTextBox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Right-button presses and releases are marked handled, so later handlers on the route do
        /// not act on them.
        /// </summary>
        void RSPUIntTextBox_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        void RSPUIntTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Keypad digits, the keypad decimal key and Tab are allowed; a period is rejected when
            // Text already holds one, for example in "3.1".
            if ((Key.NumPad0 <= e.Key && e.Key <= Key.NumPad9) || e.Key == Key.Decimal || e.Key.ToString() == "Tab")
            {

                if (Text.Contains(".") && e.Key == Key.Decimal)
                    e.Handled = true;
                else
                    e.Handled = false;
                
            }
            else if ((Key.D0 <= e.Key && e.Key <= Key.D9 || e.Key == Key.OemPeriod) &&
                     e.KeyboardDevice.Modifiers != ModifierKeys.Shift)
            {
                // Number-row digits and the period pass only without Shift, so Shift+8 is
                // rejected; the keypad branch above has no such check.
                if (Text.Contains(".") && e.Key == Key.OemPeriod)
                    e.Handled = true;
                else
                    e.Handled = false;
                
            }
            else
            {
                // Every other key, letters and minus included, is marked handled as rejected.
                e.Handled = true;
            }
        }
    }
}
