/*
 * Resolves the service's working folders from the executable's base directory. The two temp
 * folders sit inside that directory, while WebContent, its App_Data and Config sit beside it, one
 * level up.
 */
using System;
using System.IO;

namespace SyveTia
{
    public class PathUtility
    {
        public static string TempResultFolder
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TempResults");
            }
        }

        public static string TempBinaryFolder
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TempBinary");
            }
        }

        public static string OverviewDataFolder
        {
            get
            {
                // Example: base directory C:\R\bin\ gives GetParent C:\R\bin and Parent C:\R, so
                // this is C:\R\WebContent\App_Data, while TempResultFolder is
                // C:\R\bin\TempResults.
                return Path.Combine(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName, "WebContent", "App_Data");
            }
        }

        public static string WebContentFolder
        {
            get
            {
                return Path.Combine(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName, "WebContent");
            }
        }

        public static string ConfigFolder
        {
            get
            {
                return Path.Combine(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory).Parent.FullName, "Config") ;
            }
        }
    }
}
