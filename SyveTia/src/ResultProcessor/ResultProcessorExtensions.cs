using System;
using System.IO;
using BELTARIA.Agent.Common.Logging;

namespace SyveTia.ResultProcessor
{
    /// <summary>
    /// Provides extension methods related to the ResultProcessor component of 
    /// SyveTia.
    /// </summary>
    public static class ResultProcessorExtensions
    {
        /// <summary>
        /// Logs an error message about a <see cref="ResultProcessInfo.CustomerInfo">CustomerInfo</see> object using the Error method of the passed logger object.
        /// </summary>
        /// <param name="logger">The logger object.</param>
        /// <param name="message">The custom message.</param>
        /// <param name="ci">The <see cref="ResultProcessInfo.CustomerInfo">CustomerInfo</see> object.</param>
        /// <param name="e">The exception.</param>
        public static void Error(this ILogger logger, string message, ResultProcessInfo.CustomerInfo ci, Exception e)
        {
            // Adds the processed file name to the message when one is known, otherwise logs the
            // plain message.
            if (ci != null && ci.CurrentlyProcessedFile != null)
            {
                logger.Error(string.Format("{0} File [{1}].", message, Path.GetFileName(ci.CurrentlyProcessedFile.FilePath)), e);
            }
            else
            {
                logger.Error(message, e);
            }
        }
    }
}
