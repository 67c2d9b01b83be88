/*
 * Keeps one shared store, reached through Current, of objects filed by package ID then key, so
 * package-download code can save values and read them back.
 */
using System.Collections.Generic;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    public class PackageDownloadContext
    {
        private static PackageDownloadContext current = new PackageDownloadContext();
        public static PackageDownloadContext Current
        {
            get { return PackageDownloadContext.current; }
        }

        /// <summary>
        /// The outer key is the package ID; each inner dictionary maps keys to stored objects.
        /// </summary>
        private Dictionary<string, Dictionary<string,object>> dict = new Dictionary<string,Dictionary<string,object>>();
        private PackageDownloadContext()
        {
        }

        /// <summary>
        /// A null, empty or absent ID or key gives null, as does a stored null.
        /// </summary>
        public object GetObject(string packageID, string key)
        {
            if (string.IsNullOrEmpty(packageID) || !this.dict.ContainsKey(packageID))
                return null;

            var objs = this.dict[packageID];
            if (string.IsNullOrEmpty(key) || !objs.ContainsKey(key))
                return null;

            return objs[key];
        }

        public void SetObject(string packageID, string key, object data)
        {
            if (string.IsNullOrEmpty(packageID))
                return;
            // A new ID gets an empty inner dictionary even when the key is empty and nothing is
            // stored.
            if (!this.dict.ContainsKey(packageID))
            {
                this.dict[packageID] = new Dictionary<string, object>();
            }

            if (string.IsNullOrEmpty(key))
                return;
            this.dict[packageID][key] = data;
        }

        public void Clear()
        {
            this.dict.Clear();
        }

        /// <summary>
        /// Empties the package's entries but keeps its ID in the outer dictionary.
        /// </summary>
        public void Clear(string packageID)
        {
            if (string.IsNullOrEmpty(packageID) || !this.dict.ContainsKey(packageID))
                return;

            this.dict[packageID].Clear();
        }
    }
}
