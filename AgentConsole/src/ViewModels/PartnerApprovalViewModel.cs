/*
 * View model for a partner channel's three approval settings. Each property reads and writes
 * straight through to the config given to the constructor. A setter raises its change notification
 * only when the stored value actually differs. DataReload raises all three notifications, so bound
 * views can reread values that were changed outside these setters.
 */
using System;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

using PartnerChannelConfig = BELTARIA.Agent.Console.RSPAgentServiceClient.PartnerChannelConfig;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The class for model of partner approval view.
    /// </summary>
    public class PartnerApprovalViewModel : RSPData
    {
        /// <summary>
        /// Every getter and setter checks this for null before touching it.
        /// </summary>
        private PartnerChannelConfig config;

        /// <summary>
        /// Initializes a new instance of the <see cref="PartnerApprovalViewModel"/> class.
        /// </summary>
        public PartnerApprovalViewModel(PartnerChannelConfig config)
        {
            this.config = config;
        }

        public ApprovalType NewTaskApproval
        {
            get
            {
                if (config != null)
                {
                    return config.newTaskApproval;
                }

                // Without a config every approval reads as manual, and writes to it are ignored.
                return ApprovalType.Mannual;
            }

            set
            {
                // The equality check stops a repeated write of the same value from raising a
                // notification.
                if (config != null && config.newTaskApproval != value)
                {
                    config.newTaskApproval = value;
                    OnPropertyChanged("NewTaskApproval");
                }
            }
        }

        /// <summary>
        /// Backed by the updateTaskApproval field, so a search for this property's name will not
        /// find the field it edits.
        /// </summary>
        public ApprovalType TaskUpdatingApproval
        {
            get
            {
                if (config != null)
                {
                    return config.updateTaskApproval;
                }

                return ApprovalType.Mannual;
            }

            set
            {
                if (config != null && config.updateTaskApproval != value)
                {
                    config.updateTaskApproval = value;
                    OnPropertyChanged("TaskUpdatingApproval");
                }
            }
        }

        /// <summary>
        /// Backed by outgoingDataApproval, so the property name and the field it edits differ.
        /// </summary>
        public ApprovalType TaskResultApproval
        {
            get
            {
                if (config != null)
                {
                    return config.outgoingDataApproval;
                }

                return ApprovalType.Mannual;
            }

            set
            {
                if (config != null && config.outgoingDataApproval != value)
                {
                    config.outgoingDataApproval = value;
                    OnPropertyChanged("TaskResultApproval");
                }
            }
        }

        /// <summary>
        /// Data reload.
        /// </summary>
        public void DataReload()
        {
            // Raised unconditionally with no value checks, so every bound view rereads the config
            // even if nothing changed.
            OnPropertyChanged("NewTaskApproval");
            OnPropertyChanged("TaskUpdatingApproval");
            OnPropertyChanged("TaskResultApproval");
        }
    }
}
