using System;

namespace BELTARIA.Agent.Common.Logging
{
	internal class ConsoleAppender : LoggerAppender
	{
		internal ConsoleAppender(LoggerAppenderConfiguation configuration)
			: base(configuration)
		{ }

		protected override void WriteEntry(LogLevel level, string entry)
		{ 
			var defaultColor = Console.ForegroundColor;

			if (level == LogLevel.Error)
				Console.ForegroundColor = ConsoleColor.Red;
			else if (level == LogLevel.Warning)
				Console.ForegroundColor = ConsoleColor.Yellow;

			Console.WriteLine(entry);
			Console.ForegroundColor = defaultColor;
		}
	}
}
