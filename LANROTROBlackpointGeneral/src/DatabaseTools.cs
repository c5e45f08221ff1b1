namespace LANROTROBlackpointGeneral
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using LANROTRODatabaseWrapper;

    /// <summary>
    /// Joins, look-ups and clean-ups on DataTables, and the check of the service database.
    /// </summary>
    public static class DatabaseTools
    {
        /// <summary>
        /// True when the data service reports its database as "GOOD".
        /// </summary>
        public static bool IsValidServiceDatabase()
        {
            string databaseName = "";
            string serverName = "";
            string status = "";
            DatabaseServiceWrapper.ServiceDatabaseInfo(ref databaseName, ref serverName, ref status);
            return status == "GOOD";
        }

        /// <summary>
        /// Left join: every row of dtA, with the columns of dtB, filled from the first dtB row
        /// whose keyB value equals the row's keyA value (compared as text); left empty when there
        /// is none. A dtB column whose name dtA has is named after its table too, e.g.
        /// "Components_Description".
        /// </summary>
        public static DataTable DataTableJoin(DataTable dtA, DataTable dtB, string keyA, string keyB)
        {
            return Join(dtA, dtB, keyA, keyB, value => value.ToString());
        }

        /// <summary>
        /// As DataTableJoin, with both key values converted to T before they are compared.
        /// </summary>
        public static DataTable DataTableJoinLINQ<T>(DataTable dtA, DataTable dtB, string keyA, string keyB)
        {
            return Join(dtA, dtB, keyA, keyB, value => Convert.ChangeType(value, typeof(T)));
        }

        private static DataTable Join(DataTable dtA, DataTable dtB, string keyA, string keyB, Func<object, object> key)
        {
            DataTable result = dtA.Clone();
            result.PrimaryKey = null;
            List<KeyValuePair<DataColumn, DataColumn>> added = new List<KeyValuePair<DataColumn, DataColumn>>();
            foreach (DataColumn column in dtB.Columns)
            {
                string name = result.Columns.Contains(column.ColumnName) ? dtB.TableName + "_" + column.ColumnName : column.ColumnName;
                added.Add(new KeyValuePair<DataColumn, DataColumn>(result.Columns.Add(name, column.DataType), column));
            }

            Dictionary<object, DataRow> lookup = new Dictionary<object, DataRow>();
            foreach (DataRow rowB in dtB.Rows)
            {
                if (rowB.RowState != DataRowState.Deleted && rowB[keyB] != DBNull.Value && !lookup.ContainsKey(key(rowB[keyB])))
                {
                    lookup.Add(key(rowB[keyB]), rowB);
                }
            }

            result.BeginLoadData();
            foreach (DataRow rowA in dtA.Rows)
            {
                if (rowA.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                DataRow row = result.NewRow();
                foreach (DataColumn column in dtA.Columns)
                {
                    row[column.ColumnName] = rowA[column];
                }
                DataRow rowB;
                if (rowA[keyA] != DBNull.Value && lookup.TryGetValue(key(rowA[keyA]), out rowB))
                {
                    foreach (KeyValuePair<DataColumn, DataColumn> column in added)
                    {
                        row[column.Key] = rowB[column.Value];
                    }
                }
                result.Rows.Add(row);
            }
            result.EndLoadData();
            return result;
        }

        /// <summary>
        /// First row whose column value equals the given text (ignoring case when asked), or null.
        /// </summary>
        public static DataRow FindDataRow(DataTable dt, string columnName, string value, bool ignoreCase)
        {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return dt.Rows.Cast<DataRow>().FirstOrDefault(row => row.RowState != DataRowState.Deleted &&
                string.Equals(row[columnName].ToString(), value, comparison));
        }

        /// <summary>
        /// Copies into target the value of each column that both rows' tables have. The target's
        /// primary-key columns are left as they are unless copyPrimaryKey, and so are read-only
        /// columns of a target row that is already in its table (they cannot be changed).
        /// </summary>
        public static void CopyRowFields(DataRow source, ref DataRow target, bool copyPrimaryKey = true)
        {
            foreach (DataColumn column in target.Table.Columns)
            {
                if (!source.Table.Columns.Contains(column.ColumnName) ||
                    (!copyPrimaryKey && Array.IndexOf(target.Table.PrimaryKey, column) >= 0) ||
                    (column.ReadOnly && target.RowState != DataRowState.Detached))
                {
                    continue;
                }
                target[column] = source[column.ColumnName];
            }
        }

        /// <summary>
        /// Deletes every row of the table whose column value repeats that of an earlier row, accepts
        /// the deletions and returns each repeated value once.
        /// </summary>
        public static List<string> RemoveDataSetDuplicates(DataSet ds, string tableName, string columnName)
        {
            List<string> duplicates = new List<string>();
            HashSet<string> seen = new HashSet<string>();
            DataTable table = ds.Tables[tableName];
            foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
            {
                string value = row[columnName].ToString();
                if (!seen.Add(value))
                {
                    if (!duplicates.Contains(value))
                    {
                        duplicates.Add(value);
                    }
                    row.Delete();
                }
            }
            table.AcceptChanges();
            return duplicates;
        }
    }
}
