/*
 * Logs out the current user by closing the configuration window and hiding the management window,
 * then shows a modal login dialog. After a successful login it refreshes the account
 * configuration, shows the management window again and deletes the previous user's session.
 */
using BELTARIA.TaskManagement.Views.RSPForm;
using SeldeRex.Persisting;
using System.Windows;

namespace BELTARIA.TaskManagement.Views.Util
{
    /// <summary>
    /// Provides utility methods for BELTARIA login.
    /// </summary>
    internal class BELTARIALoginUtil
    {
        /// <summary>
        /// Log out the user.
        /// <param name="currentUser">the current user</param>
        /// </summary>
        public static void logoutUser(string currentUser)
        {
            if (null != currentUser)
            {
                foreach (Window window in Application.Current.Windows)
                {
                    string windowName = window.GetType().Name;
                    // Windows are matched by their type name, so renaming either form class stops
                    // it from being found here.
                    if (windowName == "RSPConfigurationForm")
                    {
                        window.DialogResult = true;
                        window.Close();
                    }
                    if (windowName == "RSPManagementForm")
                        window.Hide();
                }
                RSPLoginForm login = new RSPLoginForm();
                bool? res = login.ShowDialog();
                // If the login is cancelled the method returns at once: the management window
                // stays hidden and the old session is not deleted.
                if (true != res)
                    return;
                ViewModels.ConfigurationViewModel.Instance.RefreshAccountConfiguration();
                foreach (Window window in Application.Current.Windows)
                {
                    string windowName = window.GetType().Name;
                    if (windowName == "RSPManagementForm")
                        window.Show();
                }
                // The session is deleted under the previous user's name, and only after a
                // successful new login.
                using (SessionProvider provider = new SessionProvider())
	            {
                    provider.DeleteSession(currentUser);
	            }
            }
        }
    }
}
