using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

using Galnetra.Common.Lib.Utils;

namespace Galnetra.Common.Lib.IO
{
    /// <summary>
    /// PMServer.ini file helper static class
    /// </summary>
    public static class PMServerIni
    {
        static EventLog log = new EventLog("SollaNix");
        static bool debugMode;

        /// <summary>
        /// Verbose logging is read once, when the type is first used, so a later change to
        /// DEBUG/VerboseLog takes effect only after the process restarts. Only the exact text
        /// "True" turns it on.
        /// </summary>
        static PMServerIni()
        {
            // This needs the install registry key and its RootInstPath value to exist; if they
            // don't, the lookup throws and the type fails to initialize.
            if (File.Exists(GetPMServerIniPath()))
            {
                debugMode = (GetPMServerINI().GetValue("DEBUG", "VerboseLog", "False") == "True");
            }
            else
            {
                debugMode = false;
            }
        }

        /// <summary>
        /// Get the services path
        /// </summary>
        /// <returns>Path</returns>
        public static string GetServicesPath()
        {
            // IntPtr.Size is 8 in a 64-bit process, which sees the 64-bit registry view, so the
            // install key is read through Wow6432Node there.
            if (IntPtr.Size == 8) // OS is 64 bit
            {
                // The returned path ends with a backslash so that callers can append a file name
                // directly.
                return Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaNix").GetValue("RootInstPath").ToString() + "\\PMWinstall\\Services\\";
            }
            else
            {
                return Registry.LocalMachine.OpenSubKey("Software\\SollaNix").GetValue("RootInstPath").ToString() + "\\PMWinstall\\Services\\";
            }
        }

        /// <summary>
        /// Get PMServer.ini file path
        /// </summary>
        /// <returns>PMServer.ini file path</returns>
        public static string GetPMServerIniPath()
        {
            if (IntPtr.Size == 8) // OS is 64 bit
            {
                return Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaNix").GetValue("RootInstPath").ToString() + "\\PMWinstall\\INIFiles\\PMServer.ini";
            }
            else
            {
                return Registry.LocalMachine.OpenSubKey("Software\\SollaNix").GetValue("RootInstPath").ToString() + "\\PMWinstall\\INIFiles\\PMServer.ini";
            }
        }

        /// <summary>
        /// Internal use for logging messages
        /// </summary>
        /// <param name="message">Message to log</param>
        public static void LogMessage(string message)
        {
            // Messages are dropped unless verbose logging was on at startup.
            if (debugMode) log.WriteEntry(message);
        }

        /// <summary>
        /// Gets the PMServer.ini file and returns as an IniSettings object which can then be manipulated
        /// or accessed independently of the actual file itself.
        /// </summary>
        /// <returns></returns>
        public static IniSettings GetPMServerINI()
        {
            return IniSettings.ReadIni(GetPMServerIniPath());
        }

