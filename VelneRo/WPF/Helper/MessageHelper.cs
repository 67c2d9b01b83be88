/*
 * Wraps the WPF MessageBox. Warning, Information and Error each show a single OK button.
 * ShowQuestion offers Yes, No and Cancel and returns the user's choice to the caller.
 */
using System.Windows;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Studio.WPF.Helper
{
    /// <summary>
    /// The WPF windows' message boxes; every box uses the application name as its caption.
    /// </summary>
    internal static class MessageHelper
    {
        /// <summary>
        /// Read from GeneralResources on every call rather than cached.
        /// </summary>
        private static string Title { get { return GeneralResources.APP_NAME; } }

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        public static void ShowInformation(string message)
        {
            MessageBox.Show(message, Title, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult ShowQuestion(string message)
        {
            return MessageBox.Show(message, Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
        }
    }
}
