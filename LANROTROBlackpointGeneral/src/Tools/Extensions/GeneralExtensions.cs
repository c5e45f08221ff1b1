namespace LANROTROBlackpointGeneral.Tools.Extensions
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Text.RegularExpressions;

    public static class GeneralExtensions
    {
        /// <summary>
        /// The first maxLength characters (null stays null).
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            return value == null || value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }

        public static bool IsValidIndex<T>(this T[] array, int index)
        {
            return array != null && index >= 0 && index < array.Length;
        }

        /// <summary>
        /// Every run of whitespace becomes replacement.
        /// </summary>
        public static string ReplaceWhitespace(this string value, string replacement)
        {
            return Regex.Replace(value, @"\s+", replacement);
        }

        public static bool Contains(this string value, string part, StringComparison comparison)
        {
            return value != null && part != null && value.IndexOf(part, comparison) >= 0;
        }

        /// <summary>
        /// The column's value as a number, or defaultValue when the column is missing, empty or
        /// not a number.
        /// </summary>
        public static double GetFieldAsDouble(this DataRow row, string columnName, double defaultValue)
        {
            double value;
            if (row.Table.Columns.Contains(columnName) && row[columnName] != DBNull.Value &&
                double.TryParse(Convert.ToString(row[columnName], CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// The column's value as text, or defaultValue when the column is missing or empty.
        /// </summary>
        public static string GetFieldAsString(this DataRow row, string columnName, string defaultValue)
        {
            if (row.Table.Columns.Contains(columnName) && row[columnName] != DBNull.Value)
            {
                return Convert.ToString(row[columnName], CultureInfo.InvariantCulture);
            }
            return defaultValue;
        }

        /// <summary>
        /// True when both tables have the same columns (names and order) and the same rows with
        /// equal values in the same order.
        /// </summary>
        public static bool IsSame(this DataTable table, DataTable other)
        {
            if (other == null || table.Columns.Count != other.Columns.Count || table.Rows.Count != other.Rows.Count)
            {
                return false;
            }
            for (int c = 0; c < table.Columns.Count; c++)
            {
                if (table.Columns[c].ColumnName != other.Columns[c].ColumnName)
                {
                    return false;
                }
            }
            for (int r = 0; r < table.Rows.Count; r++)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    if (!Equals(table.Rows[r][c], other.Rows[r][c]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
