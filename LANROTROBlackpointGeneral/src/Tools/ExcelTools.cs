namespace LANROTROBlackpointGeneral.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;

    using ExcelDataReader;

    public static class ExcelTools
    {
        /// <summary>
        /// True when the Excel automation class can be created (and is closed again).
        /// </summary>
        public static bool IsExcelInstalled
        {
            get
            {
                try
                {
                    new Microsoft.Office.Interop.Excel.ApplicationClass().Quit();
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Fills the tables of ds from the workbook (xls or xlsx): each sheet goes into the table
        /// of the same name, its first row naming the columns; sheet columns the table does not
        /// have are skipped, and empty rows too.
        /// </summary>
        public static void ReadExcelImport(ref DataSet ds, string fileName)
        {
            using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    DataTable table = ds.Tables.Contains(reader.Name) ? ds.Tables[reader.Name] : null;
                    List<DataColumn> columns = null;
                    while (table != null && reader.Read())
                    {
                        if (columns == null)
                        {
                            columns = new List<DataColumn>();
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string header = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                                columns.Add(header != null && table.Columns.Contains(header) ? table.Columns[header] : null);
                            }
                            continue;
                        }

                        DataRow row = table.NewRow();
                        bool hasValue = false;
                        for (int i = 0; i < columns.Count && i < reader.FieldCount; i++)
                        {
                            object value = reader.GetValue(i);
                            if (columns[i] != null && value != null && value.ToString().Length > 0)
                            {
                                row[columns[i]] = Convert.ChangeType(value, columns[i].DataType, CultureInfo.InvariantCulture);
                                hasValue = true;
                            }
                        }
                        if (hasValue)
                        {
                            table.Rows.Add(row);
                        }
                    }
                }
                while (reader.NextResult());
            }
        }
    }
}
