/*
 * Registry updater for the console: it hands the base class the validated backup folder with
 * "Console" appended, and adds only its key name.
 */
using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// For Console registry updating
    /// </summary>
    internal class ConsoleRegistryUpdater : RegistryUpdater
    {
        /// <summary>
        /// Builds the backup path by concatenating "Console" directly onto the validated folder,
        /// and the base constructor validates the combined path again.
        /// </summary>
        public ConsoleRegistryUpdater(string backupFolder)
            : base(Utility.ValidateFolderPath(backupFolder) + "Console")
        { }

        protected override string KeyName
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
