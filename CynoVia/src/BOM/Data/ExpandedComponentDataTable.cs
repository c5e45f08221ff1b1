/*
 * Builds the flat bill-of-materials view for one package by joining that package's sub-component
 * rows with their component, category and activity rows. The constructor lays out columns that
 * mirror the four master tables, but FillData returns a new table made by the joins instead of
 * filling this one. When zero-quantity rows are not kept, rows whose option-string condition
 * solves false are dropped first. Missing category or activity ids are set to 0 before each join,
 * so those rows still carry a key.
 */
using static VelnoVex.MasterData;
using System.Data;
using VelnoVex.Tools;
using LANROTROBlackpointGeneral;

namespace CynoVia.BOM.Data
{
    internal class ExpandedComponentDataTable : DataTable
    {
        public ExpandedComponentDataTable()
        {
            BuildTableStructure();
        }

        /// <summary>
        /// The RowFilter set on the passed view stays in place, so the caller's view shows only
        /// this package afterwards.
        /// </summary>
        public DataTable FillData(int packageId, bool isKeepZeroQuantities, DataView dvSubComponents)
        {
            DataTable dtComponents = MasterBOMDataSet.Tables["COMPONENTS"];
            DataTable dtCategories = MasterBOMDataSet.Tables["Category"];
            DataTable dtActivities = MasterBOMDataSet.Tables["Activity"];

            // The join runs on empty clones only to get the combined layout, which is returned
            // when no rows match.
            DataTable dtTempSubComponents = DatabaseTools.DataTableJoinLINQ<int>(dvSubComponents.Table.Clone(), dtComponents.Clone(), "ComponentID", "ComponentID").Clone();

            // For package 7 the filter is "PackageID=7".
            string filterString = "PackageID=" + packageId;

            dvSubComponents.RowFilter = filterString;

            if (dvSubComponents.Count > 0)
            {
                DataTable dtTemp = dvSubComponents.ToTable();

                // A row with a condition is kept only if its option string is empty or solves
                // true.
                if (!isKeepZeroQuantities)
                {
                    for (int i = 0; i < dtTemp.Rows.Count; i++)
                    {
                        int conditionId = 0;
                        if (!dtTemp.Rows[i]["ConditionID"].Equals(System.DBNull.Value))
                        {
                            // ConditionID is read as a 32-bit value.
                            conditionId = System.Convert.ToInt32(dtTemp.Rows[i]["ConditionID"]);
                        }

                        if (conditionId > 0)
                        {
                            DataRow optConditionRow = MasterBOMDataSet.Tables["OptionStringConditions"].Rows.Find(conditionId);

                            if (optConditionRow["OptionString"].ToString().Length > 0 && !(bool)OptionStringTools.SolveOptionString(optConditionRow["OptionString"].ToString(), false))
                            {
                                // Rows from ToTable are in the Added state, so Delete removes them
                                // from the collection at once. Stepping i back then reads the row
                                // that moved into this slot.
                                dtTemp.Rows[i].Delete();
                                i--;
                            }
                        }
                    }
                }

                // The joins chain ComponentID first, then CategoryID, and last DefaultActivityID
                // against ActivityID.
                DataTable dtTemp2 = DatabaseTools.DataTableJoinLINQ<int>(dtTemp, dtComponents, "ComponentID", "ComponentID");

                ValidateCategoryValue(ref dtTemp2);

                DataTable dtTemp3 = DatabaseTools.DataTableJoin(dtTemp2, dtCategories, "CategoryID", "CategoryID");

                ValidateActivityValue(ref dtTemp3);

                dtTempSubComponents = DatabaseTools.DataTableJoin(dtTemp3, dtActivities, "DefaultActivityID", "ActivityID");
            }
            return dtTempSubComponents;
        }
        /// <summary>
        /// Sets a DBNull CategoryID to 0. For example, a row whose component has no category gets
        /// CategoryID 0 before the category join.
        /// </summary>
        private void ValidateCategoryValue(ref DataTable dtTemp)
        {
            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                DataRow row = dtTemp.Rows[i];
                if (row["CategoryID"].Equals(System.DBNull.Value))
                {
                    row["CategoryID"] = 0;
                }
            }
        }
        /// <summary>
        /// Sets a DBNull DefaultActivityID to 0 for the same reason, ahead of the activity join.
        /// </summary>
        private void ValidateActivityValue(ref DataTable dtTemp)
        {
            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                DataRow row = dtTemp.Rows[i];
                if (row["DefaultActivityID"].Equals(System.DBNull.Value))
                {
                    row["DefaultActivityID"] = 0;
                }
            }
        }
        /// <summary>
        /// Sub-component columns go in first, followed by the other tables in order. A name that is
        /// already present is added as the table name, an underscore and the column name, so a
        /// repeated ComponentID gets a prefixed copy.
        /// </summary>
        private void BuildTableStructure()
        {
            DataTable dtComponents = MasterBOMDataSet.Tables["COMPONENTS"];
            DataTable dtSubComponents = MasterBOMDataSet.Tables["SubComponents"];
            DataTable dtCategories = MasterBOMDataSet.Tables["Category"];
            DataTable dtActivities = MasterBOMDataSet.Tables["Activity"];
            for (int i = 0; i < dtSubComponents.Columns.Count; i++)
            {
                Columns.Add(dtSubComponents.Columns[i].ColumnName, dtSubComponents.Columns[i].DataType);
            }

            for (int i = 0; i < dtComponents.Columns.Count; i++)
            {
                if (!Columns.Contains(dtComponents.Columns[i].ColumnName))
                {
                    Columns.Add(dtComponents.Columns[i].ColumnName, dtComponents.Columns[i].DataType);
                }
                else
                {
                    Columns.Add(string.Format("{0}_{1}",dtComponents.TableName, dtComponents.Columns[i].ColumnName), dtComponents.Columns[i].DataType); //Brute Force
                }
            }

            for (int i = 0; i < dtCategories.Columns.Count; i++)
            {
                if (!Columns.Contains(dtCategories.Columns[i].ColumnName))
                {
                    Columns.Add(dtCategories.Columns[i].ColumnName, dtCategories.Columns[i].DataType);
                }
                else
                {
                    Columns.Add(string.Format("{0}_{1}",dtCategories.TableName, dtCategories.Columns[i].ColumnName), dtCategories.Columns[i].DataType);//Brute Force
                }
            }

            for (int i = 0; i < dtActivities.Columns.Count; i++)
            {
                if (!Columns.Contains(dtActivities.Columns[i].ColumnName))
                {
                    Columns.Add(dtActivities.Columns[i].ColumnName, dtActivities.Columns[i].DataType);
                }
                else
                {
                    Columns.Add(string.Format("{0}_{1}",dtActivities.TableName, dtActivities.Columns[i].ColumnName), dtActivities.Columns[i].DataType);//Brute Force
                }
            }
        }
    }
}
