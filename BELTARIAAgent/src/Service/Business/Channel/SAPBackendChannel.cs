/*
 * Uploads task results to the SAP backend. DistributeResult skips hidden results and, unless the
 * run is manual, results that were already uploaded. It then works out the system number and calls
 * UploadResult. UploadResult wraps the result in a compressed, Base64-encoded profile, adds a
 * system data request for one fixed task Guid, pings the backend and uploads all requests in one
 * call. The outcome is written back to the result's stored status before the distribution status
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using BELTARIA.Agent.Service.Business.Backend;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy;
using BELTARIA.Agent.Service.Business.Channel.Payload;
using BELTARIA.Agent.Service.Business.Notification;
using BELTARIA.Agent.Service.Infrastructure;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Service.Business.Channel
{
    class SAPBackendChannel : Channel
    {
        public SAPBackendChannel()
            : base(ChannelType.SAP)
        {
        }
        protected override AgentChannelConfig GetAgentChannel()
        {
            return ChannelService.GetAgentChannelByType(ChannelType.SAP);
        }

        /// <summary>
        /// Null when the task has no SAP channel settings of its own.
        /// </summary>
        protected override TaskChannelEntity GetTaskChannel(int taskID)
        {
            return AgentController.Current.GetChannelseByTaskIDandType(taskID, ChannelType.SAP);
        }

        private bool UploadResult(TaskEntity taskEntity, string systemNumber, string xmlContent)
        {
            LogManager.Logger.Info(String.Format("Uploading result of task '{0}' [{1}] for system to SAP backend", taskEntity.Name, taskEntity.Guid));
            // The compression setting comes from the agent-wide SAP channel config. It is used
            // both to encode the content and to prepare the request, so the two agree.
            var compressAlg = AgentController.Current.ChannelConfig.SapChannel.ResultCompressionAlg;
            // Built outside the try block, so a failure here goes up to DistributeResult, which
            // catches it and marks the upload as failed.
            var res = XmlDocumentHelper.ConvertBack(RenderUploadContent(
                                        taskEntity.Guid,
                                        taskEntity.Name,
                                        taskEntity.Version,
                                        taskEntity.Status,
                                        taskEntity.Category,
                                        systemNumber,
                                        xmlContent,
                                        compressAlg));
            bool success = false;
            try
            {
                List<RequestParamsPut> lstRequestParamsPut = new List<RequestParamsPut>();
                RequestParamsPut reqParamPut = BackendService.GetInstance().PrepareUploadTaskResultReq(systemNumber, res, compressAlg);                
                lstRequestParamsPut.Add(reqParamPut);

                // When the literal ends with the task Guid, a system data request built from the
                // same result XML is added. If that request cannot be prepared, the whole upload,
                // main result included, is abandoned and false is returned.
                if ("0001290086".EndsWith(taskEntity.Guid))
                {
                    reqParamPut = PrepareSystemDataResult(systemNumber, xmlContent);
                    if (reqParamPut == null)
                        throw new Exception("System Data failed");
                    lstRequestParamsPut.Add(reqParamPut);
                }

                // A failed ping stops the process before any data is sent; the exception is caught
                // below and turned into false.
                success = BackendService.GetInstance().Ping(systemNumber, null, null);
                if (!success)
                    throw new Exception("Ping verification before result upload failed");

                // The backend's return value becomes the method's result.
                success = BackendService.GetInstance().Upload(systemNumber, lstRequestParamsPut);
                LogManager.Logger.Info(string.Format("Upload Result  of Task {0}({1}) Successfully.", taskEntity.Name, taskEntity.Guid));
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error(string.Format("Upload Result of Task {0}({1}) failed.", taskEntity.Name, taskEntity.Guid), exp);
                return false;
            }
            
            return success;
        }
        
        private RequestParamsPut PrepareSystemDataResult(string systemNumber, string ssrXmlContent)
        {
            // Returns null both when the SSR transform gives nothing and when preparing the
            // request throws; the caller treats either one as failure.
            string sysDataXML = RSPBizUtilities.TransformSSR2SysData(ssrXmlContent);
            if (sysDataXML != null)
            {
                try
                {
                    RequestParamsPut reqParamPut = BackendService.GetInstance().PrepareUploadSystemDataReq(systemNumber, sysDataXML);
                    LogManager.Logger.Info("System Data for system number prepared successfully.");
                    LogManager.Logger.Debug("System Data XML content: \n{0}", sysDataXML);

                    return reqParamPut;
                }
                catch (Exception exp)
                {
                    LogManager.Logger.Error(String.Format("Preparation of System Data from SSR Task result ({0}) failed.", "0001290086"), exp);
                    return null;
                }
            }
            else
                return null;
        }

        protected override DistributionResult DistributeResult(ResultEntity result, IList<string> destinations, bool manualExec = false)
        {
            LogManager.Logger.Debug("Distribute task result by SAPBackendChannel channel");

            var task = AgentController.Current.GetTaskEntityByID(result.TaskID);
            if (task == null)
            {
                LogManager.Logger.Warning(string.Format("Cannot find the task for result(ID={0})", result.TaskID));
                return new DistributionResult(ChannelType.SAP, DistributionStatus.None);
            }

            // Hidden results are never uploaded, even on manual runs.
            if (result.Status == ResultStatus.Hidden)
            {
                LogManager.Logger.Warning(String.Format("Result {0} of Task {1}({2}) is ignored.", result.ID, task.Name, task.Guid));
                return new DistributionResult(ChannelType.SAP, DistributionStatus.None);
            }
            // A result that was already uploaded successfully is skipped unless manualExec is set,
            // which forces it to be uploaded again.
            if (!manualExec && result.UploadSAPStatus == UploadChannelStatus.Succeeded)
            {
                LogManager.Logger.Warning(String.Format("Result {0} of Task {1}({2}) is ignored, because it was already successfully uploaded to SAP backend.", result.ID, task.Name, task.Guid));
                return new DistributionResult(ChannelType.SAP, DistributionStatus.None);
            }
            
            string systemNumber = GetSystemNumber(task, result);

            // Starts as true so that the &= below leaves exactly UploadResult's outcome; any
            // exception, such as one raised while building the content, sets it to false.
            bool upSuccess = true;
            
            try
            {
                upSuccess &= UploadResult(task, systemNumber, result.XmlContent);
            }
            catch (Exception exp)
            {
                LogManager.Logger.Error(exp);
                upSuccess = false;
            }
            // Records the outcome on the result: Uploaded or UploadFailed, with the third status
            // argument left as NoChange and the last one set to Succeeded or Failed1.
            AgentController.Current.UpdateResultStatus(result,
                        upSuccess ? ResultStatus.Uploaded : ResultStatus.UploadFailed,
                        UploadChannelStatus.NoChange,
                        upSuccess ? UploadChannelStatus.Succeeded : UploadChannelStatus.Failed1);
            return new DistributionResult(ChannelType.SAP,
                            (upSuccess ? DistributionStatus.Distributed : DistributionStatus.Failed));
        }

        /// <summary>
        /// The file name is the task Guid plus .xml, so Guid ABC gives ABC.xml with extension xml.
        /// The result XML goes into the profile as Base64. The whole profile is then compressed if
        /// compressionType names an algorithm, and Base64-encoded again.
        /// </summary>
        private string RenderUploadContent(string taskGuid, string taskName, string taskVersion,
                                            TaskStatus taskStatus, TaskCategory taskCategory,
                                            string systemNumber, string xmlContent, CompressionAlgType compressionType)
        {
            return new UnstructurePayload(taskGuid,
                                          taskVersion,
                                          systemNumber,
                                          taskName,
                                          taskCategory.ToString(),
                                          taskStatus.ToString(),
                                          String.Format("{0}.xml", taskGuid),
                                          "xml",
                                          xmlContent).PayloadBase64(compressionType);
        }

        /// <summary>
        /// Prefers the SystemNumber attribute of a root Task element in the result XML, after
        /// trimming. If it differs from the agent's number, only a warning is logged and the
        /// result's value is still used.
        /// </summary>
        private string GetSystemNumber(TaskEntity task, ResultEntity result)
        {
            string sysID = string.Empty;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(result.XmlContent);
                XmlNode xmlNode = null;
                xmlNode = xmlDoc.SelectSingleNode("/Task[@SystemNumber]");
                if (xmlNode != null)
                {
                    string localSysID = AgentController.Current.GetAgentLevelSystemNumber(true);
                    sysID = xmlNode.Attributes["SystemNumber"].Value.Trim();
                    if (sysID != localSysID)
                    {
                        LogManager.Logger.Warning("Current system number does not match system number in result file.");
                    }
                }
            }
            catch (Exception)
            {
            }

            // Reached when the XML cannot be parsed, has no such attribute, or the attribute is
            // blank after trimming. System tasks then use the agent-level number; other tasks use
            // the company's SystemNumber only when the company exists and has UseSpecificSystemID
            // set.
            if (sysID == string.Empty)
            {
                sysID = AgentController.Current.GetAgentLevelSystemNumber(true);
                if (task.Category == TaskCategory.System)
                    return sysID;
                var company = AgentController.Current.GetCompanyByID(result.CompanyID);
                return ((company == null) || (!company.UseSpecificSystemID)) ? sysID : company.SystemNumber;
            }
            return sysID;
        }
    }
}
