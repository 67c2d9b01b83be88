/*
 * Chosen by the type name DatabaseAppender; its WriteEntry has an empty body, so entries are
 * formatted by the base class and then stored nowhere.
 */
namespace BELTARIA.Agent.Common.Logging
{
	internal class DatabaseAppender : LoggerAppender
	{
		internal DatabaseAppender(LoggerAppenderConfiguation configuration)
			: base(configuration) { }

		protected override void WriteEntry(LogLevel level, string entry)
		{ }
	}
}
