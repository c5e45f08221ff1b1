/*
 * Reads the IIS version and the web server state through WMI queries against root\MicrosoftIISv2,
 * and returns them as strings. Each method loops over every returned object and keeps only the
 * last one's values.
 */
using System.Management;

namespace Galnetra.Common.Lib.Web
{
    /// <summary>
    /// Exposes the current status of the IIS
    /// </summary>
    public class IISUtils
    {
        public static string GetIISVersion()
        {
            string minorVersion = "";
            string majorVersion = "";

            ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\MicrosoftIISv2", "SELECT * FROM IIsWebInfo");
            // If the query returns no objects, both parts stay empty and the result is just ".".
            foreach (var queryObj in searcher.Get())
            {
                minorVersion = ((ManagementObject)queryObj)["MinorIISVersionNumber"].ToString();
                majorVersion = ((ManagementObject)queryObj)["MajorIISVersionNumber"].ToString();
            }

            return majorVersion + "." + minorVersion;
        }

        public static string GetIISDescription()
        {
            string iisStatus = "";

            // check for IIS status
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("root\\MicrosoftIISv2", "SELECT * FROM IIsWebServer");

            foreach (var queryObj in objSearcher.Get())
            {
                // Codes 1 through 6 map to a state word, and any other code gives "Undetermined".
                // Only the last web server enumerated decides the result, and with no servers an
                // empty string comes back.
                switch ((int)((ManagementObject)queryObj)["ServerState"])
                {
                    case 1: iisStatus = "Starting";
                        break;
                    case 2: iisStatus = "Started";
                        break;
                    case 3: iisStatus = "Stopping";
                        break;
                    case 4: iisStatus = "Stopped";
                        break;
                    case 5: iisStatus = "Pausing";
                        break;
                    case 6: iisStatus = "Paused";
                        break;
                    default: iisStatus = "Undetermined";
                        break;
                }
            }

            return iisStatus;
        }
    }
}
