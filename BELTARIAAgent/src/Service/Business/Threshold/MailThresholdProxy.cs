/*
 * Checks an outgoing email's attachments against the configured size limit and, when they are too
 * large, empties the attachment list and logs why. MailThresholdProxy.Trigger wires a
 * MailThresholdCapture, which compares the attachment total with MaxAttachmentSize in bytes, and a
 * MailAlogrithm into a ThresholdTriggerAgent. It then attaches a MailThreshold and calls Notify.
 * The capture and the listener hold the same List object the caller passed in, so clearing it in
 * MailThreshold.Action empties the caller's list as well.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Threshold;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Tasks;

namespace BELTARIA.Agent.Service.Business.Threshold
{
    /// <summary>
    /// Threshold for a task
    /// </summary>
    public class MailThresholdProxy : IThresholderProxy
    {
        private List<String> attachmentList;
        private List<String> recipientList;
        private String taskGuid;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="recipientList">The recipientList, not null</param>
        /// <param name="attachmentList">The attachmentList lust attachmentList, could be null or empty</param>
        /// <param name="taskGuid">Task Guid</param>
        public MailThresholdProxy(IList<String> recipientList, ref IList<String> attachmentList, String taskGuid)
        {
            // The as cast keeps the caller's list object rather than copying it, which is what
            // lets MailThreshold's Clear reach the caller.
            this.attachmentList = attachmentList as List<String>;
            this.recipientList = recipientList as List<String>;
            this.taskGuid = taskGuid;
        }

        public void Trigger(ref long reduced)
        {
            // A fresh agent, capture and listener are built on every call, so no state carries
            // over between emails.
            ThresholdTriggerAgent agent = new ThresholdTriggerAgent(new MailThresholdCapture(attachmentList), new MailAlogrithm());
            agent.Attach(new MailThreshold(recipientList, ref attachmentList, taskGuid));
            agent.Notify(ref reduced);
        }
    }

    public class MailAlogrithm : IThresholdAlgorithm
    {
        public long Calculate(IThresholdCapture captureValue)
        {
            long threshold = captureValue.TargetThreshold.Value;
            long source = captureValue.Source;

            // Returns -1 when the total is within the limit, or when the limit is 0, which turns
            // the check off; anything over the limit gives 1. With MaxAttachmentSize 5 the limit
            // is 5 * MEGABYTE bytes, and a total one byte above that gives 1.
            if (threshold == 0 || source <= threshold)
            {
                return -1;
            }

            return 1;
        }
    }

    /// <summary>
    /// Threshold for a task
    /// </summary>
    public class MailThreshold : IThresholdListener
    {
        List<String> attachmentList;
        List<String> recipientList;
        String taskGuid;

        public MailThreshold(List<String> recipientList, ref List<String> attachmentList, String taskGuid)
        {
            this.recipientList = recipientList;
            this.attachmentList = attachmentList;
            this.taskGuid = taskGuid;
        }

        public void Action(long source, ref long reduced)
        {
            if (source <= 0)
            {
                return;
            }

            // The total is summed again from the list before it is cleared below, because the log
            // reports it.
            long actualSourceSize = 0;

            //Calculate the actual size
            foreach (String file in attachmentList)
            {
                FileInfo fi = new FileInfo(file);
                actualSourceSize += fi.Length;
            }

            // Clearing the shared list is the actual action: the caller's attachment list ends up
            // empty, which the log below reports as sending without attachment.
            attachmentList.Clear();

            //Log
            int maxAttachmentSizeInMB = AgentController.Current.ChannelConfig.EmailChannel.MaxAttachmentSize;
            // The lookup may yield null, in which case the task name and ID are logged as empty
            // strings.
            Task taskEntity = AgentController.Current.GetTaskByGUID(taskGuid);

            String log = String.Format("Sending email without attachment\r\nConfigured limitation:      {0} bytes" +
                "\r\nActual size of attachments: {1} bytes" +
                "\r\nResult name:                {2} result" +
                "\r\nTask ID:                    {3}" +
                "\r\nList of email recipients:   {4}" +
                "\r\nDate/Time:                  {5}", maxAttachmentSizeInMB * RSPConstants.MEGABYTE, actualSourceSize,
                taskEntity == null ? string.Empty : taskEntity.Name,
                taskEntity == null ? string.Empty : taskEntity.ID.ToString(),
                RSPBizUtilities.ListToString(recipientList, ";"),
                DateUtility.ToLocalInternalString(System.DateTime.Now));
            LogManager.Logger.Info(log);
        }
    }

    /// <summary>
    /// Capture the mail attachment total size
    /// </summary>
    public class MailThresholdCapture : IThresholdCapture
    {
        /// <summary>
        /// Reused across reads; only Value is set here, never Percent.
        /// </summary>
        private ThresholdValue thresholdValue = new ThresholdValue();
        private List<String> attachmentList = new List<string>();
        public MailThresholdCapture(List<String> attachmentList)
        {
            this.attachmentList = attachmentList;
        }

        /// <summary>
        /// Configure the valve
        /// </summary>
        public ThresholdValue TargetThreshold
        {
            get
            {
                thresholdValue.Value = AgentController.Current.ChannelConfig.EmailChannel.MaxAttachmentSize * RSPConstants.MEGABYTE;
                return thresholdValue;
            }
        }

        /// <summary>
        /// Get the source
        /// </summary>
        public long Source
        {
            get
            {
                long actualSourceSize = 0;
                // A null or empty list counts as 0 bytes, which MailAlogrithm treats as within any
                // non-negative limit.
                if (attachmentList == null || attachmentList.Count == 0)
                {
                    return 0;
                }
                //Calculate the actual size
                foreach (String file in attachmentList)
                {
                    FileInfo fi = new FileInfo(file);
                    actualSourceSize += fi.Length;
                }

                return actualSourceSize;
            }
        }
    }
}
