/*
 * Reads the XML logging configuration into plain objects: named appenders with type-specific
 * settings, and loggers with a level, an exact-level switch, appender references and source
 * filters. Initialize loads a customized file from the configuration folder or else the embedded
 * default, parses appenders before loggers so references can be checked, and wraps unexpected
 * failures in LogException. LoggerFilter turns filter settings into objects that decide per entry
 * whether the calling type is allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Common.Utilities;
using System.Xml;

namespace BELTARIA.Agent.Common.Logging
{
    class LoggerConfigurationManager
    {
        /// <summary>
        /// Lazily creates one shared instance; no lock is taken here.
        /// </summary>
        internal static LoggerConfigurationManager Current
        {
            get
            {
                if (current == null)
                {
                    current = new LoggerConfigurationManager();
                }
                return current;
            }
        }

        /// <summary>
        /// Stays empty until Initialize has filled it.
        /// </summary>
        internal LoggingConfiguration LoggingConfiguration
        {
            get
            {
                return loggingConfiguration;
            }
        }

        /// <summary>
        /// Results are appended to loggingConfiguration and never cleared, so a second call on the
        /// same instance would hit the duplicate-name checks.
        /// </summary>
        internal void Initialize(string logNamePrefix)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // The path is concatenated directly, so ConfigurationFolder must end with a
                // separator.
                string configPath = Utility.ConfigurationFolder + "LoggingConfiguration.xml";

                // If LoggingConfiguration.xml exists in that location, load it from there (it could be customized)
                if (System.IO.File.Exists(configPath))
                {
                    doc.Load(configPath);
                }
                else
                {
                    doc.LoadXml(Resource.LoggingConfiguration);
                }

                // The leading // matches a logging element at any depth of the document.
                XmlNodeList loggers = doc.SelectNodes("//logging/loggers/logger");
                XmlNodeList appenders = doc.SelectNodes("//logging/appenders/appender");

                // A configuration with no logger or no appender is rejected outright.
                if (loggers.Count < 1)
                {
                    throw new LogException("Invalid logging configuration, cannot find loggers");
                }

                if (appenders.Count < 1)
                {
                    throw new LogException("Invalid logging configuration, cannot find appenders");
                }

                // Appenders go first because each logger's references are validated against the
                // appender list.
                InitializeAppenders(appenders, logNamePrefix);
                InitializeLoggers(loggers);
            }
            catch (LogException)
            {
                // LogException is rethrown as is so its specific message survives; anything else,
                // such as an XML parse error or a missing attribute, is wrapped.
                throw;
            }
            catch (Exception e)
            {
                throw new LogException("Initialize logger configuration failed", e);
            }
        }

        void InitializeLoggers(XmlNodeList loggers)
        {
            foreach (XmlNode node in loggers)
            {
                // A missing name or level attribute makes the indexer return null and the access
                // throw, which Initialize wraps in LogException.
                LoggerConfiguration loggerConfig = new LoggerConfiguration();
                // Must have name attribute
                loggerConfig.Name = node.Attributes["name"].InnerText.Trim();
                // Enum.Parse is case-sensitive here, so level="Warning" matches but "warning"
                // throws.
                loggerConfig.Level = (LogLevel)Enum.Parse(typeof(LogLevel), node.Attributes["level"].InnerText.Trim());
                // Default is false
                if (node.Attributes["exactLogging"] != null)
                {
                    // Boolean.Parse accepts true or false in any letter case but throws on values
                    // such as yes or 1.
                    loggerConfig.ExactLogging = Boolean.Parse(node.Attributes["exactLogging"].InnerText.Trim());
                }

                XmlNodeList appenderRefs = node.SelectNodes("appenders/appender");
                // Every logger needs at least one appender reference.
                if (appenderRefs.Count < 1)
                    throw new LogException("No appender in logger " + loggerConfig.Name);

                foreach (XmlNode node2 in appenderRefs)
                {
                    LoggerAppenderReferrence loggerAppenderRef = new LoggerAppenderReferrence();
                    loggerAppenderRef.ReferredAppenderName = node2.Attributes["ref"].InnerText.Trim();
                    // Validation runs before the reference is added, so the duplicate check sees
                    // only this logger's earlier references.
                    ValidateAppenderRefference(loggerAppenderRef, loggerConfig);
                    loggerConfig.AppenderReferrences.Add(loggerAppenderRef);
                }

                XmlNodeList filters = node.SelectNodes("filters/filter");
                foreach (XmlNode node2 in filters)
                {
                    // A filter without a source attribute is skipped silently.
                    if (node2.Attributes["source"] != null)
                    {
                        SourceLoggerFilterConfiguration filterConfig = new SourceLoggerFilterConfiguration();
                        filterConfig.Source = node2.Attributes["source"].InnerText.Trim();
                        loggerConfig.FilterConfigurations.Add(filterConfig);
                    }
                }

                // Logger names are not checked for duplicates here; LogManager.Start throws when
                // adding a repeated name to its dictionary.
                loggingConfiguration.LoggerConfigurations.Add(loggerConfig);
            }
        }

        void InitializeAppenders(XmlNodeList appenders, string logNamePrefix)
        {
            foreach (XmlNode node in appenders)
            {
                LoggerAppenderConfiguation appenderConfig = new LoggerAppenderConfiguation();

                // Must have name attribute
                appenderConfig.Name = node.Attributes["name"].InnerText.Trim();
                // Must have type attribute
                appenderConfig.Type = node.Attributes["type"].InnerText.Trim();

                XmlNode node2 = node.SelectSingleNode("formatter");
                // The formatter element is optional, but when present its type attribute is
                // required.
                if (node2 != null)
                    appenderConfig.FormatterName = node2.Attributes["type"].InnerText.Trim();

                // Audit appenders need the same file settings as file appenders.
                if (appenderConfig.Type == "FileAppender" || appenderConfig.Type == "AuditAppender")
                {
                    node2 = node.SelectSingleNode("file");
                    if (node2 == null)
                        throw new LogException("File name is missing in file appender");

                    appenderConfig.FileName = node2.Attributes["value"].InnerText.Trim();

                    node2 = node.SelectSingleNode("maximumFileSize");
                    if (node2 == null)
                        throw new LogException("Maximum file size is missing in file appender");

                    int tmpSize = 0;
                    string val = node2.Attributes["value"].InnerText.Trim();
                    // The size must parse as a positive int, so "0", "-5" or "10MB" all throw.
                    if (!int.TryParse(val, out tmpSize) || tmpSize < 1)
                        throw new LogException("Invalid maximum file size value: " + val);
                    appenderConfig.MaximumFileSize = tmpSize;
                }
                else if (appenderConfig.Type == "SystemEventAppender")
                {
                    // System event appenders need both a source and a log name.
                    node2 = node.SelectSingleNode("systemLogSource");
                    if (node2 == null)
                        throw new LogException("System log source is missing in System Event Appender");

                    appenderConfig.SystemLogSource = node2.Attributes["value"].InnerText.Trim();

                    node2 = node.SelectSingleNode("systemLogName");
                    if (node2 == null)
                        throw new LogException("System log name is missing in System Event Appender");
                    appenderConfig.SystemLogName = node2.Attributes["value"].InnerText.Trim();
                }
                else if (appenderConfig.Type == "DatabaseAppender")
                {
                    // Database appenders need only a table name.
                    node2 = node.SelectSingleNode("tableName");
                    if (node2 == null)
                        throw new LogException("Database table name is missing in System Event Appender");

                    appenderConfig.TableName = node2.Attributes["value"].InnerText.Trim();
                }

                // Every appender receives the prefix passed to Initialize; unknown type names pass
                // through with no extra settings.
                appenderConfig.LogNamePrefix = logNamePrefix;
                // Validation compares against appenders already added, so the current one is never
                // matched against itself.
                ValidateAppenderConfiguration(appenderConfig);
                loggingConfiguration.AppenderConfigurations.Add(appenderConfig);
            }
        }

        void ValidateAppenderConfiguration(LoggerAppenderConfiguation appenderConfiguration)
        {
            if (String.IsNullOrEmpty(appenderConfiguration.Name))
                throw new LogException("Empty appender name");

            foreach (LoggerAppenderConfiguation tmpConfig in loggingConfiguration.AppenderConfigurations)
            {
                // Names are compared case-sensitively, so "File" and "file" count as distinct
                // appenders.
                if (tmpConfig.Name == appenderConfiguration.Name)
                    throw new LogException("Duplicate appender found, name = " + tmpConfig.Name);

                // The shared-file check covers only FileAppender pairs, so an AuditAppender may
                // name a file a FileAppender also uses, and names must match exactly to count as
                // the same.
                if (appenderConfiguration.Type == "FileAppender" && tmpConfig.Type == "FileAppender")
                    if (appenderConfiguration.FileName == tmpConfig.FileName)
                        throw new LogException("More than one file appenders are specifying the same file name");
            }
        }

        void ValidateAppenderRefference(LoggerAppenderReferrence appenderReferrence, LoggerConfiguration loggerConfig)
        {
            LoggerAppenderConfiguation reffedAppenderConfig = null;

            foreach (LoggerAppenderConfiguation appenderConfig in loggingConfiguration.AppenderConfigurations)
            {
                if (appenderConfig.Name == appenderReferrence.ReferredAppenderName)
                {
                    reffedAppenderConfig = appenderConfig;
                    break;
                }
            }

            // A reference to an appender defined nowhere aborts initialization.
            if (reffedAppenderConfig == null) //Cannot find reffered appender
                throw new LogException("Cannot find reffered appender, reffered appender name: " + appenderReferrence.ReferredAppenderName);

            // Check duplicate appender refference
            foreach (LoggerAppenderReferrence tmpAppenderRef in loggerConfig.AppenderReferrences)
            {
                // Listing the same appender twice under one logger is an error.
                if (appenderReferrence.ReferredAppenderName == tmpAppenderRef.ReferredAppenderName)
                    throw new LogException("Duplicate appender refference: " + tmpAppenderRef.ReferredAppenderName);
            }
        }

        /// <summary>
        /// Collects everything Initialize parses; it starts empty with each instance.
        /// </summary>
        LoggingConfiguration loggingConfiguration = new LoggingConfiguration();

        static LoggerConfigurationManager current = null;
    }

    /// <summary>
    /// Holds one logger's parsed settings; defaults are an empty name, level Info and threshold
    /// rather than exact matching.
    /// </summary>
    class LoggerConfiguration
    {
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        internal LogLevel Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        public bool ExactLogging
        {
            get
            {
                return exactLogging;
            }
            set
            {
                exactLogging = value;
            }
        }

        internal List<LoggerAppenderReferrence> AppenderReferrences
        {
            get
            {
                return appenderReferrences;
            }
            set
            {
                appenderReferrences = value;
            }
        }

        internal List<LoggerFilterConfiguration> FilterConfigurations
        {
            get
            {
                return filterConfigrations;
            }
            set
            {
                filterConfigrations = value;
            }
        }

        string name = "";
        LogLevel level = LogLevel.Info;
        bool exactLogging = false;
        List<LoggerAppenderReferrence> appenderReferrences = new List<LoggerAppenderReferrence>();
        List<LoggerFilterConfiguration> filterConfigrations = new List<LoggerFilterConfiguration>();
    }

    /// <summary>
    /// Top-level container of the parsed appender and logger settings.
    /// </summary>
    class LoggingConfiguration
    {
        internal List<LoggerConfiguration> LoggerConfigurations
        {
            get
            {
                return loggerConfigurations;
            }
            set
            {
                loggerConfigurations = value;
            }
        }

        internal List<LoggerAppenderConfiguation> AppenderConfigurations
        {
            get
            {
                return appenderConfigurations;
            }
            set
            {
                appenderConfigurations = value;
            }
        }

        List<LoggerConfiguration> loggerConfigurations = new List<LoggerConfiguration>();
        List<LoggerAppenderConfiguation> appenderConfigurations = new List<LoggerAppenderConfiguation>();
    }

    /// <summary>
    /// Base type with no settings; only its source subclass carries data.
    /// </summary>
    class LoggerFilterConfiguration
    {
    }

    class SourceLoggerFilterConfiguration : LoggerFilterConfiguration
    {
        public string Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        string source = "";
    }

    abstract class LoggerFilter
    {
        protected LoggerFilterConfiguration Configuration
        {
            get
            {
                return configuration;
            }
        }

        LoggerFilterConfiguration configuration = null;

        public LoggerFilter(LoggerFilterConfiguration configuration)
        {
            this.configuration = configuration;
        }

        /// <summary>
        /// Only source filter settings are supported; any other subclass throws.
        /// </summary>
        public static LoggerFilter Create(LoggerFilterConfiguration configuration)
        {
            if (configuration is SourceLoggerFilterConfiguration)
                return new SourceLoggerFilter(configuration);

            throw new LogException("Unsupported logger filter");
        }

        /// <summary>
        /// The base filter admits every entry.
        /// </summary>
        public virtual FilterResult Filter()
        {
            return FilterResult.Continue;
        }
    }

    class SourceLoggerFilter : LoggerFilter
    {
        public SourceLoggerFilter(LoggerFilterConfiguration configuration)
            : base(configuration)
        {
        }

        public string Source
        {
            get
            {
                return (Configuration as SourceLoggerFilterConfiguration).Source;
            }
        }

        /// <summary>
        /// An empty source admits everything; otherwise the calling type's full name must start
        /// with it, so source BELTARIA.Agent.Common.Helper admits
        /// BELTARIA.Agent.Common.Helper.DirectoryHelper.
        /// </summary>
        public override FilterResult Filter()
        {
            if (String.IsNullOrEmpty(Source))
                return FilterResult.Continue;

            // The caller lookup skips Logging namespace frames, so both this filter's frames and
            // the logger's are passed over.
            System.Reflection.MethodBase method = LoggerUtility.GetOriginalCaller();
            string src = method.ReflectedType.FullName;
            if (src.StartsWith(Source))
                return FilterResult.Continue;
            else
                return FilterResult.Ingore;
        }
    }
}
