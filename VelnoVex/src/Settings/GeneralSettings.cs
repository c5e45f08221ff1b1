/*
 * Holds process-wide static settings state and the read and update paths for settings at company,
 * user, machine and project scope. Company, user and machine values come from one shared
 * CompanySettingsBC instance. ResetSettings replaces and reloads that instance after resolving the
 * active user and machine IDs. Project values live only in the in-memory _projectSettings list.
 * Typed getters pass the stored string through ConvertObjectToType, so a missing or unparsable
 * bool, int or double reads as false or 0 rather than throwing. The web service address is kept
 * per major program version in BlackpointSettings.xml under DIR_PATH_BLACKPOINT_APPDATA_USER.
 */
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.ErrorControls;
using SelraLin.EntityFramework;
using SelraLin.XML;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LANROTROBlackpointGeneral.Tools;
using LANROTRODatabaseWrapper;

namespace VelnoVex.Settings
{
    /// <summary>
    /// used for settings specific to this blackpoint user
    /// </summary>
    public static class GeneralSettings
    {
        /// <summary>
        /// Every getter and updater for company, user and machine settings goes through this one
        /// instance. ResetSettings swaps in a new one, so values cached in the old instance are no
        /// longer consulted.
        /// </summary>
        static VelnoVex.EntityFramework.CompanySettingsBC _companySettingsBC = new EntityFramework.CompanySettingsBC();

        /// <summary>
        /// Exposed as-is through SettingsArray; nothing in this class fills or reads it.
        /// </summary>
        private static System.Collections.ArrayList _settingsArray;

        /// <summary>
        /// Set by SetActiveUserAndMachineProperties; null means that method has not run or could
        /// not find or create the database record.
        /// </summary>
        public static Nullable<int> ActiveUserId { get; set; }
        public static Nullable<int> ActiveMachineId { get; set; }

        public static MirrorMode DefaultMirrorMode { get; set; }

        public static System.Collections.ArrayList SettingsArray { get => _settingsArray; set => _settingsArray = value; }

        /// <summary>
        /// This class never reads or changes these flags after giving them their initial values.
        /// </summary>
        public static bool CheckLormeNixLicense = true;
        public static bool ProgramHasFinishedLoading = false;
        public static bool NeedToRefreshDataFromProjectChange = false;
        public static bool NeedToRefreshDataFromServiceChange = false;

        public static bool GoIntoOpsMode = false;
        public static bool IsValidLicense = false;
        public static bool IsMxOnlyLicense = false;

        public static void Initalize()
        {
            // Only these two fields are reset to true; the view flags, connection strings and
            // other values keep whatever they currently hold.
            _defaultShowInTaskbar = true;
            _collectBlockArea = true;

            // Besides version and build date, this also sets the program directory to the folder
            // of this assembly's file.
            GetProgramVersionInformation();
        }

        public static void ResetSettings()
        {
            // Defaults run first, then a new settings object replaces the old one, so earlier
            // cached values are discarded. The user and machine IDs are resolved next, and only
            // then is everything loaded.
            Initalize();

            _companySettingsBC = new EntityFramework.CompanySettingsBC();

            SetActiveUserAndMachineProperties();
            
            // Any exception from ReadAll is swallowed, so ResetSettings itself does not throw from
            // the load. Later reads then return "", a created default or null, depending on the
            // getter.
            try
            {
                _companySettingsBC.ReadAll();
            }
            catch
            {
            }
        }

