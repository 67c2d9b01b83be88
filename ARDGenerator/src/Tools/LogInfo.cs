using System;
using System.IO;

namespace ARDGenerator.Tools
{
    /// <summary>
    /// Appends time-stamped lines to ARDGenerator.log beside the program.
    /// </summary>
    public static class LogInfo
    {
        public static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ARDGenerator.log");

        private static readonly object lockObject = new object();

        public static void WriteLogInfo(string message)
        {
            lock (lockObject)
            {
                try
                {
                    File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
                }
                catch (IOException)
                {
                    // A log that cannot be written must not stop packaging.
                }
            }
        }
    }
}
