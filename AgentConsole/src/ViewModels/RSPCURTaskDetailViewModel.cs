/*
 * Shows one content upload request by filtering its content list into database, file and log rows.
 * Each read of those lists builds new row objects. The constructor subscribes to the controller's
 * upload callback, and UnRegisterListener must be called when the window closes, or the event
 * keeps this view model referenced. Updates for this request's id are posted to the UI dispatcher;
 * they replace the request entity, re-announce the lists, and raise UploadFinished when the status
 * is Finished. Removing rows edits the content list in place, sends the whole request to the
 * content upload service, then re-announces the lists.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Console.ViewModels.Commands.ContentUpload;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The detail window of one content upload request: its databases, files and logs, kept
    /// current through the upload callback; removing an entry saves the request on the agent.
    /// </summary>
    public class RSPCURTaskDetailViewModel : RSPBasicViewModel
    {
        public delegate void UploadFinishedEventHandler();
        public delegate void LastOneContentEventHandler();

        public RSPCURTaskDetailViewModel(UIUploadItem uploadItem)
        {
            UploadItem = uploadItem;
            // Without a callback object the window still works, but it does not follow changes
            // made on the agent.
            if (AgentConsoleController.Instance.ContentUoloadCallBack != null)
            {
                AgentConsoleController.Instance.ContentUoloadCallBack.UploadRequestChanged += OnUploadRequestChanged;
            }
        }

        /// <summary>
        /// Raised when the request is finished; nothing can be added or removed after that.
        /// </summary>
        public event UploadFinishedEventHandler UploadFinished;

        /// <summary>
        /// Raised when only one content is left; a request needs at least one.
        /// </summary>
        public event LastOneContentEventHandler LastOneContent;

        public UIUploadItem UploadItem { get; private set; }

        public PauseContentUploadRequestCommand PauseContentUploadRequestCommand { get; } = new PauseContentUploadRequestCommand();

        public StartContentUploadRequestCommand StartContentUploadRequestCommand { get; } = new StartContentUploadRequestCommand();

        public ObservableCollection<BaseCurRequestContentBindingObject> Databases
        {
            // Both Database and DatabaseHANA contents count as database rows.
            get { return Rows(c => c.type == CurContentType.Database || c.type == CurContentType.DatabaseHANA); }
        }

        public ObservableCollection<BaseCurRequestContentBindingObject> Files
        {
            get { return Rows(c => c.type == CurContentType.File); }
        }

        public ObservableCollection<BaseCurRequestContentBindingObject> Logs
        {
            get { return Rows(c => c.type == CurContentType.B1Log); }
        }

        private ObservableCollection<BaseCurRequestContentBindingObject> Rows(Func<CurContentEntity, bool> filter)
        {
            // Each read builds a new collection of new row objects; changing the returned
            // collection does not change the request.
            return new ObservableCollection<BaseCurRequestContentBindingObject>(Contents.Where(filter).Select(c => new BaseCurRequestContentBindingObject(c)));
        }

        private ObservableCollection<CurContentEntity> Contents
        {
            // A null content list gives a fresh empty collection that is not stored, so nothing
            // removed from it persists.
            get { return UploadItem.Entity.contents ?? new ObservableCollection<CurContentEntity>(); }
        }

        /// <summary>
        /// Drops the selected database contents from the request.
        /// </summary>
        public void RemoveDatabase(IList selected)
        {
            // Takes the same path as any other content removal; the row kind plays no part.
            RemoveContents(selected);
        }

        /// <summary>
        /// Drops the selected contents from the request.
        /// </summary>
        public void RemoveContents(IList selected)
        {
            // OfType skips selected items of other types. ToList takes a snapshot of the selection
            // before any removal starts.
            foreach (BaseCurRequestContentBindingObject row in selected.OfType<BaseCurRequestContentBindingObject>().ToList())
            {
                // Rows wrap the very entities found in Contents, so Remove finds each row's entity
                // in the request's own list.
                Contents.Remove(row.Entity);
            }
            // Runs even when nothing was removed.
            Save();
        }

        private void Save()
        {
            try
            {
                // The whole request is sent. When it throws, the local removal stays and Refresh
                // still runs.
                AgentConsoleController.Instance.ContentUploadService.SaveRequest(UploadItem.Entity);
            }
            catch (FaultException<RSPFault> ex)
            {
                UIExceptionHandler.HandleRSPServiceFaultException(ex);
            }
            catch (Exception ex)
            {
                UIExceptionHandler.HandleUIException(ex);
            }
            Refresh();
        }

        private void Refresh()
        {
            OnPropertyChanged("Databases");
            OnPropertyChanged("Files");
            OnPropertyChanged("Logs");
            // Uses <= 1, so it also fires when no content is left.
            if (Contents.Count <= 1)
            {
                LastOneContent?.Invoke();
            }
        }

        private void OnUploadRequestChanged(CurUploadRequestEntity request, RSPCallBackOperation operation)
        {
            // Skips updates for other requests, and updates when no WPF Application object exists.
            if (request == null || request.id != UploadItem.Entity.id || Application.Current == null)
            {
                return;
            }
            // BeginInvoke queues the update on the UI thread and returns without waiting for it.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Contents reads from this entity, so later removals act on the newly received
                // list.
                UploadItem.Entity = request;
                Refresh();
                if (request.status == CurUploadRequestStatus.Finished)
                {
                    // Fires on every update whose status is Finished, so it can be raised more
                    // than once.
                    UploadFinished?.Invoke();
                }
            }));
        }

        public void UnRegisterListener()
        {
            if (AgentConsoleController.Instance.ContentUoloadCallBack != null)
            {
                // Pairs with the subscription made in the constructor; after this no callback
                // updates arrive.
                AgentConsoleController.Instance.ContentUoloadCallBack.UploadRequestChanged -= OnUploadRequestChanged;
            }
        }
    }
}
