/*
 * Holds only the name of an appender to refer to, empty by default.
 */
namespace BELTARIA.Agent.Common.Logging
{
	/// <summary>
	/// Reference to logger appender.
	/// </summary>
	internal class LoggerAppenderReferrence
	{
		public string ReferredAppenderName
		{
			get { return referredAppenderName; }
			set { referredAppenderName = value; }
		}

		#region Fields
		private string referredAppenderName = "";
		#endregion
	}
}
