/*
 * Pulls master data from the SollaNix web service into ADO.NET tables and sends rollout tables
 * back to it, all through one shared static client. Login reads the service address, company
 * number, user name and encrypted password from GeneralSettings, builds a new client and logs on,
 * and every other method then uses that client. LoadWmsData picks a builder by table name; each
 * builder fetches a server table, copies chosen columns into a new DataTable under local column
 * names, accepts its changes and places it in the caller's DataSet. Each server call runs through
 * Task.Run and is waited on through Result, so callers block until it finishes.
 */
using Galnetra.WebApi.Client;
using Galnetra.WebApi.Shared.Resources;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;
using SelraLin.EntityFramework;
using VelnoVex.EntityFramework;
using VelnoVex.Settings;
using VelnoVex.Tools;
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Data;
using System.Linq;


namespace VelnoVex.SollaNix
{
    /// <summary>
    /// Tools that facilitate reading/writing to/from SollaNix
    /// </summary>
    public static class SollaNixTools
    {
        /// <summary>
        /// Shared by every method here, so they all act on the client built by the most recent
        /// Login that got past the settings check; before that it holds a client made with the
        /// parameterless constructor.
        /// </summary>
        public static SollaNixClient WmsClient = new SollaNixClient();

        /// <summary>
        /// Logon
        /// </summary>
        /// <returns></returns>
        public static bool Login(bool silent = false)
        {
            // Stays false unless the server logon itself returns true.
            bool isLoggedIn = false;
            string error = "";

            string serviceAddress = GeneralSettings.GetValue("WMS_SERVICE_ADDRESS");
            int companyNumber;
            // When the stored company number is missing or not an integer, TryParse leaves
            // companyNumber at 0, and the failure message then shows company=0.
            bool isValid = int.TryParse(GeneralSettings.GetValue("WMS_COMPANY_NUMBER"), out companyNumber);
            string username = GeneralSettings.GetValue("WMS_USER_NAME");
            string encryptedPassword = GeneralSettings.GetValue("WMS_USER_PASSWORD");



            // Any missing setting skips the server call entirely and falls through to the failure
            // message with an empty error text.
            if ((isValid != true) || string.IsNullOrEmpty(serviceAddress) || string.IsNullOrEmpty(username) || string.IsNullOrEmpty(encryptedPassword))
            {
                isLoggedIn = false;
            }
            else
            {
                try
                {
                    // The stored password is decrypted only here, just before it is handed to the
                    // new client.
                    string password = Crypto.DecryptStringAES(encryptedPassword, "");
                    // The field is replaced before logging on, so a logon that fails or throws
                    // still leaves this new client in place for later calls.
                    WmsClient = new SollaNixClient(serviceAddress, companyNumber, username, password);
                    // Result blocks until Logon completes, and an exception thrown inside the task
                    // reaches the catch below wrapped in an AggregateException.
                    isLoggedIn = Task.Run(() => { return WmsClient.Logon(); }).Result;
                }
                catch (Exception ex)
                {
                    // If closing, don't handover to UI thread (causes issues that don't allow to close the application)
                    isLoggedIn = false;
                    // Silent only suppresses the message box on this exception path; incomplete
                    // settings or a logon that returns false still show it.
                    if (silent)
                    {
                        return isLoggedIn;
                    }
                    // Because Result wraps failures in an AggregateException, the inner exception
                    // usually carries the real cause; the outer message is used when there is
                    // none.
                    error = ex.InnerException != null ? ex.InnerException.Message.ToString() : ex.Message;
                }
            }

            if (!isLoggedIn)
            {
                // The error text is empty when the settings were incomplete or when Logon returned
                // false without throwing.
                MessageBox.Show(string.Format("Failed during Logon to WMS Server: WMS service={0}, company={1}, username={2}.  error={3}", serviceAddress, companyNumber, username, error));
            }

            return isLoggedIn;
        }

        /// <summary>
        /// Builds the named table and places it in dset; a name not matched below builds nothing
        /// and leaves dset unchanged. Errors from the client or from row conversion surface as
        /// exceptions, so the result is true whenever the method returns.
        /// </summary>
        public static bool LoadWmsData(string tableName, DataSet dset)
        {
            bool success = true;
            // Placeholder only: each builder assigns a fresh table to this variable through its
            // ref parameter.
            DataTable dataTable = new DataTable(tableName);
            switch (tableName)
            {
                case "ModelList":
                    CreateModelListTable(dset, ref dataTable);
                    break;
                case "ModelOptions":
                    CreateModelOptionsTable(dset, ref dataTable);
                    break;
                case "MasterOptions":
                    CreateMasterOptionsTable(dset, ref dataTable);
                    break;
                case "OptionCategory":
                    CreateOptionCategoryTable(dset, ref dataTable);
                    break;
                case "Components":
                    CreateComponentsTable(dset, ref dataTable);
                    break;
                case "Category":
                    CreateCategoryTable(dset, ref dataTable);
                    break;
                case "Activity":
                    CreateActivityTable(dset, ref dataTable);
                    break;
                case "Units":
                    CreateUnitsTable(dset, ref dataTable);
                    break;
            }

            return success;
        }


