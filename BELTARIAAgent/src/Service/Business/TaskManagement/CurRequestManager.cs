/*
 * Tracks content upload requests (CUR) in memory and in the database, and moves each request
 * through its status lifecycle while an UploadManager does the actual transfers. Public calls such
 * as approve, start, pause, resume, reject and delete look a request up in a cached list, change
 * its status and pass its contents to the UploadManager. Upload events coming back from the
 * UploadManager save content progress and decide when a request is finished or failed. Every
 * status change is written to storage, merged into the cached object and reported through the
 * upload callback helper. The cache is refilled from the database by Initialize, Refresh, or when
 * the base container reports it is out of date.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;

using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Services;
using System.IO;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Steps;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Keeps the request cache in allRequests, guarded by syncRoot, and subscribes to the
    /// UploadManager's events for its whole lifetime. Dispose only logs and does not unsubscribe
    /// those handlers.
    /// </summary>
    internal class CurRequestManager : CacheContainer, IManager, IDisposable
    {
        #region private properties and fields

        /// <summary>
        /// Reloads the cache first when the base container says it is stale. It then returns a
        /// snapshot list copied under syncRoot, so callers can iterate without holding the lock.
        /// The entities in the snapshot are still the shared cached objects, so changes to them are
        /// visible to the cache.
        /// </summary>
        private IList<CurUploadRequestEntity> Requests {
            get {
                if (!UpToDate)
                    LoadAll();
                List<CurUploadRequestEntity> list = new List<CurUploadRequestEntity>();
                lock (syncRoot) {
                    list.AddRange(allRequests);
                }
                return list;
            }
        }

        /// <summary>
        /// Set by Start; only ManagerMode.Full makes Start restart unfinished requests.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;
        /// <summary>
        /// Replaced as a whole by LoadAll and changed in place by SaveRequest, Delete and
        /// UpdateRequestInMemory, always while holding syncRoot.
        /// </summary>
        private List<CurUploadRequestEntity> allRequests = new List<CurUploadRequestEntity>();
        private object syncRoot = new object();
        private UploadManager uploadManager = null;
        /// <summary>
        /// Separate from syncRoot; it only makes callback notifications run one at a time.
        /// </summary>
        private readonly object lockObject = new object();
        #endregion private properties and fields

        public CurRequestManager(UploadManager manager)
        {
            // A null manager is replaced by a new UploadManager, so uploadManager is never null
            // after construction.
            if (manager == null)
            {
                manager = new UploadManager();
            }
            uploadManager = manager;
            // Progress events only save the content. Completion and failure events go on to
            // recompute the request's overall status through CalcRequestFinished.
            uploadManager.ContentProgressChanged += uploadManager_ContentChange;
            uploadManager.UploadFinished += uploadManager_ContentUploadComplete;
            uploadManager.UploadFailed += OnUploadFailed;
        }

        /// <summary>
        /// Marks the failed content as Error and stores the error code on its request. It then
        /// recomputes the request status, which becomes Error only once no content is still
        /// pending.
        /// </summary>
        private void OnUploadFailed(object sender, ContentUploadErrorEventArgs e)
        {
            e.Content.Status = CurContentStatus.Error;
            SaveContent(e.Content);
            CurUploadRequestEntity request = GetRequestByID(e.Content.RequestID);
            if (request != null)
            {
                request.ErrorCode = e.ErrorCode;
                SaveRequest(request);
            }
            CalcRequestFinished(e.Content.RequestID);
        }

        private void uploadManager_ContentUploadComplete(object sender, ContentUploadCompleteEventArgs e)
        {
            try
            {
                // Completion is counted only when the last finished chunk index equals the chunk
                // count, e.g. ChunkCount 5 and LastFinishedChunkIndex 5. Any other pair leaves the
                // content as it is.
                if (e.Content.LastFinishedChunkIndex == e.Content.ChunkCount)
                {
                    FinishedContent(e.Content);
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Error occurred when content upload completed. RequestID[{0}] ContentID[{1}]", e.Content.RequestID, e.Content.ID), ex);
            }
        }

        void uploadManager_ContentChange(object sender, ContentChangeEventArgs e)
        {
            try
            {
                // Saves the content and sends an Add or Update notification; a failed save is only
                // logged.
                SaveContent(e.Content);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to save CUR content {0}/{1} ", e.Content.ID, e.Content.RequestID), ex);
            }
        }

        /// <summary>
        /// Parse the CUR request information from a task entity
        /// </summary>
        public CurUploadRequestEntity ParseRequest(TaskEntity taskEntity)
        {
            // Returns null when there is no task entity, or when the step information cannot be
            // loaded or throws.
            if (taskEntity == null)
            {
                LogManager.Logger.Error("Cannot parse CUR request, Null task entity");
                return null;
            }
            CurUploadRequestEntity request = new CurUploadRequestEntity();
            request.Task = taskEntity;
            // Only the first step whose TechType equals the CurInformationStep type name is used;
            // its Script becomes the information text.
            foreach (StepEntity step in taskEntity.Steps)
            {
                if (step.TechType.Equals(typeof(CurInformationStep).Name))
                {
                    request.InformationText = step.Script;
                    break;
                }
            }
            // A missing information text is only a warning here. Whether parsing fails is decided
            // by LoadStepInformation below.
            if (string.IsNullOrEmpty(request.InformationText))
            {
                LogManager.Logger.Warning("Cannot load enctypted information text from task entity");
            }
            
            try
            {
                if (request.LoadStepInformation())
                {
                    return request;
                }
                else
                {
                    return null;
                }
            }
            catch(Exception ex)
            {
                LogManager.Logger.Error(string.Format("Load Step Information Failed.[{0}]", request.Task.Guid), ex);
                return null;
            }
        }

        public string GetCurRequestContentFolder(string requestGuid)
        {
            // An unknown GUID gives an empty string, not null. Otherwise the folder is the
            // configured upload path combined with the request's own folder name, then passed
            // through ValidateFolderPath.
            CurUploadRequestEntity request = GetRequestByGuid(requestGuid);
            if (request == null)
            {
                LogManager.Logger.Error("Cannot find the request: {0}", requestGuid);
                return "";
            }
            return Utility.ValidateFolderPath(Path.Combine(AgentController.Current.UploadConfig.UploadPath, request.GetFolderName()));
        }

        public bool StartRequest(string requestGuid)
        {
            LogManager.Logger.Info("Starting content upload request [{0}]", requestGuid);
            CurUploadRequestEntity request = GetRequestByGuid(requestGuid);
            if (request == null)
            {
                LogManager.Logger.Error("CUR request not found, GUID= {0}", requestGuid);
                return false;
            }
            return StartRequest(request);
        }

        /// <summary>
        /// A request with no contents is refused before its status is checked. Errors inside are
        /// logged and rethrown as RemoteException code 601 by HandleException, so callers see an
        /// exception and not false.
        /// </summary>
        public bool StartRequest(CurUploadRequestEntity request)
        {
            if (request == null)
            {
                LogManager.Logger.Error("Invalid CUR request");
                return false;
            }
            if(request.Contents.Count<1)
            {
                LogManager.Logger.Warning(string.Format("No content in CUR request {0}({1}), ignored", request.Task.Name, request.Task.Guid));
                return false;
            }
            try
            {
                switch (request.Status)
                {
                    // An Approved request starts uploading all its contents directly.
                    case CurUploadRequestStatus.Approved:
                        uploadManager.StartUpload(request.Contents);
                        break;
                    case CurUploadRequestStatus.Rejected:
                        // A Rejected request is approved again first (ApproveRequest accepts
                        // Rejected), then uploaded. Its content list was cleared when it was
                        // rejected, so it needs new contents to get past the count check above.
                        if (!ApproveRequest(request))
                        {
                            return false;
                        }
                        else
                        {
                            uploadManager.StartUpload(request.Contents);
                        }
                        break;

                    case CurUploadRequestStatus.Suspended:
                        // ResumeRequest only acts on Suspended here: it sets Executing, saves and
                        // starts the upload. The shared code after the switch then sets Executing
                        // again, and UpdateRequestStatus logs a warning because the status is
                        // unchanged.
                        ResumeRequest(request);
                        break;
                    case CurUploadRequestStatus.Executing:
                    case CurUploadRequestStatus.Paused:
                    case CurUploadRequestStatus.Error:
                        // If every content is already Uploaded, only the info file is uploaded and
                        // the request is closed as Finished with error code 0, returning early.
                        // Otherwise all contents are handed to StartUpload again.
                        if (request.Contents.All(it => it.Status == CurContentStatus.Uploaded))
                        {
                            uploadManager.UploadInfoFile(request);
                            request.ErrorCode = 0;
                            UpdateRequestStatus(request, CurUploadRequestStatus.Finished);
                            return true;
                        }
                        else
                        {
                            uploadManager.StartUpload(request.Contents);
                        }
                        break;

                    // Other statuses, such as New, WaitingForApproval and Finished, cannot be
                    // started and return false.
                    default:
                        LogManager.Logger.Error("[{0}] request can not be started.", request.Status);
                        return false;
                }

                // Each successful start clears the error code and records Executing, which also
                // notifies the callback helper.
                request.ErrorCode = 0;
                UpdateRequestStatus(request, CurUploadRequestStatus.Executing);

                LogManager.Logger.Info("Start content upload request[{0}({1})] successfully", request.Task.Name, request.Task.Guid);
                return true;
            }
            catch (Exception ex)
            {
                HandleException(string.Format("Start request[{0}({1})] failed", request.Task.Name, request.Task.Guid), 601, ex);
                return false;
            }
        }

        public bool ApproveRequest(string requestGuid)
        {
            LogManager.Logger.Info("Approve content upload request [{0}]", requestGuid);
            CurUploadRequestEntity request = GetRequestByGuid(requestGuid);
            if (request == null)
            {
                LogManager.Logger.Error("CUR request not found, GUID= {0}", requestGuid);
                return false;
            }
            return ApproveRequest(request);
        }

        /// <summary>
        /// Approval is allowed only from New, WaitingForApproval or Rejected; any other status
        /// returns false after a warning. Failures become RemoteException code 608.
        /// </summary>
        public bool ApproveRequest(CurUploadRequestEntity request)
        {
            try
            {
                if (request == null)
                {
                    LogManager.Logger.Error("Invalid CUR request");
                    return false;
                }
                if (request.Status != CurUploadRequestStatus.New && request.Status != CurUploadRequestStatus.WaitingForApproval && request.Status != CurUploadRequestStatus.Rejected)
                {
                    LogManager.Logger.Warning((string.Format("Invalid request status.[{0}].", request.Status)));
                    return false;
                }
                UpdateRequestStatus(request, CurUploadRequestStatus.Approved);

                LogManager.Logger.Info("Approve CUR request[{0}({1})] successfully", request.Task.Name, request.Task.Guid);
                return true;
            }
            catch (Exception ex)
            {
                HandleException(string.Format("Approve CUR request[{0}({1})] failed", request.Task.Name, request.Task.Guid), 608, ex);
                return false;
            }
        }

        public bool RejectRequest(string requestGuid)
        {
            LogManager.Logger.Info("Reject content upload request [{0}]", requestGuid);
            CurUploadRequestEntity request = GetRequestByGuid(requestGuid);
            if (request == null)
            {
                LogManager.Logger.Error("CUR request not found, GUID= {0}", requestGuid);
                return false;
            }
            return RejectRequest(request);
        }

        /// <summary>
        /// Pauses uploads still in progress, deletes the stored contents, empties the in-memory
        /// list and sets Rejected. The return value reflects only the content removal; the status
        /// save result is not included.
        /// </summary>
        public bool RejectRequest(CurUploadRequestEntity request)
        {
            if (request == null)
            {
                LogManager.Logger.Error("Invalid CUR request");
                return false;
            }

            try
            {
                bool result = true;

                // Uploads are paused first for Executing, Paused and Suspended requests, before
                // their contents are deleted from storage.
                if (request.Status == CurUploadRequestStatus.Executing || request.Status == CurUploadRequestStatus.Paused || request.Status == CurUploadRequestStatus.Suspended)
                {//stop uploading thread first
                    uploadManager.PauseUpload(request.Contents);
                }
                result &= RemoveCurRequestContents(request);
                request.Contents.Clear();
                UpdateRequestStatus(request, CurUploadRequestStatus.Rejected);

                LogManager.Logger.Info("Reject CUR request[{0}({1})] successfully", request.Task.Name, request.Task.Guid);
                return result;
            }
            catch (Exception ex)
            {
                HandleException(string.Format("Rejecte CUR request[{0}({1})] failed", request.Task.Name, request.Task.Guid), 605, ex);
                return false;
            }
        }

        /// <summary>
        /// The callback helper is optional. When it is null the notification is silently skipped,
        /// and the save that came before it still counts as successful.
        /// </summary>
        private void FireUploadChangedEvent(CurUploadRequestEntity curUploadRequestEntity, RSPCallBackOperation operation)
        {
            lock (lockObject)
            {
                if (AgentController.Current.UploadCallbackHelper != null)
                {
                    AgentController.Current.UploadCallbackHelper.FireUploadChangedEvent(curUploadRequestEntity, operation);
                }
            }
        }

        private void FireCurContentUploadChangedEvent(CurContentEntity curContentEntity, RSPCallBackOperation operation)
        {
            lock (lockObject)
            {
                if (AgentController.Current.UploadCallbackHelper != null)
                {
                    AgentController.Current.UploadCallbackHelper.FireCurContentUploadChangedEvent(curContentEntity, operation);
                }
            }
        }

        /// <summary>
        /// Sets IgnoreTimeLimit and forces the status to Executing whatever it was before. The flag
        /// is stored by the same save inside UpdateRequestStatus.
        /// </summary>
        public bool IgnorTimeLimit(string requestGuid)
        {
            LogManager.Logger.Info("Update content upload request [{0}] to ignore the time limit", requestGuid);
            CurUploadRequestEntity request = GetRequestByGuid(requestGuid);
            if (request == null)
            {
                LogManager.Logger.Error("CUR request not found, GUID= {0}", requestGuid);
                return false;
            }
            request.IgnoreTimeLimit = true;
            return UpdateRequestStatus(request, CurUploadRequestStatus.Executing);
        }

        public bool PauseRequest(string requestGuid)
        {
            LogManager.Logger.Info("Pause content upload request [{0}]", requestGuid);
            CurUploadRequestEntity request = GetRequestByGuid(requestGuid);
            if (request == null)
            {
                LogManager.Logger.Error("CUR request not found, GUID= {0}", requestGuid);
                return false;
            }
            return PauseRequest(request);
        }

        /// <summary>
        /// Only Executing or Approved requests are paused and moved to Paused. In any other status
        /// nothing changes and true is returned, and the success message is still logged. Failures
        /// become RemoteException code 604's neighbour 603.
        /// </summary>
        public bool PauseRequest(CurUploadRequestEntity request)
        {
            if (request == null)
            {
                LogManager.Logger.Error("Invalid CUR request");
                return false;
            }
            try
            {
                bool result = true;

                if (request.Status == CurUploadRequestStatus.Executing || request.Status == CurUploadRequestStatus.Approved)
                {
                    uploadManager.PauseUpload(request.Contents);
                    result &= UpdateRequestStatus(request, CurUploadRequestStatus.Paused);
                }

                LogManager.Logger.Info("Pause CUR request[{0}({1})] successfully", request.Task.Name, request.Task.Guid);
                return result;
            }
            catch (Exception ex)
            {
                HandleException(string.Format("pause CUR request[{0}({1})] failed", request.Task.Name, request.Task.Guid), 603, ex);
                return false;
            }
        }

        public bool ResumeRequest(string requestGuid)
        {
            LogManager.Logger.Info("Resume content upload request [{0}]", requestGuid);
            CurUploadRequestEntity request = GetRequestByGuid(requestGuid);
            if (request == null)
            {
                LogManager.Logger.Error("CUR request not found, GUID= {0}", requestGuid);
                return false;
            }
            return ResumeRequest(request);
        }

        /// <summary>
        /// Contents are required, as in StartRequest. Other statuses, including Executing, fall
        /// through both branches and return true.
        /// </summary>
        public bool ResumeRequest(CurUploadRequestEntity request)
        {
            if (request == null)
            {
                LogManager.Logger.Error("Invalid CUR request");
                return false;
            }
            if (request.Contents.Count < 1)
            {
                LogManager.Logger.Warning(string.Format("No content in CUR request {0}({1}), ignored", request.Task.Name, request.Task.Guid));
                return false;
            }
            try
            {
                bool result = true;

                // A Paused request goes through UpdateRequestStatus, which saves and notifies. A
                // ResumeCheckFailed request is set directly and stored through SaveRequest, which
                // also pauses and removes contents marked ToBeDeleted before StartUpload runs.
                if (request.Status == CurUploadRequestStatus.Paused && uploadManager != null)
                {
                    // For Paused, uploading restarts before the status is written, and the request
                    // is moved to Executing.
                    uploadManager.StartUpload(request.Contents);
                    result &= UpdateRequestStatus(request, CurUploadRequestStatus.Executing);
                }
                if (request.Status == CurUploadRequestStatus.Suspended)
                {
                    // For Suspended, the status is written first and then uploading starts.
                    // SaveRequest may mark the request Finished on its own if every content is
                    // already Uploaded.
                    request.Status = CurUploadRequestStatus.Executing;
                    result &= SaveRequest(request);
                    uploadManager.StartUpload(request.Contents);
                }

                LogManager.Logger.Info("Resume CUR request[{0}({1})] successfully", request.Task.Name, request.Task.Guid);
                return result;
            }
            catch (Exception ex)
            {
                HandleException(string.Format("Resume CUR request[{0}({1})] failed", request.Task.Name, request.Task.Guid), 604, ex);
                return false;
            }
        }

        /// <summary>
        /// Resumes every request that is Suspended in a snapshot of the cache. Single failures are
        /// not reported: it always returns true, unless a RemoteException escapes from one of the
        /// calls.
        /// </summary>
        public bool ResumeRequest()
        {
            foreach (CurUploadRequestEntity request in Requests)
            {
                if (request.Status == CurUploadRequestStatus.Suspended)
                    ResumeRequest(request);
            }
            return true;
        }

        public bool UpdateRequestStatus(string requestGuid, CurUploadRequestStatus status)
        {
            CurUploadRequestEntity request = GetRequestByGuid(requestGuid);
            if (request == null)
            {
                LogManager.Logger.Error("CUR request not found, GUID= {0}", requestGuid);
                return false;
            }
            return UpdateRequestStatus(request, status);
        }

        /// <summary>
        /// Acts only when no content is still pending, that is, every content is Error or Uploaded.
        /// Example: contents Uploaded, Uploaded, Uploading leave the status unchanged and return
        /// false. Uploaded, Error gives Error and a failure notice. All Uploaded leads to the info
        /// file upload. Returns true only when the request ends Finished.
        /// </summary>
        private bool CalcRequestFinished(int requestID)
        {
            CurUploadRequestEntity request = GetRequestByID(requestID);
            if (request == null)
            {
                LogManager.Logger.Error("CUR request not found, ID=" + requestID);
                return false;
            }
            try
            {
                // All() is true for an empty content list, so a request with no contents goes
                // straight to the info file upload.
                if (request.Contents.All(it => it.Status == CurContentStatus.Error || it.Status == CurContentStatus.Uploaded))
                {
                    if (request.Contents.Any(it => it.Status == CurContentStatus.Error))
                    {
                        UpdateRequestStatus(request, CurUploadRequestStatus.Error);
                        LogManager.Logger.Info("Finished CUR request[{0}({1})] failed", request.Task.Name, request.Task.Guid);
                        NotificationService.Instance.NotifyContentUploadFailed(request);
                    }
                    else
                    {
                        // The request becomes Finished only if the info file upload also succeeds;
                        // otherwise it is marked Error even though every content was uploaded.
                        if (!uploadManager.UploadInfoFile(request))
                        {
                            UpdateRequestStatus(request, CurUploadRequestStatus.Error);
                            LogManager.Logger.Info("Finished CUR request[{0}({1})] failed", request.Task.Name, request.Task.Guid);
                            NotificationService.Instance.NotifyContentUploadFailed(request);
                        }
                        else
                        {
                            UpdateRequestStatus(request, CurUploadRequestStatus.Finished);
                            LogManager.Logger.Info("Finished CUR request[{0}({1})] successfully", request.Task.Name, request.Task.Guid);
                            // Immediate tasks and scheduled tasks get different completion
                            // notifications.
                            if(request.Task.IsImmediateTask)
                            {
                                NotificationService.Instance.NotifyImmediateContentUploadFinished(request);
                            }
                            else
                            {
                                NotificationService.Instance.NotifyContentUploadFinished(request);
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(string.Format("Finish CUR request[{0}({1})] failed", request.Task.Name, request.Task.Guid), 610, ex);
            }
            return false;
        }

        /// <summary>
        /// Drops contents marked ToBeDeleted, may promote the request to Finished, and merges it
        /// into the cache. It then saves the request and its children in one transaction, notifies,
        /// and re-uploads the info file for Finished requests. Failures become RemoteException code
        /// 607.
        /// </summary>
        public bool SaveRequest(CurUploadRequestEntity request)
        {
            LogManager.Logger.Info(string.Format("save content upload reuqest [{0}]", request.Task.Guid));
            try
            {
                bool needDeleteContents = false;
                // The loop runs from the end so that RemoveAt does not shift entries that have not
                // been visited yet.
                for (int index = request.Contents.Count - 1; index >= 0; index--)
                {
                    // When ExtProperties is null, ContentDetails is assigned to itself so that its
                    // property setter runs again.
                    if(request.Contents[index].ExtProperties==null)
                        request.Contents[index].ContentDetails = request.Contents[index].ContentDetails;
                    // Contents marked to be deleted are paused and taken out of the request before
                    // it is saved, and needDeleteContents tells SaveAllChildren that stored children
                    // must be reconciled against the shorter list.
                    if (request.Contents[index].Status == CurContentStatus.ToBeDeleted)
                    {
                        List<CurContentEntity> pauseList = new List<CurContentEntity>();
                        pauseList.Add(request.Contents[index]);
                        uploadManager.PauseUpload(pauseList);
                        request.Contents.RemoveAt(index);
                        needDeleteContents = true;
                    }
                }
                // A request is promoted to Finished only when it has at least one content and all
                // of them are Uploaded, and it is not Rejected, New or already Finished. Example:
                // 3 of 3 Uploaded gives Finished; 2 of 3, or 0 contents, leaves the status as it
                // is.
                if (request.Status != CurUploadRequestStatus.Rejected && request.Status != CurUploadRequestStatus.New && request.Status != CurUploadRequestStatus.Finished)
                {
                    int checkCount = 0;
                    foreach (CurContentEntity content in request.Contents)
                    {
                        if (content.Status == CurContentStatus.Uploaded)
                            checkCount++;
                    }
                    if (checkCount > 0 && (checkCount >= request.Contents.Count))
                        request.Status = CurUploadRequestStatus.Finished;
                }

                // The cache is updated before the database write. If the transaction fails, the
                // cached object already holds the new values.
                if (!UpdateRequestInMemory(request))
                {
                    LogManager.Logger.Error("Failed to update CUR request object in memory: " + request.Task.Guid);
                    return false;
                }
                //save request entity
                bool result = true;
                using (PersistTransaction trans = new PersistTransaction())
                {
                    // The request row and its children are written together and committed
                    // together.
                    trans.StartTransaction();

                    using (ContentUploadRequestProvider provider = new ContentUploadRequestProvider(trans))
                    {
                        result &= provider.Save(request, false);
                        result &= provider.SaveAllChildren(request, needDeleteContents);
                    }
                    trans.CommitTransaction();
                }

                //update allRequests list
                if (GetRequestByGuid(request.Task.Guid) == null)
                {
                    lock (syncRoot)
                    {
                        allRequests.Add(request);
                    }
                }
                if (result)
                {
                    FireUploadChangedEvent(request, RSPCallBackOperation.Update);
                }
                // Each save of a Finished request uploads the info file again. The result of that
                // upload does not affect the return value.
                if (request.Status == CurUploadRequestStatus.Finished)
                {
                    uploadManager.UploadInfoFile(request);
                }
                return result;
            }
            catch (Exception ex)
            {
                HandleException(string.Format("save request[{0}] failed", request.Task.Guid), 607, ex);
                return false;
            }
        }

        public CurUploadRequestEntity GetRequestByID(int requestID)
        {
            LogManager.Logger.Debug("get content upload requests by id " + requestID);
            // IDs below 1 belong to unsaved requests and never match, so no scan is done.
            if (requestID < 1)
                return null;
            // Linear search over a fresh snapshot; each lookup can also trigger a reload when the
            // cache is stale.
            foreach (CurUploadRequestEntity request in Requests)
            {
                if (request.ID == requestID)
                    return request;
            }
            return null;
        }

        public CurUploadRequestEntity GetRequestByGuid(string requestGuid)
        {
            LogManager.Logger.Debug("Get content upload requests by guid {0}", requestGuid);

            foreach (CurUploadRequestEntity request in Requests)
            {
                // Requests without a task entity cannot match any GUID and are skipped.
                if (request.Task == null) continue;
                if (request.Task.Guid == requestGuid)
                    return request;
            }
            return null;
        }

        public IList<CurUploadRequestEntity> GetAllRequests()
        {
            return this.Requests;
        }

        public IList<CurUploadRequestEntity> GetInProcessRequests()
        {
            LogManager.Logger.Debug("get all in process content upload requests");

            IList<CurUploadRequestEntity> list = new List<CurUploadRequestEntity>();
            foreach (CurUploadRequestEntity request in Requests)
            {
                // In process means anything except Rejected and Finished, so New,
                // WaitingForApproval, Paused and Error requests are all included.
                if (request.Status != CurUploadRequestStatus.Rejected && request.Status !=  CurUploadRequestStatus.Finished)
                    list.Add(request);
            }
            return list;
        }

        public IList<CurUploadRequestEntity> GetRequestsByStatus(params CurUploadRequestStatus[] statusList)
        {
            LogManager.Logger.Debug("get all content upload request.");

            IList<CurUploadRequestEntity> list = new List<CurUploadRequestEntity>();
            foreach (CurUploadRequestEntity request in Requests)
            {
                // A request is kept when its status appears in statusList; an empty list gives an
                // empty result.
                if (Array.IndexOf<CurUploadRequestStatus>(statusList, request.Status) != -1)
                    list.Add(request);
            }
            return list;
        }

        public void Refresh()
        {
            // Every running upload is paused before the cache is rebuilt, and nothing is restarted
            // afterwards.
            uploadManager.PauseAll();
            LoadAll();
        }

        /// <summary>
        /// Returns false at once for null or unsaved (ID &lt; 1) requests. Otherwise every step
        /// runs even after an earlier one fails, and the result is true only if all of them
        /// succeed.
        /// </summary>
        public bool Delete(CurUploadRequestEntity request)
        {
            if (request == null || request.ID < 1) return false;

            bool result = true;

            // PauseRequest throws RemoteException on internal errors, which would stop the rest of
            // the deletion.
            result &= PauseRequest(request);
            lock (syncRoot)
            {
                // By ID: the request may be a copy sent by a client.
                result &= allRequests.RemoveAll(r => r.ID == request.ID) > 0;
            }
            result &= RemoveCurRequestContents(request);
            // The task is removed through the agent controller and also deleted through
            // TaskProvider in the transaction below.
            result &= AgentController.Current.DeleteTask(request.Task.Guid);
            try
            {
                using (PersistTransaction trans = new PersistTransaction())
                {
                    //delete request
                    using (ContentUploadRequestProvider provider = new ContentUploadRequestProvider(trans))
                    {
                        result &= provider.Delete(request);
                    }
                    //remove the task
                    using (TaskProvider provider = new TaskProvider(trans))
                    {
                        result &= provider.Delete(request.Task);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Failed to delete content upload request: {0}", request.Task.Guid), ex);
                return false;
            }
            return result;
        }

        #region private actions

        /// <summary>
        /// Saves a single content outside any transaction. Content that is Uploading is reported as
        /// Add and every other status as Update.
        /// </summary>
        private bool SaveContent(CurContentEntity content)
        {
            if (content == null) return false;
            using (EntityProvider<CurContentEntity> provider = new EntityProvider<CurContentEntity>())
            {
                if (!provider.Save(content, false))
                {
                    LogManager.Logger.Error("Failed to save content entity:" + content.ID);
                    return false;
                }
            }
            FireCurContentUploadChangedEvent(content, content.Status == CurContentStatus.Uploading ? RSPCallBackOperation.Add : RSPCallBackOperation.Update);
            return true;
        }

        /// <summary>
        /// Marks the content Uploaded, saves it, then lets CalcRequestFinished decide whether the
        /// whole request is done.
        /// </summary>
        private bool FinishedContent(CurContentEntity content)
        {
            if (content == null)
                return false;
            content.Status = CurContentStatus.Uploaded;

            if (!SaveContent(content))
                return false;

            return CalcRequestFinished(content.RequestID);   
        }

        /// <summary>
        /// Merges a request into the cache and reparses its information text with its encryption
        /// key. If the same object is already cached it returns true at once, without reparsing.
        /// </summary>
        private bool UpdateRequestInMemory(CurUploadRequestEntity request)
        {
            if (request == null) return false;

            CurUploadRequestEntity cachedRequest = null;
            lock (syncRoot)
            {
                foreach (CurUploadRequestEntity existing in allRequests)
                {
                    if (existing == request)
                        return true;
                    // A different object with the same ID, such as one sent by a client, is merged
                    // into the cached one field by field. Only Status, InformationText,
                    // EncryptionKey, IgnoreTimeLimit and Contents are copied.
                    if (existing.ID == request.ID)
                    {
                        cachedRequest = existing;
                        break;
                    }
                }

                if (cachedRequest == null)
                {
                    // Monitor locks are re-entrant, so taking syncRoot again on the same thread
                    // does not block.
                    lock (syncRoot)
                    {
                        allRequests.Add(request);
                    }
                    cachedRequest = request;
                }
                else
                {
                    cachedRequest.Status = request.Status;
                    cachedRequest.InformationText = request.InformationText;
                    cachedRequest.EncryptionKey = request.EncryptionKey;
                    cachedRequest.IgnoreTimeLimit = request.IgnoreTimeLimit;
                    cachedRequest.Contents = request.Contents;
                }
            }
            // Runs outside the lock on the cached object, so the parsed information matches the
            // fields just copied in.
            cachedRequest.LoadStepInformation();
            cachedRequest.Information.Parse(cachedRequest.InformationText, cachedRequest.EncryptionKey);
            return true;
        }

        /// <summary>
        /// Deletes every stored child content of the request. The in-memory Contents list is left
        /// alone; RejectRequest clears it separately. Failures become RemoteException code 609.
        /// </summary>
        private bool RemoveCurRequestContents(CurUploadRequestEntity request)
        {
            LogManager.Logger.Info(string.Format("remove Cur Contents [{0}]", request.Task.Guid));
            try
            {
                //remove contents
                bool result = true;
                using (PersistTransaction trans = new PersistTransaction())
                {
                    using (ContentUploadRequestProvider provider = new ContentUploadRequestProvider(trans))
                    {
                        result &= provider.DeleteAllChildren(request);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                HandleException(string.Format("remove Cur Contents[{0}] failed", request.Task.Guid), 609, ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the request to Approved with every content reset to New, and chunk count, size
        /// and last chunk index set to -1. It then saves everything through SaveRequest.
        /// </summary>
        private bool ResetCurRequest(CurUploadRequestEntity request)
        {
            request.Status = CurUploadRequestStatus.Approved;

            foreach (CurContentEntity content in request.Contents)
            {
                content.ChunkCount = -1;
                content.Status = CurContentStatus.New;
                content.Size = -1;
                content.LastFinishedChunkIndex = -1;
                // Strips a trailing ".zip", e.g. "logs.zip" becomes "logs". A name without that
                // suffix is kept as it is.
                if (content.FileName != null && content.FileName.EndsWith(".zip"))
                {
                    content.FileName = content.FileName.Substring(0, content.FileName.Length - 4);
                }
            }
            return SaveRequest(request);
        }

        /// <summary>
        /// Writes the new status outside any transaction, then merges it into the cache. The
        /// callback helper is notified only when both steps succeed. An unchanged status only logs
        /// a warning, and the save still runs.
        /// </summary>
        private bool UpdateRequestStatus(CurUploadRequestEntity request, CurUploadRequestStatus newStatus)
        {
            if (request == null || request.Status == newStatus)
            {
                LogManager.Logger.Warning(string.Format("Need approve request[{0}] firstly.", request.Task.Guid));
            }
            LogManager.Logger.Info("Update request[{0}] status to [{1}]", request.Task.Guid, newStatus);

            bool result = false;
            request.Status = newStatus;
            //save request entity
            using (ContentUploadRequestProvider provider = new ContentUploadRequestProvider())
            {
                result = provider.Save(request, false);
            }
            //update memory object
            result &= UpdateRequestInMemory(request);
            if (result)
            {
                FireUploadChangedEvent(request, RSPCallBackOperation.Update);
            }
            return result;
        }

        /// <summary>
        /// Builds a new list and swaps it in under syncRoot, so readers see either the old cache or
        /// the complete new one. Requests are left out when their children, task entity, step
        /// information or uploaded sizes fail to load.
        /// </summary>
        private void LoadAll()
        {
            try
            {
                LogManager.Logger.Info("Loading all CUR requests from database");

                List<CurUploadRequestEntity> list = new List<CurUploadRequestEntity>();
                using (ContentUploadRequestProvider provider = new ContentUploadRequestProvider())
                {
                    //load children
                    List<CurUploadRequestEntity> requests = provider.GetEntities();
                    foreach (CurUploadRequestEntity request in requests)
                    {
                        if (!provider.LoadAllChildren(request))
                        {
                            LogManager.Logger.Warning("Failed to load children for request: " + request.ID);
                            continue;
                        }

                        TaskEntity task = AgentController.Current.GetTaskEntityByID(request.TaskID);
                        // A request whose task entity is missing is logged and dropped from the
                        // cache, but stays in the database.
                        if (task == null)
                        {
                            LogManager.Logger.Warning("Failed to load task entity for CUR request:" + request.TaskID);
                        }
                        else
                        {
                            request.Task = task;
                            if (!request.LoadStepInformation())
                            {
                                LogManager.Logger.Warning("failed to load CUR request step information:" + request.ID);
                                continue;
                            }
                            
                            if (!InitialContentUploadedSize(request))
                            {
                                LogManager.Logger.Warning("failed to initialize CUR content uploaded size:" + request.ID);
                                continue;
                            }
                            list.Add(request);
                        }
                    }
                }
                LogManager.Logger.Info("All CUR requests loaded");

                lock (syncRoot)
                {
                    allRequests = list;
                }
                // LastUpdateSuccess is kept in the base container, which uses it together with
                // UpToDate to decide on reloading. On error the old list stays in place.
                LastUpdateSuccess = true;
            }
            catch (Exception ex)
            {
                LastUpdateSuccess = false;
                LogManager.Logger.Error("Load CurRequest from Database Failed.", ex);
            }
        }

        /// <summary>
        /// Asks the UploadManager to recompute the uploaded size of every content that is neither
        /// Uploaded nor Rejected. Returns false only for a null request or content list.
        /// </summary>
        private bool InitialContentUploadedSize(CurUploadRequestEntity request)
        {
            if (request == null || request.Contents == null)
                return false;
            //force to initial the uploaded size of contents
            foreach (CurContentEntity content in request.Contents.Where(content => ((content.Status != CurContentStatus.Uploaded && content.Status != CurContentStatus.Rejected))))
            {
                uploadManager.SetUploadedSize(content);
            }
            return true;
        }

        /// <summary>
        /// Logs the error, then always throws a RemoteException carrying the given code. The catch
        /// blocks that call it therefore end in this exception, and the return false after it is
        /// never reached.
        /// </summary>
        private void HandleException(string message, int errorCode, Exception exception)
        {
            LogManager.Logger.Error(string.Concat(message, ""), exception);
            throw new RemoteException(errorCode);
        }
        #endregion private actions

        #region IManager implementation

        /// <summary>
        /// In Full mode every in-process request except Paused ones is started again. New or
        /// WaitingForApproval requests make StartRequest return false, which turns the overall
        /// result false. In any other mode only the mode is stored.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;
            LogManager.Logger.Info("CUR Request manager started");

            bool result = true;
            if (this.mode == ManagerMode.Full)
            {
                //restart the unfinished requests
                IList<CurUploadRequestEntity> requests = GetInProcessRequests();
                if (requests != null && requests.Count > 0)
                {
                    foreach (CurUploadRequestEntity request in requests)
                    {
                        if (request.Status == CurUploadRequestStatus.Paused)//should resume later
                            continue;
                        result &= StartRequest(request);
                    }
                }
            }
            return result;
        }

        public bool Stop()
        {
            LogManager.Logger.Info("CUR Request manager stopped");
            return true;
        }

        /// <summary>
        /// Fills the cache from the database; it always returns true, and a load failure is only
        /// logged and recorded in LastUpdateSuccess.
        /// </summary>
        public bool Initialize()
        {
            LoadAll();
            LogManager.Logger.Info("CUR Request manager initialized");
            return true;
        }

        public void Dispose()
        {
            LogManager.Logger.Info("CUR Request manager disposed");
        }
        #endregion IManager implementation
    }
}
