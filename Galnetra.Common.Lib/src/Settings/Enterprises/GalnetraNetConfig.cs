/*
 * Points the process at a different configuration file and supplies paths relative to the install.
 * SetAppConfig stores the chosen file and sets the AppDomain's APP_CONFIG_FILE to it. It then
 * clears ConfigurationManager's cached state by reflection so the next configuration read loads
 * that file, which means it must run before the settings are read. The path properties are built
 * from the folder of the executing assembly, and the registry property reads the install root.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace Galnetra.Common.Lib.Settings.Enterprises
{
    public static class GalnetraNetConfig
    {
        /// <summary>
        /// Null until one of the SetAppConfig overloads has run; AppConfigFilename returns it
        /// unchanged.
        /// </summary>
        private  static string appSettingsFile;
        //takes a guess where the configuration file is, so it will load it properly:
        public static void SetAppConfig()
        {
             // Example: with the assembly in C:\App, RootPath is C:\App\ and this becomes
             // C:\App\\Settings\\GalnetraNet.config, doubled separators included.
             appSettingsFile = SettingsPath + "\\GalnetraNet.config";
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", appSettingsFile);
            ResetConfigMechanism();
        }

        public static void SetAppConfig(string settingsFile)
        {
            appSettingsFile = settingsFile;
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", settingsFile);
            ResetConfigMechanism();
        }

        private static void ResetConfigMechanism()
        {
            // Setting s_initState to 0 and s_configSystem to null makes ConfigurationManager
            // initialise itself again on next use. Clearing ClientConfigPaths.s_current drops the
            // cached file paths so APP_CONFIG_FILE is read again. These are private fields that
            // reflection looks up by name: a missing field makes GetField return null and SetValue
            // throw, and First throws if the type is not found.
            typeof(ConfigurationManager).GetField("s_initState", BindingFlags.NonPublic |
                                                                     BindingFlags.Static)
                                             .SetValue(null, 0);

            typeof(ConfigurationManager).GetField("s_configSystem", BindingFlags.NonPublic |
                                                                        BindingFlags.Static)
                                             .SetValue(null, null);


            typeof(ConfigurationManager).Assembly.GetTypes()
                                             .Where(x => x.FullName == "System.Configuration.ClientConfigPaths")
                                             .First()
                                             .GetField("s_current", BindingFlags.NonPublic |
                                                                    BindingFlags.Static)
                                             .SetValue(null, null);

        }

        /// <summary>
        /// Retreives the the GalnetraNet RootInstPath from the Registry and returns it.
        /// </summary>
        public static String GalnetraNetRootInstPath
        {
            get
            {
                // Returns "" when the key is missing but null when the key lacks a RootInstPath
                // value. Enterprise's registration lookups depend on this property.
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

        public static string AppConfigFilename
        {
            get
            {
                return appSettingsFile;
            }
        }

        public static string RootPath
        {
            // Always ends with a backslash, so LogPath only appends a folder name.
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\"; }
        }

        public static string SettingsPath
        {
            // RootPath already ends in a backslash, so the result contains a doubled one, for
            // example C:\App\\Settings\.
            get { return RootPath + "\\Settings\\"; }
        }

        public static string LogPath
        {
            get { return RootPath + "Logs\\"; }
        }

        /// <summary>
        /// These file names are fixed: the first three have a .dat extension and the remaining five
        /// have none.
        /// </summary>
        public static String LicenseFileName
        {
            get
            {
                return SettingsPath + "GALNETRALicense.dat";
            }
        }

        public static String AccountFileName
        {
            get
            {
                return SettingsPath + "GALNETRAAccountInfo.dat";

            }
        }

        public static String CustomerFileName
        {
            get
            {
                return SettingsPath + "GALNETRACustomerInfo.dat";

            }
        }

        public static String TradePortalLicenseFileName
        {
            get
            {
                return SettingsPath + "GALNETRATradePortalSuppliers";
            }
        }

        public static String VPOTradeLicenseFileName
        {
            get
            {
                return SettingsPath + "BMTVPOTradeSuppliers"; 
            }
        }

        public static String MobileSchedulingLicenseFileName
        {
            get
            {
                return SettingsPath + "GALNETRAMobileSchedulingUsers";
            }
        }

        public static String SuperintendentPortalLicenseFileName
        {
            get
            {
                return SettingsPath + "GALNETRASuperintendentPortalUsers";
            }
        }

        public static String VPOPortalLicenseFileName
        {
            get
                        {
                return SettingsPath + "BMTVPOPortalUsers";
            }
        }
    }
}
