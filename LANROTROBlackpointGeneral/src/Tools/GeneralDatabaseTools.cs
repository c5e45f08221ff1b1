namespace LANROTROBlackpointGeneral.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Columns, distinct rows, and copies between objects and DataRows. A property and a column
    /// match by name; only properties of simple types (numbers, text, dates, nullable ones) count.
    /// </summary>
    public static class GeneralDatabaseTools
    {
        /// <summary>
        /// Adds the column (type given by its full name, e.g. "System.Int32") unless the table has
        /// one of that name already.
        /// </summary>
        public static void AddDataColumn(ref DataTable dt, string columnName, string typeName, bool autoIncrement, bool unique, bool readOnly)
        {
            if (dt.Columns.Contains(columnName))
            {
                return;
            }
            DataColumn column = new DataColumn(columnName, Type.GetType(typeName, true));
            column.AutoIncrement = autoIncrement;
            column.Unique = unique;
            column.ReadOnly = readOnly;
            dt.Columns.Add(column);
        }

        /// <summary>
        /// Sets each column of dr from the object's property of the same name (null as DBNull).
        /// </summary>
        public static void CopyObjectToDataRow(object source, ref DataRow dr)
        {
            foreach (PropertyInfo property in SimpleProperties(source.GetType()))
            {
                if (dr.Table.Columns.Contains(property.Name))
                {
                    dr[property.Name] = property.GetValue(source, null) ?? DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Rows with distinct values of the given columns, holding only those columns.
        /// </summary>
        public static DataTable GetDistinctRecords(DataTable dt, string[] columns)
        {
            return new DataView(dt).ToTable(true, columns);
        }

        /// <summary>
        /// Sets each writable property from the row's column of the same name; DBNull leaves the
        /// type's default.
        /// </summary>
        public static void SetItemFromRow<T>(this T item, DataRow row)
        {
            foreach (PropertyInfo property in SimpleProperties(item.GetType()))
            {
                if (property.CanWrite && row.Table.Columns.Contains(property.Name))
                {
                    object value = row[property.Name];
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(item, value == DBNull.Value ? null : Convert.ChangeType(value, type), null);
                }
            }
        }

        /// <summary>
        /// A table named after T with one column per simple property and one row per item.
        /// </summary>
        public static DataTable CopyToDataTable<T>(this IEnumerable<T> items)
        {
            DataTable table = new DataTable(typeof(T).Name);
            List<PropertyInfo> properties = SimpleProperties(typeof(T)).ToList();
            foreach (PropertyInfo property in properties)
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            foreach (T item in items)
            {
                table.Rows.Add(properties.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            }
            return table;
        }

        private static IEnumerable<PropertyInfo> SimpleProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p =>
            {
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                return p.GetIndexParameters().Length == 0 && (t.IsPrimitive || t.IsEnum || t == typeof(string) ||
                    t == typeof(decimal) || t == typeof(DateTime) || t == typeof(DateTimeOffset) || t == typeof(Guid) ||
                    t == typeof(TimeSpan) || t == typeof(byte[]));
            });
        }
    }
}
