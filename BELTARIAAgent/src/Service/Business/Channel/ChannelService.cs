using System;
using System.Collections.Generic;
using System.Resources;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.Channel
{
    /// <summary>
    /// Managements of channels
    /// </summary>
    public class ChannelService
    {
        /// <summary>
        /// Channel hash
        /// </summary>
        private IDictionary<ChannelType, Channel> channelServices = null;

        /// <summary>
        /// constructor
        /// </summary>
        public ChannelService()
        {
            this.channelServices = new Dictionary<ChannelType, Channel>();
        }

        /// <summary>
        /// Distribute the task result to all the registered channels
        /// </summary>
        /// <param name="result">result to be distributed</param>
        /// <param name="manualUpload">if it is manual upload</param>
        /// <returns>distribution result</returns>
        public IDictionary<ChannelType, DistributionStatus> Distribute(ResultEntity result, bool manualUpload = false)
        {
            LogManager.Logger.Debug("Distribute the given task result through the registered channels");

            IDictionary<ChannelType, DistributionStatus> dict = new Dictionary<ChannelType, DistributionStatus>();
            // Channels run one after another in the order of the dictionary. One channel's result
            // is not affected by an earlier channel's failure.
            foreach (Channel channel in this.channelServices.Values)
            {
                // for sap checking for find task result ready for upload
                if (channel is SAPBackendChannel)
                {
                    //Not task result to upload
                    if (!AgentController.Current.CanUploadedTaskResultToSAPBackend(result))
                    {
                        // SAP results that are not ready get no entry in the returned dictionary
                        // at all, rather than a None status.
                        continue;
                    }
                }
                   
                DistributionResult distributionResult = channel.Distribute(result, manualUpload);
                // Add throws on a duplicate key. That cannot happen here because Register keeps at
                // most one channel per type.
                dict.Add(distributionResult.ChannelType, distributionResult.Status);
            }
            return dict;
        }

        /// <summary>
        /// Register a channel to the channel hash
        /// </summary>
        /// <param name="type">channel type</param>
        public void Register(ChannelType type)
        {
            // Registering a type twice is ignored with a warning, so the existing instance stays
            // in place.
            if (GetChannelByType(type) != null)
            {
                LogManager.Logger.Warning(string.Format("Channel [{0}] has already register.", type));
                return;
            }

            LogManager.Logger.Debug("Register a channel: " + type);

            // For an unsupported type this returns null and the null is stored. Distribute would
            // then throw when it reaches that entry.
            Channel channel = CreateChannelByType(type);
            this.channelServices.Add(type, channel);
        }

        /// <summary>
        /// Deregister a channel from the channel hash
        /// </summary>
        /// <param name="type">channel type</param>
        private void Deregister(ChannelType type)
        {
            LogManager.Logger.Debug("Deregister a channel: " + type);

            this.channelServices.Remove(type);
        }

        /// <summary>
        /// Deregister all channels from the channel hash
        /// </summary>
        public void DeregisterAll()
        {
            LogManager.Logger.Debug("Deregister all channels");

            // The constructor always sets the dictionary, so this check only matters if the field
            // is set to null later.
            if (this.channelServices == null) return;

            this.channelServices.Clear();
        }

        /// <summary>
        /// Get channel configuration by its type from agent level.
        /// </summary>
        /// <param name="type">channel type</param>
        /// <returns>agent level channel configuraton</returns>
        public static AgentChannelConfig GetAgentChannelByType(ChannelType type)
        {
            try
            {
                // Only Directory, Email and SAPMII have agent-level configs here. Any other type
                // returns null.
                ChannelConfig channelSetting = AgentController.Current.ChannelConfig;
                switch (type)
                {
                    case ChannelType.Directory: return channelSetting.DirectoryChannel;
                    case ChannelType.Email: return channelSetting.EmailChannel;
                    case ChannelType.GenericIF:return channelSetting.SapChannel;
                    default:
                        LogManager.Logger.Warning("Unsupported channel type: " + type);
                        return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Failed to channel configuration agent level", ex);
            }
            return null;
        }

        /// <summary>
        /// Create the channel by it type
        /// </summary>
        /// <param name="type">channel type</param>
        /// <returns>channel instance</returns>
        static private Channel CreateChannelByType(ChannelType type)
        {
            LogManager.Logger.Debug("Create channel, channel type = " + type);
            try
            {
                switch (type)
                {
                    case ChannelType.Directory: return new DirectoryChannel();
                    case ChannelType.Email: return new EmailChannel();
                    case ChannelType.SAP: return new SAPBackendChannel();
                    case ChannelType.PartnerWebDav: return new PartnerWebDavChannel();
                    default:
                        LogManager.Logger.Warning("Unsupported channel type: " + type);
                        return null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Warning("Failed to channel configuration agent level", ex);
            }
            return null;
        }

        /// <summary>
        /// Get the registered channel by it's type from channel hash 
        /// </summary>
        /// <param name="type">channel type</param>
        /// <returns>channel instance</returns>
        private Channel GetChannelByType(ChannelType type)
        {
            if (!this.channelServices.ContainsKey(type))
                return null;

            return this.channelServices[type];
        }
    }

    /// <summary>
    /// Distribution result class
    /// </summary>
    public class DistributionResult
    {
        /// <summary>
        /// channel type attribute
        /// </summary>
        private ChannelType channelType;

        /// <summary>
        /// distribution status attribute
        /// </summary>
        private DistributionStatus status;

        /// <summary>
        /// Constructor
        /// </summary>
        public DistributionResult(ChannelType cType, DistributionStatus dStatus)
        {
            this.channelType = cType;
            this.status = dStatus;
        }

        /// <summary>
        /// property for the channel type
        /// </summary>
        public ChannelType ChannelType
        {
            get { return this.channelType; }
            set { this.channelType = value; }
        }

        /// <summary>
        /// property for the distribution status
        /// </summary>
        public DistributionStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
    }
}
