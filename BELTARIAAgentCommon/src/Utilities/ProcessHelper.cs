using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Utilities
{
    public static class ProcessHelper
    {
        /// <summary>
        /// Check if the program is started.
        /// </summary>
        /// <param name="programName">The name of the process.</param>
        /// <returns>True if the program is started. False if the program isn't started.</returns>
        public static bool IsProgramStart(string programName)
        {
            // Leaves out this process, so a program checking for its own name sees only other
            // copies.
            return Process.GetProcessesByName(programName).Any(it => it.Id != Process.GetCurrentProcess().Id);
        }

        /// <summary>
        /// Start a program.
        /// </summary>
        /// <param name="programPath">The path of the program.</param>
        /// <returns>The process object of the program.</returns>
        public static Process StartProgram(string programPath)
        {
            Process rspConsoleProcess = new Process();
            rspConsoleProcess.StartInfo.FileName = programPath;
            rspConsoleProcess.Start();
            return rspConsoleProcess;
        }

        /// <summary>
        /// Kill all processes of the program.
        /// </summary>
        /// <param name="programName">The name of the process.</param>
        public static void KillProgram(string programName)
        {
            Process[] processes = Process.GetProcessesByName(programName);
            foreach (Process process in processes)
            {
                LogManager.Logger.Info($"Kill the program {process.ProcessName}");
                // Every process with the name is killed, including this process if the name
                // matches.
                process.Kill();
                process.Close();
            }
        }

        /// <summary>
        /// Get the existing of the program process.
        /// </summary>
        /// <param name="programName">The name of the process.</param>
        /// <returns>The process object of the program. Null if the program isn't started.</returns>
        public static Process GetExistingProcess(string programName)
        {
            return Process.GetProcessesByName(programName).FirstOrDefault(it => it.Id != Process.GetCurrentProcess().Id);
        }

        public static bool AddRunAtStart(string programName, string programPath)
        {
            RegistryKey reg = Registry.LocalMachine;
            string runStr = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

            // On 64-bit Windows this writes the Wow6432Node Run key, the 32-bit view of the
            // machine-wide startup list. Writing under LocalMachine needs administrator rights;
            // failures are logged and return false.
            if (Environment.Is64BitOperatingSystem)
            {
                runStr = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Run";
            }

            try
            {
                // CreateSubKey opens the key, or creates it if it is missing.
                using (RegistryKey key = reg.CreateSubKey(runStr))
                {
                    if (key != null)
                    {
                        key.SetValue(programName, programPath);
                        key.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }

        public static bool DeleteRunAtStart(string programName)
        {
            RegistryKey reg = Registry.LocalMachine;
            string runStr = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

            if (Environment.Is64BitOperatingSystem)
            {
                runStr = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Run";
            }

            try
            {
                // DeleteValue throws when the value does not exist, so removing an entry that is
                // absent returns false.
                using (RegistryKey key = reg.CreateSubKey(runStr))
                {
                    if (key != null)
                    {
                        key.DeleteValue(programName);
                        key.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
                return false;
            }
            return true;
        }
   }
}
