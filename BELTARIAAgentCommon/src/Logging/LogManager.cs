/*
 * Owns the process-wide logging setup: it loads the configuration once, builds the named appenders
 * and then the loggers that reference them, and hands out one composite logger over all loggers.
 * The Logger property initializes and starts on first use under syncRoot; Reset disposes
 * everything and clears started, so the next access rebuilds from the configuration already
 * loaded. Folder properties fall back to defaults when no folder was passed in.
 */
using System.Collections.Generic;
using BELTARIA.Agent.Common.Configuration;
using BELTARIA.Agent.Common.Utilities;
using System.IO;

namespace BELTARIA.Agent.Common.Logging
{
    public static class LogManager
    {
        #region Private fields

        /// <summary>
        /// Built lazily from every configured logger and cleared by Reset.
        /// </summary>
        private static ILogger defaultLogger = null;
        static bool initialized = false;
        static bool started = false;
        static object syncRoot = new object();
        static string loggerFolder = string.Empty;
        static string auditLoggerFolder = string.Empty;

        static Dictionary<string, LoggerAppender> appenders = new Dictionary<string, LoggerAppender>();
        static Dictionary<string, Logger> loggers = new Dictionary<string, Logger>();

        #endregion

        #region Public properties

        /// <summary>
        /// Get default logger, if no initialization performed, intially the manager
        /// </summary>
        public static ILogger Logger
        {
            get
            {
                // Initialize already calls Start, so this second check matters only after Reset
                // has cleared started.
                lock (syncRoot)
                {
                    if (!initialized)
                    {
                        Initialize();
                    }

                    if (!started)
                    {
                        Start();
                    }
                }

                // The composite captures the loggers present at this moment and is reused until
                // Reset clears it.
                if (defaultLogger == null)
                {
                    List<Logger> loggerList = new List<Logger>();

                    foreach (Logger tmp in loggers.Values)
                    {
                        loggerList.Add(tmp);
                    }

                    AbstractLogger[] tmpLoggers = loggerList.ToArray();

                    defaultLogger = new CompositeLogger(tmpLoggers);
                }

                return defaultLogger;
            }
        }

        #endregion

        #region Interface methods

        public static void Initialize()
        {            
            // Passing null leaves both folder properties to pick their defaults on first read.
            Initialize(null, null);
        }

        /// <summary>
        /// The flag is set before the configuration loads, so a failed load is not retried on later
        /// calls. The same folder is used for both normal and audit logs. The configuration load and
        /// the Start call run under the same lock as the Logger property.
        /// </summary>
        public static void Initialize(string loggerFolder, string logPrefix = null )
        {
            lock (syncRoot)
            {
                // Only the first call applies its folder and prefix; later calls return at once.
                if (initialized)
                    return;

                LoggerFolder = loggerFolder;
                AuditLoggerFolder = loggerFolder;
                initialized = true;

                LoggerConfigurationManager.Current.Initialize(logPrefix);

                if (!started)
                {
                    Start();
                }
            }
        }

        /// <summary>
        /// Appenders must be registered before loggers, because each Logger constructor resolves
        /// its appender references through GetLoggerAppender.
        /// </summary>
        public static void Start()
        {
            List<LoggerAppenderConfiguation> appenderConfigurations =
                LoggerConfigurationManager.Current.LoggingConfiguration.AppenderConfigurations;

            foreach (LoggerAppenderConfiguation config in appenderConfigurations)
            {
                LoggerAppender appender = LoggerAppender.Create(config);
                // Dictionary.Add throws on a repeated name, so calling Start again without Reset
                // fails here.
                appenders.Add(config.Name, appender);
            }

            List<LoggerConfiguration> loggerConfigs = LoggerConfigurationManager.Current.LoggingConfiguration.LoggerConfigurations;

            foreach (LoggerConfiguration config in loggerConfigs)
            {
                loggers.Add(config.Name, new Logger(config));
            }

            started = true;
        }

        /// <summary>
        /// The initialized flag stays set, so the configuration is not reloaded; the next Logger
        /// access calls Start with the same settings.
        /// </summary>
        public static void Reset()
        {
            if (!initialized)
                return;

            foreach (Logger logger in loggers.Values)
            {
                logger.Dispose();
            }

            loggers.Clear();

            foreach (LoggerAppender appender in appenders.Values)
            {
                appender.Dispose();
            }

            appenders.Clear();

            started = false;
            defaultLogger = null;
        }

        #endregion

        #region Internal Interface

        internal static string LoggerFolder
        {
            get
            {
                if (string.IsNullOrEmpty(loggerFolder))
                {
                    // An empty folder is replaced by the default once and cached, while the stored
                    // value is validated on every read.
                    loggerFolder = Utility.DefaultLogFolder(true, null);
                }
                return Utility.ValidateFolderPath(loggerFolder);
            }
            set
            {
                loggerFolder = value;
            }
        }

        internal static string AuditLoggerFolder
        {
            get
            {
                if (string.IsNullOrEmpty(auditLoggerFolder))
                {
                    // Audit logs use their own default folder unless Initialize has set one.
                    auditLoggerFolder = Utility.AuditLogFolder;
                }
                return Utility.ValidateFolderPath(auditLoggerFolder);
            }
            set
            {
                auditLoggerFolder = value;
            }
        }
        internal static LoggerAppender GetLoggerAppender(string appenderName)
        {
            // An unknown name throws, which aborts construction of the Logger that refers to it.
            if (appenders.ContainsKey(appenderName))
                return appenders[appenderName];
            else
                throw new LogException("Cannot find the appender: " + appenderName);
        }

        #endregion

    }
}
