/*
 * Answers questions about the local machine. It tells whether a name or IP string refers to this
 * host, gives the host name and processor count, checks network connectivity through WMI and picks
 * an IPv4 address. Every member is static and reads live system state on each call, with nothing
 * cached.
 */
using System;
using System.Management;
using System.Net;

namespace Galnetra.Common.Lib.Utils
{
    public class MachineInfo
    {


        public static bool IsMachineKnownBy(string machineID)
        {
            string localHostName = Dns.GetHostName();
            // The input is trimmed, and both sides are upper-cased, so " localhost " and a host
            // name in any case match. A null machineID throws.
            if (machineID.Trim().ToUpper() == "LOCALHOST") // this machine know itself
            {
                return true;
            }
            else if (machineID.Trim().ToUpper() == localHostName.ToUpper()) // resolve local machine name through DNS properly
            {
                return true;
            }
            else
            {
                // IP matching compares exact string forms, so an address must be written the way
                // IPAddress.ToString renders it.
                IPAddress[] localIPs = Dns.GetHostAddresses(localHostName);
                foreach (IPAddress localIP in localIPs) // machine always resolve itself
                {
                    if (localIP.ToString() == machineID.Trim())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        


        public static string MachineName
        {
            get { return Dns.GetHostName(); }
        }

        public static int GetProcessorCount(bool countDualCoresAsOne)
        {
            int dualCoreAdjustment = 2;
            int processorCount = Environment.ProcessorCount;
            int processorLevel = 0;
            // If PROCESSOR_LEVEL is missing or not a number, TryParse leaves processorLevel at 0
            // and no halving happens.
            int.TryParse(Environment.GetEnvironmentVariable("PROCESSOR_LEVEL"), out processorLevel);

            if (countDualCoresAsOne)
            {
                // Core i7 has a processor level of '6', so we know we have
                // to adjust the logical number of CPU's
                if (processorLevel > 5 && processorCount > 1)
                {
                    // Integer division is used here. For example, 8 logical processors at level 6
                    // become 4, and 3 become 1.
                    processorCount = processorCount / dualCoreAdjustment;
                }
            }

            return processorCount;
        }

        public static bool IsNetworkConnected()
        {
            bool isConnected = false;
            ManagementObjectSearcher info = new ManagementObjectSearcher(new ObjectQuery("SELECT NetConnectionStatus" +
                                                                                         " FROM Win32_NetworkAdapter" +
                                                                                         " where NetConnectionStatus=2"));
            // NetConnectionStatus 2 means connected, so a single adapter reporting it is enough to
            // return true.
            if (info.Get().Count > 0)
            {
                isConnected = true;
            }
            else
            {
                isConnected = false;
            }

            return isConnected;
        }

        public static string GetMachineLocalIPAddress()
        {
            string localIP = "";
            IPHostEntry host;
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                // InterNetwork is the IPv4 family. The loop keeps the last IPv4 address found, and
                // the method returns an empty string when the host has none.
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    localIP = ip.ToString();
                }
            }

            return localIP;
        }
    }
}
