/*
 * Builds the settings for one company from PMServerIni. The constructor turns the company number
 * into a section name and reads CompanyName and CompanyGuid from that section. It then splits the
 * section's PSDATAPATH value at its first colon into a server name and a database path. The
 * properties are plain get/set pairs, so callers can overwrite any of these values after
 * construction.
 */
using System;
using Galnetra.Common.Lib.IO;

namespace Galnetra.Common.Lib.Company
{
    public class CompanySettings
    {
        private string companyName;
        private string companyGuid;
        private string galnetraDbPath;
        private string galnetraDbServerName;
        private string formattedCompanyString;

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        public string CompanyGuid
        {
            get { return companyGuid; }
            set { companyGuid = value; }
        }

        public string GalnetraDbPath
        {
            get { return galnetraDbPath; }
            set { galnetraDbPath = value; }
        }

        public string GalnetraDbServerName
        {
            get { return galnetraDbServerName; }
            set { galnetraDbServerName = value; }
        }

        public string FormattedCompanyString
        {
            get { return formattedCompanyString; }
            set { formattedCompanyString = value; }
        }

        /// <summary>
        /// Main constructor.
        /// </summary>
        /// <param name="companyNumber">Company Number as integer (i.e. 1, 2, or 3)</param>
        public CompanySettings(int companyNumber)
        {
            // This is set first because it is the section name for the two reads below; a missing
            // key gives an empty string.
            formattedCompanyString = PMServerIni.FormatCompanyNumber(companyNumber);
            companyName = PMServerIni.GetPMServerINI().GetValue(formattedCompanyString, "CompanyName", "");
            companyGuid = PMServerIni.GetPMServerINI().GetValue(formattedCompanyString, "CompanyGuid", "");
            // GetDBPath and GetDBServerName each read the same PSDATAPATH key again and keep
            // opposite sides of its first colon.
            galnetraDbPath = GetDBPath(companyNumber);
            galnetraDbServerName = GetDBServerName(companyNumber);
        }

        /// <summary>
        /// Returns the text after the first colon, so "srv:C:\db.fdb" gives "C:\db.fdb". A value
        /// with no colon is returned whole, and an empty value stays empty.
        /// </summary>
        private string GetDBPath(int companyNumber)
        {
            string psDataPath = PMServerIni.GetPMServerINI().GetValue(PMServerIni.FormatCompanyNumber(companyNumber), "PSDATAPATH", "");
            if (psDataPath != "")
            {
                int index = psDataPath.IndexOf(":");
                if (index > -1)
                {
                    psDataPath = psDataPath.Substring(index + 1);
                }
            }
            return psDataPath;
        }

        /// <summary>
        /// Returns the text before the first colon, so "srv:C:\db.fdb" gives "srv". With no colon
        /// the whole value is returned, so the server name and the path are then the same string.
        /// </summary>
        private string GetDBServerName(int companyNumber)
        {
            string serverName = PMServerIni.GetPMServerINI().GetValue(PMServerIni.FormatCompanyNumber(companyNumber), "PSDATAPATH", "");
            if (serverName != "")
            {
                int index = serverName.IndexOf(":");
                if (index > -1)
                {
                    serverName = serverName.Substring(0, index);
                }
            }
            return serverName;
        }
    }
}
