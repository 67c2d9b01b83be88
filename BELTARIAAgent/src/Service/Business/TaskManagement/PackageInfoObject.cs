using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// This class defines a class which contains the information of a package and the information of whether this package has been download successfully.
    /// </summary>
    internal class PackageInfoObject
    {
        /// <summary>
        /// Pairs a package with the outcome of caching or downloading it; both values are fixed at
        /// construction.
        /// </summary>
        private readonly PackageEntity package;
        public PackageEntity Package
        {
            get { return package; }
        }
        /// <summary>
        /// return the boolean value which defines whether the package has been cached or downloaded in local machine.
        /// </summary>
        private readonly bool success; // means whether the pkg has been cached or downloaded in local machine.
        /// <summary>
        /// False means the package is neither cached nor downloaded locally, and upgrade import
        /// then fails.
        /// </summary>
        public bool Success
        {
            get { return success; }
        }
        public PackageInfoObject(PackageEntity package, bool result)
        {
            this.package = package;
            this.success = result;
        }
    }
}