        public static void SetActiveUserAndMachineProperties()
        {
            // Cleared first so that a failed lookup below leaves null rather than the IDs from an
            // earlier call.
            ActiveUserId = null;
            ActiveMachineId = null;

            EntityFramework.UserBC userBC = new EntityFramework.UserBC();
            string windowsUserName = WebTools.GetWindowsUserName();
            Tools.TraceTools.AddInitializationLogEntry(string.Format("SetActiveUserAndMachineProperties()  Windows user name : {0}", windowsUserName), false);

            // A name of "Web User" or an empty name falls back to Environment.UserName, the
            // account the process runs under.
            if (windowsUserName.Equals("Web User") || string.IsNullOrEmpty(windowsUserName))
            {
                windowsUserName = Environment.UserName;
                Tools.TraceTools.AddInitializationLogEntry(string.Format("SetActiveUserAndMachineProperties()  using Environment user name : {0}", windowsUserName), false);
            }

            // A null return is handled as a failure to find or create the user.
            User user = userBC.CreateOrAttach(windowsUserName);

            if (user != null)
            {
                Tools.TraceTools.AddInitializationLogEntry(string.Format("SetActiveUserAndMachineProperties()  user found or created in SQL. ID: {0}", user.UserID), false);
                ActiveUserId = user.UserID;
            }
            else
            {
                // Failure is logged, sent to the error log and shown in a modal message box. The
                // method still goes on to the machine lookup, leaving ActiveUserId null.
                string msg = string.Format("Cannot find or create user id SQL database: username= {0}", windowsUserName);
                Tools.TraceTools.AddInitializationLogEntry(msg, false);
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(eErrorType.SqlError, "SETTINGS", "SAVING", msg);
                System.Windows.Forms.MessageBox.Show(msg);
            }

            EntityFramework.MachineBC machineBC = new EntityFramework.MachineBC();
            Tools.TraceTools.AddInitializationLogEntry(string.Format("SetActiveUserAndMachineProperties()  Machine name : {0}", Environment.MachineName), false);

            // The machine lookup mirrors the user path, keyed by Environment.MachineName. A
            // failure is reported the same way and leaves ActiveMachineId null.
            Machine machine = machineBC.CreateOrAttach(Environment.MachineName);

            if (machine != null)
            {
                Tools.TraceTools.AddInitializationLogEntry(string.Format("SetActiveUserAndMachineProperties()  Machine name found or created in SQL. ID: {0}", machine.MachineID), false);
                ActiveMachineId = machine.MachineID;
            }
            else
            {
                string msg = string.Format("Cannot find or create Machine id SQL database: machine name= {0}", Environment.MachineName);
                Tools.TraceTools.AddInitializationLogEntry(msg, false);
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(eErrorType.SqlError, "SETTINGS", "SAVING", msg);
                System.Windows.Forms.MessageBox.Show(msg);
            }
        }

        public static void SaveSettingChanges()
        {
            // Delegates to the current shared CompanySettingsBC. After ResetSettings this is the
            // new instance, not the one that earlier updates were applied to.
            _companySettingsBC.SaveChanges();
        }

        public static string SolveOptionsFileName
        {
            get
            {
                // In ops mode the name adds the machine name and the ID from GetActiveProcessId,
                // so processes with different IDs on one machine use different files. Example:
                // machine WS01 and ID 5120 give SolveOptions_WS01_5120.xml. Outside ops mode there
                // is one file per machine name.
                if (IsOpsMode())
                {
                    return $"SolveOptions_{NetworkTools.GetMachineName()}_{NetworkTools.GetActiveProcessId()}.xml";
                }

                return $"SolveOptions_{Definitions.MACHINE_NAME}.xml";
            }
        }

        public static string MasterSetOrderCluster
        {
            get
            {
                string masterSetGroupCluster = String.Empty;

                var clusters = MasterData.OpsClustersDataSet.Tables["OpsClusters"];
                var userSetting = GetUserSettingValue(Definitions.UserSettingsKey.MasterSetCluster);

                // Rows.Contains searches by primary key, so OpsClusters needs one. A user value
                // that names no existing cluster, such as a deleted one, yields an empty string.
                if (clusters.Rows.Contains(userSetting))
                {
                    masterSetGroupCluster = userSetting;
                }

                return masterSetGroupCluster;
            }
        }

        #region "Getters/Setters"

        private static int _decimalPlacePercision;

        public static int DecimalPlacePercision
        {
            get { return _decimalPlacePercision; }
            set { _decimalPlacePercision = value; }
        }

        private static bool _defaultShowInTaskbar;

        public static bool DefaultShowInTaskbar
        {
            get { return _defaultShowInTaskbar; }
            set { _defaultShowInTaskbar = value; }
        }

        /// <summary>
        /// This is one of several independent view flags: setting one does not clear the others.
        /// </summary>
        private static bool _isOptionLocationView;

        public static bool IsOptionLocationView
        {
            get { return _isOptionLocationView; }
            set { _isOptionLocationView = value; }
        }

        private static bool _isUnitView;

