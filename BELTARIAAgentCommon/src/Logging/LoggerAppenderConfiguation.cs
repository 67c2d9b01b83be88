/*
 * Holds the settings an appender is built from; each property is a plain get and set over a field
 * with a default.
 */
namespace BELTARIA.Agent.Common.Logging
{
	/// <summary>
	/// Configuration for logger appenders.
	/// </summary>
	internal class LoggerAppenderConfiguation
	{
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Type
		{
			get { return type; }
			set { type = value; }
		}

		public string FormatterName
		{
			get { return formatterName; }
			set { formatterName = value; }
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		/// <summary>
		/// Read by FileAppender in megabytes; it starts a new file once the current one reaches
		/// this size.
		/// </summary>
		public int MaximumFileSize
		{
			get { return maximumFileSize; }
			set { maximumFileSize = value; }
		}

		/// <summary>
		/// Used together with SystemLogName by SystemEventAppender to open the event log and
		/// register the source.
		/// </summary>
		public string SystemLogSource
		{
			get { return systemLogSource; }
			set { systemLogSource = value; }
		}

		public string SystemLogName
		{
			get { return systemLogName; }
			set { systemLogName = value; }
		}

		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		/// <summary>
		/// When null or whitespace, FileAppender builds the application part of the file name from
		/// the entry assembly instead.
		/// </summary>
		public string LogNamePrefix
		{
			get { return logNamePrefix; }
			set { logNamePrefix = value; }
		}

		private string name = "";
		private string type = "";
		/// <summary>
		/// Must be one of the names LoggerAppender.GetFormatter accepts, or building the appender
		/// throws LogException.
		/// </summary>
		private string formatterName = "DefaultLogFormatter";
		private string fileName = "";
		/// <summary>
		/// Two megabytes, as FileAppender interprets it.
		/// </summary>
		private int maximumFileSize = 2;
		private string systemLogSource = "";
		private string systemLogName = "";
		private string tableName = "Log";
		private string logNamePrefix = null;
	}
}
