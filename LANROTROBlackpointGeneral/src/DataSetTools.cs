namespace LANROTROBlackpointGeneral
{
    using System.Collections.Generic;
    using System.Data;

    using LANROTROBlackpointGeneral.Tools;

    /// <summary>
    /// Helpers for the tables of a DataSet.
    /// </summary>
    public static class DataSetTools
    {
        /// <summary>
        /// Puts dt into ds in place of the table of the same name (a copy when dt belongs to
        /// another DataSet).
        /// </summary>
        public static void ReplaceTableInDataset(DataSet ds, DataTable dt)
        {
            if (ds.Tables.Contains(dt.TableName))
            {
                ds.Tables.Remove(dt.TableName);
            }
            ds.Tables.Add(dt.DataSet == null ? dt : dt.Copy());
        }

        /// <summary>
        /// A table named tableName with one column per simple property of T and one row per item.
        /// </summary>
        public static DataTable ConvertListToDataTable<T>(List<T> list, string tableName)
        {
            DataTable table = list.CopyToDataTable();
            table.TableName = tableName;
            return table;
        }

        /// <summary>
        /// Appends a copy of row to dt and returns it; auto-increment columns take new values.
        /// </summary>
        public static DataRow CopyDataRow(ref DataTable dt, DataRow row)
        {
            DataRow copy = dt.NewRow();
            foreach (DataColumn column in dt.Columns)
            {
                if (!column.AutoIncrement && row.Table.Columns.Contains(column.ColumnName))
                {
                    copy[column] = row[column.ColumnName];
                }
            }
            dt.Rows.Add(copy);
            return copy;
        }

        /// <summary>
        /// Every row (deleted ones left out) whose column value equals the given text.
        /// </summary>
        public static List<DataRow> FindRowByField(DataTable dt, string columnName, string value)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in dt.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row[columnName].ToString() == value)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// True when a row's column value equals the given text (ignoring case when asked).
        /// </summary>
        public static bool HasRowByField(DataTable dt, string columnName, string value, bool ignoreCase)
        {
            return DatabaseTools.FindDataRow(dt, columnName, value, ignoreCase) != null;
        }

        /// <summary>
        /// Number of rows in all the tables of the DataSet.
        /// </summary>
        public static int GetNumberOfRecordsFromDataSet(DataSet ds)
        {
            int count = 0;
            foreach (DataTable table in ds.Tables)
            {
                count += table.Rows.Count;
            }
            return count;
        }
    }
}