        public static bool IsUnitView
        {
            get { return _isUnitView; }
            set { _isUnitView = value; }
        }

        private static bool _isComponentView;

        public static bool IsComponentView
        {
            get { return _isComponentView; }
            set { _isComponentView = value; }
        }

        private static bool _isCategoryView;

        public static bool IsCategoryView
        {
            get { return _isCategoryView; }
            set { _isCategoryView = value; }
        }

        private static bool _isActivityView;

        public static bool IsActivityView
        {
            get { return _isActivityView; }
            set { _isActivityView = value; }
        }

        private static bool _isMasterOptionsView;

        public static bool IsMasterOptionsView
        {
            get { return _isMasterOptionsView; }
            set { _isMasterOptionsView = value; }
        }

        private static bool _isOptionCategoryView;

        public static bool IsOptionCategoryView
        {
            get { return _isOptionCategoryView; }
            set { _isOptionCategoryView = value; }
        }

        private static bool _isSQLuser;

        public static bool IsSQLuser
        {
            get { return _isSQLuser; }
            set { _isSQLuser = value; }
        }

        #region Access Database settings

        private static string _globalDatabase;

        public static string GlobalDatabase
        {
            set { _globalDatabase = value; }
            get { return _globalDatabase; }
        }

        private static string _databaseName;

        public static string DatabaseName
        {
            set { _databaseName = value; }
            get { return _databaseName; }
        }

        private static string _globalDBUsername;

        public static string GlobalDBUsername
        {
            get { return _globalDBUsername; }
            set { _globalDBUsername = value; }
        }

        private static string _globalDBPassword;

        public static string GlobalDBPassword
        {
            get { return _globalDBPassword; }
            set { _globalDBPassword = value; }
        }

        private static string _globalConnString;

        public static string GlobalConnString
        {
            get { return _globalConnString; }
            set { _globalConnString = value; }
        }

        private static string _globalConnString2;

        public static string GlobalConnString2
        {
            get { return _globalConnString2; }
            set { _globalConnString2 = value; }
        }

        private static string _windowsConnString;

        public static string WindowsConnString
        {
            get { return _windowsConnString; }
            set { _windowsConnString = value; }
        }

        #endregion Access Database settings

        /// <summary>
        /// Initalize resets this to true, so a false set by a caller lasts only until the next
        /// Initalize or ResetSettings.
        /// </summary>
        private static bool _collectBlockArea;

        public static bool CollectBlockArea
        {
            set { _collectBlockArea = value; }
            get { return _collectBlockArea; }
        }

        /// <summary>
        /// Filled by GetProgramVersionInformation with the version of the assembly containing this
        /// class.
        /// </summary>
        private static System.Version _hardHatVersion;

        public static System.Version HardHatVersion
        {
            set { _hardHatVersion = value; }
            get { return _hardHatVersion; }
        }

        /// <summary>
        /// Filled by GetProgramVersionInformation from the last write time of that assembly's file.
        /// </summary>
        private static String _hardHatCompiledDate;

        public static string HardHatCompiledDate
        {
            get { return _hardHatCompiledDate; }
            set { _hardHatCompiledDate = value; }
        }

        private static int _databaseSpeed;

        public static int DataBaseSpeed
        {
            get { return _databaseSpeed; }
            set { _databaseSpeed = value; }
        }

        /// <summary>
        /// The file name from which the license was loaded.
        /// </summary>
        private static string _licenseFile;

        public static string LicenseFile
        {
            get { return _licenseFile; }
            set { _licenseFile = value; }
        }


        /// <summary>
        /// Defaults to true; nothing in this class changes it.
        /// </summary>
        private static bool _isUsingWebServices = true;
        public static bool IsUsingWebServices
        {
            get { return _isUsingWebServices; }
            set { _isUsingWebServices = value; }
        }

        /// <summary>
        /// Starts as "OFFLINE", which IsOpsMode treats as not being in ops mode.
        /// </summary>
        private static string _opsStatus = "OFFLINE";
        public static string OpsStatus
        {
            get { return _opsStatus; }
            set { _opsStatus = value; }
        }

