/*
 * Same start-on-demand pattern for the WebDAV server that WebDavTests connect to. The constants
 * give the port, base URL and credentials. EnsureRunning probes the port under a lock and runs the
 * start script only when nothing answers, throwing with the script's output on a non-zero exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;

namespace BELTARIAAgentCommon.Tests
{
    /// <summary>
    /// Starts the WebDAV stand-in (stubs/webdav/start.sh, apache2 + mod_dav) when its port is closed.
    /// </summary>
    internal static class WebDavStandIn
    {
        /// <summary>
        /// Url must carry the same port as Port, since Answers probes Port while clients connect
        /// through Url.
        /// </summary>
        public const int Port = 48880;
        public const string Url = "http://127.0.0.1:48880/";
        public const string User = "webdav";
        public const string Password = "Stand1n!";
        private static readonly object Sync = new object();

        public static void EnsureRunning()
        {
            lock (Sync)
            {
                // A server that already answers, started earlier in this run or by another, is
                // reused without running the script.
                if (Answers()) return;
                string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
                ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "stubs/webdav/start.sh") + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (Process process = Process.Start(info))
                {
                    // Reading both streams to the end before waiting keeps the script from
                    // blocking on a full pipe.
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new InvalidOperationException("WebDAV stand-in did not start: " + output);
                }
            }
        }

        private static bool Answers()
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // A SocketException, as on a refused connection, is read as "not running"; any
                    // other exception propagates.
                    client.Connect("127.0.0.1", Port);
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
