/*
 * Holds the program's shared in-memory data in static DataSets (options, BOM, business units,
 * security, settings, project option sets, ops clusters) and moves tables between them and their
 * sources: the host and core data services, the Melvofen portal loader, and XML files under the
 * project root. Load is the main entry point. It checks connections, recreates the sets through
 * InitializeDataSet, resets settings, then fills master and model options, business units and, if
 * asked, BOM tables. Success is recorded in a shared flag that the XML loaders can also clear. The
 * one-argument LoadTable routes a table name to its set, while the two-argument overload chooses
 * between portal, core service, project XML and host service. Save and insert methods push tables
 * or single rows back through DatabaseServiceWrapper and log failures instead of throwing them.
 */
#region NameSpace References


using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;

using LANROTROBlackpointGeneral;

using SelraLin.EntityFramework;

using VelnoVex.EntityFramework;
using VelnoVex.ErrorControls;
using VelnoVex.Melvofen;
using VelnoVex.Settings;
using VelnoVex.Tools;
using VelnoVex.XML;

using LANROTRODatabaseWrapper;

#endregion NameSpace References

namespace VelnoVex
{
    /// <summary>
    /// Every member is static, so all callers share one copy of each set and flag. Load and
    /// InitializeDataSet replace the set references, so a caller still holding an older DataSet
    /// reference keeps seeing the old data.
    /// </summary>
    public static class MasterData
    {
        #region Private Static Variables

        /* Variable Initialoziations and definitions */

        // True when the background data is loaded from a background thread
        private static bool _isBackgroundDataLoaded = false;

        /// <summary>
        /// Characterize the current database version
        /// </summary>
        public static string DatabaseVersion = "3.0";

        /* Root Program  */
        public enum RootProgramType { ACA, REVIT, STANDALONE };

        /* Data Loading */
        private static bool _isValidDataLoaded = true;

        /* Data Tables */
        // DataSet for storing Business Unit information.
        private static DataSet _businessUnitDataSet = null;

        // DataSet for storing Security information.
        private static DataSet _securityDataSet = null;

        // DataSet for storing Models information.
        private static DataSet _modelsDataSet = null;

        // DataSet for storing the Master BOM information.
        private static DataSet _masterBOMDataSet = null;

        // DataSet for storing the Master options.
        private static DataSet _masterOptionsDataSet = null;

        // DataSet for storing the Master OpsClusters
        private static DataSet _opsClustersDataSet = null;

        // DataSet for storing the Project options.
        private static DataSet _projectMasterOptionsDataSet = null;

        // DataSet for storing the Ext Master options.
        private static DataSet _extMasterOptionsDataSet = null;

        // DataSet for storing the OptionSet Sources options.
        private static DataSet _optionSetSources = null;

        // DataTable for storing the General Settings file
        private static DataSet _settingsDataSet;

        /* Project-Specific Variables */
        private static bool _isActiveProject = false;

        /* Program Runtime Options */
        // True if the MasterData has been called from
        // the OrderSubmitter
        private static bool _isFromOrderSubmitter = false;

        // True if Host Service Database Connection is valid
        private static bool _isValidDatabaseConnection = true;

        // Execution root of the current project
        private static string _projectRootDirectory = null;

        // Collected item Definitions
        private static CollectedItemDefinitionsBC _itemDefinitionsBC = new CollectedItemDefinitionsBC();

        // Construct List
        private static ConstructBlacklistBC _constructListBC = null;

        #endregion Private Static Variables

        #region Public Variables

        /// <summary>
        /// status of background data loaded
        /// </summary>
        public static bool IsBackgroundDataLoaded
        {
            get => _isBackgroundDataLoaded;
            set => _isBackgroundDataLoaded = value;
        }

        /// <summary>
        /// valid data loaded status
        /// </summary>
        public static bool IsValidDataLoaded
        {
            // The setter writes the same field that Load returns. LoadXMLTable and the project
            // option-set branch of LoadTable assign false here, so a failure there makes a running
            // Load return false. The field starts true, and each Load overwrites it with its first
            // connection check.
            get => _isValidDataLoaded;
            set => _isValidDataLoaded = value;
        }

        /// <summary>
        /// Business Unit Names data from extMasterOptions
        /// </summary>
        public static DataSet BusinessUnitDataSet
        {
            // Replaced as a whole by LoadBusinessUnitData. It stays null until that runs, and
            // InitializeDataSet does not recreate it.
            get => _businessUnitDataSet;
            set => _businessUnitDataSet = value;
        }

        /// <summary>
        /// Security dataset from security_db
        /// </summary>
        public static DataSet SecurityDataSet
        {
            // Replaced by LoadSecurityData, which also adds the two relations between its tables.
            get => _securityDataSet;
            set => _securityDataSet = value;
        }

        /// <summary>
        /// Model level information dataset
        /// </summary>
        public static DataSet ModelsDataSet
        {
            get => _modelsDataSet;
            set => _modelsDataSet = value;
        }

        /// <summary>
        /// Dataset of MasterBOM tables
        /// </summary>
        public static DataSet MasterBOMDataSet
        {
            // InitializeDataSet creates this set only when loadMaterial is true. After a Load
            // without material data it keeps the previous set, or null if none was ever made.
            get => _masterBOMDataSet;
            set => _masterBOMDataSet = value;
        }

        /// <summary>
        /// Dataset of MasterOptions tables (includes SpecialBlocks)
        /// </summary>
        public static DataSet MasterOptionsDataSet
        {
            // InitializeDataSet replaces this with a new set holding only empty SolveOptions and
            // ModelOptions tables. MasterOptions, ExtendedModelOptions and the other option tables
            // are added by the later loads.
            get => _masterOptionsDataSet;
            set => _masterOptionsDataSet = value;
        }

        /// <summary>
        /// OpsClusters dataset (loaded from control_db)
        /// </summary>
        public static DataSet OpsClustersDataSet
        {
            get => _opsClustersDataSet;
            set => _opsClustersDataSet = value;
        }

        /// <summary>
        /// Dataset of ProjectMasterOptions tables
        /// </summary>
        public static DataSet ProjectMasterOptionsDataSet
        {
            // LoadTable clears this set and refills it by merging project XML files, so its rows
            // depend on the sourceOptionSets project setting at load time.
            get => _projectMasterOptionsDataSet;
            set => _projectMasterOptionsDataSet = value;
        }

        /// <summary>
        /// Dataset of ExtMasterOptions tables
        /// </summary>
        public static DataSet ExtMasterOptionsDataSet
        {
            get => _extMasterOptionsDataSet;
            set => _extMasterOptionsDataSet = value;
        }

        /// <summary>
        /// Dataset of OptionSetSources tables
        /// </summary>
        public static DataSet OptionSetSources
        {
            // Its OptionSetSources table supplies the NAME values that the sourced project
            // option-set load turns into file names, so it must be loaded before that branch runs.
            get => _optionSetSources;
            set => _optionSetSources = value;
        }

        /// <summary>
        /// Dataset of company settings
        /// </summary>
        public static DataSet SettingsDataSet
        {
            get => _settingsDataSet;
            set => _settingsDataSet = value;
        }

        /// <summary>
        /// status of the active project
        /// </summary>
        public static bool IsActiveProject
        {
            get => _isActiveProject;
            set => _isActiveProject = value;
        }

        /// <summary>
        /// project root directory location in filesystem
        /// </summary>
        public static string ProjectRootDirectory
        {
            get => _projectRootDirectory;
            set => _projectRootDirectory = value;
        }

        /// <summary>
        /// status for if the OrderSubmitter is active
        /// </summary>
        public static bool IsFromOrderSubmitter
        {
            get => _isFromOrderSubmitter;
            set => _isFromOrderSubmitter = value;
        }

        /// <summary>
        /// status if the database connection is valid
        /// </summary>
        public static bool IsValidDatabaseConnection
        {
            // Load does not update this flag; the result of its own connection check goes into
            // IsValidDataLoaded instead.
            get => _isValidDatabaseConnection;
            set => _isValidDatabaseConnection = value;
        }

