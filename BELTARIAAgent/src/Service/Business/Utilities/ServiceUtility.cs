/*
 * Builds the folder path for email templates, with one subfolder per culture under the service's
 * working folder.
 */
using System.IO;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Common.Logging;
using MimeKit;
using MailKit.Net.Smtp;
using MailKit;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    /// <summary>
    /// Agent Service Utility
    /// </summary>
    static class ServiceUtility
    {
        /// <summary>
        /// Email Template folder.
        /// </summary>
        public static string EmailTemplateFolder
        {
            get
            {
                // With working folder C:\Agent and culture en-US this gives
                // C:\Agent\EmailTemplates\en-US on Windows before Utility.ValidateFolderPath
                // processes it. The path is rebuilt on every read, so a culture change takes
                // effect at once.
                return Utility.ValidateFolderPath(Utility.WorkingFolder + Path.DirectorySeparatorChar + "EmailTemplates" + Path.DirectorySeparatorChar + ServiceResources.Culture.Name);
            }
        }
    }
}
