/*
 * Unsigned text box that takes only digit and Tab keys and undoes any paste that leaves text not
 * parseable as UInt32. PasteHandler saves the pasted text and the text before it, and the
 * TextChanged handler that follows uses and then clears that state. Empty text is replaced by 0.
 * It has no Min or Max range.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace JalteVel
{
    public class RSPUIntTextBox:RSPTextBox
    {
        #region Members
        /// <summary>
        /// Text before an accepted paste, restored if the combined result isn't a valid UInt32.
        /// </summary>
        private string originalText = string.Empty;
        private string textToPaste = string.Empty;
        #endregion

        #region Ctor
        static RSPUIntTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPUIntTextBox), new FrameworkPropertyMetadata(typeof(RSPUIntTextBox)));
        }
        #endregion

        #region Overrides
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // A local value, so it wins over any style setter for OverridesDefaultStyle.
            this.OverridesDefaultStyle = false;
            this.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(RSPUIntTextBox_MouseRightButtonDown);
            this.MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(RSPUIntTextBox_MouseRightButtonUp);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(RSPUIntTextBox_KeyDown);
            this.TextChanged += new System.Windows.Controls.TextChangedEventHandler(RSPUIntTextBox_TextChanged);
            DataObject.AddPastingHandler(this, (DataObjectPastingEventHandler)PasteHandler);
        }
        #endregion

        #region Events

        /// <summary>
        /// Cancels a paste whose clipboard text doesn't parse as UInt32, so letters and negative
        /// numbers never reach the box; otherwise it records the text as it was before the paste.
        /// </summary>
        private void PasteHandler(object sender, DataObjectPastingEventArgs e)
        {
            originalText = string.Empty;
            textToPaste = Convert.ToString(e.DataObject.GetData(typeof(string)));
            UInt32 temp;
            if (textToPaste != string.Empty && UInt32.TryParse(textToPaste, out temp) == false)
            {
                textToPaste = string.Empty;
                e.CancelCommand();
                return;
            }
            originalText = this.Text;
        }

        /// <summary>
        /// Example: with 4000000000 in the box, pasting a 9 at the end passes PasteHandler but
        /// gives 40000000009, which overflows UInt32, so the text goes back to 4000000000.
        /// </summary>
        private void RSPUIntTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null && string.IsNullOrEmpty(textBox.Text) == true)
            {
                // Setting Text here raises TextChanged again; the nested call sees 0, which
                // parses, and leaves it.
                textBox.Text = "0";
            }

            UInt32 temp;
            if (textToPaste != string.Empty && UInt32.TryParse(textBox.Text, out temp) == false)
            {
                textBox.Text = originalText;
            }
            originalText = textToPaste = string.Empty;
        }

        private void RSPUIntTextBox_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void RSPUIntTextBox_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Same key filter as the signed box: keypad digits and Tab pass, and top-row digits pass
        /// only when the modifier state is not exactly Shift.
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
