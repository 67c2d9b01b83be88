using System;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Utilities
{
    /// <summary>
    /// Certificate lookups in the machine's and the user's personal stores, and binding a
    /// certificate to an HTTPS port.
    /// </summary>
    public static class CertificateUtility
    {
        /// <summary>
        /// The first valid-or-not certificate with this serial number in My of LocalMachine, then
        /// of CurrentUser; null when none has it.
        /// </summary>
        public static X509Certificate2 GetCertificateBySerialNumber(string serialNumber)
        {
            if (string.IsNullOrEmpty(serialNumber))
                return null;
            string normalized = serialNumber.Replace(" ", string.Empty);
            foreach (StoreLocation location in new[] { StoreLocation.LocalMachine, StoreLocation.CurrentUser })
            {
                X509Store store = new X509Store(StoreName.My, location);
                try
                {
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                    X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindBySerialNumber, normalized, false);
                    if (found.Count > 0)
                        return found[0];
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Debug("Certificate store " + location + " not readable: " + ex.Message);
                }
                finally
                {
                    store.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Binds the certificate with this hash (thumbprint) to addr:port for HTTP.SYS (netsh http add
        /// sslcert). Only Windows has HTTP.SYS; elsewhere nothing is bound.
        /// </summary>
        public static void AssignCetificateTo(IPAddress addr, int port, byte[] hash)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                LogManager.Logger.Info("No HTTP.SYS on this platform, certificate binding of {0}:{1} skipped", addr, port);
                return;
            }
            string ipPort = (addr ?? IPAddress.Any) + ":" + port;
            RunNetsh("http delete sslcert ipport=" + ipPort);
            int exit = RunNetsh("http add sslcert ipport=" + ipPort + " certhash=" + BitConverter.ToString(hash ?? new byte[0]).Replace("-", string.Empty) + " appid={" + Guid.NewGuid() + "}");
            if (exit != 0)
                LogManager.Logger.Error("Binding certificate to " + ipPort + " failed, netsh exit code " + exit);
        }

        private static int RunNetsh(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("netsh", arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true
            };
            using (Process process = Process.Start(info))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
