/*
 * Keeps a locked container of content items queued for upload and wraps an UploadMonitor, which is
 * built with a reference to this manager and whose finished, failed and progress events are
 * relayed through this manager's own events. Each relayed event also sends an Update notification
 * for the item's request through the AgentController upload callback helper. StartUpload queues
 * items and sets their already-sent byte count from the last finished chunk index. PauseUpload
 * removes items from the queue and halts a database backup that is in progress. Start records the
 * mode, and both Start and Stop act on the monitor only in Full mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Upload manager.
    /// </summary>
    class UploadManager : IManager, IDisposable
    {
        #region Properties

        readonly UploadMonitor monitor;

        /// <summary>
        /// Returns the same container instance, and the lock covers only the read of the reference,
        /// so callers that make several edits take their own lock on it, as StartUpload and
        /// PauseUpload do.
        /// </summary>
        public ContentContainer ContentContainer
        {
            get
            {
                lock (contentContainer)
                {
                    return contentContainer;
                }
            }
        }

        /// <summary>
        /// Defaults to Full and is overwritten by Start; Stop reads it to decide whether the
        /// monitor must be stopped.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;

        #endregion

        #region Member Variables

        /// <summary>
        /// Upload content container.
        /// </summary>
        private readonly ContentContainer contentContainer = new ContentContainer();

        /// <summary>
        /// Serializes callback notifications only. It is separate from the container lock, so
        /// sending notifications and editing the queue never wait on each other.
        /// </summary>
        private readonly object lockObject=new object();

        #endregion

        #region Constructors

        #region Event Handlers

        void OnUploadFailed(object sender, ContentUploadErrorEventArgs e)
        {
            // The callback helper is notified only inside this check, so with no UploadFailed
            // subscriber no request update is sent either.
            if (UploadFailed != null)
            {
                UploadFailed(this, e);
                FireCurContentUploadChanged(e.Content);
            }
        }

        void OnUploadFinished(object sender, ContentUploadCompleteEventArgs e)
        {
            if (UploadFinished != null)
            {
                UploadFinished(this, e);
                FireCurContentUploadChanged(e.Content);
            }
        }

        public event EventHandler<ContentUploadCompleteEventArgs> UploadFinished;

        public event EventHandler<ContentUploadErrorEventArgs> UploadFailed;

        public event EventHandler<ContentChangeEventArgs> ContentProgressChanged;

        void OnUploadProgressChanged(object sender, ContentChangeEventArgs e)
        {
            if (ContentProgressChanged != null)
            {
                ContentProgressChanged(this, e);
                FireCurContentUploadChanged(e.Content);
            }
        }

        #endregion

        public UploadManager()
        {
            // Handlers are attached in the constructor, before Start can run the monitor, so
            // events from the very first upload reach subscribers.
            monitor = new UploadMonitor(this, "Upload Monitor");
            monitor.UploadFinished += OnUploadFinished;

            monitor.UploadFailed += OnUploadFailed;

            monitor.UploadProgrssChanged += OnUploadProgressChanged;
        }

        private void FireCurContentUploadChanged(CurContentEntity curContentEntity)
        {
            lock (lockObject)
            {
	            if (AgentController.Current.UploadCallbackHelper != null)
	            {
		            // Content carries only a RequestID; when no current request matches it,
		            // nothing is sent.
		            var request = AgentController.Current.GetCurRequestByID(curContentEntity.RequestID);
		            if (request != null)
			            AgentController.Current.UploadCallbackHelper.FireUploadChangedEvent(request,
				            RSPCallBackOperation.Update);
	            }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Counts only whole finished chunks, so a partly sent chunk adds nothing, and an index of
        /// 0 gives 0 bytes.
        /// </summary>
        public void SetUploadedSize(CurContentEntity content)
        {
	        UploadConfig config = AgentController.Current.UploadConfig;
	        // ChunkSize is in megabytes, and multiplying by 1024 twice converts it to bytes.
	        var chunkSize = config.ChunkSize * 1024 * 1024;
	        // ChunkSize is a long, so the product is 64-bit and a large chunk index does not overflow.
	        // For example, ChunkSize 4 gives 4194304 bytes, and index 10 gives 41943040 bytes
	        // already sent.
	        content.UploadedSize = chunkSize * content.LastFinishedChunkIndex;
        }

        /// <summary>
        /// Add content(s) to upload list.
        /// </summary>
        /// <param name="contents"></param>
        public void StartUpload(IEnumerable<CurContentEntity> contents)
        {
            // Taking this lock and then the one inside the ContentContainer getter does not
            // deadlock, because Monitor locks are reentrant on the same thread.
            lock (contentContainer)
            {
                foreach (var content in contents)
                {
                    // Items that are finished or already uploading are skipped, so they are never
                    // queued twice.
                    if (content.Status == CurContentStatus.Uploaded || content.Status == CurContentStatus.Uploading)
                        continue;

                    if (content.Status == CurContentStatus.New)
                        content.Status = CurContentStatus.New;

                    // The size is set before the item is added, so anything reading the container
                    // sees the resumed byte count.
                    SetUploadedSize(content);
                    ContentContainer.AddContent(content);
                }
            }
        }

        /// <summary>
        /// Remove content(s) from upload list.
        /// </summary>
        /// <param name="contents"></param>
		public void PauseUpload(IEnumerable<CurContentEntity> contents)
        {
            lock (contentContainer)
            {
                foreach (var content in contents)
                {
                    // A backup in progress is halted through the monitor before the item is
                    // removed from the queue.
                    if (content.Status == CurContentStatus.BackingUp)
                    {
                        monitor.StopDatabaseBackup();
                    }

                    ContentContainer.RemoveContent(content);
                }
            }
        }

        /// <summary>
        /// Pause all contents in the upload list.
        /// </summary>
        public void PauseAll()
        {
            PauseUpload(contentContainer);
        }

        /// <summary>
        /// Manually upload task info document.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool UploadInfoFile(CurUploadRequestEntity request)
        {
            return monitor.UploadCurInformationDocument(request);
        }

        public bool UploadEnable(CurContentEntity content)
        {
            return monitor.UploadEnable(content);
        }
        #endregion

        #region IManager Implementation

        /// <summary>
        /// Start upload monitor.
        /// </summary>
        /// <returns></returns>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;
            // In any other mode Start only records the mode and leaves the monitor idle.
            if (this.mode == ManagerMode.Full)
            {
                monitor.Start();
            }
            return true;
        }

        /// <summary>
        /// Stop upload monitor.
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            // The monitor is stopped only in Full mode, the only mode in which Start runs it,
            // while the audit entry below is written in every mode.
            if (mode == ManagerMode.Full)
            {
                LogManager.Logger.Info("Stopping upload monitor");
                monitor.Stop();
            }
            // Audit logging - log service stop
            AuditLogService.Instance.LogSystemOperation(
                AuditType.Information,
                "Service Stop",
                "Upload manager stopped");

            return true;
        }

        /// <summary>
        /// Initialize monitor
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            monitor.Initialize();
            return true;
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            LogManager.Logger.Info("Download manager disposed");
        }

        #endregion
    }
}
