/*
 * Base class for log appenders. Create maps a configured type name to a concrete appender, and the
 * constructor picks a formatter by name; both throw LogException for unknown names. Callers use
 * the public WriteEntry, which runs the subclass's Initialize once, formats the message and passes
 * the text to the protected WriteEntry that each subclass implements. Disposal follows the
 * standard dispose pattern, and subclasses release their own resources in DisposeManagedResources.
 */
using System;

namespace BELTARIA.Agent.Common.Logging
{
	internal abstract class LoggerAppender : IDisposable
	{
		#region Fields
		/// <summary>
		/// Guards the one-time initialization and serializes calls to the subclass writer, so one
		/// appender can be used from several threads.
		/// </summary>
		object syncRoot = new object();
		bool initialized = false;
		protected ILogFormatter formatter = null;
		LoggerAppenderConfiguation configuration = null;
		bool disposed = false;
		#endregion

		#region Constructs and Destructs
		protected LoggerAppender(LoggerAppenderConfiguation configuration)
		{
			this.configuration = configuration;
			formatter = GetFormatter(this.configuration.FormatterName);
		}
		#endregion

		#region Member functions
		internal static LoggerAppender Create(LoggerAppenderConfiguation configuration)
		{
			// Type names are matched exactly and case-sensitively, so the configuration's default
			// empty type reaches the exception.
			if (configuration.Type == "FileAppender")
				return new FileAppender(configuration);
			if (configuration.Type == "SystemEventAppender")
				return new SystemEventAppender(configuration);
			if (configuration.Type == "DatabaseAppender")
				return new DatabaseAppender(configuration);
			if (configuration.Type == "ConsoleAppender")
				return new ConsoleAppender(configuration);
			if (configuration.Type == "AuditAppender")
				return new AuditAppender(configuration);

			throw new LogException("Unsupported appender type: " + configuration.Type);
		}

		static ILogFormatter GetFormatter(string formatterName)
		{
			if (formatterName.Equals("DefaultLogFormatter"))
				return new DefaultLogFormatter();
			if (formatterName.Equals("HtmlLogFormatter"))
				return new HtmlLogFormatter();
			if (formatterName.Equals("AuditLogFormatter"))
				return new AuditLogFormatter();

			throw new LogException("Invalid formatter:" + formatterName);
		}

		protected virtual void Initialize()
		{}

		protected abstract void WriteEntry(LogLevel level, string entry);

		public void WriteEntry(LogLevel level, string moduleName, long threadID, Object message, Exception exception)
		{
			// Initialization is lazy and runs under the lock; if Initialize throws, initialized
			// stays false and the next write tries again.
			lock (syncRoot)
			{
				if (!initialized)
				{
					Initialize();
					initialized = true;
				}
			}

			// Formatting runs outside the lock, so the lock is held only for the write; timestamps
			// are taken here, so two threads' entries can be written out of time order.
			string entry = formatter.Format(moduleName, threadID, DateTime.Now, level, message, exception);

			lock (syncRoot)
			{
				WriteEntry(level, entry);
			}
		}

		protected LoggerAppenderConfiguation Configuration
		{
			get { return configuration; }
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposed flag turns repeated calls into no-ops; managed cleanup runs only on an
		/// explicit Dispose, while unmanaged cleanup runs on both paths.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposed)
				return;

			if (disposing)
			{
				DisposeManagedResources();
			}

			DisposeUnmanagedResources();

			// Indicate that the instance has been disposed.
			disposed = true;
		}

		protected virtual void DisposeManagedResources()
		{ }

		protected virtual void DisposeUnmanagedResources()
		{}

		/// <summary>
		/// Runs only when Dispose was not called, and passes false so managed objects, which may
		/// already be finalized, are not touched.
		/// </summary>
		~LoggerAppender()
		{
			Dispose(false);
		}
		#endregion
	}
}
