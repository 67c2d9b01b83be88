/*
 * Registry updater for the service: it hands the base class the validated backup folder with
 * "Service" appended, and adds only its key name.
 */
using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// For Service registry updating
    /// </summary>
    internal class ServiceRegistryUpdater : RegistryUpdater
    {
        /// <summary>
        /// Builds the backup path by concatenating "Service" directly onto the validated folder,
        /// and the base constructor validates the combined path again.
        /// </summary>
        public ServiceRegistryUpdater(string backupFolder)
            : base(Utility.ValidateFolderPath(backupFolder) + "Service")
        { }

        protected override string KeyName
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
