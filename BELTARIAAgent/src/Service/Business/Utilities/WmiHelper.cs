/*
 * Queries Windows Management Instrumentation on the local machine for fixed-disk space and network
 * adapter settings, and turns the results into entity lists. Both public methods send their query
 * through ExecuteWMIScript, which searches the root\cimv2 namespace of the host and hands the
 * result collection back for the caller to dispose. Each public method catches every exception,
 * logs it and returns the list built so far. A failure therefore gives callers an empty or partial
 * list rather than an error.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using BELTARIA.Agent.Service.Business.B1;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace BELTARIA.Agent.Service.Business.Utilities
{
    static class WmiHelper
    {
        #region Get NIC And Disk Fields From Server
        public static IList<DiskSpaceEntity> GetDiskInfoListFromLocalMachine()
        {
            List<DiskSpaceEntity> fileInfoList = new List<DiskSpaceEntity>();

            try
            {
                string machineName = System.Environment.MachineName.ToString();
                // DriveType = 3 selects local fixed disks, and the NULL filters drop drives that
                // report no size figures.
                using (System.Management.ManagementObjectCollection managementObjectCollection = ExecuteWMIScript(string.Empty,
                            "SELECT * FROM Win32_LogicalDisk WHERE DriveType = 3 and FreeSpace IS NOT NULL and Size IS NOT NULL"))
                {
                    foreach (System.Management.ManagementObject mo in managementObjectCollection)
                    {
                        DiskSpaceEntity diskFileInfo = new DiskSpaceEntity();
                        diskFileInfo.MachineName = machineName;

                        // Dividing by 1024 three times turns bytes into GiB. A
                        // 500,107,862,016-byte disk gives 465.76 after rounding to two places.
                        decimal temp = Convert.ToDecimal(mo["Size"]) / 1024 / 1024 / 1024;  // Byte --> KB --> MB --> GB
                        diskFileInfo.TotalSize = decimal.Round(temp, 2);
                        temp = Convert.ToDecimal(mo["FreeSpace"]) / 1024 / 1024 / 1024;  // Byte --> KB --> MB --> GB
                        diskFileInfo.FreeSpace = decimal.Round(temp, 2);
                        // UsedSpace is taken from the two rounded values, so it can differ by a
                        // hundredth from the exact figure.
                        diskFileInfo.UsedSpace = diskFileInfo.TotalSize - diskFileInfo.FreeSpace;
                        // The guard skips the percentage for a zero-size drive, where division
                        // would throw, and FreeSpacePensent is then left unset here. For example,
                        // 100 free of 400 total gives 25.0.
                        if (0 < diskFileInfo.TotalSize)
                        {
                            diskFileInfo.FreeSpacePensent = decimal.Round((diskFileInfo.FreeSpace * 100 / diskFileInfo.TotalSize), 1);
                        }
                        diskFileInfo.DriveName = mo["Name"].ToString();
                        fileInfoList.Add(diskFileInfo);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to get disk info list from local machine", ex);
            }

            return fileInfoList;
        }

        public static IList<NICInfoEntity> GetNetworkInfo()
        {
            LogManager.Logger.Debug("Get Network information of server.");
            List<NICInfoEntity> nicInfoList = new List<NICInfoEntity>();

            try
            {
                // This value is shared by every adapter entry built below. It keeps the result of
                // the last Win32_ComputerSystem row and stays empty if that query returns no rows.
                string NetworkType = string.Empty;

                using (
                    System.Management.ManagementObjectCollection managementObjectCollection = ExecuteWMIScript(string.Empty,
                                                                                                               "select * from Win32_ComputerSystem"))
                {
                    foreach (System.Management.ManagementObject mo in managementObjectCollection)
                    {
                        string netWorkOfDomain = string.Empty;
                        string netWorkOfWorkGroup = string.Empty;
                        if (mo["Domain"] != null) netWorkOfDomain = (string)mo["Domain"];
                        if (mo["Workgroup"] != null) netWorkOfWorkGroup = (string)mo["Workgroup"];

                        // A domain name takes precedence over a workgroup name. With neither set,
                        // the type is the text None.
                        if (!string.IsNullOrEmpty(netWorkOfDomain))
                            NetworkType = string.Format("Domain[{0}]", netWorkOfDomain);
                        else if (!string.IsNullOrEmpty(netWorkOfWorkGroup))
                            NetworkType = string.Format("Workgroup[{0}]", netWorkOfWorkGroup);
                        else
                            NetworkType = "None";
                    }
                }

                using (
                    System.Management.ManagementObjectCollection managementObjectCollection =
                        ExecuteWMIScript(string.Empty, "select * from Win32_NetworkAdapterConfiguration"))
                {
                    foreach (System.Management.ManagementObject mo in managementObjectCollection)
                    {
                        // These defaults apply when a WMI property is null, so an adapter with no
                        // IPEnabled value counts as disabled and gets no entry.
                        bool ipEnabled = false;
                        bool ipxEnabled = false;
                        bool ipFilterSecurityEnabled = false;
                        string[] ipSecPermitTCPPorts = null;
                        string[] ipSecPermitUDPPorts = null;

                        if (mo["IPEnabled"] != null) ipEnabled = (bool)mo["IPEnabled"];
                        if (mo["IPXEnabled"] != null) ipxEnabled = (bool)mo["IPXEnabled"];
                        if (mo["IPFilterSecurityEnabled"] != null) ipFilterSecurityEnabled = (bool)mo["IPFilterSecurityEnabled"];
                        if (mo["IPSecPermitTCPPorts"] != null) ipSecPermitTCPPorts = (string[])mo["IPSecPermitTCPPorts"];
                        if (mo["IPSecPermitUDPPorts"] != null) ipSecPermitUDPPorts = (string[])mo["IPSecPermitUDPPorts"];

                        if (ipEnabled)
                        {
                            NICInfoEntity nicInfo = new NICInfoEntity();
                            nicInfo.MachineName = System.Environment.MachineName.ToString();
                            // NICCount is the size of the whole adapter query, including adapters
                            // skipped for not being IP-enabled. It can therefore exceed the number
                            // of entries returned.
                            nicInfo.NICCount = managementObjectCollection.Count;

                            // Inside this block IP is enabled, so the label is Broadband when IPX
                            // is off and Both when it is on.
                            if (ipEnabled && !ipxEnabled) nicInfo.VpnOrBroadband = "Broadband";
                            else if (ipxEnabled && !ipEnabled) nicInfo.VpnOrBroadband = "VPN";
                            else if (ipEnabled && ipxEnabled) nicInfo.VpnOrBroadband = "Both";
                            else nicInfo.VpnOrBroadband = "Not Configured";

                            if (ipFilterSecurityEnabled)
                            {
                                if (ipSecPermitTCPPorts != null)
                                {
                                    // A port array whose first item is empty counts as zero ports;
                                    // otherwise the array length is the count. Three TCP ports and
                                    // an empty UDP list give "TCP: 3;UDP: 0".
                                    int tcpPort = ipSecPermitTCPPorts[0] == "" ? 0 : ipSecPermitTCPPorts.Length;
                                    nicInfo.OpenedPortCount = "TCP: " + tcpPort.ToString() + ";";
                                }
                                if (ipSecPermitUDPPorts != null)
                                {
                                    int udpPort = ipSecPermitUDPPorts[0] == "" ? 0 : ipSecPermitUDPPorts.Length;
                                    // The += appends to the TCP text. If the TCP array was null,
                                    // concatenation treats the null string as empty and the text
                                    // is just "UDP: n".
                                    nicInfo.OpenedPortCount += "UDP: " + udpPort.ToString();
                                }
                            }
                            else
                            {
                                nicInfo.OpenedPortCount = "No Blocked";
                            }
                            nicInfo.NetworkType = NetworkType;

                            nicInfoList.Add(nicInfo);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Logger.Error("Failed to get Network information from server", ex);
            }

            return nicInfoList;
        }
        #endregion



        /// <summary>
        /// Execute WMI Script to get system information
        /// </summary>
        /// <param name="hostName">Custom machine name. If it is null or empty, the current machine name will be set as hostname..</param>
        /// <param name="script">WMI Script</param>
        /// <returns>ManagementObjectCollection</returns>
        private static System.Management.ManagementObjectCollection ExecuteWMIScript(string hostName, string script)
        {
            // An empty host means this computer, and both public callers pass string.Empty.
            if (string.IsNullOrEmpty(hostName))
            {
                hostName = System.Environment.MachineName.ToString();
            }

            System.Management.ManagementObjectCollection resultCollection;

            try
            {
                // The searcher is disposed when the block ends, but the collection from Get() is
                // returned and belongs to the caller, who disposes it in a using block.
                using (System.Management.ManagementObjectSearcher managementObjectSearcher = new System.Management.ManagementObjectSearcher(@"\\" + hostName + @"\root\cimv2",
                            script)
                      )
                {
                    resultCollection = managementObjectSearcher.Get();
                }
            }
            catch (System.Exception ex)
            {
                // The failure is logged with the script and host, then thrown again, so the public
                // callers' catch blocks turn it into an empty list.
                LogManager.Logger.Error("Failed to execute WMI script[{0}] for machine[{1}]", ex, script, hostName);

                throw ex;
            }

            return resultCollection;
        }

    }
}
