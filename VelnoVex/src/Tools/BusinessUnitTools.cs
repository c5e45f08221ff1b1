using System;
using System.Collections.Generic;
using System.Data;
using LANROTROBlackpointGeneral.Tools;
using VelnoVex.BOM;
using VelnoVex.ErrorControls;
using VelnoVex.Settings;
using static LANROTROBlackpointGeneral.Definitions;
using LANROTROBlackpointGeneral.ErrorControls;
using BusinessUnit = VelnoVex.BOM.BusinessUnit;


namespace VelnoVex.Tools
{
    public static class BusinessUnitTools
    {
        /// <summary>
        /// Local reference to business unit link table.
        /// </summary>
        private static DataTable _dtBusinessUnitLinks;

        /// <summary>
        /// Determines whether the business unit [checkBusinessUnit] is under the active business unit [activeBusinessUnit].
        /// </summary>
        /// <param name="activeBusinessUnit">The active business unit.</param>
        /// <param name="checkBusinessUnit">The child business unit.</param>
        /// <returns>
        ///   <c>true</c> if the checked business unit is the root, the active business unit or one of its children; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBusinessUnitUnderParent(int activeBusinessUnit, int checkBusinessUnit)
        {
            bool foundBusinessUnit = false; // default

            // ID 1 is treated as the root and matches any active unit.
            if (checkBusinessUnit == 1 || activeBusinessUnit == checkBusinessUnit)
            {
                foundBusinessUnit = true;
            }
            else
            {
                // Only direct children are checked, not grandchildren.
                foreach (BusinessUnit bunit in GetBusinessUnitChildren(activeBusinessUnit))
                {
                    if (bunit.BusinessUnitID == checkBusinessUnit)
                    {
                        foundBusinessUnit = true;
                        break;
                    }
                }
            }
            return foundBusinessUnit;
        }

        /// <summary>
        /// Gets the root business unit.
        /// </summary>
        public static BusinessUnit GetRootBusinessUnit()
        {
            BusinessUnit bu = null;
            DataTable dtBusinessUnits = MasterData.BusinessUnitDataSet.Tables["BusinessUnits"];

            // The root is the row whose parent is 0; if there are several, the first one wins.
            // Returns null if there is none.
            DataRow[] foundRow = dtBusinessUnits.Select("ParentBusinessUnitID = 0");
            if (foundRow.Length > 0)
            {
                bu = new BusinessUnit()
                {
                    BusinessUnitID = Convert.ToInt32(foundRow[0]["BusinessUnitID"]),
                    Name = foundRow[0]["Name"].ToString()
                };
            }

            return bu;
        }

        /// <summary>
        /// Gets the root business units.
        /// </summary>
        public static List<BusinessUnit> GetRootBusinessUnits()
        {
            try
            {
                DataTable dtBusinessUnits = MasterData.BusinessUnitDataSet.Tables["BusinessUnits"];
                List<BusinessUnit> Units = new List<BusinessUnit>();

                int level = 1;
                DataView dataView = new DataView(dtBusinessUnits);
                // Root units here are the rows with LevelID 1, not the ones with parent 0 as in
                // GetRootBusinessUnit.
                dataView.RowFilter = "LevelID = " + level;
                for (int i = 0; i < dataView.Count; i++)
                {
                    int buID = Convert.ToInt32(dataView[i]["BusinessUnitID"]);
                    string name = dataView[i]["Name"].ToString();

                    BusinessUnit bu = new BusinessUnit()
                    {
                        BusinessUnitID = buID,
                        Name = name
                    };
                    Units.Add(bu);
                }

                return Units;
            }
            catch
            {
                return new List<BusinessUnit>();
            }
        }

