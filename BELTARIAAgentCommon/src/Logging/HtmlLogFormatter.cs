/*
 * Renders an entry as an indented <log> XML-style block with one child element per field.
 */
using System.Security;
using System;

namespace BELTARIA.Agent.Common.Logging
{
    class HtmlLogFormatter : ILogFormatter
    {
        public string Format(string moduleName, long threadID, DateTime logTime, LogLevel level, object message, Exception exception)
        {
            string exceptionStr = "";
            while (exception != null)
            {
                // Each exception in the inner chain gets its own newline-terminated entry,
                // outermost first.
                exceptionStr = exceptionStr + exception + "\n";
                exception = exception.InnerException;
            }

            // Time uses DateTime.ToString with no format, so its form follows the current culture.
            return string.Format("<log>\r\n    <level>{0}</level>\r\n    <time>{1}</time>\r\n    <module>{2}</module>\r\n    <thread>{3}</thread>\r\n    <message>{4}</message>\r\n    <exception>{5}</exception>\r\n</log>",
                level.ToString(), logTime.ToString(), moduleName, threadID, message == null ? "" : message, exceptionStr);
        }
    }
}