        public static bool IsOpsMode()
        {
            // The comparison is exact and case-sensitive. "OFFLINE", null, empty or whitespace
            // give false; any other text, including "offline" or "ONLINE", gives true.
            if (OpsStatus == "OFFLINE" || string.IsNullOrWhiteSpace(OpsStatus)) return false;

            return true;
        }
        #endregion "Getters/Setters"

        /// <summary>
        /// Version of the program the process runs: its main module, or where that is a runtime
        /// without a version (Mono) the entry assembly's file, else this library's.
        /// </summary>
        private static System.Diagnostics.FileVersionInfo ProgramVersionInfo(System.Diagnostics.Process process)
        {
            var versionInfo = process.MainModule.FileVersionInfo;
            // An empty FileVersion triggers the fallback. GetEntryAssembly is null when the
            // process has no managed entry point, so this library's assembly location is used
            // last.
            return string.IsNullOrEmpty(versionInfo.FileVersion)
                ? System.Diagnostics.FileVersionInfo.GetVersionInfo((System.Reflection.Assembly.GetEntryAssembly() ?? typeof(GeneralSettings).Assembly).Location)
                : versionInfo;
        }

        public static bool LoadWebServiceAddressFromAppData()
        {
            // Returns true only when a stored entry matches this program's version, and then sets
            // the wrapper's WebServiceAddress as a side effect. A missing file or no match returns
            // false and leaves the address unchanged.
            string savedWebAddress = Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, "BlackpointSettings.xml");
            var process = System.Diagnostics.Process.GetCurrentProcess();
            var versionInfo = ProgramVersionInfo(process);
            var bpVersion = versionInfo.FileVersion;
            var hostAddresses = new System.Collections.Generic.Dictionary<string, string>();