        /// <summary>
        /// Gets the children of the business unit with the given ID.
        /// </summary>
        /// <param name="parentBusinessUnitID">The parent business unit ID.</param>
        public static List<BusinessUnit> GetBusinessUnitChildren(int parentBusinessUnitID)
        {
            DataTable dtBusinessUnits = MasterData.BusinessUnitDataSet.Tables["BusinessUnits"];
            List<BusinessUnit> Units = new List<BusinessUnit>();

            DataView dataView = new DataView(dtBusinessUnits);
            // The filter matches the renamed column, so AlterBusinessUnitViewColumns must have run
            // first.
            dataView.RowFilter = String.Format("ParentBusinessUnitID = {0}", parentBusinessUnitID);

            for (int i = 0; i < dataView.Count; i++)
            {
                int buID = Convert.ToInt32(dataView[i]["BusinessUnitID"]);
                string name = dataView[i]["Name"].ToString();

                BusinessUnit bu = new BusinessUnit()
                {
                    BusinessUnitID = buID,
                    Name = name
                };
                Units.Add(bu);
            }

            return Units;
        }

        private static int GetRootBusinessUnitID()
        {
            // The business unit data is reloaded on every call before the root is looked up.
            if (MasterData.LoadBusinessUnitData())
            {
                List<BusinessUnit> rootUnits = BusinessUnitTools.GetRootBusinessUnits();
                if (rootUnits.Count > 0)
                {
                    return rootUnits[0].BusinessUnitID;
                }
            }

            SBErrorLog.CreateEntryAndNotify(eErrorType.Critical,
                                          "BusinessUnitTools",
                                          "Get Root Business Unit",
                                          "Critical failure obtaining the root business unit.\nYour active business unit (1) may not be correct due to a failure to load.\nPlease Refresh Data and check setup of Business Unit Tree.\nIf necessary set your active business unit to the root of the B/U Tree.");
            // Falls back to 1, the ID that IsBusinessUnitUnderParent treats as the root.
            return 1;
        }

        /// <summary>
        /// Gets the active business unit ID of the local user.
        /// </summary>
        public static int GetActiveBusinessUnit()
        {
            // Get active business unit.
            string businessUnitValue = GeneralSettings.GetUserSettingValue(UserSettingsKey.ActiveBusinessUnit);
            // Empty, whitespace or "0" all fall back to the root; any other non-numeric value
            // makes Convert throw.
            if (string.IsNullOrWhiteSpace(businessUnitValue) || businessUnitValue == "0") // If empty then get the root business unit ID.
            {
                return GetRootBusinessUnitID();
            }

            return Convert.ToInt32(businessUnitValue); // Active (chosen) business unit result.
        }

        /// <summary>
        /// Sets the active business unit ID of the local user.
        /// </summary>
        public static void SetActiveBusinessUnit(int id)
        {
            // Zero or negative IDs are replaced with the root ID before saving.
            if (id < 1)
            {
                // Do not allow active bu to be less than root.
                id = GetRootBusinessUnitID();
            }

            // Set business unit default in prefs for user.
            GeneralSettings.UpdateUserSettingValue(UserSettingsKey.ActiveBusinessUnit, id.ToString(), true);
        }

        /// <summary>
        /// Determines whether the specified record ID from the specified table name also contains the business unit ID.
        /// </summary>
        /// <param name="businessUnitID">The test business unit ID.</param>
        /// <param name="recordID">The record ID.</param>
        /// <param name="tableID">The table ID.</param>
        /// <returns>
        ///   <c>true</c> if the specified test business unit ID is found in the selection table; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSelectedFromLinkTable(int businessUnitID, int recordID, int tableID)
        {
            bool selected = false;

            _dtBusinessUnitLinks = MasterData.BusinessUnitDataSet.Tables["BusinessUnitLinks"];
            DataView dataView = new DataView(_dtBusinessUnitLinks);
            // All three values must match; the filter is built by text formatting and relies on
            // the ints being plain numbers.
            dataView.RowFilter = String.Format("TableID = {0} AND RecordID = {1} AND BusinessUnitID = {2}", tableID, recordID, businessUnitID);
            if (dataView.Count > 0)
            {
                selected = true;
            }

            return selected;
        }

