/*
 * Wraps one ResultEntity for display in the results list. Status, creation time and database name
 * are computed from Result each time they are read. ServiceString is the only stored display
 * value, and it is set by whoever builds the item.
 */
using System;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using BELTARIA.Agent.Console.Utility;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.ViewModels
{
    public class UIResultItem : RSPData
    {
        /// <summary>
        /// Gets or sets result status string for UI display.
        /// </summary>
        public string ResultStatusString
        {
            // Computed from Result each time, so it reflects the entity's current state.
            get
            {
                return ResultFormatter.FormatStatus(this.Result).ToString();
            }

            // The assigned value is discarded, and only a change notification is raised. Assigning
            // any value makes bindings read the getter again.
            set
            {
                OnPropertyChanged("ResultStatusString");
            }
        }

        /// <summary>
        /// Gets or sets creation time.
        /// </summary>
        public string CreationTimeString
        {
            get
            {
                // Throws if Result has been set to null.
                return DateUtility.ToLocalShortGeneralDisplayString(this.Result.createTime);
            }

            set
            {
                OnPropertyChanged("CreationTimeString");
            }
        }

        private string serviceString;

        /// <summary>
        /// Gets or sets createor service string.
        /// </summary>
        public string ServiceString
        {
            get
            {
                return serviceString;
            }

            set
            {
                serviceString = value;
                OnPropertyChanged("ServiceString");
            }
        }

        public string DataBaseName
        {
            get
            {
                return this.Result.dbName;
            }

            // Ignores the value and only raises a notification, like the other computed
            // properties.
            set
            {
                OnPropertyChanged("DataBaseName");
            }
        }

        /// <summary>
        /// Starts as an empty entity, so the computed getters have something to read before Result
        /// is assigned.
        /// </summary>
        ResultEntity result = new ResultEntity();

        /// <summary>
        /// Gets or sets the result entity.
        /// </summary>
        public ResultEntity Result
        {
            get
            {
                return result;
            }

            set
            {
                result = value;
                // Only "Result" is raised here. Bindings to the computed properties refresh when
                // their own setters are called.
                OnPropertyChanged("Result");
            }
        }
    }
}
