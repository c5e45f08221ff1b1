namespace LANROTROBlackpointGeneral.Tools
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    using LANROTROBlackpointGeneral.ErrorControls;

    public static class GeneralMaterialTools
    {
        /// <summary>
        /// True when rowCompare holds, in every field of mergeFields, the value that mergeFields
        /// gives for it (taken from rowCurrent), compared as text.
        /// </summary>
        public static bool CheckIfTwoRowsShouldMerge(DataRow rowCurrent, DataRow rowCompare, SortedList mergeFields)
        {
            foreach (DictionaryEntry field in mergeFields)
            {
                string name = field.Key.ToString();
                if (!rowCompare.Table.Columns.Contains(name) || rowCompare[name].ToString() != (field.Value ?? string.Empty).ToString())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the collected tables to fileName as XML for comparison with another export:
        /// the rows of each table sorted by all their values, so that the same data gives the
        /// same file. The SolveOptions table is left out when options were not collected.
        /// Returns false (and logs why) when the file cannot be written.
        /// </summary>
        public static bool ExportCollectedForComparison(string fileName, DataSet collectedDataSet, bool collectOptions)
        {
            DataSet export = new DataSet(collectedDataSet.DataSetName);
            foreach (DataTable table in collectedDataSet.Tables)
            {
                if (collectOptions || table.TableName != "SolveOptions")
                {
                    export.Tables.Add(SortedCopy(table));
                }
            }
            return WriteForComparison(fileName, export, "ExportCollectedForComparison");
        }

        /// <summary>
        /// Writes the rollout table to fileName as XML for comparison with another export, its
        /// rows sorted by all their values. Returns false (and logs why) when the file cannot be
        /// written.
        /// </summary>
        public static bool ExportRolloutForComparison(string fileName, DataTable rolloutTable)
        {
            DataSet export = new DataSet("Rollout");
            export.Tables.Add(SortedCopy(rolloutTable));
            return WriteForComparison(fileName, export, "ExportRolloutForComparison");
        }

        private static DataTable SortedCopy(DataTable table)
        {
            DataTable sorted = table.Clone();
            foreach (DataRow row in table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                .OrderBy(r => string.Join("\t", r.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))), StringComparer.Ordinal))
            {
                sorted.ImportRow(row);
            }
            return sorted;
        }

        private static bool WriteForComparison(string fileName, DataSet export, string subFunction)
        {
            try
            {
                export.WriteXml(fileName, XmlWriteMode.IgnoreSchema);
                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.CreateEntryAndNotify(eErrorType.Error, "GeneralMaterialTools", subFunction, ex.Message);
                return false;
            }
        }
    }
}