        /// <summary>
        /// Collected item definitions singleton, used for BOM and OpsCluster numbering
        /// </summary>
        public static CollectedItemDefinitionsBC ItemDefinitionsBC
        {
            // LoadMaterialData replaces this object with a new one, and every GetObject lookup
            // below reads whichever instance is current. Lookups made before material data loads
            // use the instance created when the class was first used.
            get => _itemDefinitionsBC;
            set => _itemDefinitionsBC = value;
        }

        /// <summary>
        /// Construct list singleton, used for the Exclude atomic reference display.
        /// </summary>
        public static ConstructBlacklistBC ConstructListBC
        {
            get => _constructListBC;
            set => _constructListBC = value;
        }

        /// <summary>
        /// Left unset, this auto-property holds the enum's zero value, which is ACA, the first
        /// member.
        /// </summary>
        public static RootProgramType RootProgram { get; set; }

        /// <summary>
        /// SollaNix job and model that the rollout is uploaded to.
        /// </summary>
        public static Galnetra.WebApi.Shared.Resources.JobResource ActiveJob { get; set; }

        /// <summary>
        /// Set by callers together with ActiveJob; this class only stores it.
        /// </summary>
        public static Galnetra.WebApi.Shared.Resources.ModelResource ActiveModel { get; set; }

        /// <summary>
        /// The project's active model (project setting ActiveModelID).
        /// </summary>
        public static string ActiveModelID => GeneralSettings.GetProjectSettingValue(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.ActiveModelID);

        #endregion Public Variables

        #region Public Methods

        /// <summary>
        /// Update Material data in RAM in MasterBOM Dataset
        /// </summary>
        public static void ReplaceBomTable(string SourceTableName, DataTable dtTemp)
        {
            // The first column of dtTemp becomes an auto-incrementing single-column primary key
            // before the swap. The old table must leave the set before dtTemp is added, because a
            // DataSet rejects two tables with the same name; this holds when dtTemp's name equals
            // SourceTableName. Exceptions are caught and logged rather than passed to the caller,
            // for example Remove on a name not in the set, or a table with no columns.
            try
            {
                var ComponentColumns = new DataColumn[1];

                ComponentColumns[0] = dtTemp.Columns[0];
                ComponentColumns[0].AutoIncrement = true;

                dtTemp.PrimaryKey = ComponentColumns;

                MasterBOMDataSet.Tables.Remove(SourceTableName);
                MasterBOMDataSet.Tables.Add(dtTemp);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "ReplaceBomTable", ex.Message);
            }
        }

        /// <summary>
        /// True once InitializeDataSet has created the MasterData objects.
        /// </summary>
        private static bool _hasBeenInitialized;

        /// <summary>
        /// Set by InitializeDataSet and never cleared in this class.
        /// </summary>
        public static bool HasBeenInitialized => _hasBeenInitialized;

        /// <summary>
        /// Recreates every set it manages, including the BOM set.
        /// </summary>
        public static void InitializeDataSet()
        {
            InitializeDataSet(true);
        }

        /// <summary>
        /// Replaces the option, settings, project option, source, model and ops-cluster sets with
        /// new empty ones, so every table in them must be reloaded afterwards. The business unit
        /// and security sets are left as they are.
        /// </summary>
        public static void InitializeDataSet(bool loadMaterial)
        {
            _opsClustersDataSet = new DataSet("OpsClustersDataSet");
            _masterOptionsDataSet = new DataSet("MasterOptions");
            _extMasterOptionsDataSet = new DataSet("ExtMasterOptions");
            _projectMasterOptionsDataSet = new DataSet("ProjectMasterOptionSets");
            _settingsDataSet = new DataSet("GeneralSettings");
            _optionSetSources = new DataSet("OptionSetSources");
            _modelsDataSet = new DataSet("Models");
            if (loadMaterial)
            {
                _masterBOMDataSet = new DataSet("MasterBOMDataSet");
            }

            var ModelOptionColumns = new DataColumn[1];

            // DataColumnCollection.Add(string) creates string columns. OptionName then becomes the
            // key, so a second SolveOptions row with the same name is rejected.
            var dt = new DataTable("SolveOptions");

            dt.Columns.Add("OptionName");
            dt.Columns.Add("Description");

            MasterOptionsDataSet.Tables.Add(dt);

            ModelOptionColumns[0] = MasterOptionsDataSet.Tables["SolveOptions"].Columns[0];
            MasterOptionsDataSet.Tables["SolveOptions"].PrimaryKey = ModelOptionColumns;

            //Added Model Options DataSet, because the two do not share the same data model (MasterOptionsID)
            var ModelOptionsTable = new DataTable("ModelOptions");

            // ModelOptions starts with MasterOptionsID. AdjustModelOptions takes that column's
            // presence as the sign of a fresh table: it removes the column and keys the table on
            // OptionName instead.
            ModelOptionsTable.Columns.Add("MasterOptionsID");
            ModelOptionsTable.Columns.Add("OptionName");
            ModelOptionsTable.Columns.Add("Description");

            if (MasterOptionsDataSet.Tables.Contains("ModelOptions"))
            {
                MasterOptionsDataSet.Tables.Remove("ModelOptions");
            }

            MasterOptionsDataSet.Tables.Add(ModelOptionsTable);

            _hasBeenInitialized = true;
        }

        /// <summary>
        /// Logs a critical entry only when the check fails and either silentMode is set or ops mode
        /// is on. In any other case a failure just returns false and leaves reporting to the
        /// caller.
        /// </summary>
        private static bool ValidateDatabaseConnection(bool silentMode)
        {
            bool isValid = DatabaseTools.IsValidServiceDatabase();

            if (!isValid)
            {
                if ((silentMode == true) || (GeneralSettings.IsOpsMode() == true))
                {
                    var Reason =
                        string.Format(
                                        "Service connection is invalid.\nPlease check host address and data source in connection settings");

                    SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Critical, "MASTERDATA", "Load", Reason);
                }
            }

