/*
 * Opens the upload detail form modally for a UIUploadItem, owned by whichever application window
 * is active at that moment.
 */
using System;
using System.Windows.Input;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Views.RSPForm;
using System.Windows;

namespace BELTARIA.Agent.Console.ViewModels.Commands.ContentUpload
{
    public class RequestDetailsCommand : ICommand
    {

        #region ICommand Members

        /// <summary>
        /// This class never raises the event, so WPF re-checks CanExecute only when the binding
        /// itself queries it.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Any UIUploadItem enables the command, whatever its status.
            return parameter is UIUploadItem;
        }

        public void Execute(object parameter)
        {
            UIUploadItem item = parameter as UIUploadItem;
            if (item != null)
            {
                Window window = new RSPUploadDetailForm(item);
                window.Owner = GetOwner();
                window.ShowDialog();
            }
        }

        #endregion  ICommand Members


        #region Private methods

        /// <summary>
        /// Returns the first window in Application.Current.Windows whose IsActive is true. When
        /// none is active, such as while the application is in the background, it returns null and
        /// the form opens without an owner.
        /// </summary>
        private Window GetOwner()
        {
            foreach (Window win in Application.Current.Windows)
            {
                if (win.IsActive)
                {
                    return win;
                }
            }
            return null;
        }

        #endregion Private methods

    }
}
