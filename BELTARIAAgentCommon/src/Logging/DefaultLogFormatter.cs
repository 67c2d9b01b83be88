/*
 * Formats an entry as one tab-separated line of time, level, module, {thread} and message, with
 * the exception chain appended to the message text.
 */
using System;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Logging
{
    class DefaultLogFormatter : ILogFormatter
    {
        string delimiter = "\t";

        public string Format(string moduleName, long threadID, DateTime logTime, LogLevel level, object message, Exception exception)
        {

            string content = "";

            if (message == null)
                content = content ?? "";
            else
            {
                content += message;
            }

            // Each exception in the inner chain is appended after " -> ", outermost first.
            while (exception != null)
            {
                content = content + " -> " + exception;
                exception = exception.InnerException;
            }

            // Placeholder {1} comes first, so the time from DateUtility.ToISOString precedes the
            // level; each field except the message carries a trailing tab.
            return string.Format("{1}{0}{2}{3}{4}",
                                level.ToString() + delimiter,
                                DateUtility.ToISOString(logTime) + delimiter,
                                moduleName + delimiter,
                                "{" + threadID + "}" + delimiter,
                                FormatResourceIfComma(FormatResourceStringDouble(content))
                               );
        }


        /// <summary>
        /// Text containing a tab or newline is wrapped in double quotes, in the manner of a
        /// delimited-file field.
        /// </summary>
        public string FormatResourceIfComma(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;

            if (source.IndexOf(delimiter) != -1 || source.IndexOf(Environment.NewLine) != -1)
            {
                return "\"" + source + "\"";
            }
            else
            {
                return source;
            }
        }

        public string FormatResourceStringDouble(string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;

            // Quote doubling runs before wrapping, so a"b becomes a""b while the outer wrapping
            // quotes stay single.
            return source.Replace("\"", "\"\"");
        }
    }
}
