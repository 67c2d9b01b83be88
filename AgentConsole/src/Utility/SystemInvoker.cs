using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Console.Utility
{
    /// <summary>
    /// Output of a finished java process (its error stream; empty when it wrote none).
    /// </summary>
    public class JavaFinishedEventArgs : EventArgs
    {
        public JavaFinishedEventArgs(int exitCode, string output)
        {
            ExitCode = exitCode;
            Output = output;
        }

        public int ExitCode { get; private set; }
        public string Output { get; private set; }
    }

    /// <summary>
    /// Starts local programs for the console; here the java based service connection tools.
    /// </summary>
    public static class SystemInvoker
    {
        public enum JavaError
        {
            Success = 0,
            NotFound = 1,
            PreReqWarning = 2,
            NoPrivileges = 3
        }

        /// <summary>
        /// Runs "java {arguments}" with the given environment variables. The java found through
        /// JAVA_HOME, else the PATH, must be at least <paramref name="minimumVersion"/> (e.g. "1.8");
        /// an older one gives PreReqWarning, none gives NotFound. With <paramref name="async"/> the
        /// call returns once the process started and <paramref name="finished"/> is raised when it
        /// ends; otherwise it waits and raises it before returning.
        /// </summary>
        public static JavaError ExecuteJava(bool async, string arguments, Dictionary<string, string> environment,
            EventHandler<JavaFinishedEventArgs> finished, string minimumVersion)
        {
            string java = FindJava();
            if (java == null)
            {
                return JavaError.NotFound;
            }

            Version version = GetJavaVersion(java);
            if (version == null || version < ParseVersion(minimumVersion))
            {
                return JavaError.PreReqWarning;
            }

            ProcessStartInfo info = new ProcessStartInfo(java, arguments)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            if (environment != null)
            {
                foreach (KeyValuePair<string, string> variable in environment)
                {
                    info.EnvironmentVariables[variable.Key] = variable.Value;
                }
            }

            Process process = new Process { StartInfo = info, EnableRaisingEvents = true };
            process.Exited += (sender, e) =>
            {
                string output = process.StandardError.ReadToEnd();
                finished?.Invoke(null, new JavaFinishedEventArgs(process.ExitCode, output));
            };
            try
            {
                process.Start();
            }
            catch (Win32Exception ex)
            {
                // ERROR_ACCESS_DENIED / ERROR_ELEVATION_REQUIRED
                LogManager.Logger.Error(ex);
                return ex.NativeErrorCode == 5 || ex.NativeErrorCode == 740 ? JavaError.NoPrivileges : JavaError.NotFound;
            }

            if (!async)
            {
                process.WaitForExit();
            }
            return JavaError.Success;
        }

        private static string FindJava()
        {
            string exe = Environment.OSVersion.Platform == PlatformID.Win32NT ? "java.exe" : "java";
            string home = Environment.GetEnvironmentVariable("JAVA_HOME");
            if (!string.IsNullOrEmpty(home) && File.Exists(Path.Combine(home, "bin", exe)))
            {
                return Path.Combine(home, "bin", exe);
            }
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator))
            {
                try
                {
                    if (dir.Length > 0 && File.Exists(Path.Combine(dir, exe)))
                    {
                        return Path.Combine(dir, exe);
                    }
                }
                catch (ArgumentException)
                {
                    // a malformed PATH entry
                }
            }
            return null;
        }

        /// <summary>
        /// "java -version" writes e.g. 'java version "1.8.0_291"' or 'openjdk version "17.0.2"' to
        /// its error stream.
        /// </summary>
        private static Version GetJavaVersion(string java)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(java, "-version")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                };
                using (Process process = Process.Start(info))
                {
                    string text = process.StandardError.ReadToEnd() + process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    Match match = Regex.Match(text, "version \"([0-9.]+)");
                    return match.Success ? ParseVersion(match.Groups[1].Value) : null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return null;
            }
        }

        private static Version ParseVersion(string text)
        {
            string[] parts = (text ?? "0").Trim('.').Split('.');
            int major = 0;
            int.TryParse(parts[0], out major);
            int minor = 0;
            if (parts.Length > 1)
            {
                int.TryParse(parts[1], out minor);
            }
            return new Version(major, minor);
        }
    }
}
