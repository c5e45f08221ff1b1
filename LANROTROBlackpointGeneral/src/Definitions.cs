namespace LANROTROBlackpointGeneral
{
    using System;
    using System.IO;

    /// <summary>
    /// Names and paths shared by the programs. The setting key enums hold the SettingKey strings
    /// stored in CompanySettings; a user, machine or project key takes its default from the company
    /// key DEFAULT_USER_, DEFAULT_MACHINE_ or DEFAULT_PROJECT_ plus its own name.
    /// </summary>
    public static class Definitions
    {
        public enum SettingScope
        {
            Company,
            Machine,
            Project,
            User
        }

        public enum CompanySettingsKey
        {
            General_Decimal_Precision,
            ENABLE_CUSTOM_EVENT_LOGGING,
            WebPortalUrl,
            SettingsCompanyNameReplace,
            DEFAULT_USER_AWPAuthToken,
            DEFAULT_USER_ActiveBusinessUnit,
            DEFAULT_USER_LogLevel,
            DEFAULT_USER_MasterSetCluster,
            DEFAULT_PROJECT_sourceOptionSets,
            DEFAULT_PROJECT_SettingsMelvofenModel,
            DEFAULT_PROJECT_ActiveModelID,
            DEFAULT_PROJECT_ActiveLevelCode
        }

        public enum UserSettingsKey
        {
            AWPAuthToken,
            ActiveBusinessUnit,
            LogLevel,
            MasterSetCluster
        }

        public enum MachineSettingsKey
        {
        }

        public enum ProjectSettingsKey
        {
            sourceOptionSets,
            SettingsMelvofenModel,
            ActiveModelID,
            ActiveLevelCode
        }

        public const string OPTNAME_ALWAYS = "ALWAYS";
        public const string OPTNAME_NEVER = "NEVER";
        public const string OPTNAME_MASTERSET = "MASTERSET";
        public const string OPTNAME_SOLVE_ELEV = "SOLVE_ELEVATIONS";

        /// <summary>
        /// Model options file of a project, read from the project root.
        /// </summary>
        public const string FILENAME_MODELOPTIONS = "ModelOptions.xml";

        public static readonly string MACHINE_NAME = Environment.MachineName;

        /// <summary>
        /// The user's own folder for settings, layouts and logs.
        /// </summary>
        public static readonly string DIR_PATH_BLACKPOINT_APPDATA_USER =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Blackpoint");

        /// <summary>
        /// Folder the program runs from; set at start-up by SetBlackpointDir.
        /// </summary>
        public static string DIR_PATH_BLACKPOINT { get; private set; } = AppDomain.CurrentDomain.BaseDirectory;

        public static void SetBlackpointDir(string directory)
        {
            DIR_PATH_BLACKPOINT = directory;
        }
    }
}
