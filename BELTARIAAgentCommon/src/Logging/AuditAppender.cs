/*
 * A file appender that writes into the audit log folder instead of the general log folder.
 */
namespace BELTARIA.Agent.Common.Logging
{
	internal class AuditAppender : FileAppender
	{
		internal AuditAppender(LoggerAppenderConfiguation configuration)
			: base(configuration) { }

		protected override string GetLogFolder()
		{
			return LogManager.AuditLoggerFolder;
		}

		/// <summary>
		/// Left empty, so a new audit file gets no banner entry at its top.
		/// </summary>
		protected override void InitializeFile(string fileName)
		{
		}
	}
}