        /// <summary>
        /// Get number from string that is formatted for a company
        /// </summary>
        /// <param name="formattedCompanyString">Formatted string</param>
        /// <returns>Number value in string</returns>
        public static int ExtractCompanyNumber(string formattedCompanyString)
        {
            try
            {
                // Skips the seven characters of "COMPANY", so "COMPANY05" gives 5. A null, too
                // short or non-numeric section name gives -1.
                return int.Parse(formattedCompanyString.Substring(7));
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Format a company number correctly based on the number of digits it contains so that
        /// it can be found in the PMServer ini file properly.
        /// </summary>
        /// <param name="companyNumber"></param>
        /// <returns></returns>
        public static string FormatCompanyNumber(int companyNumber)
        {
            // A single digit is padded to two, so 5 becomes "COMPANY05" and 12 becomes
            // "COMPANY12".
            if (companyNumber.ToString().Length == 1)
            {
                return "COMPANY0" + companyNumber.ToString();
            }
            else
            {
                return "COMPANY" + companyNumber.ToString();
            }
        }

        /// <summary>
        /// Get a company GUID by it's number
        /// </summary>
        /// <param name="companyNumber">Company number</param>
        /// <returns>Company GUID</returns>
        public static string GetCompanyGUIDByCompanyNumber(int companyNumber)
        {
            IniSettings ini = GetPMServerINI();

            string result = ini.GetValue(FormatCompanyNumber(companyNumber), "CompanyGUID", "");

            // A missing GUID is created and written back to the file at once, so later calls for
            // the same company return the same value.
            if (result == "" || result == null)
            {
                result = Guid.NewGuid().ToString();

                ini.AddValue(FormatCompanyNumber(companyNumber), "CompanyGUID", result);
                IniSettings.WriteIni(ini, GetPMServerIniPath());
            }

            return result;
        }

        /// <summary>
        /// Get a company number that belongs to the given GUID
        /// </summary>
        /// <param name="companyGUID">The company GUID you want to find company number for</param>
        /// <returns>Company number</returns>
        public static int GetCompanyNumberByGUID(string companyGUID)
        {
            IniSettings ini = GetPMServerINI();
            // The first COMPANY section whose GUID matches exactly (case-sensitive) wins. The
            // result is -1 if there is no match.
            foreach (string companyNumber in ini.GetCategories())
            {
                if (companyNumber.StartsWith("COMPANY"))
                {
                    if (ini.GetValue(companyNumber, "CompanyGUID", "") == companyGUID)
                    {
                        return ExtractCompanyNumber(companyNumber);
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Get all companies
        /// </summary>
        /// <returns>List of company numbers</returns>
        public static int[] GetCompanies()
        {
            List<int> companies = new List<int>();
            IniSettings ini = GetPMServerINI();
            foreach (string category in ini.GetCategories())
            {
                if (category.StartsWith("COMPANY"))
                {
                    // A COMPANY section with an unreadable number is listed as -1.
                    companies.Add(ExtractCompanyNumber(category));
                }
            }
            return companies.ToArray();
        }

        /// <summary>
        /// Get the servers IP address.
        /// </summary>
        /// <returns>The servers IP address</returns>
        public static string GetServerIPAddress()
        {
            // ExternalIP overrides the local machine address when it is set.
            return GetPMServerINI().GetValue("Paths", "ExternalIP", MachineInfo.GetMachineLocalIPAddress()); ;
        }

        /// <summary>
        /// Get the servers name.
        /// </summary>
        /// <returns>The servers name, or empty string ("") if not found.</returns>
        public static string GetServerName()
        {
            return GetPMServerINI().GetValue("Paths", "ServerName", "");
        }

        /// <summary>
        /// Builds the reporting service URL, both internal setup and external.
        /// </summary>
        /// <returns></returns>
        public static string GetReportingServiceURL()
        {
            return "http://" + GetServerIPAddress() + ":" + GetPMServerINI().GetValue("ReportingService", "Port", "");
        }

        /// <summary>
        /// Is the system in upgrade mode?
        /// </summary>
        /// <returns>TRUE if in upgrade mode, FALSE if not.</returns>
        public static bool InUpgradeMode()
        {
            string upgradingDB = GetPMServerINI().GetValue("PRODUCTUPDATES", "UpgradingDB", "0");
            // Only the exact value "1" counts as upgrade mode.
            return upgradingDB == "1";
        }

        /// <summary>
        /// Get the Timberline user ID stored in PMServer.ini
        /// </summary>
        /// <returns>TL user ID</returns>
        public static string GetTLUserID()
        {
            string tlUserID = GetPMServerINI().GetValue("TIMBERLINECREDENTIALS", "UserID", "");

            if (tlUserID != null)
            {
                return tlUserID;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Gets Timberline's decrypted password.
        /// </summary>
        /// <returns></returns>
        public static string GetTLUserPassword()
        {
            string pwd = GetPMServerINI().GetValue("TIMBERLINECREDENTIALS", "Pwd", "");

            if (pwd != null)
            {
                return ServiceUtils.Decrypt(pwd);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Get the URL for BuilderPLAN web pages
        /// </summary>
        /// <returns>BuilderPLAN URL</returns>
        public static string GetBPMRootURL()
        {
            string bpmURL = GetPMServerINI().GetValue("PATHS", "BPMRootURL", "");
            if (bpmURL == null)
            {
                bpmURL = @"http://localhost/";
            }
            return ServiceUtils.IncludeTrailingCharacter(bpmURL, '/');
        }

        /// <summary>
        /// Get the UNC path based on the drive letter
        /// </summary>
        /// <param name="driveLetter">Drive letter to get UNC path for</param>
        /// <returns>UNC path</returns>
        public static string GetUNCPath(string driveLetter)
        {
            string uncPath = GetPMServerINI().GetValue("DRIVEMAPPINGS", driveLetter, "");

            // Default to C:\ if not paths have been setup            
            if (uncPath == null)
            {
                uncPath = "C:";
            }

            return uncPath;
        }

        /// <summary>
        /// Get all UNC paths in the system
        /// </summary>
        /// <returns>List of UNC paths</returns>
        public static string[] GetUNCPaths()
        {
            List<string> paths = new List<string>();
            if (GetPMServerINI().GetKeys("DRIVEMAPPINGS") == null)
                return paths.ToArray();

            // Each entry is built as "letter|path", the same form that SetUNCPaths takes, so the
            // output can be passed straight back. The file is read again on every call to
            // GetPMServerINI.
            foreach (string drive in GetPMServerINI().GetKeys("DRIVEMAPPINGS"))
            {
                string pathValue = drive + "|" + GetPMServerINI().GetValue("DRIVEMAPPINGS", drive, ""); ;
                paths.Add(pathValue);
            }

            return paths.ToArray();
        }

        /// <summary>
        /// Set all UNC paths in the system
        /// </summary>
        /// <param name="paths">List of driveletter|unc path</param>
        public static void SetUNCPaths(string[] paths)
        {
            IniSettings ini = GetPMServerINI();

            // The whole section is replaced, so any mapping left out of paths is removed.
            ini.DeleteCategory("DRIVEMAPPINGS");
            ini.AddCategory("DRIVEMAPPINGS");
            foreach (string token in paths)
            {
                // Each entry must contain '|'; otherwise indexing pathForm[1] throws. Text after a
                // second '|' is ignored.
                string[] pathForm = token.Split('|');
                string key = pathForm[0];
                string value = pathForm[1];
                ini.AddValue("DRIVEMAPPINGS", key, value);
            }

            // The file is written only after every entry has been parsed, so a bad entry leaves
            // the file unchanged.
            IniSettings.WriteIni(ini, GetPMServerIniPath());
        }

        /// <summary>
        /// Get the UNC share
        /// </summary>
        /// <returns>UNC share</returns>
        public static string GetUNCShare()
        {
            string uncPath = GetPMServerINI().GetValue("PATHS", "UNCShare", "");

            if (uncPath != null)
            {
                return uncPath;
            }
            else
            {
                return "";
            }
        }
    }
}
