/*
 * Provides WPF text box controls that each look up their own default style and accept only whole
 * numbers. RSPUIntTextBox and BELTARIAIntTextBox follow one pattern. A key filter lets through
 * only digit keys and Tab. A pasting handler rejects clipboard text that is not a number and
 * records the box's text as it was before the paste. The TextChanged handler then checks the
 * combined result and restores that recorded text if it no longer parses. BELTARIAIntTextBox adds
 * Min and Max bounds and clamps the value on every change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace JalteVel
{
    /// <summary>
    /// Tab control that adds nothing but its own default style key, so a theme can give it a
    /// template separate from TabControl's.
    /// </summary>
    public class TabControlLeft : TabControl
    {
        static TabControlLeft()
        {
            //This OverrideMetadata call tells the system that this element wants to provide a style that is different than its base class.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlLeft),
                    new FrameworkPropertyMetadata(typeof(TabControlLeft)));
        }
    }
    #region BELTARIA TextBox Classes
    /// <summary>
    /// Common base for the numeric boxes; it only switches to its own default style key, like
    /// TabControlLeft.
    /// </summary>
    public class BELTARIATextBox : System.Windows.Controls.TextBox
    {
        static BELTARIATextBox()
        {
            //This OverrideMetadata call tells the system that this element wants to provide a style that is different than its base class.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIATextBox),
                    new FrameworkPropertyMetadata(typeof(BELTARIATextBox)));
        }
    }

    /// <summary>
    /// Text box for unsigned 32-bit values. The two fields carry state from PasteHandler to the
    /// TextChanged event that the accepted paste raises next.
    /// </summary>
    public class RSPUIntTextBox : BELTARIATextBox
    {
        /// <summary>
        /// Text present just before an accepted paste; TextChanged restores it if the pasted result
        /// fails to parse.
        /// </summary>
        private string originalText = string.Empty;
        /// <summary>
        /// Clipboard text of the current paste, or empty when the latest change was not a paste. A
        /// non-empty value is what makes TextChanged validate the result.
        /// </summary>
        private string textToPaste = string.Empty;

        #region Constructor
        /// <summary>
        /// Static constructor
        /// </summary>
        static RSPUIntTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPUIntTextBox),
                    new FrameworkPropertyMetadata(typeof(RSPUIntTextBox)));
        }
        #endregion

        #region Override Events Methods
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Keeps the style found through the default style key in effect instead of letting it
            // be suppressed.
            OverridesDefaultStyle = false;
            MouseRightButtonDown += new MouseButtonEventHandler(RSPUIntTextBox_MouseRightButtonDown);
            MouseRightButtonUp += new MouseButtonEventHandler(RSPUIntTextBox_MouseRightButtonUp);
            KeyDown += new KeyEventHandler(RSPUIntTextBox_KeyDown);
            TextChanged += new TextChangedEventHandler(RSPUIntTextBox_TextChanged);
            DataObject.AddPastingHandler(this, PasteHandler); // Catch pasting of non-numeric values   
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Runs before a paste is applied. Clipboard data without text comes back from
        /// Convert.ToString as an empty string, so it is let through unchecked. Pasted text that is
        /// not itself an unsigned 32-bit number, such as "12a" or "-5", cancels the paste and
        /// leaves the box unchanged.
        /// </summary>
        private void PasteHandler(object sender, DataObjectPastingEventArgs e)
        {
            originalText = string.Empty;
            textToPaste = Convert.ToString(e.DataObject.GetData(typeof(string)));
            if (textToPaste != string.Empty)
            {
                uint result;
                if (!UInt32.TryParse(textToPaste, out result))
                {
                    textToPaste = string.Empty;
                    e.CancelCommand();
                    return;
                }
            }
            // Captured before the paste lands, so this is the value TextChanged can put back.
            originalText = Text;
        }

        #endregion

        #region EventHandlers
        // Restore numeric original value when non-numeric value is inserted
        private void RSPUIntTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Clearing the box writes "0" back. The assignment raises TextChanged again, and the
            // nested call sees non-empty text.
            if (textBox != null) if (string.IsNullOrEmpty(textBox.Text)) textBox.Text = "0";
            uint result;
            // The whole text after the paste is checked, not just the pasted part. "429496729"
            // with "6" pasted at the end gives "4294967296", one above UInt32.MaxValue, so
            // TryParse fails and "429496729" is restored.
            if (textToPaste != string.Empty && !UInt32.TryParse(textBox.Text, out result))
            {
                textBox.Text = originalText;
            }
            // Clearing both fields here means later typed edits are not treated as pastes.
            originalText = textToPaste = string.Empty;
        }

        /// <summary>
        /// Marking right-button presses and releases handled stops them from bubbling on to
        /// ancestor elements.
        /// </summary>
        private void RSPUIntTextBox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void RSPUIntTextBox_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Lets keypad digits and Tab through. Top-row digits also pass unless Shift is the only
        /// modifier held, since Shift with a top-row digit normally produces a symbol. Every other
        /// key is marked handled. Tab is matched by comparing the enum value's name.
        /// </summary>
        private void RSPUIntTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key.ToString() == "Tab")
            {
                e.Handled = false;
            }
            else if ((e.Key >= Key.D0 && e.Key <= Key.D9) && (e.KeyboardDevice.Modifiers != ModifierKeys.Shift))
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

    /// <summary>
    /// Signed integer box limited to the range Min to Max, which default to 0 and 65535. It reuses
    /// the paste, key and right-button handling of RSPUIntTextBox.
    /// </summary>
    public class BELTARIAIntTextBox : BELTARIATextBox
    {
        private string originalText = string.Empty;
        private string textToPaste = string.Empty;

        #region Constructor
        static BELTARIAIntTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BELTARIAIntTextBox),
                    new FrameworkPropertyMetadata(typeof(BELTARIAIntTextBox)));
        }
        #endregion

        #region dependency properties
        //  Max Property
        public static readonly DependencyProperty MaxProperty =
            DependencyProperty.Register("Max", typeof(int), typeof(BELTARIAIntTextBox),
                new FrameworkPropertyMetadata(65535));

        public int Max
        {
            get
            {
                return (int)GetValue(MaxProperty);
            }
            set
            {
                SetValue(MaxProperty, value);
            }
        }
        // Min Property      
        public static readonly DependencyProperty MinProperty =
            DependencyProperty.Register("Min", typeof(int), typeof(BELTARIAIntTextBox),
                new FrameworkPropertyMetadata(0));

        public int Min
        {
            get
            {
                return (int)GetValue(MinProperty);
            }
            set
            {
                SetValue(MinProperty, value);
            }
        }
        #endregion

        #region Override Events Methods
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            MouseRightButtonDown += new MouseButtonEventHandler(RSPUIntTextBox_MouseRightButtonDown);
            MouseRightButtonUp += new MouseButtonEventHandler(RSPUIntTextBox_MouseRightButtonUp);
            KeyDown += new KeyEventHandler(RSPUIntTextBox_KeyDown);
            TextChanged += new TextChangedEventHandler(BELTARIAIntTextBox_TextChanged);
            DataObject.AddPastingHandler(this, PasteHandler); // Catch pasting of non-numeric values   
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Same paste check as RSPUIntTextBox, except the pasted text only has to parse as a signed
        /// 32-bit number, so a pasted "-5" gets past this step.
        /// </summary>
        private void PasteHandler(object sender, DataObjectPastingEventArgs e)
        {
            originalText = string.Empty;
            textToPaste = Convert.ToString(e.DataObject.GetData(typeof(string)));
            if (textToPaste != string.Empty)
            {
                int result;
                if (!Int32.TryParse(textToPaste, out result))
                {
                    textToPaste = string.Empty;
                    e.CancelCommand();
                    return;
                }
            }
            originalText = Text;
        }

        #endregion

        #region EventHandlers
        // Restore numeric original value when non-numeric value is inserted
        private void BELTARIAIntTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // The combined text must parse as unsigned here. After a pasted "-5" the text fails
            // this check and the pre-paste text is restored.
            uint result;
            if (textToPaste != string.Empty && !UInt32.TryParse(textBox.Text, out result))
            {
                textBox.Text = originalText;
            }
            originalText = textToPaste = string.Empty;

            // Clamps to the bounds. Each assignment raises TextChanged again, and the nested pass
            // finds the value in range. With Max 100, typing "150" turns the text into "100".
            try
            {
                int value = Int32.Parse(textBox.Text);
                if (value > Max) textBox.Text = Max.ToString();
                if (value < Min) textBox.Text = Min.ToString();
            }
            catch (Exception)
            {
                // Empty text makes Int32.Parse throw a FormatException, and digits beyond the
                // Int32 range make it throw an OverflowException; both reset the box to Min.
                textBox.Text = Min.ToString();
            }
        }

        private void RSPUIntTextBox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void RSPUIntTextBox_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Same key filter as RSPUIntTextBox; the minus keys are marked handled, so negative values
        /// cannot be typed.
        /// </summary>
        private void RSPUIntTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key.ToString() == "Tab")
            {
                e.Handled = false;
            }
            else if ((e.Key >= Key.D0 && e.Key <= Key.D9) && (e.KeyboardDevice.Modifiers != ModifierKeys.Shift))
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
    #endregion
}
