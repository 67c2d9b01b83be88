/*
 * Prints each formatted entry to the console, in red for errors and yellow for warnings.
 */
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
			// The color is saved and restored after the line, so later console output keeps its
			// color; other levels print in the existing color.
			var defaultColor = System.Console.ForegroundColor;

			if (level == LogLevel.Error)
				System.Console.ForegroundColor = ConsoleColor.Red;
			else if (level == LogLevel.Warning)
				System.Console.ForegroundColor = ConsoleColor.Yellow;

			System.Console.WriteLine(entry);
			System.Console.ForegroundColor = defaultColor;
		}
	}
}
