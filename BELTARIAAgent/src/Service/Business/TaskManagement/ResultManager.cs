/*
 * Stores, reads and changes task results for the agent, turns their XML reports into HTML and
 * uploads them through the enabled channels. Most reads open a short-lived ResultProvider in a
 * using block, then rethrow InvalidConnectionException as a RemoteException carrying the database
 * name and turn any other failure into a method-specific ExceptionType. Every status change goes
 * through UpdateResultStatus, which saves the entity and writes an audit entry in one
 * PersistTransaction; confirm, reject, bulk confirm and grooming all call it. UploadResults
 * registers the enabled channels, distributes each result and tallies the outcomes into the
 * report. It then records the last upload time and status and, for one task identified by a fixed
 * Guid, writes a hashed upload stamp into the company database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Xml.XPath;
using System.Xml.Xsl;

using BELTARIA.Agent.Common;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Business.Channel;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.Threshold;
using BELTARIA.Agent.Service.Business.Data;


namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// Holds no connection or cache between calls, so its methods do not depend on being called in
    /// any particular order; the IManager members below only log, apart from Start recording the
    /// mode.
    /// </summary>
    internal class ResultManager : IManager, IDisposable
    {
        /// <summary>
        /// Defaults to Full; within this class only Start writes it.
        /// </summary>
        private ManagerMode mode = ManagerMode.Full;

        /// <summary>
        /// This function only used in agent
        /// </summary>
        /// <param name="statusList"></param>
        /// <returns></returns>
        public List<ResultEntity> GetResultsByStatus(params ResultStatus[] statusList)
        {
            // Unlike the other lookups, this overload has no InvalidConnectionException handler,
            // so a broken connection is reported as GetResultByStatusFailed without the database
            // name.
            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    // Several statuses can be passed at once; ConfirmAllResults relies on this to
                    // load every result that still needs approval in one call.
                    List<ResultEntity> results = resultProvider.GetResultsByStatus(statusList);
                    LogManager.Logger.Debug("Finish getting the tasks count by status.");
                    return results;
                }
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Get task results by status failed ", e);
                throw new RemoteException(ExceptionType.GetResultByStatusFailed);
            }
        }
        /// <summary>
        /// The paging, sort column and direction are passed to ResultProvider unchanged, so their
        /// meaning and valid values come from that provider.
        /// </summary>
        public List<ResultEntity> GetResultsByStatus(int pageSize, int pageIndex, string sortColumn, bool ascending, params ResultStatus[] statusList)
        {
            LogManager.Logger.Debug("Start to get the tasks results count by status.");
            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    List<ResultEntity> results = resultProvider.GetResultsByStatus(pageSize, pageIndex, sortColumn, ascending, statusList);
                    LogManager.Logger.Debug("Finish getting the tasks by status.");
                    return results;
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Get task results by status failed ", e);
                throw new RemoteException(ExceptionType.GetResultByStatusFailed);
            }
        }

        /// <summary>
        /// This function only used in agent
        /// </summary>
        /// <param name="resultEntity"></param>
        public void DeleteResult(ResultEntity resultEntity)
        {
            LogManager.Logger.Debug("Start to delete result.");
            try
            {
                // The provider is disposed as soon as the delete returns, whether or not it
                // succeeds.
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    //update to db
                    resultProvider.Delete(resultEntity);

                    LogManager.Logger.Debug("Finish deleting delete result.");
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Delete task results failed ", e);
                // Unlike the connection case, other delete failures are rethrown as the original
                // exception, not wrapped in a RemoteException.
                throw;
            }
        }

        /// <summary>
        /// Has no try/catch, so any provider error reaches the caller unwrapped; the lookup uses
        /// only result.ID.
        /// </summary>
        public BackupStatisticEntity GetBackupStatisticsByResult(ResultEntity result)
        {
            using (BackupStatisticProvider bp = new BackupStatisticProvider())
            {
                return bp.GetBackupHistoryByResultID(result.ID);
            }
        }

        public ResultEntity GetResultsByID(int resultID)
        {
            LogManager.Logger.Debug("Start to get result by ID.");
            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    // An unknown ID comes back as whatever GetEntity returns; UploadResultByID
                    // drops null entries, which makes null the missing-row case for that caller.
                    ResultEntity result = resultProvider.GetEntity(resultID);

                    LogManager.Logger.Debug("Finish getting result by ID.");
                    return result;
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                // This lookup by ID also reports the status-lookup error type, so callers cannot
                // tell the two apart by ExceptionType.
                LogManager.Logger.Error("Get task results by ID failed ", e);
                throw new RemoteException(ExceptionType.GetResultByStatusFailed);
            }
        }

        public List<ResultEntity> GetResultsByTaskGuid(string taskGuid)
        {
            LogManager.Logger.Debug("Start to get results by task GUID (GUID = {0}).", taskGuid);

            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    List<ResultEntity> results = resultProvider.GetResultsByTaskGuid(taskGuid);
                    LogManager.Logger.Debug("Finish getting results by task GUID (GUID = {0}).", taskGuid);
                    return results;
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Get latest result by task ID failed ", e);
                throw new RemoteException(ExceptionType.GetResultByTaskFailed);
            }
        }

        /// <summary>
        /// Get latest result entity for specified task.
        /// </summary>
        /// <param name="taskID"></param>
        /// <returns></returns>
        public ResultEntity GetLatestResultByTaskID(int taskID)
        {
            LogManager.Logger.Debug("Start to get latest result by task ID.");
            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    ResultEntity result = resultProvider.GetLatestResultByTaskID(taskID);

                    LogManager.Logger.Debug("Finish getting latest result by task ID.");
                    return result;
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Get latest result by task ID failed ", e);
                throw new RemoteException(ExceptionType.GetResultByStatusFailed);
            }
        }

        /// <summary>
        /// Get result count by status, can be used in agent service and console
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public long GetResultCountByStatus(ResultStatus status)
        {
            LogManager.Logger.Debug("Start to get the result count by status.");
            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    long count = resultProvider.GetResultCountByStatus(status);
                    LogManager.Logger.Debug("Finish getting the result count by status.");
                    return count;
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("GetResultCountByStatus failed", e);
                throw new RemoteException(ExceptionType.GetResultByStatusFailed);
            }
        }

        public StringBuilder GetResultByPath(ResultEntity result)
        {
            // Builds a file path from the result, reuses an HTML report already on disk, and
            // otherwise rebuilds it from the XML file, writing that file first from the entity or
            // the database if it is missing.
            LogManager.Logger.Debug("start to get result. Name = {0}", result.Name);

            // The output folder ends up with a separator, so the file name can be appended to it
            // directly.
            string path = RSPBizUtilities.GetDirOutput();
            // A trailing separator is ensured so the file name can be appended directly.
            if (!path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) path += System.IO.Path.DirectorySeparatorChar;

            // file exist, just read
            // The stored CreateTime has whole seconds only (dates are written without milliseconds),
            // so results of one name made within a second would share these files: the ID parts them.
            path += result.ToFileName().Replace(".xml", "_" + result.ID + ".xml");
            // Both files share one stem, so the HTML sits beside its XML. For example, if
            // ToFileName gives "Daily.xml" and ID is 42, the files are "Daily_42.xml" and
            // "Daily_42.html". Replace changes every ".xml" in the name, not just the extension.
            string htmlPath = path.Replace(".xml", ".html");

            // not exist, create html from XML
            if (!RSPBizUtilities.IsFileExists(htmlPath))
            {
                LogManager.Logger.Info("HTML report doesn't exist, transform from XML report");
                // create or retrieve xml
                if (!RSPBizUtilities.IsFileExists(path))
                {
                    LogManager.Logger.Info("XML report doesn't exist, load from DB");
                    // Entities passed in may lack the XML body, so a fresh copy is loaded by ID
                    // only when the body is null.
                    if (result.XmlContent == null)
                    {
                        try
                        {
                            using (ResultProvider rp = new ResultProvider())
                            {
                                result = rp.GetEntity(result.ID);
                            }
                            LogManager.Logger.Info("Result entity loaded from DB");
                        }
                        catch (Exception e)
                        {
                            // A failed reload is only logged; the method goes on with the entity
                            // it was given.
                            LogManager.Logger.Error("Load result entity failed", e);
                        }
                    }

                    // The XML file is written only when no file is on disk, so later calls skip
                    // both the database and the write.
                    RSPBizUtilities.WriteFile(path, result.XmlContent);
                    LogManager.Logger.Info("XML report generated");
                }
                // htmlPath is passed by reference, so the transform may change it; the read below
                // uses whatever path it leaves there.
                RSPBizUtilities.TransformXmlReport2Html(path, ref htmlPath, AgentController.Current.GetTaskEntityByID(result.TaskID));
                LogManager.Logger.Info("HTML report transformed from XML report");
            }

            // read html
            return RSPBizUtilities.ReadTextFile(htmlPath);
        }

        /// <summary>
        /// Returns the report text for one result as seen by the named applicant, using the task's
        /// applicant stylesheets if it has any, and the general HTML stylesheet otherwise.
        /// </summary>
        public string GetResultHtml(ResultEntity results, string applicant)
        {
            // A result without its XML body is swapped for a fresh copy loaded by ID, so the
            // caller's object is not changed.
            if (results.XmlContent == null)
            {
                using (ResultProvider p = new ResultProvider())
                {
                    results = p.GetEntity(results.ID);
                }
            }

            string xml = results.XmlContent;

            try
            {

                // applicant
                TaskEntity te = AgentController.Current.GetTaskEntityByID(results.TaskID);
                // Once the task has any applicants, the general stylesheet is never used, even if
                // no applicant name matches.
                if (te.StylesheetApplicants.Count > 0)
                {
                    foreach (StylesheetApplicantEntity sae in te.StylesheetApplicants)
                    {
                        // Every applicant whose name matches adds its stylesheets in list order,
                        // and each output is the input of the next. With stylesheets A then B, the
                        // result is B applied to A applied to the stored XML.
                        if (sae.Name == applicant)
                        {
                            foreach (StylesheetEntity se in sae.AppliedStylesheets)
                            {
                                xml = RSPBizUtilities.TransformXmlReport(se.Name, se.Content, xml);
                            }
                        }
                    }

                    // If no applicant matched, this is the stored XML unchanged.
                    return xml;
                }

                // Used only when the task lists no applicants; all results go through
                // GeneralReport.xsl from the binary folder.
                return RSPBizUtilities.TransformXmlReports2Html(Utility.BinaryFolder + "GeneralReport.xsl", xml, "Tasks", "//Task");
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("convert failed", e);
                throw;
            }
        }

        /// <summary>
        /// Get report in HTML(with translation)
        /// </summary>
        public string GetResultHtml(ResultEntity[] results)
        {
            // Kept the same size as results and filled by index, so each report stays at its
            // result's position; an entry stays null when its result cannot be loaded.
            string[] xmls = new string[results.Length];

            for (int i = 0; i < results.Length; i++)
            {
                if (results[i].XmlContent == null)
                {
                    // A failed load is logged and skipped, so one bad result does not stop the
                    // report for the others.
                    try
                    {
                        using (ResultProvider p = new ResultProvider())
                        {
                            ResultEntity re = p.GetEntity(results[i].ID);
                            if (re != null) { xmls[i] = re.XmlContent; }
                        }
                    }
                    catch(Exception ex)
                    {
                        LogManager.Logger.Error("Load result entity failed", ex);
                    }
                }
                else
                {
                    xmls[i] = results[i].XmlContent;
                }
            }

            // All collected XML bodies are rendered together by one call through the general
            // stylesheet.
            return RSPBizUtilities.TransformXmlReports2Html(Utility.BinaryFolder + "GeneralReport.xsl", xmls);
        }

        public ResultEntity GetLastResultByStatus(int taskId, ResultStatus status)
        {
            LogManager.Logger.Debug(string.Format("Start to get the last result by status [{0}].", taskId));
            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    // Loads every result with this status for all tasks, then filters to the task
                    // in memory; the provider supplies the order.
                    List<ResultEntity> results = resultProvider.GetResultsByStatus(status);
                    if (results != null) results = results.Where(r => r.TaskID == taskId).ToList();
                    if (results != null && results.Count > 0)
                    {
                        LogManager.Logger.Debug("Finish getting successfully the last result by status.");
                        // The last element of the filtered list is returned, so "last" means last
                        // in the order the provider returned.
                        return results[results.Count - 1];
                    }
                    else
                    {
                        LogManager.Logger.Debug("Finish getting the last result by status.No result found.");
                        // No match is not an error here: callers get null, not an exception.
                        return null;
                    }

                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Get task results failed, task ID=" + taskId, e);
                throw new RemoteException(ExceptionType.GetResultByStatusFailed);
            }
        }

        /// <summary>
        /// Get result entity for healing fixing history of specified task in specified database.
        /// </summary>
        /// <param name="taskId">task id, 0 means all tasks in specified database</param>
        /// <param name="taskVersion">task version</param>
        /// <param name="companyDbName">database name</param>
        /// <returns></returns>
        public List<ResultEntity> GetHealingFixingHistory(int taskID, string companyDbName, int taskVersion)
        {
            // The parameter order here (task, database, version) differs from the summary above;
            // taskID of 0 is passed through to the provider unchanged.
            LogManager.Logger.Debug("Start to get the healing fixing history for task[{0}, Version {1}] on database {2}.", taskID, taskVersion, companyDbName);
            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    return resultProvider.GetHealingFixingHistory(taskID, companyDbName, taskVersion);
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Get task results failed, task ID=" + taskID, e);
                throw new RemoteException(ExceptionType.GetResultByTaskFailed);
            }
        }

        /// <summary>
        /// Looks the result up by ID and hands it to UpdateResultStatus, so the save and the audit
        /// entry are the same as for an entity-based update.
        /// </summary>
        public bool UpdateResultStatusByID(int resultID, ResultStatus newStatus)
        {
            LogManager.Logger.Debug("Start to update the result status by id.");
            // 1. get result
            ResultEntity result = null;
            try
            {
                using (ResultProvider resultProvider = new ResultProvider())
                {
                    result = resultProvider.GetEntity(resultID);
                    // A missing row becomes an exception instead of a false return, so an unknown
                    // ID always reaches the caller as a RemoteException.
                    if (result == null)
                    {
                        throw new RemoteException(ExceptionType.GetResultByTaskFailed, resultID);
                    }
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to get result by ID, ID=" + resultID, e);
                throw new RemoteException(ExceptionType.GetResultByTaskFailed);
            }
            LogManager.Logger.Debug("Finish to update the result status by id.");
            // The lookup provider is already disposed here; UpdateResultStatus opens its own
            // transaction and provider.
            return UpdateResultStatus(result, newStatus);
        }

        /// <summary>
        /// Finds the configured connection whose instances hold the result's company and returns
        /// its full address, or an empty string when the company ID is 0 or no connection holds it.
        /// </summary>
        public string GetDatabaseAddress(ResultEntity resultEntity)
        {
            if (resultEntity.CompanyID == 0)
            {
                return String.Empty;
            }

            B1ConnectionEntity b1ConnectionEntity = null;

            // Set by the innermost match and checked at each level, so one match ends all three
            // loops and the outer loop keeps the enclosing connection.
            bool flag = false;
            foreach (B1ConnectionEntity temb1ConnectionEntity in AgentController.Current.B1ConnectionConfig.Connections)
            {
                foreach (B1CommonDBEntity tempB1Instance in temb1ConnectionEntity.B1Instances)
                {
                    foreach (CompanyEntity tempCompanyEntity in tempB1Instance.B1Commpanies)
                    {
                        if (tempCompanyEntity.ID == resultEntity.CompanyID)
                        {
                            flag = true;
                            break;
                        }
                    }

                    if (flag)
                    {
                        break;
                    }
                }

                if (flag)
                {
                    b1ConnectionEntity = temb1ConnectionEntity;
                    break;
                }
            }

            if (b1ConnectionEntity != null)
            {
                // Only the first connection in configuration order that holds the company is used,
                // even if the same company ID appears under another one too.
                return b1ConnectionEntity.GetFullAddress(true);
            }
            else
            {
                foreach (B1ConnectionEntity temb1ConnectionEntity in AgentController.Current.B1ConnectionConfig.Connections)
                {
                    foreach (B1CommonDBEntity tempB1Instance in temb1ConnectionEntity.B1Instances)
                    {
                        foreach (CompanyEntity tempCompanyEntity in tempB1Instance.B1Commpanies)
                        {
                            if (tempCompanyEntity.ID == resultEntity.CompanyID)
                            {
                                flag = true;
                                break;
                            }
                        }

                        if (flag)
                        {
                            break;
                        }
                    }

                    if (flag)
                    {
                        b1ConnectionEntity = temb1ConnectionEntity;
                        break;
                    }
                }

                if (b1ConnectionEntity != null)
                {
                    return b1ConnectionEntity.GetFullAddress(true);
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Both upload statuses default to None, so a call that passes only a status also resets
        /// the stored partner and SAP upload statuses to None.
        /// </summary>
        public bool UpdateResultStatus(ResultEntity result, ResultStatus newStatus, 
            UploadChannelStatus uploadStatusPartner = UploadChannelStatus.None, 
            UploadChannelStatus uploadStatusSAP = UploadChannelStatus.None)
        {
            LogManager.Logger.Debug("Start to update the result status.");
            // Null input and an undefined status return false instead of throwing, so callers such
            // as ConfirmAllResults can fold the result into a bool.
            if (result == null)
            {
                LogManager.Logger.Warning("Null result object");
                return false;
            }


            // 2. update result status
            if (!Enum.IsDefined(typeof(ResultStatus), newStatus))
            {
                LogManager.Logger.Warning("Invalid result status: {0}", newStatus);
                return false;
            }

            try
            {
                using (PersistTransaction pt = new PersistTransaction())
                {
                    // These fields are set on the caller's object before the save, so they stay
                    // changed in memory even if the save or commit throws.
                    result.Status = newStatus;
                    result.UploadPartnerStatus = uploadStatusPartner;
                    result.UploadSAPStatus = uploadStatusSAP;

                    pt.StartTransaction();

                    // The provider is built on the same transaction, so the save and the audit
                    // entry are committed together.
                    using (ResultProvider resultProvider = new ResultProvider(pt))
                    {
                        resultProvider.Save(result, false);
                    }

                    // write audit log
                    AuditLogService.Instance.LogResultUpdateOperation(pt, AuditType.Information, result.Name, result.ID.ToString(), newStatus, uploadStatusPartner, uploadStatusSAP);

                    // If the save or the audit write throws, this commit is never reached.
                    pt.CommitTransaction();

                    LogManager.Logger.Debug("Finish updating the result status.");
                    return true;
                }
            }
            catch (InvalidConnectionException ice)
            {
                LogManager.Logger.Error("DB connection for [" + ice.DbName + "] is broken", ice);
                throw new RemoteException(ExceptionType.DBConnectionFailed, ice.DbName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("UpdateResultStatusByID failed", e);
                // Failures are reported by target status: Rejected and Approved have their own
                // error types, and every other status shares UpdateResultStatusFailed.
                if (newStatus == ResultStatus.Rejected) throw new RemoteException(ExceptionType.UpdateResultToBeConfirmedFailed);
                if (newStatus == ResultStatus.Approved) throw new RemoteException(ExceptionType.UpdateResultConfirmedFailed);
                throw new RemoteException(ExceptionType.UpdateResultStatusFailed);
            }
        }

        public bool ConfirmResultByID(int ID)
        {
            LogManager.Logger.Debug("Start to confirm the result.");
            // to-confirm result can be rejected or confirmed directly.
            return UpdateResultStatusByID(ID, ResultStatus.Approved);
        }

        public bool RejectResultByID(int ID)
        {
            LogManager.Logger.Debug("Start to reject the result.");
            // If the update throws, the exception propagates and the rejected queue is not
            // triggered.
            bool status = UpdateResultStatusByID(ID, ResultStatus.Rejected);

            long resultID = 0;
            RejectedQueueProxy rejectedQueueProxy = new RejectedQueueProxy();
            // The queue is triggered after every rejection that did not throw, even one that
            // returned false; resultID starts at 0 and is passed by reference.
            rejectedQueueProxy.Trigger(ref resultID);

            LogManager.Logger.Debug("Finish confirming the result.");

            return status;
        }

        public bool ConfirmAllResults(params ResultStatus[] resultStatusList)
        {
            LogManager.Logger.Info("Start to confirm all task results which are 'To-Be Confirmed' or 'Rejected'");

            // A null or empty status list returns false before any database access.
            if (resultStatusList==null|| resultStatusList.Length<1)
            {
                LogManager.Logger.Warning("Empty result status list");
                return false;
            }

            // This overload throws RemoteException on failure, so the null check below only covers
            // a provider that returns null.
            List<ResultEntity> resultsNeedToBeConfirmed = GetResultsByStatus(resultStatusList);
            if (resultsNeedToBeConfirmed == null)
            {
                LogManager.Logger.Warning("Failed to load results needs to be confirmed.");
                return false;
            }

            bool status = true;
            foreach (ResultEntity result in resultsNeedToBeConfirmed)
            {
                // The &= operator still runs every update after a false, so all results are
                // processed and a single false makes the whole call return false.
                status &= UpdateResultStatus(result, ResultStatus.Approved);
            }

            return status;
        }

        /// <summary>
        /// Each ID is loaded on its own and missing results are dropped. A lookup that throws stops
        /// the whole upload before any channel is registered.
        /// </summary>
        public UploadResultReport UploadResultByID(params int[] ID)
        {
            //get the result entity list
            List<ResultEntity> resultList = ID.Select(GetResultsByID).Where(r => r != null).ToList();

            //create upload report
            UploadResultReport report = new UploadResultReport(String.Empty, String.Empty);

            // do not remove in manual upload mode 
            return UploadResults(resultList, report, true);
        }

        /// <summary>
        /// Results created more than 2 weeks ago that are not yet obsolete
        /// are set to Obsolete and removed from the list.
        /// </summary>
        public void GroomObsoleteResults(List<ResultEntity> resultList, bool manualExec)
        {
            // Walks the list from the end so RemoveAt does not shift entries not yet visited.
            LogManager.Logger.Info("Start to groom old task results...");

            for (int j = resultList.Count - 1; j >= 0; j--)
            {
                // Example: a result created 15 days ago gets 14 days added and is still in the
                // past, so it is marked Outdated and removed; one created 13 days ago stays.
                // Results already Outdated are left in the list.
                if (resultList[j].CreateTime.AddDays(14) < DateTime.Now
                    && resultList[j].Status != ResultStatus.Outdated)
                {
                    //update the status
                    UpdateResultStatus(resultList[j], ResultStatus.Outdated);

                    resultList.RemoveAt(j);

                }
            }
        }

        /// <summary>
        /// Upload task results to server
        /// </summary>
        /// <param name="resultList"> Result list that need to be  uploaded</param>
        /// <param name="report">report message that the result upload</param>
        /// <param name="manualUpload"></param>
        /// <returns></returns>
        public UploadResultReport UploadResults(List<ResultEntity> resultList, UploadResultReport report, bool manualUpload = false)
        {
            LogManager.Logger.Info("Start to upload task results...");
            // At least one of the two channels must be enabled, or the call throws before anything
            // is counted or registered.
            ChannelConfig cc = AgentController.Current.ChannelConfig;

            if (!cc.SapChannel.Enabled && !cc.PartnerChannel.Enabled)
            {
                LogManager.Logger.Warning("Cannot upload results: SAP channel is disabled.");
                throw new RemoteException(ExceptionType.UploadResultsChannelsDisabled);
            }

            // Register channels
            ChannelService cs = new ChannelService();

            // Only enabled channels are registered, so Distribute below reports only on those
            // channels.
            if (cc.SapChannel.Enabled)
            {
                cs.Register(ChannelType.SAP);
            }

            if (cc.PartnerChannel.Enabled)
            {
                cs.Register(ChannelType.PartnerWebDav);
            }

            // Loop all results
            foreach (ResultEntity result in resultList)
            {
                // Check result upload status for SAP
                bool canUploadToSAP = AgentController.Current.CanUploadedTaskResultToSAPBackend(result);
                // The SAP totals count only results the controller allows for SAP, while every
                // result adds to the partner totals.
                if (canUploadToSAP)
                {
                    report.TotalCount_SAP++;
                }

                // Check result upload status for Partner
                report.TotalCount_PartnerWebDav++;

                // Ignore upload if the result has been upload succesfully
                if (result.Status == ResultStatus.Uploaded)
                {
                    LogManager.Logger.Warning(String.Format("Result {0} already uploaded, ignore it", result.Name));

                    if (canUploadToSAP)
                    {
                        report.IgnoreCount++;
                    }

                    report.IgnoreCount_PartnerWebDav++;
                }
                else
                {
                    // Call channel service to upload result
                    // NOTE: Channel should check whether result is able to be uploaded
                    try
                    {
                        // Returns one status per channel. SAP counters change only for
                        // SAP-eligible results, and a channel missing from the map adds to no
                        // counter.
                        IDictionary<ChannelType, DistributionStatus> distributionStatus = cs.Distribute(result, manualUpload);

                        if (canUploadToSAP)
                        {
                            if (distributionStatus.ContainsKey(ChannelType.SAP))
                            {
                                switch (distributionStatus[ChannelType.SAP])
                                {
                                    // Distributed counts as success, Failed as failure, and
                                    // Disabled or None as ignored; the partner switch below
                                    // follows the same mapping.
                                    case DistributionStatus.Distributed:
                                        report.SuccessCount++;
                                        break;
                                    case DistributionStatus.Failed:
                                        report.FailureCount++;
                                        break;
                                    case DistributionStatus.Disabled:
                                    case DistributionStatus.None:
                                        report.IgnoreCount++;
                                        break;
                                }
                            }
                        }

                        if (distributionStatus.ContainsKey(ChannelType.PartnerWebDav))
                        {
                            switch (distributionStatus[ChannelType.PartnerWebDav])
                            {
                                case DistributionStatus.Distributed:
                                    report.SuccessCount_PartnerWebDav++;
                                    break;
                                case DistributionStatus.Failed:
                                    report.FailureCount_PartnerWebDav++;
                                    break;
                                case DistributionStatus.Disabled:
                                case DistributionStatus.None:
                                    report.IgnoreCount_PartnerWebDav++;
                                    break;
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        // A result whose distribution throws is logged and adds to neither success
                        // nor failure counts, only to the totals above.
                        LogManager.Logger.Warning("Upload result failed, result:" + result.Name, ex);
                    }
                }
            }

            // Deregister channels
            cs.DeregisterAll();

            // Update upload status
            if (report.TotalCount_PartnerWebDav > 0 || report.TotalCount_SAP > 0)
            {
                try
                {
                    LastRecordConfig config = AgentController.Current.LastRecordConfig;
                    config.LastUploadResultTime = DateTime.Now;

                    // Any failure on either channel marks the upload Failed; Successful needs at
                    // least one success and no failures. If everything was ignored, the time is
                    // updated but the previous status is kept.
                    if (report.FailureCount > 0 || report.FailureCount_PartnerWebDav > 0)
                    {
                        config.UploadResultStatus = ResultUploadStatus.Failed;
                    }
                    else
                    {
                        if (report.SuccessCount > 0 || report.SuccessCount_PartnerWebDav > 0)
                        {
                            config.UploadResultStatus = ResultUploadStatus.Successful;
                        }
                    }

                    foreach(ResultEntity result in resultList)
                    {
                        TaskEntity taskEntity = AgentController.Current.GetTaskEntityByID(result.TaskID);
                        if (taskEntity == null)
                        {
                            LogManager.Logger.Error("UploadResults, System Status Report - updating status to company, cannot get TaskEntity");
                            continue;
                        }

                        // Only results of the task with this fixed Guid write an upload stamp into
                        // their company's database; other results are skipped here.
                        if (taskEntity.Guid == "0001290086")
                        {
                            CompanyEntity company = AgentController.Current.GetCompanyByID(result.CompanyID);
                            if (company == null)
                            {
                                LogManager.Logger.Error("UploadResults, System Status Report - updating status to company, cannot get CompanyEntity");
                                continue;
                            }
                            // Depends on the Status the entity carries at this point; results not
                            // reading Uploaded are skipped with an info message.
                            if (result.Status != ResultStatus.Uploaded)
                            {
                                LogManager.Logger.Info("System Status Report (Company: " + company.DbName + ") status will be not updated in company db, due to failed upload");
                                continue;
                            }

                            LogManager.Logger.Debug("System Status Report (Company: " + company.DbName + ") status will be updated in company db");
                            try
                            {
                                using(DataAccesser da = DataAccesserFactory.CreateCompanyDataAccesser(AgentController.Current.GetB1ConnectionEntityByCompany(company), company.DbName))
                                {
                                int tmpNumber;
                                string tmpVersion = DatabaseManagerFactory.CurrentByCompany(company).GetB1CompanyVersion(company);
                                // If the version text does not parse, tmpNumber is 0, so the check
                                // below treats it as too old and nothing is written.
                                if (!Int32.TryParse(tmpVersion, out tmpNumber))
                                {
                                    LogManager.Logger.Error("UploadResults, System Status Report - updating status to company, cannot get valid version from company:" + tmpVersion);
                                }

                                // Example: version "1000280" parses to 1000280, which passes this
                                // check and the next one, so the time-of-day column is written
                                // too; "930000" passes only this check and takes the date-only
                                // branch.
                                if (tmpNumber >= 920001) 
                                {
                                        string updateSQL;
                                        string authString2;
                                        string authString;
                                        DateTime tmpTime = result.CreateTime;
                                        string localTimeAsString = DateUtility.ToLocalInternalString(tmpTime);
                                        //if B1 version >= 1000280
                                        if (tmpNumber >= 1000280)
                                        {
                                            //get current B1 server time
                                            DateTime tmpB1ServerDT= DatabaseManagerFactory.CurrentByCompany(company).GetB1ServerDateTime(company);
                                            //calculate SSR time for B1 server
                                            DateTime tmpSSRDT = tmpB1ServerDT - (DateTime.Now - tmpTime);
                                            string sSSRDT = DateUtility.ToLocalInternalString(tmpSSRDT);
                                            int iSSRTime = Convert.ToInt32(tmpSSRDT.ToString("HHmmss"));
                                            // The hash covers the full date and time down to
                                            // seconds plus the fixed suffix, so it matches the
                                            // stored date and time only if both are built from the
                                            // same instant.
                                            authString2 = tmpSSRDT.ToString("yyyyMMddHHmmss") + "SSR Upload Date";
                                            authString = MD5Cryptographer.GetMD5String(System.Text.Encoding.ASCII.GetBytes(authString2));
                                            updateSQL = string.Format("Update CINF set \"LastSsrDat\" = '{0}',\"LastSsrHsh\" = '{1}',\"LastSsrTim\" = '{2}'", sSSRDT, authString, iSSRTime);
                                        }
                                        else
                                        {
                                            // The older schema gets only the date part in the hash
                                            // and no time-of-day column.
                                            authString2 = tmpTime.ToString("yyyyMMdd") + "SSR Upload Date";
                                            authString = MD5Cryptographer.GetMD5String(System.Text.Encoding.ASCII.GetBytes(authString2));
                                            updateSQL = string.Format("Update CINF set \"LastSsrDat\" = '{0}',\"LastSsrHsh\" = '{1}'", localTimeAsString, authString);
                                        }

                                        // The statement has no WHERE clause, so it sets these
                                        // columns on every CINF row in the company database.
                                        using(da.ExecuteQueryScript(updateSQL))
                                        {
                                            LogManager.Logger.Debug("System Status Report (Company: " + company.DbName + ") status updated in company db successfully");
                                        }
                                    }
                                else
                                {
                                    LogManager.Logger.Info("System Status Report (Company: " + company.DbName + ") status will be not updated in company db, due to company version:" + tmpNumber + " (Must be higher than 920001)");
                                }
                                }
                            }
                            catch(Exception ex)
                            {
                                // A failure for one company is only logged and the loop moves on;
                                // the config assignment below still runs.
                                LogManager.Logger.Error(ex);
                            }
                        }
                    }

                    LogManager.Logger.Debug("Update the result uploading status");
                    // The changed config is assigned back only if nothing above threw; an
                    // exception jumps to the catch and skips this assignment.
                    AgentController.Current.LastRecordConfig = config;
                }
                catch (Exception e)
                {
                    LogManager.Logger.Error("Update result uploading status failed", e);
                }
            }

            LogManager.Logger.Info("Upload Task finished.");

            return report;
        }

        #region IManager Members

        /// <summary>
        /// The only lifecycle member with an effect beyond logging: it records the mode the manager
        /// was started with.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            this.mode = mode;
            LogManager.Logger.Info("Result manager started");
            return true;
        }

        public bool Stop()
        {
            LogManager.Logger.Info("Result manager stopped");
            return true;
        }

        public bool Initialize()
        {
            LogManager.Logger.Info("Result manager initialized");
            return true;
        }

        /// <summary>
        /// Has nothing to release, because every provider, transaction and data accesser is opened
        /// and disposed inside the method that uses it.
        /// </summary>
        public void Dispose()
        {
            LogManager.Logger.Info("Result manager disposed");
        }

        #endregion

        
    }
}
