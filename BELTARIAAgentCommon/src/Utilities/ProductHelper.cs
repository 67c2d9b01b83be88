/*
 * Holds the fixed product and shortcut file names shared with the shortcut cleanup, and builds
 * executable paths and a local login address from them.
 */
using System.IO;

namespace BELTARIA.Agent.Common.Utilities
{
    public static class ProductHelper
    {
        public const string Product_Studio = "RSPStudio";
        public const string Product_RSPConsole = "AgentConsole";
        public const string Product_RSPReporting = "SyveTia";
        public const string SAPJalbeVio_FullName = "SAP JalbeVio";
        public const string RSP_FullName = "Remote Support Platform";
        public const string ShortCut_RSP_FullName_Old = "RSP Agent Console.lnk";
        /// <summary>
        /// Shortcut names are derived from RSP_FullName, so renaming it changes which .lnk files
        /// ShortCutHelper looks for and deletes.
        /// </summary>
        public const string ShortCut_RSP_FullName = RSP_FullName + ".lnk";
        public const string ShortCut_RSPStudio_FullName = RSP_FullName + " Studio.lnk";

        public static string Product_Studio_Path
        {
            // Resolved against the running application's base directory, so the executable is
            // expected beside the current one.
            get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Product_Studio + ".exe"); }
        }

        public static string Product_RSPReporting_Path
        {
            get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Product_RSPReporting + ".exe"); }
        }

        public static string GetRSPReportingAddress(int port)
        {
            return string.Format("http://localhost:{0}/Login.aspx", port);
        }      
    }
}
