/*
 * Reads and filters the option tables held in MasterData's option data sets using DataTable filter
 * expressions. GetModelSystemOptionList finds the ALWAYS master option and returns every master
 * option in the same category. The existence checks run a RowFilter over a named table, loading
 * the table first if the data set lacks it. The two Convert methods rebuild the shared
 * SolveOptions table from one option set, and ExpandSolveOptionsDataTable returns MasterOptions
 * trimmed to whatever names that table holds.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANROTROBlackpointGeneral;
using VelnoVex.ErrorControls;

namespace VelnoVex.Tools
{
    public static class OptionTools
    {
        public static List<string> GetModelSystemOptionList()
        {
            List<string> retVal = new List<string>();

            // Guards the read of allwaysRows[0] below; without the ALWAYS row the method logs and
            // returns an empty list.
            if (!MasterOptionExists(Definitions.OPTNAME_ALWAYS))
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.HandledInternal,
                    "ROLLOUT", "FILTER SYSTEM OPTIONS", "ALWAYS option was not found in Master Options");
                return retVal;
            }

            string filter = string.Format("OptionName='{0}'", Definitions.OPTNAME_ALWAYS);
            DataRow[] allwaysRows = MasterData.MasterOptionsDataSet.Tables["MasterOptions"].Select(filter);
            string catColName = "";
            // MasterOptions may hold the category as a name or as an ID column; the name column
            // wins when both exist, and the chosen column is used for both the read and the later
            // filter.
            if (MasterData.MasterOptionsDataSet.Tables["MasterOptions"].Columns.Contains("OptionCategoryName"))
            {
                catColName = "OptionCategoryName";
            }
            else if (MasterData.MasterOptionsDataSet.Tables["MasterOptions"].Columns.Contains("OptionCategoryID"))
            {
                catColName = "OptionCategoryID";
            }

            string alwaysOptCategory = allwaysRows[0][catColName].ToString();

            if (string.IsNullOrEmpty(filter))
            {
                SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.HandledInternal,
                    "ROLLOUT", "FILTER SYSTEM OPTIONS", "ALWAYS option was not found, but could not find category");
            }
            else
            {

                // Second pass: selects every master option whose category equals the ALWAYS
                // option's category, so the result includes ALWAYS itself.
                filter = string.Format(catColName + "='{0}'", EscapeFilterValue(alwaysOptCategory));
                allwaysRows = MasterData.MasterOptionsDataSet.Tables["MasterOptions"].Select(filter);
                for (int i = 0; i < allwaysRows.Length; i++)
                {
                    retVal.Add(allwaysRows[i]["OptionName"].ToString());
                }
            }
            return retVal;
        }

        public static bool MasterOptionExists(string optionName)
        {
            return OptionExistsInDataTable(MasterData.MasterOptionsDataSet, "MasterOptions", "OptionName", optionName);
        }

        public static bool ModelOptionExists(string optionName)
        {
            return OptionExistsInDataTable(MasterData.MasterOptionsDataSet, "ModelOptions", "OptionName", optionName);
        }

        /// <summary>
        /// ds is consulted only to decide whether MasterData.LoadTable must run; the rows counted
        /// come from MasterData.GetDataTable. The using block disposes the view once the count is
        /// taken.
        /// </summary>
        public static bool OptionExistsInDataTable(DataSet ds, string tableName, string columnName, string optionName)
        {
            if (ds.Tables[tableName] == null)
                MasterData.LoadTable(tableName);
            DataTable dt = MasterData.GetDataTable(tableName);
            using (DataView dv = new DataView(dt))
            {
                // Example: optionName A'B gives the filter OptionName='A''B'.
                dv.RowFilter = string.Format("{0}='{1}'", columnName, EscapeFilterValue(optionName));
                return (dv.Count > 0);
            }
        }

        public static void ConvertOptionSetToSolved(int setID, bool saveXML, string solveType)
        {
            DataTable dt = MasterData.MasterOptionsDataSet.Tables["OptionSets"];
            string filter = "OptionSetNameID = " + setID.ToString();
            //string with the filter expession 
            DataView dv = new DataView(dt, filter, null, DataViewRowState.CurrentRows);
            //creating dataview
            DataTable solvedOptionsDataTable = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];
            // SolveOptions is shared, so each conversion replaces whatever an earlier one left
            // there.
            solvedOptionsDataTable.Clear();
            for (int i = 0; i < dv.Count; i++)
            {
                bool shouldSkip = false;
                bool skipIfPlusMinus = false;
                string optName = dv[i]["OptionName"].ToString();
                if (solveType.Equals("PlusMinus"))
                {
                    skipIfPlusMinus = true;
                }
                if (optName.Equals("MASTERSET"))
                {
                    shouldSkip = true;
                }
                // MASTERSET is dropped only when solveType is PlusMinus; for any other solve type
                // every row of the set is copied, and duplicate names are not filtered here.
                if (!shouldSkip || !skipIfPlusMinus)
                {
                    DataRow dr = solvedOptionsDataTable.NewRow();
                    dr["OptionName"] = optName;
                    solvedOptionsDataTable.Rows.Add(dr);
                }

            }
            // Commits the added rows so they read as Unchanged rather than Added.
            solvedOptionsDataTable.AcceptChanges();
            if (saveXML)
            {
                MasterData.SaveOptionsTable(true);
            }
        }


        public static void ConvertProjectOptionSetToSolved(int setID, bool saveXML, string solveType)
        {
            DataTable dt = MasterData.ProjectMasterOptionsDataSet.Tables["ProjectMasterOptionSetOpts"];
            string filter = "OptionSetID = " + setID.ToString();
            //string with the filter expession 
            DataView dv = new DataView(dt, filter, null, DataViewRowState.CurrentRows);
            //creating dataview
            DataTable solvedOptionsDataTable = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];
            solvedOptionsDataTable.Clear();
            for (int i = 0; i < dv.Count; i++)
            {
                bool shouldSkip = false;
                bool skipIfPlusMinus = false;
                string optName = "";
                if (dv[i]["OptionName"].ToString().Length > 0)
                {
                    optName = dv[i]["OptionName"].ToString();
                }
                if (solveType.Equals("PlusMinus"))
                {
                    skipIfPlusMinus = true;
                    // Unlike the master-set version, this check ignores case and also drops
                    // SOLVE_ELEVATIONS, but it still runs only for PlusMinus.
                    if (optName.ToUpper().Equals("MASTERSET") || optName.ToUpper().Equals("SOLVE_ELEVATIONS"))
                    {
                        shouldSkip = true;
                    }
                }
                if (!shouldSkip || !skipIfPlusMinus)
                {
                    DataRow dr = solvedOptionsDataTable.NewRow();
                    dr["OptionName"] = optName;
                    // Scans the rows added so far, so a set listing the same option twice yields
                    // one SolveOptions row.
                    var existingRow = from row in solvedOptionsDataTable.AsEnumerable() where optName == row.Field<string>("OptionName") select row;
                    if (!existingRow.Any())
                    {
                        solvedOptionsDataTable.Rows.Add(dr);
                    }
                }
            }
            solvedOptionsDataTable.AcceptChanges();
            if (saveXML)
            {
                MasterData.SaveOptionsTable(false);
            }

        }



        /// <summary>
        /// Same RowFilter lookup as OptionExistsInDataTable, but over a caller-supplied table with
        /// no loading step.
        /// </summary>
        public static bool ContainsOption(DataTable dtSolvedOptions, string optionName)
        {
            bool result = false;
            DataView dv = new DataView(dtSolvedOptions);
            dv.RowFilter = string.Format("OptionName='{0}'", EscapeFilterValue(optionName));
            if (dv.Count > 0)
            {
                result = true;
            }
            dv.Dispose();
            return result;
        }

        /// <summary>
        /// Works on a copy, so the shared MasterOptions table is left untouched.
        /// </summary>
        public static DataTable ExpandSolveOptionsDataTable()
        {
            DataTable dtSolveOptions = MasterData.MasterOptionsDataSet.Tables["SolveOptions"];
            DataTable dtMasterOptions = MasterData.GetDataTable("MasterOptions");
            DataTable dt = dtMasterOptions.Copy();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string optionName = dt.Rows[i]["OptionName"].ToString();
                // Rows.Find searches by primary key, so SolveOptions needs a single-column key on
                // the option name; Find throws MissingPrimaryKeyException otherwise.
                DataRow drSolveOptionsRow = dtSolveOptions.Rows.Find(optionName);
                if (drSolveOptionsRow == null)
                {
                    dt.Rows[i].Delete();
                }
            }
            // Commits the deletions so the returned table no longer contains the removed rows.
            dt.AcceptChanges();

            return dt;
        }

        /// <summary>
        /// Doubles single quotes so a value cannot close the quoted literal in a filter expression;
        /// null is returned as null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
