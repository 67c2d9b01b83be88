using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Upgrade
{
    /// <summary>
    /// Abstract class for updating registry
    /// </summary>
    internal abstract class RegistryUpdater : IUpdater
    {
        /// <summary>
        /// backup directory
        /// </summary>
        private string backupFolder = null;

        /// <summary>
        /// backup file
        /// </summary>
        private string backupFileName = null;

        /// <summary>
        /// KeyName
        /// </summary>
        protected abstract string KeyName
        {
            // Each subclass names the key it manages; the shown subclasses throw here.
            get;
        }

        /// <summary>
        /// Constructor for RegistryUpdater
        /// </summary>
        /// <param name="backupFolder">backup directory</param>
        public RegistryUpdater(string backupFolder)
        {
            // The constructor validates the folder a second time even though the subclasses
            // already pass a validated path.
            this.backupFolder = Utility.ValidateFolderPath(backupFolder);
        }

        /// <summary>
        /// Backup registry which will be changed
        /// </summary>
        /// <returns>Success or not</returns>
        public bool Backup()
        {
            // Backup, Update and Restore all throw, so callers must not include registry updaters
            // in an upgrade run.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Change the registry item value
        /// </summary>
        /// <param name="type">DB server type</param>
        /// <returns>Success or not</returns>
        public bool Update(DbServerType type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Retrieve the registry items
        /// </summary>
        /// <returns>Success or not</returns>
        public bool Restore()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Backup filename
        /// </summary>
        protected string BackupFileName
        {
            get
            {
                if (backupFileName == null)
                {
                    backupFileName = String.Format("registry_bak_{0}.reg", DateUtility.ToCompactString(DateTime.Now));
                }
                return backupFileName;
            }
        }
    }
}
