/*
 * Compares the program version in GeneralSettings.HardHatVersion with the version reported by the
 * database service wrapper. CheckVersionMatch returns true only when the two are equal. Otherwise
 * it returns false with a message saying whether the service is older or newer. A null service
 * version is reported as a connection failure. GetAutocadMajorVersionFromString is a separate
 * string helper.
 */
using System;
using VelnoVex.Settings;

namespace VelnoVex.Tools
{
    public static class VersionTools
    {
        /// <summary>
        /// Overload for callers that need only the result; the message is discarded.
        /// </summary>
        public static bool CheckVersionMatch(bool alert = false)
        {

            string outString = string.Empty;
            return CheckVersionMatch(out outString, alert);
        }

        public static bool CheckVersionMatch(out string mismatchError, bool alert = false)
        {
            if (LANROTRODatabaseWrapper.DatabaseServiceWrapper.ServiceVersion == null)
            {
                mismatchError = "Unable to load service version due to bad connection.";
                return false;
            }

            if (IsVersionMatching())
            {
               mismatchError = string.Empty;
                return true;
            }
            string compareWord = string.Empty;
            // Example: a program version greater than the service version describes the service as
            // an older build. Equal versions returned earlier, so any smaller program version
            // describes a newer one.
            if (GeneralSettings.HardHatVersion > LANROTRODatabaseWrapper.DatabaseServiceWrapper.ServiceVersion)
                compareWord = "an older";
            else
                compareWord = "a newer";

            mismatchError = $"Your program ({GeneralSettings.HardHatVersion}) is connecting to {compareWord}\nSAPPHIRE Build Service ({LANROTRODatabaseWrapper.DatabaseServiceWrapper.ServiceVersion}) " +
                            $"{"\n"}This can cause unintended compatibility issues.\nPlease contact your System Administator.";

            if (alert && !GeneralSettings.IsOpsMode())
            {
            }
            return false;
        }

        public static bool IsVersionMatching()
        {
            //This function was modified to only check if version numbers are equal and return
            //a boolean.  For more specific compare-version purposes, use 
            //DatabaseServiceWrapper.ServiceVersion and GeneralSettings.HardHatVersion.

            if (GeneralSettings.HardHatVersion == LANROTRODatabaseWrapper.DatabaseServiceWrapper.ServiceVersion)
            {
                return true;
            }
            return false;
        }


        public static string GetAutocadMajorVersionFromString(string version)
        {
            string majorVersion = version;

            string[] versionDigits = version.Split('.');

            if (versionDigits.Length > 1)
            {
                majorVersion = $"{versionDigits[0]}.{versionDigits[1]}";
            }
            return majorVersion;
        }
    }
}
