using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Business.Channel
{
    class Channel
    {
        /// <summary>
        /// type attribute
        /// </summary>
        protected ChannelType type;

        /// <summary>
        /// Constuctor
        /// </summary>
        protected Channel(ChannelType ctype)
        {
            type = ctype;
        }

        /// <summary>
        /// Distribute the task result by the current channel
        /// 1. Check if the channel instance is enabled
        /// 2. Get the destination info list
        /// 3. Delegate to the sub-class to do the actual distribution
        /// </summary>
        /// <param name="result">task result to be distributed</param>
        /// <param name="manualExec"/>     
        /// <returns>distribution result</returns>
        public DistributionResult Distribute(ResultEntity result, Boolean manualExec = false)
        {
            if (result == null)
            {
                LogManager.Logger.Warning("Result entity is null.");
                return new DistributionResult(type, DistributionStatus.None);
            }

            List<String> destinations = null;

            // SAP and PartnerWebDav skip the agent and task enable checks and the destination
            // lookup here. They read their own config inside DistributeResult and receive null
            // destinations.
            if (ChannelType.SAP != type && ChannelType.PartnerWebDav != type)
            {
                AgentChannelConfig agentChannel = GetAgentChannel();
                TaskChannelEntity taskChannel = GetTaskChannel(result.TaskID);
                if (!IsEnabled(agentChannel, taskChannel))
                {
                    LogManager.Logger.Warning(string.Format("The channel [{0}] is disabled. Task result distribution cancelled", type.ToString()));
                    return new DistributionResult(type, DistributionStatus.Disabled);
                }

                LogManager.Logger.Debug("Get distribution destinations");
                // The cast requires the override to return a List<String> or null. Any other IList
                // implementation throws InvalidCastException.
                destinations = (List<String>)GetDestinations(agentChannel, taskChannel);
            }            

            LogManager.Logger.Debug("Distribute the task result entity");
           return DistributeResult(result, destinations, manualExec);
        }

        /// <summary>
        /// Check if the given agent level channel instance and task channel instance are 
        /// enabled
        /// </summary>
        /// <param name="agentChannel">agent level channel instance</param>
        /// <param name="taskChannel">task level channel instance</param>
        /// <returns>true:enalbed, false:disabled</returns>
        protected virtual bool IsEnabled(AgentChannelConfig agentChannel, TaskChannelEntity taskChannel)
        {
            // With no task-level setting, the agent level alone decides. agentChannel must not be
            // null, or this throws.
            if (taskChannel == null)
                return agentChannel.Enabled;

            return agentChannel.Enabled && taskChannel.Enabled;
        }

        /// <summary>
        /// Get channel configuration settings for agent level.
        /// </summary>
        /// <returns>channel settings for agent level.</returns>
        protected virtual AgentChannelConfig GetAgentChannel()
        {
            return null;
        }

        /// <summary>
        /// Get channel configuration setting
        /// </summary>
        /// <param name="taskID">task id</param>
        /// <returns>channel settings for the task</returns>
        protected virtual TaskChannelEntity GetTaskChannel(Int32 taskID)
        {
            return null;
        }

        /// <summary>
        /// Get destination info list
        /// </summary>
        /// <param name="agentChannel">agent level channel</param>
        /// <param name="taskChannel">task level channel</param>
        /// <returns>destination info list</returns>
        protected virtual IList<String> GetDestinations(AgentChannelConfig agentChannel, TaskChannelEntity taskChannel)
        {
            return null;
        }

        /// <summary>
        /// Distribute the task result by the current channel. This is a virtual method for the concrete subclasses
        /// to implemnet the actual distribution by their own way.
        /// </summary>
        /// <param name="result">task result to be distributed</param>
        /// <param name="manualExec">is manual execution</param>
        /// <param name="destinations">destination info list</param>
        /// <returns>distribution result</returns>
        protected virtual DistributionResult DistributeResult(ResultEntity result, IList<String> destinations, Boolean manualExec = false)
        {
            // Subclasses must override this. The base version returns null, and callers that read
            // Status from the result would fail on it.
            return null;
        }

        /// <summary>
        /// Return the current channel type
        /// </summary>
        /// <returns>current channel type</returns>
        public ChannelType GetChannelType()
        {
            return this.type;
        }
    }
}
