/*
 * Deletes the product's shortcut files from the all-users Start Menu folder, the all-users desktop
 * and the current user's Quick Launch folder. RemoveRSPShortCut builds each folder-and-name path
 * from the ProductHelper constants and hands it to RemoveShortCut, which does the deletion and
 * logging.
 */
using System;
using System.IO;
using Microsoft.Win32;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Utilities
{
    public static class ShortCutHelper
    {
        public static string RSPStartMenu
        {
            get
            {
                // The all-users Start Menu folder: Programs\SAP JalbeVio\Remote Support
                // Platform.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms), ProductHelper.SAPJalbeVio_FullName, ProductHelper.RSP_FullName);
            }     
        }

        public static string RSPDeskTop
        {
            get
            {
                // All-users desktop, so shortcuts on a personal desktop are not covered.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
            }
        }

        public static string RSPQuickLunch
        {
            get
            {
                // Unlike the other two folders this sits under the current user's roaming
                // application data, so it only reaches that user's Quick Launch.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch");
            }
        }

        /// <summary>
        /// Remove all existing rsp ShortCut Include StartMenu,DeskTop and Quicklunch
        /// </summary>
        /// <returns></returns>
        public static bool RemoveRSPShortCut()
        {
            // Nine attempts: old, current and Studio names in each of three folders; &= evaluates
            // every call even after a failure, so one locked file does not stop the rest, and the
            // result is false if any failed.
            bool result = true;
            result &= RemoveShortCut(Path.Combine(RSPStartMenu, ProductHelper.ShortCut_RSP_FullName_Old));//Old short cut case 
            result &= RemoveShortCut(Path.Combine(RSPStartMenu, ProductHelper.ShortCut_RSP_FullName));
            result &= RemoveShortCut(Path.Combine(RSPStartMenu, ProductHelper.ShortCut_RSPStudio_FullName));

            result &= RemoveShortCut(Path.Combine(RSPDeskTop, ProductHelper.ShortCut_RSP_FullName_Old));
            result &= RemoveShortCut(Path.Combine(RSPDeskTop, ProductHelper.ShortCut_RSP_FullName));
            result &= RemoveShortCut(Path.Combine(RSPDeskTop, ProductHelper.ShortCut_RSPStudio_FullName));

            result &= RemoveShortCut(Path.Combine(RSPQuickLunch, ProductHelper.ShortCut_RSP_FullName_Old));
            result &= RemoveShortCut(Path.Combine(RSPQuickLunch, ProductHelper.ShortCut_RSP_FullName));
            result &= RemoveShortCut(Path.Combine(RSPQuickLunch, ProductHelper.ShortCut_RSPStudio_FullName));
            return result;
        }

        public static bool RemoveShortCut(string filePath)
        {
            try
            {
                // A missing file counts as success and is not logged.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    LogManager.Logger.Info(string.Format("Remove {0} success.", filePath));
                }
            }
            catch (Exception ex)
            {
                // Failure is logged at Info level next to the exception at Error level, then
                // reported as false.
                LogManager.Logger.Info(string.Format("Remove {0} failed.", filePath));
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }
    }
}