        public static void AlterBusinessUnitViewColumns()
        {
            DataTable dtBusinessUnits = MasterData.BusinessUnitDataSet.Tables["BusinessUnits"];

            // The view columns are renamed to the names that the lookups in this class filter on.
            if (dtBusinessUnits.Columns.Contains("BUnitRID"))
            {
                dtBusinessUnits.Columns["BUnitRID"].ColumnName = "BusinessUnitID";
            }

            if (dtBusinessUnits.Columns.Contains("ParentRID"))
            {
                dtBusinessUnits.Columns["ParentRID"].ColumnName = "ParentBusinessUnitID";
            }

            if (dtBusinessUnits.Columns.Contains("BUnitLevelRID"))
            {
                dtBusinessUnits.Columns["BUnitLevelRID"].ColumnName = "LevelID";
            }

            // Marks the table as unchanged after the renames.
            dtBusinessUnits.AcceptChanges();
        }

        /// <summary>
        /// Determines whether [is valid business unit record] [the specified table name].
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="recordID">The record ID.</param>
        /// <returns>
        ///   <c>true</c> if [is valid business unit record] [the specified table name]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidBusinessUnitRecord(string tableName, int recordID)
        {
            bool inBU = true; // default

            int activeBU = GetActiveBusinessUnit();
            // An unknown table name gives 0, so no link rows match and the record counts as valid.
            int tableID = GetTableID(tableName);

            _dtBusinessUnitLinks = MasterData.BusinessUnitDataSet.Tables["BusinessUnitLinks"];
            DataView dataView = new DataView(_dtBusinessUnitLinks);

            // Check to see if this record has a link table.  If not return true, if there is, we need to continue to check before returning false.
            dataView.RowFilter = String.Format("TableID = {0} AND RecordID = {1}", tableID.ToString(), recordID.ToString());
            // A record with no links at all is visible in every business unit.
            if (dataView.Count > 0)
            {
                // The record ID at least exists in some business unit(s).
                dataView.RowFilter = String.Format("TableID = {0} AND RecordID = {1} AND BusinessUnitID = {2}", tableID.ToString(), recordID.ToString(), activeBU.ToString());
                // Only a direct link to the active unit counts; links to its parent or children do
                // not.
                if (dataView.Count == 0)
                {
                    // The specific record ID in the specific business unit is not found.
                    inBU = false;
                }
            }

            return inBU;
        }

        /// <summary>
        /// Finds and returns the name for the corresponding business unit id.
        /// </summary>
        /// <param name="businessUnitID">The business unit ID.</param>
        public static string GetBusinessUnitName(int businessUnitID)
        {
            DataTable dtBusinessUnits = MasterData.BusinessUnitDataSet.Tables["BusinessUnits"];

            foreach (DataRow row in dtBusinessUnits.Rows)
            {
                // The direct int cast needs BusinessUnitID to be stored as Int32; a different
                // numeric type throws here.
                if ((int)row["BusinessUnitID"] == businessUnitID)
                {
                    return row["Name"].ToString();
                }
            }

            // An unknown ID gives an empty string, not null.
            return string.Empty;
        }

        /// <summary>
        /// Returns a list of business unit IDs a record is linked to.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="recordID">The record ID.</param>
        public static List<int> GetBusinessUnitLinksForID(string tableName, int recordID)
        {
            List<int> BusinessUnits = new List<int>();

            int tableID = GetTableID(tableName);

            DataView dataView = new DataView(MasterData.BusinessUnitDataSet.Tables["BusinessUnitLinks"]);
            dataView.RowFilter = String.Format("TableID = {0} AND RecordID = {1}", tableID.ToString(), recordID.ToString());
            for (int i = 0; i < dataView.Count; i++)
            {
                int buID = Convert.ToInt32(dataView[i]["BusinessUnitID"]);
                BusinessUnits.Add(buID);
            }
            return BusinessUnits;
        }

        /// <summary>
        /// Get table ID from table name.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        public static int GetTableID(string tableName)
        {
            DataTable dtTableList = MasterData.BusinessUnitDataSet.Tables["TableList"];

            int tableID = 0;
            for (int i = 0; i < dtTableList.Rows.Count; i++)
            {
                // Table names are compared case-sensitively, and the first match wins.
                if (dtTableList.Rows[i]["TableName"].ToString().Equals(tableName))
                {
                    tableID = Convert.ToInt32(dtTableList.Rows[i]["TableID"]);
                    return tableID;
                }
            }

            // Returns 0 when the name is not found; callers treat this as "no links".
            return tableID;
        }
    }
}
