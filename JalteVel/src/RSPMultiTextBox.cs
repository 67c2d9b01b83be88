/*
 * A text box that inserts a line break at the caret when Return is pressed, with the key handler
 * attached in OnInitialized.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalteVel
{
    public class RSPMultiTextBox : RSPTextBox
    {
        static RSPMultiTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RSPMultiTextBox), new FrameworkPropertyMetadata(typeof(RSPMultiTextBox)));
            
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            KeyDown+=new KeyEventHandler(RSPMultiTextBox_KeyDown);
        }

        private void RSPMultiTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The text is rebuilt around the caret and the caret is placed after the break:
                // "ab" with the caret at 1 becomes "a", NewLine, "b", with the caret at 1 plus the
                // length of NewLine.
                int index = ((TextBox)sender).CaretIndex;
                Text=Text.Insert(index, Environment.NewLine);
                CaretIndex = index + Environment.NewLine.Length;
            }
        }
    }
}
