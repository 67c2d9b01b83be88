/*
 * Shows modal message boxes captioned with the application name, differing only in icon; the
 * question variant offers Yes, No and Cancel and returns the choice.
 */
using System.Windows.Forms;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Studio.Class
{
    internal class MessageHelper
    {
        /// <summary>
        /// Read once on first use of the class; later resource changes do not reach the caption.
        /// </summary>
        private static string Title = GeneralResources.APP_NAME;

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInformation(string message)
        {
            MessageBox.Show(message, Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowQuestion(string message)
        {
            return MessageBox.Show(message, Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
