/*
 * Writes formatted log entries as UTF-16 text to a file in the log folder, and moves to a new file
 * once the current one reaches the configured size. The base class calls Initialize on the first
 * write, and CreateLogFile opens the file and stores the writer and current file name that
 * WriteEntry later checks. The file name comes from the configured pattern, with its timestamp,
 * application and version placeholders filled in. Subclasses can change the folder and the banner
 * written at the top of each new file.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using BELTARIA.Agent.Common.Utilities;

namespace BELTARIA.Agent.Common.Logging
{
	internal class FileAppender : LoggerAppender
	{
		protected const string TimestampPlaceholder = "{timestamp}";
		protected const string ApplicationPlaceholder = "{application}";
		protected const string VersionPlaceholder = "{version}";
		StreamWriter writer = null;
		string currentFileName = null;

		internal FileAppender(LoggerAppenderConfiguation configuration)
			: base(configuration) { }

		protected override void Initialize()
		{
			CreateLogFile();
		}

		protected override void WriteEntry(LogLevel level, string entry)
		{
			// MaximumFileSize is in megabytes: the default of 2 gives 2 * 1024 * 1024 = 2,097,152
			// bytes, and the 1024L keeps the product in long arithmetic.
			long maxSizeInByte = Configuration.MaximumFileSize * 1024L * 1024;

			// A new file is opened only when the generated name differs from the current one; if
			// the name comes out the same, writing continues past the limit in the same file.
			if (writer.BaseStream.Length >= maxSizeInByte && GenerateNewFileName() != currentFileName)
			{
				writer.Close();
				CreateLogFile();
			}

			writer.WriteLine(entry);
		}

		protected override void DisposeManagedResources()
		{
			base.DisposeManagedResources();

			try
			{
				if (writer != null)
				{
					writer.Dispose();
					writer = null;
				}
			}
			catch (IOException)
			{ }
		}

		void CreateLogFile()
		{
			string fileName = GenerateNewFileName();

			try
			{
				// Append mode keeps earlier entries when an existing name is reopened, and
				// FileShare.Read lets other processes read the file while it is open.
				writer = new StreamWriter(
					new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.Read),
					Encoding.Unicode);
				writer.AutoFlush = true;
				currentFileName = fileName;
			}
			catch (Exception e)
			{
				throw new LogException("Failed to create log file", e);
			}

			// Runs after the writer is assigned, because the banner is written through WriteEntry,
			// which uses the writer.
			InitializeFile(fileName);
		}

		protected virtual void InitializeFile(string fileName)
		{
			var message = string.Format("Create a new log file: {0}\r\nCurrent BELTARIA version: {1}", fileName, Utility.GetFullVersion());
			// Thread id -1 and the appender's own type name as module mark the banner as written
			// by the appender itself.
			string log = formatter.Format(GetType().FullName + ".CreateLogFile", -1, DateTime.Now, LogLevel.Info, message, null);
			WriteEntry(LogLevel.Info, log);
		}

		protected string GenerateNewFileName()
		{
			string application = "BELTARIA";

			if (!string.IsNullOrWhiteSpace(Configuration.LogNamePrefix))
			{
				application = "BELTARIA." + Configuration.LogNamePrefix;
			}
			else
			{
				Assembly entryAssembly = Assembly.GetEntryAssembly();
				if (entryAssembly != null)
				{
					application = entryAssembly.ManifestModule.Name;
					// Keeps the module name up to its last dot, so MyApp.exe gives BELTARIA.MyApp.
					application = "BELTARIA." + application.Substring(0, application.LastIndexOf("."));
				}
			}

			// The folder and the file name are joined by plain concatenation, with no separator
			// added between them.
			string result = GetLogFolder() +
				Configuration.FileName.Replace(TimestampPlaceholder, DateUtility.ToLogFileDateString(DateTime.Now))
					.Replace(ApplicationPlaceholder, application)
					.Replace(VersionPlaceholder, Utility.FormatVersion());

			return result;
		}

		protected virtual string GetLogFolder()
		{
			return LogManager.LoggerFolder;
		}
	}
}
