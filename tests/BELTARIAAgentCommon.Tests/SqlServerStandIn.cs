using System.Diagnostics;
using System.IO;
using System.Net.Sockets;

namespace BELTARIAAgentCommon.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/sqlserver) through its script when 127.0.0.1:1433 is closed.
    /// </summary>
    internal static class SqlServerStandIn
    {
        private static readonly object Sync = new object();

        public static void EnsureRunning()
        {
            lock (Sync)
            {
                if (Answers()) return;
                // Five folders up from the test binaries is taken as the root that holds the stubs
                // folder.
                string root = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
                ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "stubs/sqlserver/standin.sh") + "\" start")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (Process process = Process.Start(info))
                {
                    // Both streams are read to the end before WaitForExit, so a full redirected
                    // pipe cannot stall the script; their text goes into the error message.
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new System.InvalidOperationException("SQL Server stand-in did not start: " + output);
                }
            }
        }

        private static bool Answers()
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // A completed connection is the whole check, and the client is disposed at
                    // once.
                    client.Connect("127.0.0.1", 1433);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