        #region Create Data Tables
        private static void CreateModelOptionsTable(DataSet masterOptionsDataSet, ref DataTable dtModelOptions)
        {
            int activeModelID = Convert.ToInt32(MasterData.ActiveModelID);
            // The server's option table supplies only its Code column here, trimmed of surrounding
            // whitespace.
            DataTable modelOptionsTable = Task.Run(() => { return WmsClient.GetOptionsTable(); }).Result;

            dtModelOptions = new DataTable("ModelOptions");
            dtModelOptions.Columns.Add("OptionName", typeof(string));

            for (int i = 0; i < modelOptionsTable.Rows.Count; i++)
            {
                DataRow dr = dtModelOptions.NewRow();

                dr["OptionName"] = modelOptionsTable.Rows[i]["Code"].ToString().Trim();

                dtModelOptions.Rows.Add(dr);
            }

            // AcceptChanges marks every copied row as Unchanged, so the table does not report them
            // as newly added rows.
            dtModelOptions.AcceptChanges();

            // Every builder ends the same way, passing its finished table and the caller's DataSet
            // to DataSetTools.ReplaceTableInDataset.
            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtModelOptions);
        }

        private static void CreateModelListTable(DataSet masterOptionsDataSet, ref DataTable dtModelList)
        {
            DataTable modelsTable = Task.Run(() => { return WmsClient.GetModelsTable(); }).Result;

            dtModelList = new DataTable("ModelList");
            dtModelList.Columns.Add("ModelID", typeof(int));
            dtModelList.Columns.Add("ModelName", typeof(string));
            dtModelList.Columns.Add("Description", typeof(string));
            for (int i = 0; i < modelsTable.Rows.Count; i++)
            {
                DataRow dr = dtModelList.NewRow();

                // Assigned values are converted to each column's declared type by the DataRow; a
                // value that cannot be converted, such as a non-numeric Id into ModelID, throws
                // and stops the load.
                dr["ModelID"] = modelsTable.Rows[i]["Id"];
                dr["ModelName"] = modelsTable.Rows[i]["Name"];
                dr["Description"] = modelsTable.Rows[i]["Description"];

                dtModelList.Rows.Add(dr);
            }

            dtModelList.AcceptChanges();

            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtModelList);
        }

        private static void CreateMasterOptionsTable(DataSet masterOptionsDataSet, ref DataTable dtMasterOptons)
        {
            DataTable masterOptionsTable = Task.Run(() => { return WmsClient.GetMasterOptionsTable(); }).Result;

            dtMasterOptons = new DataTable("MasterOptions");
            dtMasterOptons.Columns.Add("MasterOptionID", typeof(int));
            dtMasterOptons.Columns.Add("OptionName", typeof(string));
            dtMasterOptons.Columns.Add("Description", typeof(string));
            dtMasterOptons.Columns.Add("OptionLocationName", typeof(string));
            dtMasterOptons.Columns.Add("OptionCategoryName", typeof(string));

            for (int i = 0; i < masterOptionsTable.Rows.Count; i++)
            {
                DataRow dr = dtMasterOptons.NewRow();

                dr["MasterOptionID"] = masterOptionsTable.Rows[i]["Id"];
                // Codes are trimmed as in the ModelOptions table, so the OptionName values of both
                // tables compare equal for the same code.
                dr["OptionName"] = masterOptionsTable.Rows[i]["Code"].ToString().Trim();
                dr["Description"] = masterOptionsTable.Rows[i]["Description"];
                dr["OptionCategoryName"] = masterOptionsTable.Rows[i]["Category"];

                dtMasterOptons.Rows.Add(dr);
            }

            dtMasterOptons.AcceptChanges();

            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtMasterOptons);
        }

        private static void CreateComponentsTable(DataSet masterOptionsDataSet, ref DataTable dtComponents)
        {
            UnitsBC unitsBc = new UnitsBC();
            // Local units are read before the items are fetched so that each item's order unit
            // name can be turned into a local unit ID below.
            var allUnitsDictionary = unitsBc.ReadAll(false);
            DataTable itemsTable = Task.Run(() => { return WmsClient.GetItemsTable(); }).Result;

            dtComponents = new DataTable("Components");

            dtComponents.Columns.Add("ComponentID", typeof(int));
            dtComponents.Columns.Add("UPMCode", typeof(string));
            dtComponents.Columns.Add("Description", typeof(string));
            dtComponents.Columns.Add("Unit", typeof(int));
            dtComponents.Columns.Add("CategoryID", typeof(int));
            dtComponents.Columns.Add("Packaging", typeof(string));
            dtComponents.Columns.Add("Notes", typeof(string));
            dtComponents.Columns.Add("WasteFactor", typeof(float));
            dtComponents.Columns.Add("UnitCost", typeof(float));
            dtComponents.Columns.Add("StockLength", typeof(float));
            dtComponents.Columns.Add("BOMPhase", typeof(bool));
            dtComponents.Columns.Add("Precut", typeof(bool));
            dtComponents.Columns.Add("RolloutLocation", typeof(bool));
            dtComponents.Columns.Add("RolloutUse", typeof(bool));
            dtComponents.Columns.Add("WmsPurchasingActivityId", typeof(int));
            // Keyed like the database's Components table: the upload finds each component by its ID.
            dtComponents.PrimaryKey = new[] { dtComponents.Columns["ComponentID"] };

            for (int i = 0; i < itemsTable.Rows.Count; i++)
            {
                DataRow dr = dtComponents.NewRow();

                dr["ComponentID"] = itemsTable.Rows[i]["Id"];
                dr["UPMCode"] = itemsTable.Rows[i]["Name"];
                dr["Description"] = itemsTable.Rows[i]["Description"];
                // Column lookup in a DataColumnCollection ignores case, so CategoryId resolves to
                // the CategoryID column.
                dr["CategoryId"] = itemsTable.Rows[i]["ItemGroupId"];
                dr["Packaging"] = itemsTable.Rows[i]["RoundingMultiple"];
                dr["Notes"] = itemsTable.Rows[i]["Notes"];
                dr["WasteFactor"] = itemsTable.Rows[i]["WastePercent"];
                // The string is converted to the float column type, so every component starts with
                // a unit cost of 0.
                dr["UnitCost"] = "0";
                dr["BOMPhase"] = itemsTable.Rows[i]["BOMPhase"];
                dr["WmsPurchasingActivityId"] = itemsTable.Rows[i]["PurchasingActivityId"];

                string unitString = itemsTable.Rows[i]["OrderUnit"].ToString();

                // The unit is matched on its exact name and the first match wins; for example an
                // item whose OrderUnit is "EA" gets the ID of the first local unit named "EA".
                var unit = allUnitsDictionary.Values.FirstOrDefault(u => u.Name == unitString);
                // When no local unit has that name, Unit is left as DBNull rather than failing the
                // row.
                if (unit != null)
                    dr["Unit"] = unit.ID;

                dtComponents.Rows.Add(dr);
            }

            dtComponents.AcceptChanges();

            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtComponents);
        }

        public static void CreateActivityTable(DataSet masterOptionsDataSet, ref DataTable dtActivity)
        {
            DataTable activityTable = Task.Run(() => { return WmsClient.GetPurchasingActivitiesTable(); }).Result;

            dtActivity = new DataTable("Activity");
            dtActivity.Columns.Add("ActivityID", typeof(int));
            dtActivity.Columns.Add("Activity", typeof(string));
            dtActivity.Columns.Add("Description", typeof(string));
            dtActivity.Columns.Add("CategoryID", typeof(int));
            for (int i = 0; i < activityTable.Rows.Count; i++)
            {
                DataRow dr = dtActivity.NewRow();

                dr["ActivityID"] = activityTable.Rows[i]["Id"];
                dr["Activity"] = activityTable.Rows[i]["Name"];
                dr["Description"] = activityTable.Rows[i]["Description"];
                // The server's trade ID is stored as the activity's CategoryID.
                dr["CategoryID"] = activityTable.Rows[i]["TradeId"];

                dtActivity.Rows.Add(dr);
            }

            dtActivity.AcceptChanges();

            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtActivity);
        }

        public static void CreateCategoryTable(DataSet masterOptionsDataSet, ref DataTable dtCategory)
        {
            DataTable itemGroupsTable = Task.Run(() => { return WmsClient.GetItemGroupsTable(); }).Result;

            dtCategory = new DataTable("Category");
            dtCategory.Columns.Add("CategoryID", typeof(int));
            dtCategory.Columns.Add("Category", typeof(string));
            dtCategory.Columns.Add("Description", typeof(string));
            dtCategory.Columns.Add("DefaultActivityID", typeof(int));

            for (int i = 0; i < itemGroupsTable.Rows.Count; i++)
            {
                DataRow dr = dtCategory.NewRow();

                dr["CategoryID"] = itemGroupsTable.Rows[i]["Id"];
                dr["Category"] = itemGroupsTable.Rows[i]["Name"];
                dr["Description"] = itemGroupsTable.Rows[i]["Description"];
                // Each category carries the server's default activity ID, which links it to a row
                // of the Activity table.
                dr["DefaultActivityID"] = itemGroupsTable.Rows[i]["DefaultActivityID"];

                dtCategory.Rows.Add(dr);
            }

            dtCategory.AcceptChanges();

            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtCategory);
        }

        public static void CreateOptionCategoryTable(DataSet masterOptionsDataSet, ref DataTable dtOptionCategory)
        {
            DataTable optionCategoryTable = Task.Run(() => { return WmsClient.GetOptionCategoryTable(); }).Result;

            dtOptionCategory = new DataTable("OptionCategory");
            dtOptionCategory.Columns.Add("OptionCategoryID", typeof(int));
            dtOptionCategory.Columns.Add("OptionCategoryName", typeof(string));
            dtOptionCategory.Columns.Add("OptionCategoryDescription", typeof(string));

            for (int i = 0; i < optionCategoryTable.Rows.Count; i++)
            {
                DataRow dr = dtOptionCategory.NewRow();

                dr["OptionCategoryID"] = optionCategoryTable.Rows[i]["Id"];
                // The server's code becomes OptionCategoryName, the same column name the
                // MasterOptions table fills from the item's Category.
                dr["OptionCategoryName"] = optionCategoryTable.Rows[i]["OptionCategoryCode"];
                dr["OptionCategoryDescription"] = optionCategoryTable.Rows[i]["OptionCategoryDescription"];
                dtOptionCategory.Rows.Add(dr);
            }

            dtOptionCategory.AcceptChanges();

            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtOptionCategory);
        }

        public static void CreateUnitsTable(DataSet masterOptionsDataSet, ref DataTable dtUnits)
        {
            DataTable unitsTable = Task.Run(() => { return WmsClient.GetUnitsTable(); }).Result;

            dtUnits = new DataTable("Units");
            dtUnits.Columns.Add("ID", typeof(int));
            dtUnits.Columns.Add("Name", typeof(string));
            dtUnits.Columns.Add("Description", typeof(string));
            dtUnits.Columns.Add("DisplayUnit", typeof(string));
            dtUnits.Columns.Add("DecimalPlaces", typeof(int));

            for (int i = 0; i < unitsTable.Rows.Count; i++)
            {
                DataRow dr = dtUnits.NewRow();

                dr["ID"] = unitsTable.Rows[i]["Id"];
                // Name and DisplayUnit both take the server's Unit text, and Description is left
                // empty.
                dr["Name"] = unitsTable.Rows[i]["Unit"];
                dr["DisplayUnit"] = unitsTable.Rows[i]["Unit"];
                // The server's Decimal value fills the integer DecimalPlaces column and is
                // converted to int by the DataRow.
                dr["DecimalPlaces"] = unitsTable.Rows[i]["Decimal"];

                dtUnits.Rows.Add(dr);
            }

            dtUnits.AcceptChanges();

            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtUnits);
        }
        #endregion Create Data Tables

        #region SMPD Data Upload

        public static bool UploadModelRollout(DataTable rolloutTable)
        {
            // Blocks until the client finishes the upload and returns its success flag; an
            // exception from the client reaches the caller wrapped in an AggregateException.
            bool result = Task.Run(() => { return WmsClient.UploadModelRollout(rolloutTable); }).Result;
            return result;
        }

        public static bool UploadJobRollout(DataTable rolloutTable)
        {
            // Works like UploadModelRollout but sends the table to the job rollout call of the
            // client.
            bool result = Task.Run(() => { return WmsClient.UploadJobRollout(rolloutTable); }).Result;
            return result;
        }

        #endregion SMPD Data Upload


        public static JobResource GetActiveJob(string activeJobNumber)
        {
            // Blocks until the client returns the job resource for the given job number.
            return Task.Run(() => { return WmsClient.GetActiveJob(activeJobNumber); }).Result;
        }

        public static ModelResource GetActiveModel(int activeModelNumber)
        {
            // Blocks until the client returns the model resource for the given model number.
            return Task.Run(() => { return WmsClient.GetActiveModel(activeModelNumber); }).Result;
        }
    }
}
