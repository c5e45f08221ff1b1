/*
 * Builds DataTables from the portal API's lists and stores them in a caller's DataSet, one table
 * per call to LoadMelvofenData, chosen by table name. That method tests the connection first. On
 * failure it blanks the target table and logs a warning; otherwise it dispatches to a builder that
 * fetches its list, defines columns and key, fills rows and swaps the table into the DataSet
 * through DataSetTools.ReplaceTableInDataset. MasterOptions and ModelOptions both take their rows
 * from GetModelOptions, which reads the active model and level settings. ModelOptions refills a
 * table that must already exist in the DataSet, while the other builders fill the fresh table
 * passed in. Business units are written as a tree, roots first, with each child's level taken from
 * its parent's row.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools.Extensions;
using VelnoVex.ErrorControls;
using VelnoVex.Melvofen.MelvofenObjects;
using VelnoVex.Settings;
using VelnoVex.Tools;

#endregion

namespace VelnoVex.Melvofen
{
    public static class MelvofenDataLoader
    {
        /// <summary>
        /// Returns true only when the connection test passes and the chosen table ends up with at
        /// least one row. A table name not matched by the switch leaves the DataSet untouched and
        /// returns false, because dt stays the new, empty table.
        /// </summary>
        public static bool LoadMelvofenData(string tableName, DataSet dset)
        {
            var dt = new DataTable(tableName);

            // test that the connection is valid, return error if not
            if (!MelvofenAPI.TestConnection())
            {
                // On a failed connection an empty, column-less table replaces any existing one, except
                // ModelOptions, whose rows are cleared and schema kept, so stale data is cleared
                // before the warning is logged.
                if (tableName == "ModelOptions" && dset.Tables.Contains(tableName))
                    dset.Tables[tableName].Clear();
                else
                    DataSetTools.ReplaceTableInDataset(dset, dt);

                const string message =
                    "The connection to the Sapphire Build Web Portal is invalid.  Please check Web Portal Address in Connection Settings and confirm that the portal is available.";

                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Warning,
                    "WEBPORTALDATALOADER", // app 
                    "LoadWebPortalData",   // method
                    message);

                return false;
            }

            switch (tableName)
            {
                case "BusinessUnits":
                    CreateBusinessUnitsTable(dset, dt);
                    break;
                case "MasterOptions":
                    CreateMasterOptionsTable(dset, dt);
                    break;
                case "ModelOptions":
                    CreateModelOptionsTable(dset, tableName);
                    // CreateModelOptionsTable works on the DataSet's existing table rather than on
                    // dt, so dt is pointed at that table for the row count below.
                    dt = dset.Tables[tableName];
                    break;
                case "OptionCategory":
                    CreateOptionCategoriesTable(dset, dt);
                    break;
                case "OptionLocation":
                    CreateOptionLocationsTable(dset, dt);
                    break;
            }

            // An empty option list, for example when no active model is found, gives a table with
            // no rows, and the call then reports false even though the connection succeeded.
            return dt != null && dt.Rows.Count > 0;
        }

        /// <summary>
        /// One row per location, keyed by IDCol; Rows.Add throws a ConstraintException if two
        /// entries share an IDCol.
        /// </summary>
        private static void CreateOptionLocationsTable(DataSet dset, DataTable dtOptionLocations)
        {
            var optionLocations = MelvofenAPI.GetOptionLocationList();

            // set up metadata
            dtOptionLocations.Columns.Add("OptionLocationID", typeof(string));
            dtOptionLocations.Columns.Add("OptionLocationName", typeof(string));
            dtOptionLocations.Columns.Add("OptionLocationDescription", typeof(string));
            dtOptionLocations.PrimaryKey = new[]
            {
                dtOptionLocations.Columns["OptionLocationID"]
            };

            foreach (OptionLocation entry in optionLocations)
            {
                var row = dtOptionLocations.NewRow();

                row["OptionLocationID"] = entry.IDCol;
                row["OptionLocationName"] = entry.Name;
                row["OptionLocationDescription"] = entry.Description;

                dtOptionLocations.Rows.Add(row);
            }

            // AcceptChanges marks every added row Unchanged, so the stored table carries no
            // pending Added state.
            dtOptionLocations.AcceptChanges();
            DataSetTools.ReplaceTableInDataset(dset, dtOptionLocations);
        }

        /// <summary>
        /// Same shape as the location table: one row per category, keyed by IDCol, with duplicates
        /// rejected by the key.
        /// </summary>
        private static void CreateOptionCategoriesTable(DataSet dset, DataTable dtOptionCategories)
        {
            var optionCategories = MelvofenAPI.GetOptionCategoryList();

            // set up metadata
            dtOptionCategories.Columns.Add("OptionCategoryID", typeof(string));
            dtOptionCategories.Columns.Add("OptionCategoryName", typeof(string));
            dtOptionCategories.Columns.Add("OptionCategoryDescription", typeof(string));
            dtOptionCategories.PrimaryKey = new[]
            {
                dtOptionCategories.Columns["OptionCategoryID"]
            };

            foreach (OptionCategory entry in optionCategories)
            {
                var row = dtOptionCategories.NewRow();

                row["OptionCategoryID"] = entry.IDCol;
                row["OptionCategoryName"] = entry.Name;
                row["OptionCategoryDescription"] = entry.Description;

                dtOptionCategories.Rows.Add(row);
            }

            dtOptionCategories.AcceptChanges();
            DataSetTools.ReplaceTableInDataset(dset, dtOptionCategories);
        }

        /// <summary>
        /// Always returns a list, empty when the active model cannot be found, so callers never see
        /// null from here.
        /// </summary>
        private static List<ModelOption> GetModelOptions()
        {
            List<ModelOption> modelOptions;
            // The model is fetched only to confirm it exists; the options themselves come from the
            // active level code on the next call.
            var model = MelvofenAPI.GetModel(GeneralSettings.GetProjectSettingValue(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.ActiveModelID));
            if (model == null)
            {
                const string message =
                    "Active model is not selected or cannot be found on Portal.  " +
                    "Please select an Active Model ID in Project Settings or disable SAPPHIRE Build integration.";
                // The error is logged only in ops mode, but the empty list is returned either way.
                if (GeneralSettings.IsOpsMode())
                {
                    SBErrorLog.CreateEntry(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error, "MelvofenDataLoader", "GetModelOptions", message, true);
                }
                return new List<ModelOption>();
            }

            var allModelOptions = MelvofenAPI.GetModelOptionsList(GeneralSettings.GetProjectSettingValue(LANROTROBlackpointGeneral.Definitions.ProjectSettingsKey.ActiveLevelCode));

            // An option named like "Garage:3Car" overrides the plain option named by the text
            // before the colon. For options "Garage" and "Garage:3Car", "Garage" is dropped and
            // "Garage:3Car" kept.
            var remove = allModelOptions.Where(op => op.Name.Contains(":")).ToList();
            for (var i = 0; i < remove.Count(); i++)
            {
                var optName = remove[i].Name.Split(':');

                // Only the first exact match is removed per colon-named option, and colon-named
                // options themselves never match because their names contain the colon.
                var foundOption = allModelOptions.FirstOrDefault(op => op.Name == optName[0]);
                if (foundOption != null)
                    allModelOptions.Remove(foundOption);
            }

            modelOptions = allModelOptions;

            return modelOptions;
        }

        /// <summary>
        /// The table is keyed by OptionName while it is filled, so Rows.Find can skip repeated
        /// names. After the category and location names are joined in, the key moves to
        /// MasterOptionsID.
        /// </summary>
        private static void CreateMasterOptionsTable(DataSet masterOptionsDataSet, DataTable dtMasterOptions)
        {
            var modelOptions = GetModelOptions();
            var optionLocations = MelvofenAPI.GetOptionLocationList();
            var optionCategories = MelvofenAPI.GetOptionCategoryList();

            // set up metadata
            dtMasterOptions.Columns.Add("MasterOptionsID", typeof(int));
            dtMasterOptions.Columns.Add("OptionName", typeof(string));
            dtMasterOptions.Columns.Add("OptionSelection", typeof(string));
            dtMasterOptions.Columns.Add("OptionValue", typeof(string));
            dtMasterOptions.Columns.Add("Description", typeof(string));
            dtMasterOptions.Columns.Add("SelectionDescription", typeof(string));
            dtMasterOptions.Columns.Add("ValueDescription", typeof(string));
            dtMasterOptions.Columns.Add("OptionLocationID", typeof(string));
            dtMasterOptions.Columns.Add("OptionCategoryID", typeof(string));
            dtMasterOptions.Columns.Add("IsCadOption", typeof(bool));
            dtMasterOptions.Columns.Add("IsModelSpecific", typeof(bool));
            dtMasterOptions.Columns.Add("EffectiveDate", typeof(string));
            dtMasterOptions.Columns.Add("ExpirationDate", typeof(string));
            dtMasterOptions.Columns.Add("Availability", typeof(string));
            dtMasterOptions.PrimaryKey = new[]
            {
                dtMasterOptions.Columns["OptionName"]
            };

            // The counter rises only when a row is added, so IDs run 1, 2, 3 with no gaps even
            // when duplicate names are skipped.
            var idCounter = 1;

            foreach (ModelOption entry in modelOptions)
            {
                // When two options share a name, the first one in the list wins.
                if (dtMasterOptions.Rows.Find(entry.Name) == null)
                {
                    var row = dtMasterOptions.NewRow();
                    row["MasterOptionsID"] = idCounter;

                    // For "Garage:3Car", OptionSelection is "Garage" and OptionValue "3Car"; a
                    // name without a colon yields a single piece, which becomes the selection.
                    var optOverride = entry.Name.Split(':');
                    row["OptionSelection"] = optOverride.IsValidIndex(0) ? optOverride[0] : "";
                    row["OptionValue"] = optOverride.IsValidIndex(1) ? optOverride[1] : "";
                    row["OptionName"] = entry.Name;

                    // The description is split the same way, so its two parts line up with the
                    // selection and value of the name.
                    var descOver = entry.Description.Split(':');
                    row["SelectionDescription"] = descOver.IsValidIndex(0) ? descOver[0] : "";
                    row["ValueDescription"] = descOver.IsValidIndex(1) ? descOver[1] : "";

                    row["Description"] = entry.Description;
                    row["OptionLocationID"] = entry.Location;
                    row["OptionCategoryID"] = entry.Category;
                    row["IsCadOption"] = entry.IsCadOption;
                    row["IsModelSpecific"] = entry.IsModelSpecific;
                    row["EffectiveDate"] = entry.EffectiveDate;
                    row["ExpirationDate"] = entry.ExpirationDate;
                    row["Availability"] = entry.Availability;

                    dtMasterOptions.Rows.Add(row);
                    idCounter++;
                }
            }

            var optCategoryTable = DataSetTools.ConvertListToDataTable(optionCategories, "OptionCategory");
            var optLocationTable = DataSetTools.ConvertListToDataTable(optionLocations, "OptionLocation");

            // Dropping Description leaves the lookup tables without a second Description column
            // beside the option's own.
            optLocationTable.Columns.Remove("Description");
            optCategoryTable.Columns.Remove("Description");

            dtMasterOptions = DatabaseTools.DataTableJoinLINQ<string>(dtMasterOptions, optCategoryTable, "OptionCategoryID", "IDCol");
            // The category's Name column is renamed before the location join, which brings in its
            // own Name column.
            dtMasterOptions.Columns["Name"].ColumnName = "OptionCategoryName";
            dtMasterOptions = DatabaseTools.DataTableJoinLINQ<string>(dtMasterOptions, optLocationTable, "OptionLocationID", "IDCol");
            dtMasterOptions.Columns["Name"].ColumnName = "OptionLocationName";

            // The joined table is named and keyed again before it is stored.
            dtMasterOptions.TableName = "MasterOptions";
            dtMasterOptions.PrimaryKey = new[]
            {
                dtMasterOptions.Columns["MasterOptionsID"]
            };
            dtMasterOptions.AcceptChanges();
            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtMasterOptions);
        }

        /// <summary>
        /// Requires a ModelOptions table in the DataSet with OptionName and Description columns and
        /// a primary key on OptionName, since Rows.Find needs a key. Clear empties its rows but
        /// keeps that schema.
        /// </summary>
        private static void CreateModelOptionsTable(DataSet masterOptionsDataSet, string tableName)
        {
            var modelOptions = GetModelOptions();
            var dtModelOptions = masterOptionsDataSet.Tables[tableName];

            dtModelOptions.Clear();
            foreach (ModelOption entry in modelOptions)
            {
                if (dtModelOptions.Rows.Find(entry.Name) == null)
                {
                    var row = dtModelOptions.NewRow();

                    row["OptionName"] = entry.Name;
                    row["Description"] = entry.Description;

                    dtModelOptions.Rows.Add(row);
                }
            }

            dtModelOptions.AcceptChanges();
            DataSetTools.ReplaceTableInDataset(masterOptionsDataSet, dtModelOptions);
        }

        /// <summary>
        /// Numeric IDs are the third dot-separated part of BUnitRID, so "x.y.42" gives 42; a
        /// shorter RID or a non-numeric part throws.
        /// </summary>
        private static void CreateBusinessUnitsTable(DataSet dset, DataTable dtGeneral)
        {
            var businessUnits = MelvofenAPI.GetBusinessUnitList();

            // set up metadata
            dtGeneral.Columns.Add("BusinessUnitID", typeof(int));
            dtGeneral.Columns.Add("Name", typeof(string));
            dtGeneral.Columns.Add("LevelID", typeof(int));
            dtGeneral.Columns.Add("ParentBusinessUnitID", typeof(int));

            var melvofenDictionary = new Dictionary<int, List<BusinessUnit>>();
            var baseBuList = new List<BusinessUnit>();

            // Units with a blank Parent become roots. Every other unit is filed under its parent's
            // numeric ID, and the parent is matched where its BUnitID equals the child's Parent
            // text.
            foreach (BusinessUnit melvofenBU in businessUnits)
            {
                // Units without a BUnitID are skipped entirely, along with anything they would add
                // to the tree.
                if (melvofenBU.BUnitID == null) continue;

                if (string.IsNullOrWhiteSpace(melvofenBU.Parent))
                {
                    // add them to base unit
                    baseBuList.Add(melvofenBU);
                }
                else
                {
                    // find out which is the parent business unit
                    var parentBu = businessUnits.Find(bu => bu.BUnitID == melvofenBU.Parent);
                    var kovaboId = Convert.ToInt32(parentBu.BUnitRID.Split('.')[2]);
                    if (!melvofenDictionary.ContainsKey(kovaboId))
                    {
                        melvofenDictionary.Add(kovaboId, new List<BusinessUnit>());
                    }
                    melvofenDictionary[kovaboId].Add(melvofenBU);
                }
            }

            // The key is set before any row is added because InsertChildBusinessUnits looks up
            // each parent's row with Rows.Find.
            dtGeneral.PrimaryKey = new[]
            {
                dtGeneral.Columns["BusinessUnitID"]
            };

            foreach (BusinessUnit businessUnit in baseBuList)
            {
                var row = dtGeneral.NewRow();

                var genId = Convert.ToInt32(businessUnit.BUnitRID.Split('.')[2]);
                row["BusinessUnitID"] = genId;
                row["Name"] = businessUnit.Name;
                // Roots sit at level 1, and parent ID 0 marks them as having no parent.
                row["LevelID"] = 1;
                row["ParentBusinessUnitID"] = 0;

                dtGeneral.Rows.Add(row);
                // Only roots with children are passed on, since a root with no children has no
                // dictionary entry.
                if (melvofenDictionary.ContainsKey(genId))
                    InsertChildBusinessUnits(melvofenDictionary, dtGeneral, genId);
            }
            DataSetTools.ReplaceTableInDataset(dset, dtGeneral);
        }

        /// <summary>
        /// Adds every child of parentUnitId and then recurses into each child that has children of
        /// its own. A root's subtree is therefore complete before the next root is added. The
        /// parent's row must already be in the table.
        /// </summary>
        private static void InsertChildBusinessUnits(Dictionary<int, List<BusinessUnit>> melvofenDictionary, DataTable dt, int parentUnitId)
        {
            var buList = melvofenDictionary[parentUnitId];
            // breadth first, insert all children first
            foreach (BusinessUnit melvofenBu in buList)
            {
                var row = dt.NewRow();
                row["BusinessUnitID"] = Convert.ToInt32(melvofenBu.BUnitRID.Split('.')[2]);
                row["Name"] = melvofenBu.Name;
                // Each level is one more than its parent's, so root 1, child 2, grandchild 3.
                row["LevelID"] = Convert.ToInt32(dt.Rows.Find(parentUnitId)["LevelID"]) + 1;
                row["ParentBusinessUnitID"] = parentUnitId;

                dt.Rows.Add(row);
            }

            // depth, insert all grandkids next
            foreach (BusinessUnit melvofenBu in buList)
            {
                // Only children that appear as keys in the dictionary have children of their own;
                // the others end the recursion.
                var newGen = Convert.ToInt32(melvofenBu.BUnitRID.Split('.')[2]);
                if (melvofenDictionary.ContainsKey(newGen))
                {
                    InsertChildBusinessUnits(melvofenDictionary, dt, newGen);
                }
            }
        }
    }
}
