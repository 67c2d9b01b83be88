namespace BELTARIA.Agent.Console.ViewModels
{
    using BELTARIA.Agent.Console.Globalization;
    using BELTARIA.Agent.Console.Models;
    using System;

    /// <summary>
    ///  Installation status for checking the certificate on HDB
    /// </summary>
    public class UICertificateInstallItem : RSPData
    {
        /// <summary>
        /// The public field and the property share the same storage; assigning the field directly
        /// skips the change notification.
        /// </summary>
        public string statusDisplayString;
        /// <summary>
        /// Company Address in HDB
        /// </summary>
        public string Address { get { return B1InstanceCompanyEntity.Address; } }

        /// <summary>
        /// Company DB name in HDB
        /// </summary>
        public string CommonDBName { get { return B1InstanceCompanyEntity.CommonDBName; } }

        private B1InstanceCompanyEntity b1InstanceCompanyEntity;

        /// <summary>
        /// The HDB Instance company entity.
        /// </summary>
        public B1InstanceCompanyEntity B1InstanceCompanyEntity {
            get { return b1InstanceCompanyEntity; }
            set {
                b1InstanceCompanyEntity = value;
                OnPropertyChanged("B1InstanceCompanyEntity");
            }
        }

        /// <summary>
        /// Status string
        /// </summary>
        public string StatusDisplayString
        {
            get { return statusDisplayString; }
            set
            {
                statusDisplayString = value;
                OnPropertyChanged("StatusDisplayString");
            }
        }
        

        private InstallationStatus executionStatus;

        /// <summary>
        /// Latest execution status of the item.
        /// </summary>
        public InstallationStatus ExecutionStatus
        {
            get { return executionStatus; }
            // Also sets the icon and the text, so those two must never be set on their own or they
            // will disagree with the status.
            set {  
                executionStatus = value;
                OnPropertyChanged("ExecutionStatus");

                //设置执行状态图标
                this.StatusImage = GetDisplayImageSources();

                //设置状态显示字符串
                this.StatusDisplayString = GetDisplayStatusString();
            }
        }
        
        private string statusImage;

        /// <summary>
        /// Status icon.
        /// </summary>
        public string StatusImage
        {
            get { return statusImage; }
            set
            {
                statusImage = value;
                OnPropertyChanged("StatusImage");
            }
        }

        /// <summary>
        /// Returns the display text that indicates the execution status.
        /// </summary>
        /// <returns>The text that reflect the execution result.</returns>
        private string GetDisplayStatusString()
        {
            var retVal = string.Empty;
            switch (executionStatus)
            {
                // Any status not listed falls through to an empty string, leaving the text blank.
                case InstallationStatus.Executing:
                    retVal = GeneralResources.Wizard_CerInstall_Executing;
                    break;

                case InstallationStatus.Successful:
                    retVal = GeneralResources.Wizard_CerInstall_Success;
                    break;

                case InstallationStatus.Error:
                    retVal = GeneralResources.Wizard_CerInstall_Failed;                   
                    break;
            
            }

            return retVal;           
        }

        /// <summary>
        /// Get image to display the latest execution status.
        /// </summary>
        /// <returns>The full path of the image to display on UI.</returns>
        private string GetDisplayImageSources()
        {
            var retVal = string.Empty;
            // Pack URIs into this assembly's resources; any other status gives an empty path and
            // so no icon.
            switch (executionStatus)
            {
                case InstallationStatus.Executing:
                    retVal = "/AgentConsole;component/Resources/icons/process.gif";
                    break;

                case InstallationStatus.Successful:
                    retVal = "/AgentConsole;component/Resources/icons/finished.png";
                    break;

                case InstallationStatus.Error:
                    retVal = "/AgentConsole;component/Resources/icons/failed.png";                    
                    break;
                
            }

            return retVal;         
        }
    }


}