            if (File.Exists(savedWebAddress))
            {
                // A malformed file makes XDocument.Load throw, and this method does not catch it.
                var xdoc = System.Xml.Linq.XDocument.Load(savedWebAddress);

                // collect the hosts that belong to the major version of this program
                foreach (var host in xdoc.Descendants("BlackpointSettings").Descendants())
                {
                    // Every element under BlackpointSettings needs Version and Address attributes,
                    // since .Value on a missing attribute throws. Dictionary.Add also throws when
                    // two matching entries carry the same Version text.
                    if (Tools.VersionTools.GetAutocadMajorVersionFromString(host.Attribute("Version").Value) == Tools.VersionTools.GetAutocadMajorVersionFromString(bpVersion))
                    {
                        hostAddresses.Add(host.Attribute("Version").Value, host.Attribute("Address").Value);
                    }
                }

                // get just version number and not architecture and status
                var bpFileMajorVersion = Tools.VersionTools.GetAutocadMajorVersionFromString(bpVersion);

                // load from full blackpoint XML
                if (hostAddresses.Keys.Contains(bpFileMajorVersion))
                {
                    // In the current format, Version holds the major version string, the same
                    // value that SaveWebServiceAddressToAppData writes.
                    LANROTRODatabaseWrapper.Settings.WebServiceAddress = hostAddresses[bpFileMajorVersion];

                    return true;
                }
                // load old blackpoint XML migrate to full blackpoint XML
                else if (hostAddresses.Keys.Contains(bpVersion))
                {
                    // The older format is keyed by the full file version. Re-saving replaces every
                    // entry of this major version with one keyed by the major version, so the next
                    // load takes the branch above.
                    LANROTRODatabaseWrapper.Settings.WebServiceAddress = hostAddresses[bpVersion];
                    SaveWebServiceAddressToAppData();

                    return true;
                }
            }
            return false;
        }

        
        public static bool SaveWebServiceAddressToAppData()
        {
            // Errors creating the folder are ignored; if it still does not exist, Save below fails
            // and the method returns false.
            try
            {
                // Create the folder C:\Users\*user*\AppData\Roaming\Blackpoint if it doesn't exist
                if (!Directory.Exists(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER))
                    Directory.CreateDirectory(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER);
            }
            catch (Exception)
            {

            }

            var process = System.Diagnostics.Process.GetCurrentProcess();
            var versionInfo = ProgramVersionInfo(process);

            var savedAddressPath =
                System.IO.Path.Combine(
                                       Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER,
                                       "BlackpointSettings.xml");

            System.Xml.Linq.XDocument xDoc = new System.Xml.Linq.XDocument();

            // An existing file is loaded in either format, and a malformed one makes Load throw
            // out of this method. A new document gets an empty BlackpointSettings root.
            if (File.Exists(savedAddressPath))
            {
                // Load old blackpoint XML OR full blackpoint XML
                xDoc = System.Xml.Linq.XDocument.Load(savedAddressPath);
            }
            else
            {
                xDoc.Add(new System.Xml.Linq.XElement("BlackpointSettings"));
            }

            // Delete address of same version if exist
            xDoc.Descendants("BlackpointSettings")
                .Elements()
                .Where(a => Tools.VersionTools.GetAutocadMajorVersionFromString((a.Attributes("Version").First().Value)) == Tools.VersionTools.GetAutocadMajorVersionFromString(versionInfo.FileVersion))
                .Remove();

            // The root must be named BlackpointSettings, or Element returns null and Add throws.
            // Each child removed above needs a Version attribute, or First throws. After the
            // removal and this Add, exactly one Host remains for this major version, including
            // where old full-version entries existed.
            var setting = xDoc.Element("BlackpointSettings");
            // add new address with blackpoint version
            setting.Add(new System.Xml.Linq.XElement("Host",
                                               new System.Xml.Linq.XAttribute("Address", LANROTRODatabaseWrapper.Settings.WebServiceAddress),
                                               new System.Xml.Linq.XAttribute("Version", Tools.VersionTools.GetAutocadMajorVersionFromString(versionInfo.FileVersion))));

            
            // Only the write is guarded: a failure returns false, and the updated document is not
            // kept anywhere.
            try
            {
                xDoc.Save(savedAddressPath);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes a PROJECT setting from the settings list
        /// </summary>
        /// <param name="checkKey"></param>
        public static void DeleteProjectSetting(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey checkKey)
        {
            // Matches on the enum name, removes only the first matching entry, and does nothing
            // when the key is absent.
            CompanySettings settingToDelete = _projectSettings.FirstOrDefault(s => s.SettingKey == checkKey.ToString());
            if (settingToDelete != null)
            {
                _projectSettings.Remove(settingToDelete);
            }
        }

        /// <summary>
        /// Add a PROJECT setting to the settings list
        /// </summary>
        /// <param name="projSetting"></param>
        public static void AddProjectSetting(CompanySettings projSetting)
        {
            // There is no duplicate check. A second entry with the same key makes the
            // SingleOrDefault lookups in GetProjectSettingValue and UpdateProjectSettingValue
            // throw.
            _projectSettings.Add(projSetting);
        }

        /// <summary>
        /// Removes all the PROJECT settings from the settings list
        /// </summary>
        public static void ClearProjectSettings()
        {
            // After clearing, each key that GetProjectSettingValue asks for is recreated from its
            // default.
            _projectSettings.Clear();
        }


        /// <summary>
        /// This gets the HardHat's compiled version and date into a string
        /// </summary>
        public static void GetProgramVersionInformation()
        {
            // This is the assembly containing this class, whichever assembly called in.
            var callingAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            _hardHatVersion = callingAssembly.GetName().Version;

            System.IO.FileInfo fileInfo = null;

            try
            {
                var sFilePath = callingAssembly.GetFile("LANROTROBlackpoint.dll");
                sFilePath = callingAssembly.GetFile("VelnoVex.dll");
                // GetFile returns null for a name not in the assembly manifest, and .Name then
                // throws, sending control to the catch.
                fileInfo = new FileInfo(sFilePath.Name);
            }
            catch
            {
                // Fallback when the assembly file cannot be resolved: the file path of CodeBase.
                string Path = new Uri(callingAssembly.GetName().CodeBase).LocalPath;
                fileInfo = new FileInfo(Path);
            }

            // The build date is read from the file's last write time, so copying or touching the
            // file changes the reported date.
            DateTime BuildDate = fileInfo.LastWriteTime;

            // Side effect: the program directory becomes the folder holding this assembly's file.
            LANROTROBlackpointGeneral.Definitions.SetBlackpointDir(fileInfo.Directory.ToString());

            // Short date and short time in the current culture, joined by " - ".
            _hardHatCompiledDate = string.Format("{0} - {1}", BuildDate.ToShortDateString(), BuildDate.ToShortTimeString());
        }

        /// <summary>
        /// Is this MELVOFEN MODEL enabled
        /// </summary>
        /// <returns></returns>
        public static bool UsingMelvofenModel()
        {
            bool melvofenModelEnabled;
            // A missing or non-boolean project value parses to false. Reading an absent key also
            // adds a default entry to _projectSettings.
            bool.TryParse(GetProjectSettingValue(Definitions.ProjectSettingsKey.SettingsMelvofenModel), out melvofenModelEnabled);
            // Compares the company name replacement setting with one fixed name, ignoring case. An
            // unset setting reads as "" and never matches. The method returns true only when both
            // checks hold.
            bool isMelvofenCompany = string.Equals(GetCompanySettingValue(Definitions.CompanySettingsKey.SettingsCompanyNameReplace), "Northfield Homes", StringComparison.OrdinalIgnoreCase);

            return isMelvofenCompany & melvofenModelEnabled;
        }
        /// <summary>
        /// returns the value as a string from the provided Enum COMPANY setting key
        /// </summary>
        /// <param name="checkKey"></param>
        /// <returns></returns>
        public static string GetCompanySettingValue(Definitions.CompanySettingsKey checkKey)
        {
            string result = "";
            try
            {
                // For a missing key, TryGetValue sets result to null, which becomes "". Unlike the
                // user and machine getters, no default is created for a company key. An exception
                // returns "".
                bool success = _companySettingsBC.CompanySettingDictionary.TryGetValue(checkKey.ToString(), out result);
                result = result ?? "";
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// returns the value as a type (i.e. -- string, double, int, bool) from the provided Enum COMPANY setting key
        /// </summary>
        /// <param name="checkKey"></param>
        /// <returns></returns>
        public static T GetCompanySettingValue<T>(Definitions.CompanySettingsKey checkKey)
        {
            string checkKeyValue = GetCompanySettingValue(checkKey);

            // Example: a stored "12" with T int gives 12, while "12.5" or "" gives 0 because
            // int.TryParse fails and the default stays.
            var result = ConvertObjectToType<T>(checkKeyValue);

            return (T)Convert.ChangeType(result, typeof(T));
        }

        /// <summary>
        /// returns the value as a string from the provided Enum MACHINE setting key
        /// </summary>
        /// <param name="checkKey"></param>
        /// <returns></returns>
        public static string GetMachineSettingValue(Definitions.MachineSettingsKey checkKey)
        {
            string result = "";
            try
            {
                bool success = _companySettingsBC.MachineSettingDictionary.TryGetValue(checkKey.ToString(), out result);
                if (success)
                    result = result ?? "";
                else
                {
                    // A missing machine key is answered with the value of a new default setting.
                    // If creating that default throws, result still holds the null left by the
                    // failed TryGetValue, so null is returned.
                    var newSetting = _companySettingsBC.CreateDefaultMachineSetting(checkKey);
                    result = newSetting.SettingValue;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }


        /// <summary>
        /// returns the value as a type (i.e. -- string, double, int, bool) from the provided Enum MACHINE setting key
        /// </summary>
        /// <param name="checkKey"></param>
        /// <returns></returns>
        public static T GetMachineSettingValue<T>(Definitions.MachineSettingsKey checkKey)
        {
            string checkKeyValue = GetMachineSettingValue(checkKey);

            var result = ConvertObjectToType<T>(checkKeyValue);

            return (T)Convert.ChangeType(result, typeof(T));
        }

        /// <summary>
        /// returns the value as a type (i.e. -- string, double, int, bool) from the provided Enum USER setting key
        /// </summary>
        /// <param name="checkKey"></param>
        /// <returns></returns>
        public static T GetUserSettingValue<T>(Definitions.UserSettingsKey checkKey)
        {
            string checkKeyValue = GetUserSettingValue(checkKey);

            var result = ConvertObjectToType<T>(checkKeyValue);
            return (T)Convert.ChangeType(result, typeof(T));
        }

        /// <summary>
        /// returns the value as a string from the provided Enum USER setting key
        /// </summary>
        /// <param name="checkKey"></param>
        /// <returns></returns>
        public static string GetUserSettingValue(Definitions.UserSettingsKey checkKey)
        {
            // Starting at null means an exception before any value is found returns null rather
            // than "". The typed getter turns that null into "", false or 0 through
            // ConvertObjectToType.
            string result = null;
            try
            {
                bool success = _companySettingsBC.UserSettingDictionary.TryGetValue(checkKey.ToString(), out result);
                if (success)
                    result = result ?? "";
                else
                {
                    // A missing user key is answered with the value of the default setting that
                    // CreateDefaultUserSetting returns.
                    var newSetting = _companySettingsBC.CreateDefaultUserSetting(checkKey);
                    result = newSetting.SettingValue;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// returns the value as a type (i.e. -- string, double, int, bool) from the provided Enum PROJECT setting key
        /// </summary>
        /// <param name="checkKey"></param>
        /// <returns></returns>
        public static T GetProjectSettingValue<T>(Definitions.ProjectSettingsKey checkKey)
        {
            object checkKeyValue = null;
            // SingleOrDefault throws if two entries share the key. A missing key gets a default
            // setting added to the list, so later reads and UpdateProjectSettingValue find it.
            CompanySettings projSetting = _projectSettings.SingleOrDefault(s => s.SettingKey == checkKey.ToString());
            if (projSetting != null)
            {
                checkKeyValue = projSetting.SettingValue;
            }
            else
            {
                CompanySettings newSetting = _companySettingsBC.CreateDefaultProjectSetting(checkKey);
                _projectSettings.Add(newSetting);
                checkKeyValue = newSetting.SettingValue;
            }

            var result = ConvertObjectToType<T>(checkKeyValue);
            return (T)Convert.ChangeType(result, typeof(T));
        }

        /// <summary>
        /// returns the value as a string from the provided Enum PROJECT setting key
        /// </summary>
        /// <param name="checkKey"></param>
        /// <returns></returns>
        public static string GetProjectSettingValue(Definitions.ProjectSettingsKey checkKey)
        {
            // The string form takes the same path, so reading a missing key here also adds a
            // default entry.
            return GetProjectSettingValue<string>(checkKey);
        }

        /// <summary>
        /// returns the value of the setting stored under this key name (any scope), or "" when there is none
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetValue(string key)
        {
            // Unlike the scoped getters, this never creates a default; an absent row or a null
            // value gives "".
            return _companySettingsBC.Read(key)?.SettingValue ?? "";
        }

        /// <summary>
        /// Update the database and in memory for COMPANY settings
        /// </summary>
        /// <param name="key"></param>
        /// <param name="newValue"></param>
        /// <param name="saveImmediate"></param>
        public static void UpdateCompanySettingValue(Definitions.CompanySettingsKey key, string newValue, bool saveImmediate = false)
        {
            // Read(key) must find an existing row. A missing one is only logged as a CriticalLogic
            // error, and the new value is dropped; saveImmediate is passed through unchanged.
            var currentSetting = _companySettingsBC.Read(key);
            if (currentSetting == null)
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.CriticalLogic, "SETTINGS", "SAVING", string.Format("try to save the company setting: {0}, but it does not exist in the database\n", key.ToString()));
            else
                _companySettingsBC.UpdateNewValue(currentSetting, newValue, saveImmediate);

        }

        /// <summary>
        /// Update the database and in memory for USER settings
        /// </summary>
        /// <param name="key"></param>
        /// <param name="newValue"></param>
        /// <param name="saveImmediate"></param>
        public static void UpdateUserSettingValue(Definitions.UserSettingsKey key, string newValue, bool saveImmediate = false)
        {
            // Same rule as the company update, with the Windows user name included in the logged
            // message.
            var currentSetting = _companySettingsBC.ReadUserSetting(key);
            if (currentSetting == null)
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.CriticalLogic, "SETTINGS", "SAVING", string.Format("try to save the user setting: {0}, user: {1}, but it does not exist in the database\n", key.ToString(), Environment.UserName));
            else
                _companySettingsBC.UpdateNewValue(currentSetting, newValue, saveImmediate);
        }

        /// <summary>
        /// Update the database and in memory for MACHINE settings
        /// </summary>
        /// <param name="key"></param>
        /// <param name="newValue"></param>
        /// <param name="saveImmediate"></param>
        public static void UpdateMachineSettingValue(Definitions.MachineSettingsKey key, string newValue, bool saveImmediate = false)
        {
            // Same rule as the company update, with the machine name included in the logged
            // message.
            var currentSetting = _companySettingsBC.ReadMachineSetting(key);
            if (currentSetting == null)
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.CriticalLogic, "SETTINGS", "SAVING", string.Format("try to save the machine setting: {0}, machine: {1}, but it does not exist in the database\n", key.ToString(), Environment.MachineName));
            else
                _companySettingsBC.UpdateNewValue(currentSetting, newValue, saveImmediate);

        }

        /// <summary>
        /// Update in memory for PROJECT settings
        /// </summary>
        /// <param name="key"></param>
        /// <param name="newValue"></param>
        public static void UpdateProjectSettingValue(Definitions.ProjectSettingsKey key, string newValue)
        {
            // Changes only the in-memory entry. A key not in the list, for example after
            // ClearProjectSettings and before any read of it, is logged and the value dropped.
            CompanySettings projSetting = _projectSettings.SingleOrDefault(s => s.SettingKey == key.ToString());
            if (projSetting != null)
            {
                projSetting.SettingValue = newValue;
            }
            else
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.CriticalLogic, "SETTINGS", "SAVING", string.Format("try to save the project setting: {0},  but it does not exist in the database\n", key.ToString()));

        }

        /// <summary>
        /// Take the list with all the settings and store them to a datatable
        /// </summary>
        public static System.Data.DataTable GetDataTableFromProjectSettingsList()
        {
            System.Data.DataTable dtSettings = new System.Data.DataTable("BlackpointProjectSettings");

            // Columns are added without a type, so each one is a string column and row values are
            // stored as text.
            dtSettings.Columns.Add("Key");
            dtSettings.Columns.Add("Value");
            dtSettings.Columns.Add("Category");
            dtSettings.Columns.Add("Scope");

            // A failure partway through the loop is logged, and the table is returned with the
            // rows added so far.
            try
            {
                for (int i = 0; i < _projectSettings.Count; i++)
                {
                    CompanySettings setting = _projectSettings[i];
                    System.Data.DataRow dRow = dtSettings.NewRow();
                    dRow["Key"] = setting.SettingKey;
                    dRow["Value"] = setting.SettingValue;
                    dRow["Category"] = setting.SettingCategory;
                    dRow["Scope"] = setting.SettingScope;
                    dtSettings.Rows.Add(dRow);
                }
            }
            catch (Exception Ex)
            {
                VelnoVex.ErrorControls.SBErrorLog.CreateEntryAndNotify(eErrorType.DataError, "General Settings", "GetDataTableFromSettingsArray", Ex.Message);
            }
            return dtSettings;
        }


        private static T ConvertObjectToType<T>(object checkKeyValue)
        {
            // bool, int and double are parsed with TryParse, so null or unparsable input gives
            // false, 0 or 0.0 instead of throwing. Any other T goes straight to
            // Convert.ChangeType, which throws on null for value types and on text it cannot
            // convert.
            if (typeof(T) == typeof(bool))
            {
                bool dbValue = false;
                // Example: "True" or "true" gives true, while "1" or "yes" gives false, since
                // bool.TryParse accepts only true or false text.
                if (checkKeyValue != null)
                    bool.TryParse(checkKeyValue.ToString(), out dbValue);
                checkKeyValue = dbValue;
            }
            else if (typeof(T) == typeof(int))
            {
                int dbValue = 0;
                if (checkKeyValue != null)
                    int.TryParse(checkKeyValue.ToString(), out dbValue);
                checkKeyValue = dbValue;
            }
            else if (typeof(T) == typeof(double))
            {
                double dbValue = 0;
                if (checkKeyValue != null)
                    double.TryParse(checkKeyValue.ToString(), out dbValue);
                checkKeyValue = dbValue;
            }
            else if (typeof(T) == typeof(string))
            {
                // Null becomes "", and a string value is returned unchanged.
                checkKeyValue = checkKeyValue ?? "";
                return (T)(checkKeyValue as IConvertible);
            }

            return (T)Convert.ChangeType(checkKeyValue, typeof(T));
        }

        /// <summary>
        /// List of project settings
        /// </summary>
        private static System.Collections.Generic.List<CompanySettings> _projectSettings = new System.Collections.Generic.List<CompanySettings>();

    }
}
