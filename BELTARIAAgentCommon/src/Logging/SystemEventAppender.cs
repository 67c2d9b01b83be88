/*
 * Writes entries to a Windows event log, taking the log name and source from configuration.
 * Initialize, run on the first write, opens the log and registers the source if it does not exist
 * yet.
 */
using System.Diagnostics;

namespace BELTARIA.Agent.Common.Logging
{
	internal class SystemEventAppender : LoggerAppender
	{
		EventLog systemLogger = null;

		internal SystemEventAppender(LoggerAppenderConfiguation configuration)
			: base(configuration) { }

		protected override void Initialize()
		{
			systemLogger = new EventLog(Configuration.SystemLogName);
			systemLogger.Source = Configuration.SystemLogSource;

			// Registration runs only when the source is missing, so it happens once per machine
			// and later starts skip it.
			if (!EventLog.SourceExists(Configuration.SystemLogSource))
			{
				EventLog.CreateEventSource(Configuration.SystemLogSource, Configuration.SystemLogName);
			}
		}

		protected override void WriteEntry(LogLevel level, string entry)
		{
			EventLogEntryType entryType;

			switch (level)
			{
				case LogLevel.Info:
					entryType = EventLogEntryType.Information;
					break;
				case LogLevel.Warning:
					entryType = EventLogEntryType.Warning;
					break;
				case LogLevel.Error:
					entryType = EventLogEntryType.Error;
					break;
				// Levels other than Info, Warning and Error return here and are not written to the
				// event log.
				default:
					return;
			}

			systemLogger.WriteEntry(entry, entryType);
		}

		/// <summary>
		/// Releases the event log handle; it stays null if no entry was ever written, since
		/// Initialize never ran.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();

			if (systemLogger != null)
			{
				systemLogger.Dispose();
				systemLogger = null;
			}
		}
	}
}
