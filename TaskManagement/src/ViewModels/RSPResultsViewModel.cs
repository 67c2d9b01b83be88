using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.WebDav;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace BELTARIA.TaskManagement.ViewModels
{
    /// <summary>
    /// The task results the agents uploaded to the WebDAV server's Results folder, reloaded when
    /// the simple task tab is opened.
    /// </summary>
    public class RSPResultsViewModel : ViewModelBase
    {
        private static readonly RSPResultsViewModel instance = new RSPResultsViewModel();

        public static RSPResultsViewModel Instance
        {
            get { return instance; }
        }

        public ObservableCollection<string> Results { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Reloads the result list in the background, so opening the tab is not held up by the
        /// server.
        /// </summary>
        public void OnTabSelectedChanged()
        {
            new Thread(() =>
            {
                try
                {
                    ConnectionSetting setting = WebDavConnectionSettingUtility.Load();
                    IFolder folder = new WebDavConnection(setting).OpenFolder(setting.ResultFolder);
                    var names = folder.GetChildren(false).OfType<IFile>().Select(f => f.Name).ToList();
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Results.Clear();
                        names.ForEach(Results.Add);
                    }));
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Load task results failed", ex);
                }
            }).Start();
        }
    }
}
