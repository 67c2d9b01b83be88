/*
 * Checks the configured logger end to end. It writes one Info and one Debug entry carrying a
 * unique marker, then searches every BELTARIA*.log file in the log folder for them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using Xunit;

namespace BELTARIAAgentCommon.Tests
{
    public class LoggingTests
    {
        // Config/LoggingConfiguration.xml routes Info and above to the file appender; user input is marked.
        [Fact]
        public void LoggerWritesThroughTheConfiguredFileAppender()
        {
            // A fresh GUID keeps the search from matching entries left by earlier runs.
            string marker = "logging-test-" + Guid.NewGuid().ToString("N");
            LogManager.Logger.Info("Entry {0}", marker);
            LogManager.Logger.Debug("Below the configured level " + marker + "-debug");

            // ReadShared opens each file with FileShare.ReadWrite so a file the appender still
            // holds open can be read, and decodes it as Unicode.
            string[] contents = Directory.GetFiles(Utility.GetLogFolder(), "BELTARIA*.log").Select(ReadShared).ToArray();
            // Only the format argument is wrapped in UserInput markers; the literal text "Entry"
            // is not.
            Assert.Contains(contents, c => c.Contains("Entry [UserInput]" + marker + "[/UserInput]"));
            // No file may contain the Debug marker, because Debug lies below the configured level.
            Assert.DoesNotContain(contents, c => c.Contains(marker + "-debug"));
        }

        private static string ReadShared(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream, Encoding.Unicode))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
