/*
 * Internal contract that turns one log event's module, thread, time, level, message and exception
 * into a string.
 */
using System;

namespace BELTARIA.Agent.Common.Logging
{
    interface ILogFormatter
    {
        string Format( string moduleName, long threadID, DateTime logTime, LogLevel level, object message, Exception exception);
    }
}
