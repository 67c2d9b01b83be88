/*
 * Exposes four settings of an SAP channel configuration for binding: three approval modes and the
 * remote-management flag. Each property reads and writes a field of the config given to the
 * constructor. When that config is null, reads return Mannual or false and writes are dropped. A
 * change notification is raised only when the value actually changes. DataReload re-raises all
 * four after the config's fields were changed elsewhere.
 */
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System;

namespace BELTARIA.Agent.Console.ViewModels
{
    /// <summary>
    /// The class for model of sap approval view.
    /// </summary>
    public class SapApprovalViewModel : RSPData
    {
        private SAPChannelConfig config;

        /// <summary>
        /// Initializes a new instance of the <see cref="SapApprovalViewModel"/> class.
        /// </summary>
        public SapApprovalViewModel(SAPChannelConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// Stored in the config's newTaskApproval field.
        /// </summary>
        public ApprovalType NewTaskApproval
        {
            get
            {
                if (config != null)
                {
                    return config.newTaskApproval;
                }

                return ApprovalType.Mannual;
            }

            set
            {
                if (config != null && config.newTaskApproval != value)
                {
                    config.newTaskApproval = value;
                    OnPropertyChanged("NewTaskApproval");
                }
            }
        }

        /// <summary>
        /// Stored in the config's updateTaskApproval field.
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
        /// Stored in the config's outgoingDataApproval field.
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
        /// Stored in the config's enablePMR field.
        /// </summary>
        public bool AllowRemoteManagement
        {
            get
            {
                if (config != null)
                {
                    return config.enablePMR;
                }

                return false;
            }

            set
            {
                if (config != null && config.enablePMR != value)
                {
                    config.enablePMR = value;
                    OnPropertyChanged("AllowRemoteManagement");
                }
            }
        }

        /// <summary>
        /// Data reload.
        /// </summary>
        public void DataReload()
        {
            // Raised without checking the values, so bound views re-read every property even if
            // nothing changed.
            OnPropertyChanged("NewTaskApproval");
            OnPropertyChanged("TaskUpdatingApproval");
            OnPropertyChanged("TaskResultApproval");
            OnPropertyChanged("AllowRemoteManagement");
        }
    }
}
