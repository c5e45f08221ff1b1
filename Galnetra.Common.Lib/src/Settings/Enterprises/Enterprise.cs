/*
 * Holds one install's connection and licensing settings, loaded when an Enterprise is constructed.
 * Initialize reads client credentials, enterprise server and port, monitored services and the
 * debug flag from the GalnetraNet section of the executable's configuration, adding that section
 * first if it is missing. When no client ID is configured, it falls back to a Registration.ini
 * file and, if that gives an ID, stores it through Save. It then clears CanHostBootstrap or
 * CanHostLicensing when the values they need are missing. Static properties read install paths,
 * registration values and a server version from the registry and ini files, and
 * GetEnterpriseSMTPSettings reads mail settings from appSettings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Galnetra.Common.Datatypes;
using Galnetra.Common.Lib.IO;
using Galnetra.Common.Lib.Settings;
using Microsoft.Win32;

namespace Galnetra.Common.Lib.Settings.Enterprises
{
    public class Enterprise
    {
        private string enterpriseName;
        private bool canHostLicensing;
        private bool canHostBootstrap;
        private string clientID;
        private string clientPassword;
        private bool secure;
        private int hostedPortSecure;
        private int hostedPortUnsecure;
        private string hostedServer;
        private bool debugVerbose;
        private string enterpriseServer;
        private int enterpriseServerPort;

        /// <summary>
        /// MaintenanceConfigured and MaintenanceStart live only in memory; neither Initialize nor
        /// Save reads or writes them.
        /// </summary>
        private bool maintenanceConfigured;
        private TimeSpan maintenanceStart;
        /// <summary>
        /// Save writes this under the appSettings key MaintLastRun, but Initialize does not read it
        /// back, so every new instance starts with null.
        /// </summary>
        private DateTime? maintenanceLastRun;
        /// <summary>
        /// Initialize adds to this list without clearing it, so a second Initialize call on the
        /// same instance adds every configured service again.
        /// </summary>
        private List<MonitoredService> monitoredServices = new List<MonitoredService>();

        public Enterprise()
        {
            Initialize();
        }

        #region Properties
        public string EnterpriseName
        {
            get { return enterpriseName; }
            set { enterpriseName = value; }
        }

        public bool CanHostLicensing
        {
            get { return canHostLicensing; }
            set { canHostLicensing = value; }
        }

        public bool CanHostBootstrap
        {
            get { return canHostBootstrap; }
            set { canHostBootstrap = value; }
        }

        public string ClientID
        {
            get { return clientID; }
            set { clientID = value; }
        }

        public string ClientPassword
        {
            get { return clientPassword; }
            set { clientPassword = value; }
        }

        public bool Secure
        {
            get { return secure; }
            set { secure = value; }
        }

        public int HostedPortSecure
        {
            get { return hostedPortSecure; }
            set { hostedPortSecure = value; }
        }

        public int HostedPortUnsecure
        {
            get { return hostedPortUnsecure; }
            set { hostedPortUnsecure = value; }
        }

        public string HostedServer
        {
            get { return hostedServer; }
            set { hostedServer = value; }
        }

        public bool DebugVerbose
        {
            get { return debugVerbose; }
            set { debugVerbose = value; }
        }

        public string EnterpriseServer
        {
            get { return enterpriseServer; }
            set { enterpriseServer = value; }
        }

        public int EnterpriseServerPort
        {
            get { return enterpriseServerPort; }
            set { enterpriseServerPort = value; }
        }

        public List<MonitoredService> MonitoredServices
        {
            get { return monitoredServices; }
            set { monitoredServices = value; }
        }

        public bool MaintenanceConfigured
        {
            get { return maintenanceConfigured; }
            set { maintenanceConfigured = value; }
        }

        public TimeSpan MaintenanceStart
        {
            get { return maintenanceStart; }
            set { maintenanceStart = value; }
        }

        public DateTime? MaintenanceLastRun
        {
            get { return maintenanceLastRun; }
            set { maintenanceLastRun = value; }
        }

        /// <summary>
        /// Retrieves the ClientID from SollaNix Registration.ini -- in case of new install.
        /// </summary>
        public static String RegistrationClientID
        {
            get
            {
                string clientID = "";

                //first check for registration.ini in the galnetra/bin folder, since we are moving towards that being the primary location for licensing.
                if (File.Exists(GalnetraNetConfig.GalnetraNetRootInstPath + @"\bin\Registration.ini"))
                {
                     // This read sits outside any try, so its exceptions reach the caller, unlike
                     // the registry branch below. If the install-path lookup returned "", the path
                     // tested above is the root-relative \bin\Registration.ini.
                     clientID = IniSettings.ReadIni(GalnetraNetConfig.GalnetraNetRootInstPath + @"\bin\Registration.ini").GetValue("Registration", "ClientID", "");

                }
                else 
                {//if not found, check in the server location -- legacy

                    // A missing registry key makes OpenSubKey return null and the chained GetValue
                    // throw; the catch turns that into an empty client ID.
                    try
                    {
                        String fileName;

                        // This will ensure that the registry reference works properly on 32/64/etc..  environments.
                        if (IntPtr.Size == 8)
                        {
                            // Note, probably should be using: RegistryView .. but, maintained compatibility with other code in this file
                            fileName = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaNix").GetValue("RootInstPath");
                        }
                        else
                        {
                            // A 32-bit process takes this branch, and Windows redirects its
                            // Software path to the same Wow6432Node key that the 64-bit branch
                            // names directly.
                            fileName = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\SollaNix").GetValue("RootInstPath");
                        }

                        // GetValue returns null when the key exists but has no RootInstPath value,
                        // and in that case the ID stays empty.
                        if (fileName != null)
                        {
                            // Example: a RootInstPath of C:\Inst gives
                            // C:\Inst\PMWinstall\Services\Registration.ini.
                            fileName = fileName + @"\PMWinstall\Services\Registration.ini";

                            clientID = IniSettings.ReadIni(fileName).GetValue("Registration", "ClientID", "");
                        }
                    }
                    catch
                    {
                    }
                }
                return clientID;
            }
        }

        /// <summary>
        /// Retrieves the ClientPassword from SollaNix Registration.ini -- in case of new install.
        /// </summary>
        public static String RegistrationClientPassword
        {
            get
            {
                string clientPassword = "";

                // see commenst in RegistrationClientID to see the order in which we check & use, etc...

                if (File.Exists(GalnetraNetConfig.GalnetraNetRootInstPath + @"\bin\Registration.ini"))
                {
                   // This follows the same order as RegistrationClientID but reads the Password
                   // entry. Each property checks for the file on its own, so the two calls are
                   // independent lookups.
                   clientPassword = IniSettings.ReadIni(GalnetraNetConfig.GalnetraNetRootInstPath + @"\bin\Registration.ini").GetValue("Registration", "Password", "");
                }
                else
                {//if not found, check in the server location -- legacy

                    try
                    {
                        String fileName;

                        // This will ensure that the registry reference works properly on 32/64/etc.. environments.
                        if (IntPtr.Size == 8)
                        {
                            // Note - probably should be using new Microsoft.Win32.RegistryView
                            fileName = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaNix").GetValue("RootInstPath");
                        }
                        else
                        {
                            fileName = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\SollaNix").GetValue("RootInstPath");
                        }
                        if (fileName != null)
                        {
                            fileName = fileName + @"\PMWinstall\Services\Registration.ini";

                            clientPassword = IniSettings.ReadIni(fileName).GetValue("Registration", "Password", "");
                        }
                    }
                    catch
                    {
                    }
                }
                return clientPassword;
            }
        }

        /// <summary>
        /// Retrieves the RootInstPath from SollaNix registry.
        /// </summary>
        public static String SollaNixRootInstPath
        {
            get
            {
                // The result is "" when the key is missing, because the exception is swallowed. It
                // is null when the key exists without a RootInstPath value, because the cast
                // passes null through, so callers can receive either one.
                string rootInstPath = "";

                try
                {
                    // This will ensure that the registry reference works properly on 32/64/etc.. environments.
                    if (IntPtr.Size == 8)
                    {
                        // Note - probably should be using new Microsoft.Win32.RegistryView
                        rootInstPath = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaNix").GetValue("RootInstPath");
                    }
                    else
                    {
                        rootInstPath = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\SollaNix").GetValue("RootInstPath");
                    }
                }
                catch
                {
                }
                return rootInstPath;
            }
        }

        /// <summary>
        /// Retrieves the RootInstPath from SollaNix registry.
        /// </summary>
        public static String GalnetraNetRootInstPath
        {
            get
            {
                // This is the same lookup one level deeper, under the GalnetraNet subkey. The
                // registration properties above use GalnetraNetConfig's matching property, not
                // this one.
                string rootInstPath = "";

                try
                {
                    // This will ensure that the registry reference works properly on 32/64/etc.. environments.
                    if (IntPtr.Size == 8)
                    {
                        // Note - probably should be using new Microsoft.Win32.RegistryView
                        rootInstPath = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaNix\\GalnetraNet").GetValue("RootInstPath");
                    }
                    else
                    {
                        rootInstPath = (string)Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\SollaNix\\GalnetraNet").GetValue("RootInstPath");
                    }
                }
                catch
                {
                }
                return rootInstPath;
            }
        }

        public static String GalnetraServerVersion
        {
            get
            {
                // There are three outcomes: the ini value, whatever GetValue returns with "" as
                // its default when the entry is absent, or "Unknown" when any step throws.
                String GalnetraVersion = "Unknown";
 
                try
                {
                    String rootInstPath = "";

                    // This will ensure that the registry reference works properly on 32/64/etc.. environments.
                    if (IntPtr.Size == 8)
                    {
                        // Note - probably should be using new Microsoft.Win32.RegistryView
                        rootInstPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\SollaNix").GetValue("RootInstPath").ToString();
                    }
                    else
                    {
                        // Unlike the other lookups, ToString throws on a missing value, so a
                        // missing key or value lands in the catch and leaves "Unknown".
                        rootInstPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\SollaNix").GetValue("RootInstPath").ToString();
                    }

                    if (rootInstPath != null)
                    {
                        // The version is read from the INSTALLED section, ServerInstallVersion
                        // entry, of PMWinstall\IniFiles\PMServer.ini under the install root.
                        rootInstPath = rootInstPath + @"\PMWinstall\IniFiles\PMServer.ini";

                        GalnetraVersion = IniSettings.ReadIni(rootInstPath).GetValue("INSTALLED", "ServerInstallVersion", "");
                    }
                }
                catch
                {
                
                }

                return GalnetraVersion;
            
            }

        }
        #endregion

        #region Public Functions

        public void Initialize()
        {

            // Defaults are set before the configuration read so they hold even if it throws.
            // CanHostLicensing and CanHostBootstrap start as true and are only ever cleared below.
            enterpriseName = "Enterprise";
            canHostLicensing = true;
            canHostBootstrap = true;
            //first load the client ID and the server.
            try
            {
                // The whole read is in one try, and a failure is only logged. If it throws
                // partway, fields assigned before the failure keep their values and the rest keep
                // their defaults.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                GalnetraNetConfigurationSection section;

                //If the config file doesn't already include the GalnetraNet section, add it.
                if (config.Sections["GalnetraNet"] == null)
                {
                    section = new GalnetraNetConfigurationSection();
                    config.Sections.Add("GalnetraNet", section);
                    // ForceSave makes the save write the new section even though all its values
                    // are defaults, so the file gains a GalnetraNet section for later reads and
                    // for Save.
                    section.SectionInformation.ForceSave = true;
                    config.Save();
                }

                // Both branches read the section back through GetSection, so they work on the same
                // object.
                section = (GalnetraNetConfigurationSection)config.GetSection("GalnetraNet");

                clientID = section.ClientCredentials.ClientID;
                clientPassword = section.ClientCredentials.ClientPassword;
                enterpriseServer = section.Enterprise.EnterpriseServer;
                enterpriseServerPort = section.Enterprise.EnterpriseServerPort;

                foreach (MonitoredServiceConfiguration mon in section.MonitoredServices)
                {
                    monitoredServices.Add(new MonitoredService(mon.ServiceName, mon.Start, mon.Stop, mon.IsProtected));
                }

                debugVerbose = section.Debug.Verbose;
                // The hosted server and both hosted ports are copied from the enterprise server
                // and port, so the secure and unsecure ports always start equal.
                hostedServer = enterpriseServer;
                hostedPortSecure = enterpriseServerPort;
                hostedPortUnsecure = enterpriseServerPort;
            }
            catch (Exception ex)
            {
                SollaNixLog.WriteMessage("Error reading settings from the GalnetraNet.config file - " + ex.Message, EventLogEntryType.Error);
            }

            // The fallback runs only when the configuration gave no client ID, and it replaces the
            // password too, even if the configuration held one.
            if (String.IsNullOrEmpty(clientID))
            {
                //then load the client Id from registry and verify it.
                clientID = RegistrationClientID;
                clientPassword = RegistrationClientPassword;
                // Save runs only when the registration file gave an ID, so the next start finds it
                // in the configuration. A save failure is logged and the values in memory are
                // kept.
                if (!String.IsNullOrEmpty(clientID))
                {
                    try
                    {
                        Save();
                    }
                    catch (Exception ex)
                    {
                        SollaNixLog.WriteMessage("Error saving settings to the GalnetraNet.config file - " + ex.Message, EventLogEntryType.Error);
                    }
                }
            }

            // Example: server "host" with port 0 disables bootstrap hosting, and so does an empty
            // server with any port.
            if (String.IsNullOrEmpty(enterpriseServer) || enterpriseServerPort == 0)
            {
                canHostBootstrap = false;
            }

            //fatal error - throw event
            if (String.IsNullOrEmpty(clientID) || String.IsNullOrEmpty(clientPassword))
            {
                // Both credentials are required: missing either one clears CanHostLicensing and
                // logs an error, but construction still finishes.
                SollaNixLog.WriteMessage("SollaNix Client ID was not found in the GalnetraNet.config file.  Please use the License Registration to configure.", EventLogEntryType.Error);
                canHostLicensing = false;
            }

        }

        /// <summary>
        /// Needs the GalnetraNet section to exist, which Initialize ensures; if it is absent,
        /// GetSection returns null and the next line throws NullReferenceException.
        /// </summary>
        public void Save()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            GalnetraNetConfigurationSection section = (GalnetraNetConfigurationSection)config.GetSection("GalnetraNet");

            section.ClientCredentials.ClientID = clientID;
            section.ClientCredentials.ClientPassword = clientPassword;
            section.Enterprise.EnterpriseServer = enterpriseServer;
            section.Enterprise.EnterpriseServerPort = enterpriseServerPort;

            foreach (MonitoredService ms in monitoredServices)
            {
                // Services are matched by name only. A name already in the file is left alone, so
                // changed Start or Stop values for it are not saved, and services dropped from the
                // list stay in the file.
                if (section.MonitoredServices.Find(ms.ServiceName) == null)
                {
                    MonitoredServiceConfiguration msc = new MonitoredServiceConfiguration();
                    msc.ServiceName = ms.ServiceName;
                    msc.Start = ms.Start;
                    msc.Stop = ms.Stop;
                    // New entries are always written unprotected, whatever protection flag the
                    // in-memory service was created with.
                    msc.IsProtected = false;
                    section.MonitoredServices.Add(msc);
                };
            }

            // Removing first leaves exactly one MaintLastRun entry with the current value, or none
            // when MaintenanceLastRun is null.
            config.AppSettings.Settings.Remove("MaintLastRun");

            if (maintenanceLastRun != null)
                config.AppSettings.Settings.Add("MaintLastRun", maintenanceLastRun.ToString());

            // Modified mode writes only the settings that changed since the configuration was
            // opened.
            config.Save(ConfigurationSaveMode.Modified);
        }

        public SMTPData GetEnterpriseSMTPSettings()
        {
            SMTPData smtp = new SMTPData();

            // Opening the configuration is outside the try, so a failure here reaches the caller.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // The lookups run in order inside one try. The first missing key (the indexer returns
            // null, so .Value throws), unparsable port or failed password decryption stops the
            // reads. Earlier fields stay set and later ones keep SMTPData's defaults; for example,
            // with SMTPPort absent only ServerName is filled.
            try
            {
                smtp.ServerName = config.AppSettings.Settings["SMTPServer"].Value;
                smtp.Port = Int32.Parse(config.AppSettings.Settings["SMTPPort"].Value);
                // Only the exact string "True" enables the option; "true" or "1" count as false.
                smtp.UseTLSEncryption = (config.AppSettings.Settings["SMTPTLSEncryption"].Value == "True");
                smtp.Authenticate = (config.AppSettings.Settings["SMTPAuthentication"].Value == "True");
                smtp.UserName = config.AppSettings.Settings["SMTPUsername"].Value;
                // The stored password is Base64 ciphertext from StringEncryption. An empty stored
                // value decrypts to "", and any decrypt error lands in the catch below.
                smtp.Password = Encryption.StringEncryption.Decrypt(config.AppSettings.Settings["SMTPPassword"].Value);
                smtp.DefaultFromAddress = config.AppSettings.Settings["SMTPFromAddress"].Value;
                smtp.DefaultFromName = config.AppSettings.Settings["SMTPFromName"].Value;

            }
            catch
            {
                //ok.
            }
            return smtp;
        }

        #endregion

    }
}
