/*
 * Formats audit entries as the bare message plus CRLF, ignoring level, time, module, thread and
 * exception.
 */
using System;
namespace BELTARIA.Agent.Common.Logging
{
    class AuditLogFormatter : ILogFormatter
    {
        public string Format(string moduleName, long threadID, DateTime logTime, LogLevel level, object message, System.Exception exception)
        {
            return string.Format("{0}\r\n", message);
        }
    }
}