            return isValid;
        }

        /// <summary>
        /// Same pattern as ValidateDatabaseConnection, but tests the portal through
        /// MelvofenAPI.TestConnection. Load calls it only when the Melvofen model is in use.
        /// </summary>
        private static bool ValidateWebPortalConnection(bool silentMode)
        {
            bool isValid = MelvofenAPI.TestConnection();

            if (!isValid)
            {
                if ((silentMode == true) || (GeneralSettings.IsOpsMode() == true))
                {
                    SBErrorLog.CreateEntryAndNotify(
                        LANROTROBlackpointGeneral.ErrorControls.eErrorType.Critical,
                        "MASTERDATA", "ValidateWebPortalConnection",
                        "The connection to the Sapphire Build Web Portal is invalid.  Please check Web Portal Address in Settings and confirm that the portal is available.");
                }
            }

            return isValid;
        }


        /// <summary>
        /// The steps run in order. The host-service database is checked first, and only then are
        /// the sets rebuilt, so a failed check returns false with the previously loaded data left
        /// alone. Settings are reset before UsingMelvofenModel is read, so the web portal check and the
        /// table sources follow the current settings.
        /// </summary>
        public static bool Load(bool loadMaterial, bool silentMode)
        {

            // Each step writes a trace entry before it runs, so the last entry shows which step a
            // failed load had reached.
            TraceTools.AddInitializationLogEntry(
                string.Format
                   ("   MasterData.Load(): start  loadMaterial={0}, silentMode={1}",
                       loadMaterial, silentMode), false);


            // This overwrites any false left by an earlier load, so the status starts fresh on
            // each call.
            _isValidDataLoaded = ValidateDatabaseConnection(silentMode);

            TraceTools.AddInitializationLogEntry(
                string.Format
                    ("   MasterData.Load(): _isValidDataLoaded= {0}", _isValidDataLoaded), false);


            //if validation fails - exit
            if (!_isValidDataLoaded) return false;


            // From here on the old set references are replaced, so the steps below fill fresh,
            // nearly empty sets.
            TraceTools.AddInitializationLogEntry(
                string.Format
                ("   MasterData.Load(): InitializeDataSet(): loadMaterial= {0}", loadMaterial), false);

            // initialize MasterData objects
            InitializeDataSet(loadMaterial);


            TraceTools.AddInitializationLogEntry(
                string.Format
                ("   MasterData.Load(): SettingsBC.ReadAll()"), false);

            // Must run before UsingMelvofenModel is queried below, because the answer also decides
            // where the option tables are loaded from.
            GeneralSettings.ResetSettings();

            TraceTools.AddInitializationLogEntry(
                string.Format
                    ("   MasterData.Load(): GeneralSettings.UsingMelvofenModel() = {0}", GeneralSettings.UsingMelvofenModel()), false);

            // The sets have already been recreated at this point, so a false return from the
            // portal check leaves them holding only the empty tables from InitializeDataSet.
            if (GeneralSettings.UsingMelvofenModel())
            {
                _isValidDataLoaded = ValidateWebPortalConnection(silentMode);

                TraceTools.AddInitializationLogEntry(
                    string.Format
                    ("   MasterData.Load(): ValidateWebPortalConnection() = {0}", _isValidDataLoaded), false);

                if (!_isValidDataLoaded) return false;
            }

            TraceTools.AddInitializationLogEntry(
                  string.Format
                     ("   MasterData.Load(): MasterData.LoadTable('MasterOptions')"), false);


            // MasterOptions must be loaded first, because the later model option steps compare
            // OptionName values against it. These are CleanModelOptions,
            // FillMissingOptionTableInfo and the ExtendedModelOptions join.
            LoadTable("MasterOptions", _masterOptionsDataSet);


            TraceTools.AddInitializationLogEntry(
                string.Format
                    ("   MasterData.Load(): AdjustModelOptions()"), false);


            // ModelOptions is still the empty table from InitializeDataSet and still has
            // MasterOptionsID. This call strips that column, runs CleanModelOptions and keys the
            // table on OptionName, and the load below then works on that reshaped table.
            AdjustModelOptions();

            TraceTools.AddInitializationLogEntry(
                string.Format
                      ("   MasterData.Load(): MasterData.LoadTable('ModelOptions')"), false);


            // This goes through the two-argument overload. With the Melvofen model the portal
            // loader fills the table; otherwise the project's model options XML is read into a
            // copy of the reshaped schema and pruned of names missing from MasterOptions. No
            // AdjustModelOptions call follows on this path.
            LoadTable("ModelOptions", _masterOptionsDataSet);

            // Built after both option tables are in place, because the join reads them through
            // GetDataTable.
            CreateExtendedModelOptionsTable();

            TraceTools.AddInitializationLogEntry(
                string.Format
                      ("   MasterData.Load(): LoadBusinessUnitData()"), false);

            // The true or false result is not checked, so a business unit failure does not change
            // Load's return value.
            LoadBusinessUnitData();

            TraceTools.AddInitializationLogEntry(
                string.Format
                ("   MasterData.Load(): loadMaterial = {0}", loadMaterial), false);

            if (loadMaterial)
            {
                TraceTools.AddInitializationLogEntry(
                    string.Format
                    ("   MasterData.Load(): LoadMaterialData()"), false);

                // Only this step fills the BOM set. With loadMaterial false, the BOM set from an
                // earlier load, if any, stays in place.
                LoadMaterialData();
            }

            TraceTools.AddInitializationLogEntry(
                string.Format
                ("   MasterData.Load(): _isValidDataLoaded={0}", _isValidDataLoaded), false);

            // The result is false when any LoadXMLTable call above failed, because that method
            // clears the same flag. For example, an unreadable model options XML lets both
            // connection checks pass, yet Load still returns false.
            return _isValidDataLoaded;
        }

        /// <summary>
        /// Rebuilds ExtendedModelOptions from ModelOptions and MasterOptions matched on OptionName.
        /// Any existing copy is removed first, because the set cannot hold two tables with that
        /// name.
        /// </summary>
        private static void CreateExtendedModelOptionsTable()

        {
            string SExtModelOption = "ExtendedModelOptions";

            if (_masterOptionsDataSet.Tables.Contains(SExtModelOption))
            {
                _masterOptionsDataSet.Tables.Remove(SExtModelOption);
            }

            // GetDataTable asks LoadTable for either input table when it is not yet in the master
            // options set.
            var Ext_Model_Option = DatabaseTools.DataTableJoinLINQ<string>(GetDataTable("ModelOptions"), GetDataTable("MasterOptions"), "OptionName", "OptionName");

            Ext_Model_Option.TableName = SExtModelOption;

            // AcceptChanges marks the joined rows as unchanged, so code that checks row states
            // does not see them as pending inserts.
            Ext_Model_Option.AcceptChanges();

            _masterOptionsDataSet.Tables.Add(Ext_Model_Option);
        }

        // DataSet of combined option file
        private static void LoadMaterialData()
        {
            // This one-element array is reused to set the single-column key of each BOM table
            // below.
            var Columns = new DataColumn[1];

            //GET ALL THE BOM DATA LOADED HERE
            //CHECK TO SEE IF THESE VIEWS EXIST, BECAUSE THEY ARE NO LONGER TABLES IN THE DB

            GeneralSettings.IsUnitView = true;
            // Each view flag starts true and turns false only when a client table of that name
            // exists, so an absent table is treated as a view.
            if (DatabaseServiceWrapper.IsClientTablePresent("Units"))
            {
                GeneralSettings.IsUnitView = false;
            }

            GeneralSettings.IsComponentView = true;
            if (DatabaseServiceWrapper.IsClientTablePresent("Components"))
            {
                GeneralSettings.IsComponentView = false;
            }

            GeneralSettings.IsActivityView = true;
            if (DatabaseServiceWrapper.IsClientTablePresent("Activity"))
            {
                GeneralSettings.IsActivityView = false;
            }

            GeneralSettings.IsCategoryView = true;
            if (DatabaseServiceWrapper.IsClientTablePresent("Category"))
            {
                GeneralSettings.IsCategoryView = false;
            }

            // All tables are loaded before the keys below are set. That code looks up each table
            // and column by name, and this method has no catch, so a missing one throws to Load's
            // caller.
            LoadTable("PackageInfo", _masterBOMDataSet);
            LoadTable("SubPackages", _masterBOMDataSet);
            LoadTable("SubComponents", _masterBOMDataSet);

            //New DataTables

            LoadTable("SubComponentsCustomData", _masterBOMDataSet);

            LoadTable("SubComponentsCustomFields", _masterBOMDataSet);

            LoadTable("Components", _masterBOMDataSet);

            // DatabaseVersion is a public field initialized to "3.0", so these two tables load
            // unless a caller has changed it.
            if (DatabaseVersion.Equals("3.0"))
            {
                LoadTable("CalcRules", _masterBOMDataSet);
                LoadTable("OptionStringConditions", _masterBOMDataSet);
            }

            LoadTable("Category", _masterBOMDataSet);
            LoadTable("Activity", _masterBOMDataSet);
            LoadTable("ActivityUse", _masterBOMDataSet);
            LoadTable("BOMUse", _masterBOMDataSet);
            LoadTable("BOMPhase", _masterBOMDataSet);
            LoadTable("Location", _masterBOMDataSet);

            // Each ID column is made auto-incrementing and set as its table's primary key, so new
            // rows get IDs and Rows.Find works by ID. Setting a key throws if the loaded IDs are
            // not unique.
            Columns[0] = _masterBOMDataSet.Tables["Components"].Columns["ComponentID"];
            Columns[0].AutoIncrement = true;

            _masterBOMDataSet.Tables["Components"].PrimaryKey = Columns;


            Columns[0] = _masterBOMDataSet.Tables["PackageInfo"].Columns["PackageID"];

            _masterBOMDataSet.Tables["PackageInfo"].PrimaryKey = Columns;
            Columns[0].AutoIncrement = true;

            Columns[0] = _masterBOMDataSet.Tables["SubPackages"].Columns["SubPackageID"];
            Columns[0].AutoIncrement = true;

            _masterBOMDataSet.Tables["SubPackages"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["CalcRules"].Columns["RuleID"];
            Columns[0].AutoIncrement = true;
            _masterBOMDataSet.Tables["CalcRules"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["OptionStringConditions"].Columns["ConditionID"];
            Columns[0].AutoIncrement = true;
            _masterBOMDataSet.Tables["OptionStringConditions"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["SubComponents"].Columns["SubComponentID"];
            Columns[0].AutoIncrement = true;

            _masterBOMDataSet.Tables["SubComponents"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["Category"].Columns["CategoryID"];
            Columns[0].AutoIncrement = true;
            _masterBOMDataSet.Tables["Category"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["Activity"].Columns["ActivityID"];
            Columns[0].AutoIncrement = true;
            _masterBOMDataSet.Tables["Activity"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["ActivityUse"].Columns["ActivityUseID"];
            Columns[0].AutoIncrement = true;
            _masterBOMDataSet.Tables["ActivityUse"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["BOMUse"].Columns["BOMUseID"];
            Columns[0].AutoIncrement = true;
            _masterBOMDataSet.Tables["BOMUse"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["BOMPhase"].Columns["BOMPhaseID"];
            Columns[0].AutoIncrement = true;
            _masterBOMDataSet.Tables["BOMPhase"].PrimaryKey = Columns;

            Columns[0] = _masterBOMDataSet.Tables["Location"].Columns["LocationID"];
            Columns[0].AutoIncrement = true;
            _masterBOMDataSet.Tables["Location"].PrimaryKey = Columns;

            // The UnitsBC object is local, and this method keeps no reference to it after
            // ReadAll(true) returns.
            var dbUnitsBC = new UnitsBC();
            dbUnitsBC.ReadAll(true);

            // A fresh definitions object replaces the shared one. ReadAll runs only when the new
            // object's dictionary is null or empty.
            _itemDefinitionsBC = new CollectedItemDefinitionsBC();

            if (_itemDefinitionsBC.CollectedItemDefinitionDictionary == null ||
                _itemDefinitionsBC.CollectedItemDefinitionDictionary.Count == 0)
            {
                _itemDefinitionsBC.ReadAll(true);
            }
        }

        /// <summary>
        /// Reports ModelOptions rows whose OptionName has no match in MasterOptions as a single
        /// warning; no rows are removed here. In ops mode it returns at once, without reloading
        /// MasterOptions or reporting anything.
        /// </summary>
        public static void CleanModelOptions()
        {
            if (GeneralSettings.IsOpsMode())
            {
                return;
            }

            // CLEAN THE MODEL OPTIONS DATA
            LoadTable("MasterOptions");

            // Names are compared after Trim and ToLower, so " Deck" in ModelOptions matches "deck"
            // in MasterOptions. The query is deferred, so Count() and CopyToDataTable each rerun
            // the nested scan. For 200 model rows and 500 master rows that is up to 100,000
            // comparisons per run.
            var RowsToDelete = from model in MasterOptionsDataSet.Tables["ModelOptions"].AsEnumerable()
                               where !(from master in
                                           MasterOptionsDataSet.Tables["MasterOptions"].AsEnumerable()
                                       where model["OptionName"].ToString().Trim().ToLower() ==
                                                 master["OptionName"].ToString().Trim().ToLower() &&
                                             model["OptionName"].ToString().Trim().ToLower() ==
                                                 master["OptionName"].ToString().Trim().ToLower()
                                       select master).Any()
                               select model;

            // The count guard is needed because CopyToDataTable throws on an empty sequence.
            if (RowsToDelete.Count() > 0)
            {
                var missingOptions = RowsToDelete.CopyToDataTable();

                var errorMessage = "There are Model Options which do not exist in Master Options.";

                // The fix advice added to the message depends on whether the Melvofen model is in
                // use.
                var preferMelvofen = GeneralSettings.UsingMelvofenModel();

                if (preferMelvofen)
                {
                    errorMessage = string.Format("{0}\n{1}", errorMessage, "\nPlease fix from Sapphire Build Portal by adding Master Options.\nOr remove these Model Options:\n");
                }
                else
                {
                    errorMessage = string.Format(
                                                    "{0}\n{1}", errorMessage, "\nTo fix: navigate to Model Options.\nUncheck missing Model Options to remove them.\nOr right-click to add to Master Options.\n");
                }

                if (missingOptions.Rows.Count > 0)
                {
                    // Missing names are appended one per line, so missing options A and B end the
                    // message with a line A and a line B.
                    foreach (DataRow mo in missingOptions.Rows)
                    {
                        errorMessage = string.Format("{0}\n{1}", errorMessage, mo["OptionName"]);
                    }
                }

                if (!GeneralSettings.IsOpsMode())
                {
                    string header = "Missing Master Options";
                    if (preferMelvofen)
                    {
                        header += " - from MELVOFEN";
                    }
                }

                // Logged as a warning only, so a mismatch neither stops loading nor changes
                // IsValidDataLoaded.
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Warning, "MASTERDATA", "CleanModelOptions", errorMessage);
            }
        }

        /// <summary>
        /// Picks the DataSet that tableName belongs to. Any name not listed below is loaded into
        /// the BOM set. The result is false only when a Melvofen load for ModelOptions or a
        /// SpecialBlocks load reports failure. Failures in the project option files show up through
        /// IsValidDataLoaded, not through this return value.
        /// </summary>
        public static bool LoadTable(string tableName)
        {
            // isDataLoaded stays true for every case except the two whose branch assigns it.
            bool isDataLoaded = true;

            switch (tableName)
            {
                // Units goes into the BOM set through the two-argument overload, the same way the
                // default case does.
                case ("Units"):
                    LoadTable(tableName, _masterBOMDataSet);
                    break;

                case ("CompanySettings"):
                    LoadTable(tableName, _settingsDataSet);
                    break;

                case ("OptionCategory"):
                case ("OptionLocation"):
                case ("MasterOptions"):
                    LoadTable(tableName, _masterOptionsDataSet);
                    break;

                case ("SolveOptions"):
                    // SolveOptions is read from the project folder, using the file name from
                    // settings, into the table InitializeDataSet created. A missing file leaves
                    // that table as it was.
                    LoadXMLTable(GeneralSettings.SolveOptionsFileName, tableName, _masterOptionsDataSet);
                    break;

                case ("ModelOptions"):
                    // With the Melvofen model, model options come from the portal. Without it, they
                    // come from the project's model options XML file and are then adjusted.
                    if (GeneralSettings.UsingMelvofenModel())
                    {
                        isDataLoaded = MelvofenDataLoader.LoadMelvofenData(tableName, _masterOptionsDataSet);
                    }
                    else
                    {
                        LoadXMLTable(Definitions.FILENAME_MODELOPTIONS, tableName, _masterOptionsDataSet);
                        // AdjustModelOptions acts only while ModelOptions still has
                        // MasterOptionsID. Once the table has been reshaped, this call changes
                        // nothing.
                        AdjustModelOptions();
                    }
                    break;

                case ("SpecialBlocks"):
                    // The two-argument overload sends SpecialBlocks to the host service and
                    // returns that overload's result.
                    isDataLoaded = LoadTable(tableName, _masterOptionsDataSet); break;

                case ("ExtMasterOptionSetNames"):
                case ("ExtMasterOptionSets"):
                    LoadTable(tableName, _extMasterOptionsDataSet);
                    break;

                case ("BusinessUnitLinks"):
                case ("BusinessUnits"):
                case ("TableList"):
                    LoadTable(tableName, _businessUnitDataSet);
                    // Only BusinessUnits gets the view column change afterwards; the other two
                    // tables in this group are stored as loaded.
                    if (tableName.Equals("BusinessUnits"))
                    {
                        BusinessUnitTools.AlterBusinessUnitViewColumns();
                    }
                    break;

                case ("OptionSetSources"):
                    // OptionSetSources bypasses the two-argument overload and always comes
                    // straight from the host service.
                    LoadTableFromServices(tableName, _optionSetSources);
                    break;

                case ("ProjectMasterOptionSetNames"):
                case ("ProjectMasterOptionSetOpts"):
                    // The sourceOptionSets project setting picks between one file per source and
                    // the single ProjectMasterOptionSets.xml.
                    bool sourced = GeneralSettings.GetProjectSettingValue<bool>(Definitions.ProjectSettingsKey.sourceOptionSets);

                    // Copy keeps the schema and Clear then drops its rows, giving an empty staging
                    // set with the right tables. The live set is cleared too, so the merges below
                    // rebuild it from the files alone.
                    DataSet TempProjectMasterOptions = ProjectMasterOptionsDataSet.Copy();
                    TempProjectMasterOptions.Clear();
                    ProjectMasterOptionsDataSet.Clear();

                    if (sourced)
                    {
                        //Load XML files with name key combination except _UNSOURCED
                        foreach (DataRow dr in OptionSetSources.Tables["OptionSetSources"].Rows)
                        {
                            // Each source NAME becomes a file name; for example, NORTH gives
                            // ProjectMasterOptionSets_NORTH.xml under the project root.
                            // LoadXMLTable receives this full path, and when the root is absolute,
                            // Path.Combine inside it keeps the path as is.
                            string xmlFile = Path.Combine(ProjectRootDirectory, string.Format("ProjectMasterOptionSets_{0}.xml", dr["NAME"].ToString()));

                            try
                            {
                                // When the file exists, LoadXMLTable swaps in tables read from it,
                                // so the staging set holds that file's rows, and Merge adds them
                                // to the live set.
                                LoadXMLTable(xmlFile, "ProjectMasterOptionSetNames", TempProjectMasterOptions);
                                LoadXMLTable(xmlFile, "ProjectMasterOptionSetOpts", TempProjectMasterOptions);

                                ProjectMasterOptionsDataSet.Merge(TempProjectMasterOptions);
                            }
                            catch (Exception ex)
                            {
                                // A failure for one source is logged, and the loop goes on with
                                // the next source. This catch does not clear IsValidDataLoaded;
                                // only LoadXMLTable can do that on this path.
                                string warning = "Possible duplicate entries found in ProjectMasterOptionSet*.XML files, please fix. ";
                                warning += "If you have backups of these XML files, please store them in a different location.";

                                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "LoadTable",
                                string.Format("{0}\n{1}", warning, ex.Message));
                            }
                        }

                        // The UNSOURCED file is read last and only if it exists. A failure here
                        // also marks the load invalid.
                        string xmlFileUnsourced = Path.Combine(ProjectRootDirectory, "ProjectMasterOptionSets_UNSOURCED.xml");
                        if (File.Exists(xmlFileUnsourced))
                        {
                            try
                            {
                                LoadXMLTable(xmlFileUnsourced, "ProjectMasterOptionSetNames", TempProjectMasterOptions);
                                LoadXMLTable(xmlFileUnsourced, "ProjectMasterOptionSetOpts", TempProjectMasterOptions);

                                ProjectMasterOptionsDataSet.Merge(TempProjectMasterOptions);
                            }
                            catch (Exception ex)
                            {
                                string warning = "Possible duplicate entries found in ProjectMasterOptionSet_UNSOURCED.XML files, please fix. ";
                                warning += "If you have backups of these XML files, please store them in a different location.";

                                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "LoadTable",
                                string.Format("{0}\n{1}", warning, ex.Message));

                                IsValidDataLoaded = false;
                            }
                        }
                    }
                    else
                    {
                        try

                        {
                            // Without sourcing only this single file is read. If it is missing,
                            // the staging tables stay empty, so the live set stays cleared.
                            string xmlFile = Path.Combine(ProjectRootDirectory, "ProjectMasterOptionSets.xml");

                            LoadXMLTable(xmlFile, "ProjectMasterOptionSetNames", TempProjectMasterOptions);
                            LoadXMLTable(xmlFile, "ProjectMasterOptionSetOpts", TempProjectMasterOptions);

                            ProjectMasterOptionsDataSet.Merge(TempProjectMasterOptions);
                        }
                        catch (Exception ex)
                        {
                            string warning = "Possible duplicate entries found in ProjectMasterOptionSet.XML files, please fix. ";
                            warning += "If you have backups of these XML files, please store them in a different location.";

                            SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "MasterData", "Load Table",
                            string.Format("{0}\n{1}", warning, ex.Message));

                            IsValidDataLoaded = false;
                        }
                    }

                    break;

                default:
                    //Assume we are working on a BOM table
                    LoadTable(tableName, _masterBOMDataSet);
                    break;
            }

            return isDataLoaded;
        }

        /// <summary>
        /// The MasterOptionsID check makes this a one-time reshaping of each new ModelOptions
        /// table: once the column is gone, later calls return without doing anything.
        /// </summary>
        private static void AdjustModelOptions()
        {
            if (MasterOptionsDataSet.Tables["ModelOptions"].Columns.Contains("MasterOptionsID"))
            {
                MasterOptionsDataSet.Tables["ModelOptions"].Columns.Remove("MasterOptionsID");
                // AcceptChanges marks every row unchanged, so rows that were just read no longer
                // count as pending inserts.
                MasterOptionsDataSet.Tables["ModelOptions"].AcceptChanges();

                // CleanModelOptions only reports names missing from MasterOptions, and outside ops
                // mode it reloads MasterOptions first.
                CleanModelOptions();

                // search for duplicates and remove them !!!!!
                List<string> duplicateNames = DatabaseTools.RemoveDataSetDuplicates(MasterOptionsDataSet, "ModelOptions", "OptionName");

                // If the helper returns A and B, the error reads "Duplicate OptionNames found: A,
                // B". Loading carries on either way.
                if (duplicateNames.Count > 0)
                {
                    string errMessage = string.Format("Duplicate OptionNames found: {0}",
                                                          string.Join(", ", duplicateNames));

                    SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "MASTERDATA", "CreateAndLoadProjectXMLTables", errMessage);
                }

                // The key is set only after duplicates are removed, because DataTable refuses a
                // primary key over a column whose values are not unique.
                var ModelOptionColumns = new DataColumn[1];
                ModelOptionColumns[0] = MasterOptionsDataSet.Tables["ModelOptions"].Columns["OptionName"];
                MasterOptionsDataSet.Tables["ModelOptions"].PrimaryKey = ModelOptionColumns;
            }
        }

        /// <summary>
        /// Resolves strFileName against the project root.
        /// </summary>
        public static bool LoadXMLTable(string strFileName, string strTableName, DataSet dset)
        {
            return LoadXMLTable(strFileName, strTableName, dset, true);
        }

        /// <summary>
        /// Returns true both after a successful read and when the file does not exist; in the
        /// second case the target table is left as it was. dset must already hold a table named
        /// strTableName, because its schema is cloned for the read. Without that table, the outer
        /// catch returns false and clears IsValidDataLoaded.
        /// </summary>
        public static bool LoadXMLTable(string strFileName, string strTableName, DataSet dset, bool IsFromCurrentProject)
        {
            bool Success = true;
            string strFilePath = "";

            try
            {
                if (IsFromCurrentProject)
                {
                    string strProjPath = _projectRootDirectory;

                    // With no project root, a project-relative load returns false at once, without
                    // logging and without touching IsValidDataLoaded.
                    if (string.IsNullOrEmpty(strProjPath))
                    {
                        Success = false;
                        return Success;
                    }

                    strFilePath = Path.Combine(strProjPath, strFileName);
                }
                else
                {
                    strFilePath = strFileName;
                }

                DataTable TargetDataTable = dset.Tables[strTableName];

                if (!File.Exists(strFilePath))
                {
                    return true;
                }
                else
                {
                    // The file is read into an empty copy of the target's schema, and the target
                    // is swapped out only after ReadXml succeeds. A failed read therefore leaves
                    // the existing table and its rows in place.
                    var dtSource = TargetDataTable.Clone();

                    FileStream xmlFileStream = null;

                    try
                    {
                        // The file is opened read-only; if another process holds it, the open can
                        // raise IOException, which is handled separately below.
                        xmlFileStream = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);

                        dtSource.ReadXml(xmlFileStream);

                        dset.Tables.Remove(TargetDataTable);
                        dset.Tables.Add(dtSource);
                    }
                    catch (IOException ex)
                    {
                        SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Informational, "Load XML Table",
                                                        "xmlFileStream", string.Format("XML File is locked by another process and is unable to load.\n{0}",
                                                                                       ex.Message));

                        Success = false;
                    }
                    catch (Exception xmlError)
                    {
                        SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Informational, "Load XML Table", "xmlFileStream",
                                                        string.Format("XML Read failed.\n{0}", xmlError.Message));

                        Success = false;
                    }
                    finally
                    {
                        // The stream is disposed in finally, so the file is released after both
                        // success and failure.
                        if (xmlFileStream != null)
                        {
                            xmlFileStream.Dispose();
                            xmlFileStream = null;
                        }
                    }

                    // After a successful read only SolveOptions and ModelOptions are pruned
                    // against MasterOptions; other tables are kept exactly as read.
                    if (Success)
                    {
                        if (strTableName.Equals("SolveOptions"))
                        {
                            FillMissingOptionTableInfo(dtSource);
                        }

                        if (strTableName.Equals("ModelOptions"))
                        {
                            FillMissingOptionTableInfo(dtSource);
                        }
                    }
                    else
                    {
                        // A failed read marks the whole data load invalid through the shared flag,
                        // in addition to returning false.
                        IsValidDataLoaded = false;
                    }
                }
            }
            catch (Exception ex)
            {
                IsValidDataLoaded = false;

                // The outer error is logged only outside ops mode, but the flag is cleared in both
                // modes.
                if (!GeneralSettings.IsOpsMode())
                {
                    SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "LoadXMLTable", ex.Message);
                }

                Success = false;
            }

            return Success;
        }

        /// <summary>
        /// Deletes rows whose OptionName is not found in MasterOptions; rows with a null OptionName
        /// are kept. For example, rows Deck, null and Gone checked against a MasterOptions holding
        /// only Deck leave Deck and the null row. Without a MasterOptions table the method returns
        /// with nothing removed.
        /// </summary>
        public static void FillMissingOptionTableInfo(DataTable dtable)
        {
            DataTable masterOptions = MasterOptionsDataSet.Tables["MasterOptions"];

            if (masterOptions == null)
            {
                return;
            }

            // Backwards, because deleting an Added row removes it at once.
            for (int i = dtable.Rows.Count - 1; i >= 0; i--)
            {
                bool IsNameNull = Convert.IsDBNull(dtable.Rows[i]["OptionName"]);

                var DeleteRow = false;

                if (!IsNameNull)
                {
                    string OptionName = dtable.Rows[i]["OptionName"].ToString();

                    DataRow MatchingRowInMasterOptions = DatabaseTools.FindDataRow(masterOptions, "OptionName", OptionName, true);

                    if (MatchingRowInMasterOptions == null)
                    {
                        DeleteRow = true;
                    }
                }

                if (DeleteRow)
                {
                    dtable.Rows[i].Delete();
                }
            }

            // AcceptChanges makes the deletions final and marks the remaining rows unchanged.
            dtable.AcceptChanges();
        }

        /// <summary>
        /// Returns null for any name GetDataSetFromTableName does not know. A table not yet in its
        /// set is loaded on demand through the two-argument LoadTable, and a newly loaded
        /// MasterOptions also gets its key from InitalizeDataTable.
        /// </summary>
        public static DataTable GetDataTable(string TableName)
        {
            var ds = GetDataSetFromTableName(TableName);
            if (ds == null)
            {
                return null;
            }

            var dt = ds.Tables[TableName];

            if (dt == null)
            {
                LoadTable(TableName, ds);
                dt = ds.Tables[TableName];
                InitalizeDataTable(ref dt);
            }

            return dt;
        }

        /// <summary>
        /// Only MasterOptions is changed here: MasterOptionsID becomes an auto-incrementing key. If
        /// that column is missing, the access fails and the error is logged instead of thrown.
        /// </summary>
        private static void InitalizeDataTable(ref DataTable dt)
        {
            var dColumn = new DataColumn[1];

            if (dt.TableName.Equals("MasterOptions"))
            {
                try
                {
                    dColumn[0] = dt.Columns["MasterOptionsID"];
                    dColumn[0].AutoIncrement = true;

                    dt.PrimaryKey = dColumn;
                }
                catch (Exception ex)
                {
                    SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "InitalizeDataTable", ex.Message);
                }
            }
        }

        /// <summary>
        /// Maps the four option table names to the master options set, and Activity and Category to
        /// the BOM set. Any other name, including the other BOM tables, gives null.
        /// </summary>
        private static DataSet GetDataSetFromTableName(string TableName)
        {
            if (TableName.Equals("MasterOptions") || TableName.Equals("OptionCategory") ||
                TableName.Equals("OptionLocation") || TableName.Equals("ModelOptions"))
            {
                return _masterOptionsDataSet;
            }
            if (TableName.Equals("Activity") || TableName.Equals("Category"))
            {
                return _masterBOMDataSet;
            }

            return null;
        }

        /// <summary>
        /// The service table replaces any table of the same name in dset. An empty column list is
        /// reported as a likely lost connection, but the empty table is still stored. When the
        /// service returns a different name than requested, a warning is logged and the table is
        /// stored under the returned name, so a lookup by the requested name does not find it.
        /// </summary>
        public static void LoadTableFromServices(string strTableName, DataSet dset)
        {
            DataTable dtService = DatabaseServiceWrapper.GetDataTable(strTableName);

            if (dtService.Columns.Count == 0)
            {
                var cMessage = string.Format("Table {0} has failed to load data.", strTableName);
                cMessage = string.Format("{0}\nThe connection to SAPPHIRE Build Host Services may have been lost.\n\nThe following should be verified:\n{1}\n{2}",
                                                             cMessage, "\t• Internet/Network Connection",
                                                             "\t• Host Service Address in Connection Settings");
                cMessage += "\n\nUntil connection is restored, and Refresh Data is executed, program errors\ncan be expected.";

                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Informational, "Master Data", "LoadTableFromServices", cMessage);
            }

            if (strTableName != dtService.TableName)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Warning, "Master Data", "LoadTableFromServices",
                                                string.Format(
                                                                "Table references ({0}) did not match table loaded ({1})",
                                                                strTableName, dtService.TableName));
            }

            // The old table is removed first, because DataTableCollection.Add throws when the name
            // is already in use.
            if (dset.Tables.Contains(dtService.TableName))
            {
                dset.Tables.Remove(dtService.TableName);
            }

            dset.Tables.Add(dtService);
        }

        /// <summary>
        /// Does the same replacement as LoadTableFromServices, but from the core service and
        /// without the empty-table check; LoadTable uses it for both OpsClusters tables.
        /// </summary>
        public static void LoadTableFromCoreServices(string strTableName, DataSet dset)
        {
            DataTable dtService = DatabaseServiceWrapper.GetCoreDataTable(strTableName);

            if (strTableName != dtService.TableName)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Warning, "Master Data", "LoadTableFromServices",
                    string.Format("Table references ({0}) did not match table loaded ({1})", strTableName, dtService.TableName));
            }

            if (dset.Tables.Contains(dtService.TableName))
            {
                dset.Tables.Remove(dtService.TableName);
            }

            dset.Tables.Add(dtService);
        }

        /// <summary>
        /// With the Melvofen model, these option and business unit tables come from the portal, and
        /// that loader's result is returned. OpsClusters tables come from the core service.
        /// Otherwise the table comes from the host service and the method returns true. Non-Melvofen
        /// ModelOptions always goes into the master options set from the project XML, whatever dset
        /// is passed.
        /// </summary>
        public static bool LoadTable(string strTableName, DataSet dset)
        {
            // For these five names, when the Melvofen model is in use, the portal loader receives
            // the caller's dset and its result is returned directly.
            if ((strTableName == "BusinessUnits" || strTableName == "MasterOptions" 
                || strTableName == "ModelOptions" || strTableName == "OptionCategory" || strTableName == "OptionLocation")
                && GeneralSettings.UsingMelvofenModel())
            {
                return MelvofenDataLoader.LoadMelvofenData(strTableName, dset);
            }
            // Both OpsClusters tables come from the core service, whatever the Melvofen setting.
            if (strTableName == "OpsClusters" || strTableName == "OpsClusterAssignments")
            {
                LoadTableFromCoreServices(strTableName, dset);
            }
            else
            {
                //SPECIAL CASES overriding the default 
                if (strTableName == "ModelOptions")
                {
                    // The XML result is ignored and this overload still returns true, so a failed
                    // read shows only through IsValidDataLoaded.
                    LoadXMLTable(Definitions.FILENAME_MODELOPTIONS, strTableName, _masterOptionsDataSet);
                }
                else
                {
                    LoadTableFromServices(strTableName, dset);
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the previous set's rows, then replaces the set with a freshly filled one. Returns
        /// false when the fill returns null or the relations cannot be added.
        /// </summary>
        public static bool LoadSecurityData()
        {
            bool loaded = false;

            if (_securityDataSet != null)
            {
                _securityDataSet.Clear();
            }

            _securityDataSet = DatabaseServiceWrapper.FillSecurityDataSet();

            if (_securityDataSet == null)
                return false;

            DataTable users = _securityDataSet.Tables["SecurityUsers"];
            DataTable types = _securityDataSet.Tables["SecurityTypes"];
            DataTable userTypeLink = _securityDataSet.Tables["SecurityUserTypeLink"];
            DataTable typePermissionLink = _securityDataSet.Tables["SecurityTypePermissionLink"];

            try
            {
                // A DataRelation built this way also creates constraints: the parent ID must be
                // unique, and every child ID must exist in the parent. A link row with an unknown
                // UserID or TypeID, or a missing table, makes this step fail. The method then
                // returns false with the new set already in place.
                DataRelation relation1 = new DataRelation("r1", users.Columns["UserID"], userTypeLink.Columns["UserID"]);

                _securityDataSet.Relations.Add(relation1);

                DataRelation relation2 = new DataRelation("r2", types.Columns["TypeID"], typePermissionLink.Columns["TypeID"]);

                _securityDataSet.Relations.Add(relation2);

                loaded = true;
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "LoadSecurityData",
                    string.Format("Failure in loading security data\n{0}", ex.Message));

                loaded = false;
            }

            return loaded;
        }

        /// <summary>
        /// Replaces the business unit set. Any exception returns false without being logged. With
        /// the Melvofen model, the BusinessUnits table is then loaded from the portal into the new set.
        /// </summary>
        public static bool LoadBusinessUnitData()
        {
            try
            {
                _businessUnitDataSet = DatabaseServiceWrapper.FillBusinessUnitDataSet();

                // The column change is applied to the service data before the Melvofen load, not
                // after it.
                BusinessUnitTools.AlterBusinessUnitViewColumns();

                if (GeneralSettings.UsingMelvofenModel())
                {
                    // The portal loader's result is ignored, so only an exception makes this
                    // method return false.
                    MelvofenDataLoader.LoadMelvofenData("BusinessUnits", _businessUnitDataSet);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public static void SaveTable(string tableName)
        {
            try
            {
                // Sends the named in-memory table to the matching service update. A name not
                // listed does nothing, and errors are logged together with the table name rather
                // than thrown.
                switch (tableName)
                {
                    case ("Activity"):
                    case ("ActivityUse"):
                    case ("BOMPhase"):
                    case ("BOMUse"):
                    case ("CalcRules"):
                    case ("Category"):
                    case ("Components"):
                    case ("CustomCollectCodes"):
                    case ("Location"):
                    case ("OptionStringConditions"):
                    case ("PackageInfo"):
                    case ("SubComponents"):
                    case ("SubPackages"):

                        // The table must already be loaded into the BOM set under this name.
                        DatabaseServiceWrapper.UpdateTable(_masterBOMDataSet.Tables[tableName]);

                        break;

                    case ("CompanySettings"):

                        DatabaseServiceWrapper.UpdateTable(SettingsDataSet.Tables[tableName]);

                        break;

                    case ("BusinessUnitLinks"):

                        DatabaseServiceWrapper.UpdateTable(_businessUnitDataSet.Tables[tableName]);

                        break;

                    case ("MasterOptions"):
                    case ("OptionGroups"):
                    case ("SpecialBlocks"):

                        DatabaseServiceWrapper.UpdateTable(_masterOptionsDataSet.Tables[tableName]);

                        break;

                    case ("OptionSetSources"):

                        DatabaseServiceWrapper.UpdateTable(OptionSetSources.Tables[tableName]);

                        // Only this case calls AcceptChanges here, so these rows are marked
                        // unchanged after a successful update. If UpdateTable throws, the catch
                        // skips this line and the changes stay pending.
                        OptionSetSources.Tables[tableName].AcceptChanges();

                        break;

                    case ("OpsClusterAssignments"):

                        // OpsClusterAssignments is written through the core service, the same
                        // source LoadTable reads it from.
                        DatabaseServiceWrapper.UpdateCoreTable(_opsClustersDataSet.Tables["OpsClusterAssignments"]);

                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "Save Table",
                                                string.Format("Error saving table: {0}\n{1}", tableName, ex.Message));
            }
        }

        /// <summary>
        /// Writes SolveOptions to the settings-named XML file under the project root, replacing the
        /// file's contents; LoadTable("SolveOptions") reads the same file back.
        /// </summary>
        public static void SaveOptionsTable(bool isWriteExcelFile)      // param not used
        {
            try
            {
                string strFilePath = Path.Combine(ProjectRootDirectory, GeneralSettings.SolveOptionsFileName);

                MasterOptionsDataSet.Tables["SolveOptions"].WriteXml(strFilePath);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Informational, "DATA", "SAVE",
                    "problem with saving SolveOption table", ex);
            }
        }

        /// <summary>
        /// Clone copies only the schema, and ImportRow adds a copy of dr with its values and row
        /// state. The service therefore receives a one-row table, and dr's own table is untouched.
        /// Returns the wrapper's integer, or -1 after a logged exception.
        /// </summary>
        public static int InsertUpdateSubComponentCustomDataRow(DataRow dr)
        {
            int isSuccessful = -1;

            try
            {
                var dtTemp = new DataTable(dr.Table.TableName) {TableName = dr.Table.TableName};


                dtTemp = dr.Table.Clone();
                dtTemp.ImportRow(dr);

                isSuccessful = DatabaseServiceWrapper.InsertUpdateSubComponentsCustomDataRow(dtTemp);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "InsertSubComponentCustomDataRow", ex.Message);
            }

            return isSuccessful;
        }

        /// <summary>
        /// Uses the same one-row copy as InsertUpdateSubComponentCustomDataRow. On an exception it
        /// returns false and logs through CreateEntry with true, not the notifying call the other
        /// methods use.
        /// </summary>
        public static bool InsertUpdateOpsClusterAssignments(DataRow dr)
        {
            bool isSuccessful = false;

            try
            {
                var dtTemp = new DataTable(dr.Table.TableName) {TableName = dr.Table.TableName};

                dtTemp = dr.Table.Clone();
                dtTemp.ImportRow(dr);

                isSuccessful = DatabaseServiceWrapper.InsertUpdateOpsClusterAssignment(dtTemp);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntry(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data",
                                           "InsertUpdateOpsClusterAssignment", ex.Message, true);
            }

            return isSuccessful;
        }

        /// <summary>
        /// dtTemp is passed by ref, so the caller's variable can come back holding a different
        /// table from the wrapper. -1 means an exception was caught and logged.
        /// </summary>
        public static int InsertUpdateSubComponentRow(ref DataTable dtTemp)
        {
            int isSuccessful = -1;

            try
            {
                isSuccessful = DatabaseServiceWrapper.InsertUpdateSubComponentRow(ref dtTemp);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data",
                                                "InsertUpdateSubComponentRow", ex.Message);
            }

            return isSuccessful;
        }

        /// <summary>
        /// Same as InsertUpdateSubComponentRow, but for component rows.
        /// </summary>
        public static int InsertUpdateComponentRow(ref DataTable dtTemp)
        {
            int isSuccessful = -1;

            try
            {
                isSuccessful = DatabaseServiceWrapper.InsertUpdateComponentRow(ref dtTemp);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data",
                                                "InsertUpdateComponentRow", ex.Message);
            }

            return isSuccessful;
        }

        /// <summary>
        /// Sends a one-row copy of dr as an option condition insert; returns -1 after a logged
        /// exception.
        /// </summary>
        public static int InsertOptionConditionRow(DataRow dr)
        {
            int isSuccessful = -1;

            try
            {
                var dtTemp = new DataTable(dr.Table.TableName) {TableName = dr.Table.TableName};


                dtTemp = dr.Table.Clone();
                dtTemp.ImportRow(dr);

                isSuccessful = DatabaseServiceWrapper.InsertOptionConditionRow(dtTemp);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "InsertOptionConditionRow", ex.Message);
            }
            return isSuccessful;
        }

        /// <summary>
        /// Sends a one-row copy of a security user row, so neither dr nor its table is changed.
        /// </summary>
        public static int InsertSecurityUserRow(DataRow dr)
        {
            int isSuccessful = -1;

            try
            {
                var dtTemp = dr.Table.Clone();

                dtTemp.ImportRow(dr);

                isSuccessful = DatabaseServiceWrapper.InsertSecurityUserRow(dtTemp);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "InsertSecurityUserRow", ex.Message);
            }
            return isSuccessful;
        }

        /// <summary>
        /// Same as InsertSecurityUserRow, but for security type rows.
        /// </summary>
        public static int InsertSecurityTypeRow(DataRow dr)
        {
            int isSuccessful = -1;

            try
            {
                var dtTemp = dr.Table.Clone();

                dtTemp.ImportRow(dr);

                isSuccessful = DatabaseServiceWrapper.InsertSecurityTypeRow(dtTemp);
            }
            catch (Exception ex)
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "Master Data", "InsertSecurityTypeRow", ex.Message);
            }
            return isSuccessful;
        }

        /// <summary>
        /// Matches MappedProgramName with a case-insensitive ordinal comparison, and the first
        /// matching entry in dictionary order wins. A miss or any exception during the lookup, such
        /// as a null dictionary or name, gives 0.
        /// </summary>
        public static int GetObjectClassIdFromProgramName(string programName)
        {
            var id = 0;

            try
            {
                id = _itemDefinitionsBC.CollectedItemDefinitionDictionary.FirstOrDefault(
                    e => e.Value.MappedProgramName.Equals(programName, StringComparison.OrdinalIgnoreCase)).Value.ItemDefinitionId;
            }
            catch (Exception)
            {
                //Not a common ObjectClass - fall thru
            }

            return id;
        }

        /// <summary>
        /// Same lookup as GetObjectClassIdFromProgramName, but on Name; a miss or any exception
        /// gives 0.
        /// </summary>
        public static int GetObjectClassIdFromMappedName(string mappedName)
        {
            var id = 0;

            try
            {
                id = _itemDefinitionsBC.CollectedItemDefinitionDictionary.FirstOrDefault(
                    e => e.Value.Name.Equals(mappedName, StringComparison.OrdinalIgnoreCase)).Value.ItemDefinitionId;
            }
            catch (Exception)
            {
            }
            return id;
        }

        // This assumes that the object name corresponds to the column header and the tab name
        public static string GetMappedProgramNameFromName(string objectName)
        {
            // Matches Name case-insensitively and returns the matching entry's MappedProgramName
            // as stored. An exception during the lookup leaves the empty string.
            var programName = "";
            try
            {
                programName = _itemDefinitionsBC.CollectedItemDefinitionDictionary.FirstOrDefault(
                    e => e.Value.Name.Equals(objectName, StringComparison.OrdinalIgnoreCase)).Value.MappedProgramName;
            }
            catch (Exception)
            {
            }
            return programName;
        }

        /// <summary>
        /// Reverse of GetMappedProgramNameFromName: matches MappedProgramName and returns Name,
        /// keeping the empty string when the lookup throws.
        /// </summary>
        public static string GetObjectNameFroMappedProgramName(string mappedProgramName)
        {
            var name = "";

            try
            {
                name = _itemDefinitionsBC.CollectedItemDefinitionDictionary.FirstOrDefault(
                    e => e.Value.MappedProgramName.Equals(mappedProgramName, StringComparison.OrdinalIgnoreCase)).Value.Name;
            }
            catch (Exception)
            {
            }

            return name;
        }

        /// <summary>
        /// Reads the display-name dictionary keyed by id; an unknown id leaves t null, so the
        /// method returns an empty string.
        /// </summary>
        public static string GetObjectClassNameFromId(int objectClassId)
        {
            string t;
            _itemDefinitionsBC.CollectedItemDefinitionDictionaryDisplayNames.TryGetValue(objectClassId, out t);
            return t ?? string.Empty;
        }

        /// <summary>
        /// Scans for the entry with this ItemDefinitionId. The final ?? turns a null
        /// MappedProgramName into an empty string.
        /// </summary>
        public static string GetObjectClassMappedProgramNameFromId(int objectClassId)
        {
            var name = string.Empty;
            try
            {
                name =
                    _itemDefinitionsBC.CollectedItemDefinitionDictionary.FirstOrDefault(e => e.Value.ItemDefinitionId == objectClassId)
                        .Value.MappedProgramName;
            }
            catch (Exception)
            {
                // unknown ID
            }

            return name ?? string.Empty;
        }

        /// <summary>
        /// Maps a class name to a program name and then looks up that name's id. For example,
        /// AecDbMvBlockRef and AcDbBlockReference both map to ACA_BLOCK, and some cases accept the
        /// program name itself, such as ACAD_LINE. An unlisted name, or a program name with no
        /// definition, returns 0.
        /// </summary>
        public static int GetObjectClassIdFromAcadClass(string acadClassName)
        {
            var id = 0;

            switch (acadClassName)
            {
                case ("AecsDbMember"):
                    id = GetObjectClassIdFromProgramName("ACA_MEMBER");
                    break;

                case ("AecDbSlab"):
                    id = GetObjectClassIdFromProgramName("ACA_SLAB");
                    break;

                case ("AecDbWall"):
                    id = GetObjectClassIdFromProgramName("ACA_WALL");
                    break;

                case ("AecDbWindowAssembly"):
                    id = GetObjectClassIdFromProgramName("ACA_ASSEMBLY");
                    break;

                case ("AcDbBlockReference"):
                case ("AecDbMvBlockRef"):
                    id = GetObjectClassIdFromProgramName("ACA_BLOCK");
                    break;

                case ("AecDbDoor"):
                    id = GetObjectClassIdFromProgramName("ACA_DOOR");
                    break;

                case ("AecDbMassElem"):
                    id = GetObjectClassIdFromProgramName("ACA_MASSELEMENT");
                    break;

                case ("AecDbRailing"):
                    id = GetObjectClassIdFromProgramName("ACA_RAILING");
                    break;

                case ("AecDbRoofSlab"):
                    id = GetObjectClassIdFromProgramName("ACA_ROOFSLAB");
                    break;

                case ("AecDbStair"):
                    id = GetObjectClassIdFromProgramName("ACA_STAIR");
                    break;

                case ("AecDbWindow"):
                    id = GetObjectClassIdFromProgramName("ACA_WINDOW");
                    break;

                case ("AecDbSpace"):
                    id = GetObjectClassIdFromProgramName("ACA_SPACE");
                    break;

                case ("ACA_SLABEDGE"):
                    id = GetObjectClassIdFromProgramName("ACA_SLABEDGE");
                    break;

                case ("ACA_ROOFEDGE"):
                    id = GetObjectClassIdFromProgramName("ACA_ROOFEDGE");
                    break;

                case ("ACA_WALLCOMPONENT"):
                    id = GetObjectClassIdFromProgramName("ACA_WALLCOMPONENT");
                    break;

                case ("AcDbLine"):
                case ("ACAD_LINE"):
                    id = GetObjectClassIdFromProgramName("ACAD_LINE");
                    break;

                case ("AcDbPolyline"):
                case ("ACAD_POLYLINE"):
                    id = GetObjectClassIdFromProgramName("ACAD_POLYLINE");
                    break;

                case ("AcDbHatch"):
                case ("ACAD_HATCH"):
                    id = GetObjectClassIdFromProgramName("ACAD_HATCH");
                    break;
                default:
                    break;
            }

            return id;
        }

        #endregion Public Methods
    }
}
