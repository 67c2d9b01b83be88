/*
 * Applies one configured logger: it drops entries outside its level rule, checks its source
 * filters, then writes the entry with caller and thread details to each appender it references.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Configuration;
using System.Threading;
using System.Reflection;

namespace BELTARIA.Agent.Common.Logging
{
    class Logger : AbstractLogger
    {
        LoggerConfiguration configuration = null;
        List<LoggerFilter> filters = new List<LoggerFilter>();
        List<LoggerAppender> appenders = new List<LoggerAppender>();

        /// <summary>
        /// Appender references resolve through LogManager, so the appenders must already exist when
        /// this runs.
        /// </summary>
        internal Logger(LoggerConfiguration configuration)
        {
            this.configuration = configuration;
            Initialize();
        }

        void Initialize()
        {
            foreach (LoggerAppenderReferrence referrence in configuration.AppenderReferrences)
            {
                appenders.Add(LogManager.GetLoggerAppender(referrence.ReferredAppenderName));
            }

            foreach (LoggerFilterConfiguration config in configuration.FilterConfigurations)
            {
                LoggerFilter filter = LoggerFilter.Create(config);
                filters.Add(filter);
            }
        }

        protected internal override void Log(LogLevel level, object message, Exception exception)
        {
            // Exact mode keeps only the configured level; otherwise enum order acts as a
            // threshold, so with level Info a Warning passes normally but is dropped in exact
            // mode.
            if (configuration.ExactLogging)
            {
                if (level != configuration.Level)
                    return;
            }
            else
            {
                if (level < configuration.Level)
                    return;
            }

            // The stack walk skips frames in the Logging namespace, so src names the application
            // method that called the logger.
            MethodBase method = LoggerUtility.GetOriginalCaller();
            string src = method.ReflectedType.FullName + "." + method.Name;
            long threadId = Thread.CurrentThread.ManagedThreadId;

            if (filters.Count > 0)
            {
                // Filters combine as OR: the first Continue admits the entry, and with no filters
                // every entry that passed the level check is written.
                bool result = false;
                foreach (LoggerFilter filter in filters)
                {
                    if (filter.Filter() == FilterResult.Continue)
                    {
                        result = true;
                        break;
                    }
                }
                if (!result)
                {
                    return;
                }
            }

            //Logging to appenders
            foreach (LoggerAppender appender in appenders)
            {
                appender.WriteEntry(level, src, threadId, message, exception);
            }
        }

        /// <summary>
        /// These appenders are the instances held by LogManager, so they are disposed for every
        /// logger that references them.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            foreach (LoggerAppender appender in appenders)
            {
                appender.Dispose();
            }

            base.DisposeManagedResources();
        }
    }
}
