namespace LANROTROBlackpointGeneral
{
    using System;
    using System.Collections.Generic;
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
            DEFAULT_PROJECT_ActiveLevelCode,
            DEFAULT_USER_DefaultOrderCluster,
            DEFAULT_USER_MainReportFormat,
            DEFAULT_USER_Messaging,
            DEFAULT_USER_OptionStringAutoExpandOn,
            DEFAULT_USER_PlusMinusReportFormat,
            DEFAULT_USER_RolloutReport,
            DEFAULT_USER_Tooltips,
            DEFAULT_PROJECT_CloneRoofStyles,
            DEFAULT_PROJECT_CollectFile,
            DEFAULT_PROJECT_CollectFormatWithModel,
            DEFAULT_PROJECT_CollectOptions,
            DEFAULT_PROJECT_DefaultCodeSet,
            DEFAULT_PROJECT_LMNNumber,
            DEFAULT_PROJECT_MELVOFEN_ASSOCIATED_MODEL_ID,
            DEFAULT_PROJECT_MelvofenActiveModelFullID,
            DEFAULT_PROJECT_MelvofenActiveModelID,
            DEFAULT_PROJECT_MirrorCode,
            DEFAULT_PROJECT_ModelID,
            DEFAULT_PROJECT_SapCode,
            DEFAULT_PROJECT_UseWebPortal,
            AutoDimBaseOffset,
            AutoDimBlockLayer,
            AutoDimBlockName,
            AutoDimInteriorBlockName,
            AutoDimInteriorIgnoreLimit,
            AutoDimLayer,
            AutoDimOpeningBlockName,
            AutoDimOverallOffset,
            AutoDimStyle,
            AutoDimWallOffset,
            AutoLabelBoxOptionDefault,
            AutoLabelBoxOptionDelta,
            AutoLabelBoxOptionHandle,
            BasePointBlockName,
            BoxOptionLabelDescriptionType,
            BoxOptionLayer,
            BreakOutOptionCodes,
            CloneRoofStyleFormat,
            CollectDirectFromDB,
            CompanyHasUsers,
            ConfigImagesFolder,
            DecimalPlaces,
            DefaultDeepBindLevel,
            ENABLE_SECURITY,
            EnableBlockOverride,
            ExtOptAutoBasePoint,
            ExtOptAutoFolder,
            ExtOptAutoOptionPoint,
            FoundationDiagonalBlockName,
            FramingBlockFile,
            GhostOptionLayer,
            IgnoreZ,
            JoinWallsBlock,
            JoinWallsTol,
            MastersetUpdateSheetTime,
            MaxBoxOptionTextSize,
            MinBoxOptionTextSize,
            MissingBlockFile,
            OPSWriteZipFiles,
            OptionInfoLayer,
            OptionInfoStyle,
            OptionInfoTextSize,
            OptionInfoTextStyle,
            OptionLayer,
            OptionPointBlockName,
            OverrideBlockField,
            PrecisionInPackaging,
            SelectedPortal,
            SkipDuplicateDim,
            WebTrafficCopServiceInterval
        }

        public enum UserSettingsKey
        {
            AWPAuthToken,
            ActiveBusinessUnit,
            LogLevel,
            MasterSetCluster,
            DefaultOrderCluster,
            MainReportFormat,
            Messaging,
            OptionStringAutoExpandOn,
            PlusMinusReportFormat,
            RolloutReport,
            Tooltips
        }

        public enum MachineSettingsKey
        {
        }

        public enum ProjectSettingsKey
        {
            sourceOptionSets,
            SettingsMelvofenModel,
            ActiveModelID,
            ActiveLevelCode,
            CloneRoofStyles,
            CollectFile,
            CollectFormatWithModel,
            CollectOptions,
            DefaultCodeSet,
            LMNNumber,
            MELVOFEN_ASSOCIATED_MODEL_ID,
            MelvofenActiveModelFullID,
            MelvofenActiveModelID,
            MirrorCode,
            ModelID,
            SapCode,
            UseWebPortal
        }

        public const string OPTNAME_ALWAYS = "ALWAYS";
        public const string OPTNAME_NEVER = "NEVER";
        public const string OPTNAME_MASTERSET = "MASTERSET";
        public const string OPTNAME_SOLVE_ELEV = "SOLVE_ELEVATIONS";

        /// <summary>
        /// Licence module codes: the program itself, and its two features.
        /// </summary>
        public const int BLACKPOINT = 1;
        public const int FEATURE_MXF_EXPORT = 2;
        public const int FEATURE_CORE_ACA = 3;

        /// <summary>
        /// The web portals a company can select (SelectedPortal); "None" means no portal.
        /// </summary>
        public static readonly List<string> PORTAL_TYPES = new List<string> { "None", "Sapphire Build" };

        /// <summary>
        /// Folder under a project's root that order output files are written to.
        /// </summary>
        public const string ORDER_OUTPUT_FOLDER = "Orders";

        /// <summary>
        /// Layout of the component grid's unit editor, a file name in the user's folder; like
        /// every Layout_MaterialManager file it goes when the material layouts are reset.
        /// </summary>
        public const string LAYOUT_MATERIALMANAGER_COMPONENT_UNITS_FILEPATH = "Layout_MaterialManager_ComponentUnits.xml";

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
        /// The host service addresses the user has connected to.
        /// </summary>
        public static readonly string DIR_PATH_BLACKPOINT_HOST_SERVICE_HISTORY =
            Path.Combine(DIR_PATH_BLACKPOINT_APPDATA_USER, "HostServiceAddressHistory.xml");

        /// <summary>
        /// Layout of the calc-rule lookup grid.
        /// </summary>
        public static readonly string CALCRULE_LOOKUP_LAYOUT_FILENAME =
            Path.Combine(DIR_PATH_BLACKPOINT_APPDATA_USER, "CalcRuleLookupLayout.xml");

        /// <summary>
        /// Layout of the option string editor's model options grid.
        /// </summary>
        public static readonly string OPTION_STRING_LAYOUT_FILENAME =
            Path.Combine(DIR_PATH_BLACKPOINT_APPDATA_USER, "OptionStringLayout.xml");

        /// <summary>
        /// Folder the program runs from; set at start-up by SetBlackpointDir.
        /// </summary>
        private static string _dirPathBlackpoint = AppDomain.CurrentDomain.BaseDirectory;

        public static void SetBlackpointDir(string directory)
        {
            _dirPathBlackpoint = directory;
        }
    }
}
