/*
 * Runs a script in a separate PowerShell process. ExecuteScripts puts one assignment per named
 * parameter in front of the script and passes the whole text Base64-encoded on the command line.
 * It reads standard output and error asynchronously and waits up to a fixed timeout. The outcome
 * is left in Success, so callers read it after the call returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Service.Business.Data.PowerShell
{
    /// <summary>
    /// Runs a step's PowerShell script in a PowerShell process (powershell.exe on Windows, pwsh
    /// elsewhere). The task's parameters are set as script variables ($name) before the script.
    /// Success tells whether the process ended with exit code 0; the output (and on failure the
    /// error output) is returned.
    /// </summary>
    public class PowerShellFactory
    {
        /// <summary>
        /// 30 × 60 × 1000 = 1,800,000 ms, i.e. 30 minutes before the process is killed.
        /// </summary>
        private const int TimeoutMilliseconds = 30 * 60 * 1000;

        /// <summary>
        /// Holds the outcome of the latest ExecuteScripts call that reached its try block.
        /// </summary>
        public bool Success { get; private set; }

        public string ExecuteScripts(string script, IEnumerable<ParameterEntity> parameters)
        {
            StringBuilder fullScript = new StringBuilder();
            if (parameters != null)
            {
                foreach (ParameterEntity parameter in parameters)
                {
                    // Parameters with no name are skipped, and a null collection adds no
                    // assignments at all.
                    if (string.IsNullOrEmpty(parameter.Name)) continue;
                    // A leading $ is dropped and dots become underscores, e.g. "$Company.Name"
                    // gives the variable $Company_Name.
                    string name = parameter.Name.TrimStart('$').Replace(".", "_");
                    // Values go in as single-quoted strings, in which PowerShell expands nothing.
                    // Embedded quotes are doubled, so it's becomes 'it''s', and a null value
                    // becomes ''.
                    fullScript.AppendFormat("${0} = '{1}'", name, (parameter.Value ?? string.Empty).Replace("'", "''")).AppendLine();
                }
            }
            fullScript.AppendLine(script);

            // -EncodedCommand takes Base64 of UTF-16LE text, which Encoding.Unicode yields, so
            // quotes and line breaks in the script need no command-line escaping.
            string encoded = Convert.ToBase64String(Encoding.Unicode.GetBytes(fullScript.ToString()));
            ProcessStartInfo info = new ProcessStartInfo(
                Environment.OSVersion.Platform == PlatformID.Win32NT ? "powershell.exe" : "pwsh",
                "-NoProfile -NonInteractive -ExecutionPolicy Bypass -EncodedCommand " + encoded);
            // Redirecting the streams requires UseShellExecute to be false.
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;

            StringBuilder output = new StringBuilder();
            StringBuilder error = new StringBuilder();
            try
            {
                using (Process process = new Process { StartInfo = info })
                {
                    // Null Data marks the end of a stream and is not appended.
                    process.OutputDataReceived += (s, e) => { if (e.Data != null) output.AppendLine(e.Data); };
                    process.ErrorDataReceived += (s, e) => { if (e.Data != null) error.AppendLine(e.Data); };
                    process.Start();
                    // Both streams are drained asynchronously so the child process cannot block on
                    // a full pipe.
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                    if (!process.WaitForExit(TimeoutMilliseconds))
                    {
                        // On timeout the error text is dropped, and only the output gathered so
                        // far is returned after the notice.
                        process.Kill();
                        Success = false;
                        return "PowerShell script timed out." + Environment.NewLine + output;
                    }
                    // The untimed wait lets the asynchronous handlers finish, so output and error
                    // are complete before they are read.
                    process.WaitForExit();
                    // Any text on the error stream counts as failure even when the exit code is 0.
                    Success = process.ExitCode == 0 && error.Length == 0;
                }
            }
            catch (Exception ex)
            {
                // Reached, for example, when the PowerShell executable cannot be started. The
                // exception message becomes the return value.
                LogManager.Logger.Error("Cannot start PowerShell", ex);
                Success = false;
                return ex.Message;
            }
            // On failure the error text is appended after the output.
            return Success ? output.ToString() : output.ToString() + error;
        }
    }
}
