/*
 * View model for the SIW tool instructions dialog. It reads the service connection folder once at
 * construction and exposes it both in full and shortened for display.
 */
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.Models;

namespace BELTARIA.Agent.Console.Views.RSPForm
{
    public class SIWToolInstructionsViewModel : RSPData
    {
        public SIWToolInstructionsViewModel()
        {
            this.serviceConnectionFolder = BELTARIA.Agent.Common.Utilities.Utility.ServiceConnectionFolder;
        }

        private string serviceConnectionFolder;

        public string ServiceConnectionFolder
        {
            get { return this.serviceConnectionFolder; }
        }

        /// <summary>
        /// Service Connection tool folder not using full length of path when too big
        /// </summary>
        public string ServiceConnectionFolderShort
        {
            get
            {
                string result = this.serviceConnectionFolder;

                // Paths up to 46 characters are returned unchanged. A 60-character path becomes
                // its first 23 characters, "...", and its last 19, giving 45 characters.
                if (result.Length > 46)
                {
                    result = result.Substring(0, 23) + "..." + result.Substring(result.Length - 19);
                }

                return result;
            }
        }
    }
}
