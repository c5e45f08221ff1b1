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
    }
}
