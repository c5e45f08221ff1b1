/*
 * Reads and writes settings rows scoped as company, user, machine or project through one data
 * access object per instance. User and machine rows are tied to the current user name or machine
 * name through SettingParam, and their defaults are copied from company rows whose key is the
 * scope prefix plus the key name. Create, Update and Delete only stage changes on the data access
 * object. SaveChanges stamps audit fields on every added or modified row, saves, and then ReadAll
 * rebuilds the three lookup dictionaries.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using LANROTROBlackpointGeneral;
using static LANROTROBlackpointGeneral.Definitions;
using SelraLin.EntityFramework;
using VelnoVex.ErrorControls;
using VelnoVex.Settings;
using RenlaDex.EntityFrameworkDAC;

namespace VelnoVex.EntityFramework
{
    public class CompanySettingsBC
    {
        /// <summary>
        /// Created by the constructor and used for all reads and writes; the changes it holds are
        /// what SaveChanges later finds as modified or added entities.
        /// </summary>
        private CompanySettingsDAC _dac;
        /// <summary>
        /// These three maps from key to value stay null until ReadAll runs, and SaveChanges calls
        /// ReadAll after every save that has changes.
        /// </summary>
        public Dictionary<string, string> CompanySettingDictionary { get; set; }
        public Dictionary<string, string> UserSettingDictionary { get; set; }
        public Dictionary<string, string> MachineSettingDictionary { get; set; }

        public CompanySettingsBC()
        {
            ResetDAC();
        }

        private void ResetDAC()
        {
            _dac = new CompanySettingsDAC();
        }

        public void Create(CompanySettings companySettings)
        {
            _dac.Create(companySettings);
        }

        /// <summary>
        /// Copies a company default into a new user row for System.Environment.UserName; for
        /// example, user key Foo reads company key DEFAULT_USER_Foo. Enum.Parse throws if no such
        /// CompanySettingsKey member exists, and a company row for that key must exist because ss
        /// is read without a null check. The row is saved at once, so the dictionaries are
        /// refreshed before it is returned.
        /// </summary>
        public CompanySettings CreateDefaultUserSetting(UserSettingsKey checkKey)
        {
            var defaultKey = "DEFAULT_USER_" + checkKey.ToString();
            var key = (Definitions.CompanySettingsKey) System.Enum.Parse(typeof (Definitions.CompanySettingsKey), defaultKey);
            var ss = ReadCompanySetting(key);

            var userSetting = new CompanySettings
            {
                SettingKey = checkKey.ToString(),
                SettingScope = Definitions.SettingScope.User.ToString(),
                SettingValue = ss.SettingValue,
                SettingCategory = ss.SettingCategory,
                SettingParam = System.Environment.UserName
            };
            Create(userSetting);
            SaveChanges();

            return userSetting;
        }

        /// <summary>
        /// Works like CreateDefaultUserSetting, but uses the DEFAULT_MACHINE_ prefix and the
        /// machine name as SettingParam, and also saves at once.
        /// </summary>
        public CompanySettings CreateDefaultMachineSetting(MachineSettingsKey checkKey)
        {
            var defaultKey = "DEFAULT_MACHINE_" + checkKey.ToString();
            var key = (Definitions.CompanySettingsKey)System.Enum.Parse(typeof(Definitions.CompanySettingsKey), defaultKey);
            var ss = ReadCompanySetting(key);

            var machineSetting = new CompanySettings
            {
                SettingKey = checkKey.ToString(),
                SettingScope = Definitions.SettingScope.Machine.ToString(),
                SettingValue = ss.SettingValue,
                SettingCategory = ss.SettingCategory,
                SettingParam = System.Environment.MachineName
            };
            Create(machineSetting);
            SaveChanges();

            return machineSetting;
        }
        /// <summary>
        /// Builds a project row from the DEFAULT_PROJECT_ company key the same way, but the row is
        /// only returned and is not passed to Create or SaveChanges here.
        /// </summary>
        public CompanySettings CreateDefaultProjectSetting(ProjectSettingsKey checkKey)
        {
            var defaultKey = "DEFAULT_PROJECT_" + checkKey.ToString();
            var key = (Definitions.CompanySettingsKey)System.Enum.Parse(typeof(Definitions.CompanySettingsKey), defaultKey);
            var ss = ReadCompanySetting(key);

            var projectSetting = new CompanySettings
            {
                SettingKey = checkKey.ToString(),
                SettingScope = Definitions.SettingScope.Project.ToString(),
                SettingValue = ss.SettingValue,
                SettingCategory = ss.SettingCategory,
                SettingParam = System.Environment.MachineName
            };

            return projectSetting;
        }

        public CompanySettings Read(int companySettingsID)
        {
            return _dac.Read(cs => cs.ID == companySettingsID);
        }

        public CompanySettings Read(Definitions.CompanySettingsKey companySettingsKey)
        {
            return Read(companySettingsKey.ToString());
        }

        /// <summary>
        /// scope must match a SettingScope member name exactly, because Enum.Parse here is
        /// case-sensitive, and key must name a member of that scope's enum; otherwise Enum.Parse
        /// throws ArgumentException.
        /// </summary>
        public CompanySettings Read(string key, string scope)
        {
            CompanySettings result = null;

            switch ((Definitions.SettingScope)System.Enum.Parse(typeof(Definitions.SettingScope), scope))
            {
                case Definitions.SettingScope.Company :
                    var compKey = (Definitions.CompanySettingsKey)System.Enum.Parse(typeof(Definitions.CompanySettingsKey), key);
                    result = ReadCompanySetting(compKey);
                    break;
                case Definitions.SettingScope.Machine :
                    var machKey = (MachineSettingsKey)System.Enum.Parse(typeof(MachineSettingsKey), key);
                    result = ReadMachineSetting(machKey);
                    break;
                case Definitions.SettingScope.User:
                    var userKey = (UserSettingsKey)System.Enum.Parse(typeof(UserSettingsKey), key);
                    result = ReadUserSetting(userKey);
                    break;
                case Definitions.SettingScope.Project :
                    var projKey = (ProjectSettingsKey)System.Enum.Parse(typeof(ProjectSettingsKey), key);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Looks up by key alone through Read(string) and returns an empty string both for a
        /// missing row and for a null value. ReadUserSettingValue and ReadMachineSettingValue
        /// return null for a missing row instead.
        /// </summary>
        public string ReadSettingValue(Definitions.CompanySettingsKey companySettingsKey)
        {
            var setting = Read(companySettingsKey.ToString());
            if (setting == null)
            {
                return "";
            }

            var result = setting.SettingValue ?? "";
            return result;
        }

        public string ReadUserSettingValue(UserSettingsKey userSettingsKey)
        {
            string result = null;

            var userSetting = ReadUserSetting(userSettingsKey);
            if (userSetting == null)
            {
                return result;
            }

            return userSetting.SettingValue;
        }

        public string ReadMachineSettingValue(MachineSettingsKey machineSettingsKey)
        {
            string result = null;

            var machSetting = ReadMachineSetting(machineSettingsKey);
            if (machSetting == null)
            {
                return result;
            }

            return machSetting.SettingValue;
        }

        /// <summary>
        /// A row matches only when key, machine scope and SettingParam equal to the current machine
        /// name all agree, so other machines' rows with the same key are skipped.
        /// </summary>
        public CompanySettings ReadMachineSetting(MachineSettingsKey machineSettingsKey)
        {
            return _dac.Read(cs => cs.SettingKey == machineSettingsKey.ToString() &&
                cs.SettingScope == Definitions.SettingScope.Machine.ToString() && 
                cs.SettingParam == System.Environment.MachineName);
        }
        public CompanySettings ReadUserSetting(UserSettingsKey userSettingsKey) 
        {
            return _dac.Read(cs => cs.SettingKey == userSettingsKey.ToString() &&
                cs.SettingScope == Definitions.SettingScope.User.ToString() &&
                cs.SettingParam == System.Environment.UserName);
        }

        /// <summary>
        /// Company rows are filtered by key and scope only; SettingParam is not checked.
        /// </summary>
        public CompanySettings ReadCompanySetting(Definitions.CompanySettingsKey companySettingsKey)
        {
            return _dac.Read(cs => 
                cs.SettingKey == companySettingsKey.ToString() && 
                cs.SettingScope == Definitions.SettingScope.Company.ToString());
        }

        /// <summary>
        /// Filters on SettingKey alone, with no scope or SettingParam condition, so a user or
        /// machine row with the same key name can also match.
        /// </summary>
        public CompanySettings Read(string settingKey)
        {
            return _dac.Read(cs => cs.SettingKey == settingKey);
        }
        

        /// <summary>
        /// Replaces all three dictionaries on every call. Dictionary.Add throws ArgumentException
        /// if two rows in one scope share a key, for example two user rows for the same user name
        /// with the same SettingKey.
        /// </summary>
        public void ReadAll()
        {
            var csResult = _dac.ReadAll(cs => 
                cs.SettingScope == Definitions.SettingScope.Company.ToString());
            CompanySettingDictionary = new Dictionary<string, string>();
            foreach (CompanySettings cs in csResult.ToList())
            {
                CompanySettingDictionary.Add(cs.SettingKey, cs.SettingValue);
            }

            var usResult = _dac.ReadAll(cs =>
                cs.SettingScope == Definitions.SettingScope.User.ToString() &&
                cs.SettingParam == System.Environment.UserName);
            UserSettingDictionary = new Dictionary<string, string>();
            foreach (CompanySettings us in usResult.ToList())
            {
                UserSettingDictionary.Add(us.SettingKey, us.SettingValue);
            }
            // This call comes after UserSettingDictionary has been rebuilt and before the machine
            // rows are loaded.
            SBErrorLog.SetUserErrorLevel();

            var msResult = _dac.ReadAll(cs =>
                cs.SettingScope == Definitions.SettingScope.Machine.ToString() &&
                cs.SettingParam == System.Environment.MachineName);
            MachineSettingDictionary = new Dictionary<string, string>();
            foreach (CompanySettings ms in msResult.ToList())
            {
                MachineSettingDictionary.Add(ms.SettingKey, ms.SettingValue);
            }
        }

        /// <summary>
        /// New value for setting. Only marks the setting as updated if the value changed; optionally saves immediately.
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="newValue"></param>
        /// <param name="saveImmediate"></param>
        public void UpdateNewValue(CompanySettings setting, string newValue, bool saveImmediate = false)
        {
            // string.Equals compares ordinally and treats two nulls as equal, so setting null over
            // null does not call Update.
            if (!string.Equals(setting.SettingValue, newValue))
            {
                setting.SettingValue = newValue;
                Update(setting);
            }

            //Determine if we need to save the updated dac - for immediate
            if (saveImmediate)
            {
                // This saves every pending change on this instance's data access object, not just
                // this setting, and it runs even when the value did not change.
                SaveChanges();
            }
        }

        public void Update(CompanySettings companySettings)
        {
            _dac.Update(companySettings);
        }

        public void Delete(CompanySettings companySettings)
        {
            _dac.Delete(companySettings);
        }

        public Result SaveChanges()
        {
            // ONLY save those Items with changed properties
            var changedProperties = _dac.GetAllModifiedOrAddedEntities<CompanySettings>();

            // With nothing added or modified, success is returned without a database save and
            // without refreshing the dictionaries.
            if (changedProperties.Count == 0)
            {
                return new Result { Success = true };
            }

            foreach (var cp in changedProperties)
            {
                // Each changed row is stamped with the active user and machine IDs, the UTC time
                // and the process name, and is then passed to Update so the stamps are saved with
                // it.
                cp.LastModifiedById = GeneralSettings.ActiveUserId;
                cp.LastModifiedTime = System.DateTime.UtcNow;
                cp.LastModifiedByMachineId = GeneralSettings.ActiveMachineId;
                cp.LastModifiedFrom = Process.GetCurrentProcess().ProcessName;

                _dac.Update(cp);
            }

            var result = _dac.SaveChanges();

            //Lastly, refresh the settings dictionaries to ensure that appropriate info is available throughout the application
            ReadAll();

            return result;
        }
    }
}
