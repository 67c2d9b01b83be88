using System.Windows;
using System.Windows.Input;
using Path = System.IO.Path;
using BELTARIA.Agent.Console.ViewModels;
using BELTARIA.Agent.Common.Utilities;
using JalteVel;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    /// <summary>
    /// Represents custom window for download detail.
    /// </summary>
    public partial class RSPDownloadDetailForm : FixedWindow
    {
        /// <summary>
        /// The shared view model instance supplies the commands and the selected download shown in
        /// this window.
        /// </summary>
        private readonly RSPUploadDownloadViewModel rspUploadDownloadViewModel = RSPUploadDownloadViewModel.Instance;

        /// <summary>
        /// Initialize.
        /// </summary>
        public RSPDownloadDetailForm()
        {
            InitializeComponent();

            // Routed commands need bindings on this window to be found; each binding reuses the
            // command's own execute and can-execute handlers.
            this.CommandBindings.Add(new CommandBinding(this.rspUploadDownloadViewModel.StartDownloadCommand, this.rspUploadDownloadViewModel.StartDownloadCommand.ExecutedEventHandler, this.rspUploadDownloadViewModel.StartDownloadCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(this.rspUploadDownloadViewModel.StopDownloadCommand, this.rspUploadDownloadViewModel.StopDownloadCommand.ExecutedEventHandler, this.rspUploadDownloadViewModel.StopDownloadCommand.CanExecuteEventHandler));
            this.CommandBindings.Add(new CommandBinding(this.rspUploadDownloadViewModel.RejectDownload, this.rspUploadDownloadViewModel.RejectDownload.ExecutedEventHandler, this.rspUploadDownloadViewModel.RejectDownload.CanExecuteEventHandler));
        }

        #region Control Events

        /// <summary>
        /// Invokes when clicking on "Close" button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Button_Click(object sender, RoutedEventArgs e)
        {
            // Close the dispatch form
            this.Close();
        }

        /// <summary>
        /// Invokes when the note link button is clicked.
        /// </summary>
        /// <param name="sender">LinkButton</param>
        /// <param name="e">Router event args.</param>
        private void Note_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            // Each link reads SelectedDownloadItem when clicked, so it follows whichever download
            // is selected at that time and fails if none is.
            LinkUtility.OpenNote(this.rspUploadDownloadViewModel.SelectedDownloadItem.Entity.sapNote);
        }

        /// <summary>
        /// Invokes when the file link button is clicked.
        /// </summary>
        /// <param name="sender">LinkButton</param>
        /// <param name="e">Router event args.</param>
        private void File_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            // The file link joins the package folder and file name; the folder link below opens
            // the folder alone.
            LinkUtility.OpenPath(Path.Combine(this.rspUploadDownloadViewModel.SelectedDownloadItem.PackageFilePath, this.rspUploadDownloadViewModel.SelectedDownloadItem.PackageFile));
        }

        /// <summary>
        /// Invokes when the file path link button is clicked.
        /// </summary>
        /// <param name="sender">LinkButton</param>
        /// <param name="e">Router event args.</param>
        private void FilePath_LinkButton_Click(object sender, RoutedEventArgs e)
        {
            LinkUtility.OpenPath(this.rspUploadDownloadViewModel.SelectedDownloadItem.PackageFilePath);
        }

        #endregion
    }
}
