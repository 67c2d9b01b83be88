/*
 * Thin wrappers over the WPF MessageBox that fix the caption and a single OK button, differing
 * only in the icon.
 */
namespace ARDGenerator.FormWindow
{
    using System.Windows;

    /// <summary>
    /// The program's message dialogs.
    /// </summary>
    public static class ARDMessageBox
    {
        /// <summary>
        /// Shared title of every dialog shown here.
        /// </summary>
        private const string Caption = "ARDGenerator";

        public static void ShowError(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static void ShowInfo(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
