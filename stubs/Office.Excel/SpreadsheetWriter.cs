// Stands in for the file writing of Microsoft.Office.Interop.Excel's SaveAs (Excel is a host program,
// not served by any registry): writes the cells as XML Spreadsheet 2003 or as CSV.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Writes sheets to files.
    /// </summary>
    internal static class SpreadsheetWriter
    {
        private const string Ns = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>
        /// Writes the sheets as an XML Spreadsheet 2003 file: values, column widths, and styles (bold, fill, borders).
        /// </summary>
        internal static void WriteXml(string fileName, IList<Worksheet> sheets)
        {
            // One style id for each style and border pair that a cell uses.
            var styleIds = new Dictionary<Tuple<Style, XlLineStyle?>, string>();
            foreach (Cell cell in sheets.SelectMany(s => s.CellMap.Values).Where(c => c.Style != null || c.Border != null))
            {
                var key = Tuple.Create(cell.Style, cell.Border);
                if (!styleIds.ContainsKey(key))
                {
                    styleIds.Add(key, "s" + (styleIds.Count + 1));
                }
            }

            using (XmlWriter w = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement(string.Empty, "Workbook", Ns);
                w.WriteAttributeString("xmlns", "ss", null, Ns);
                w.WriteStartElement(string.Empty, "Styles", Ns);
                foreach (var pair in styleIds)
                {
                    WriteStyle(w, pair.Value, pair.Key.Item1, pair.Key.Item2);
                }
                w.WriteEndElement();
                foreach (Worksheet sheet in sheets)
                {
                    w.WriteStartElement(string.Empty, "Worksheet", Ns);
                    w.WriteAttributeString("ss", "Name", Ns, sheet.Name);
                    w.WriteStartElement(string.Empty, "Table", Ns);
                    foreach (var width in sheet.ColumnWidths)
                    {
                        w.WriteStartElement(string.Empty, "Column", Ns);
                        w.WriteAttributeString("ss", "Index", Ns, width.Key.ToString(CultureInfo.InvariantCulture));
                        w.WriteAttributeString("ss", "Width", Ns, width.Value.ToString(CultureInfo.InvariantCulture));
                        w.WriteEndElement();
                    }
                    foreach (var row in sheet.CellMap.GroupBy(c => c.Key.Item1))
                    {
                        w.WriteStartElement(string.Empty, "Row", Ns);
                        w.WriteAttributeString("ss", "Index", Ns, row.Key.ToString(CultureInfo.InvariantCulture));
                        foreach (var pair in row)
                        {
                            Cell cell = pair.Value;
                            w.WriteStartElement(string.Empty, "Cell", Ns);
                            w.WriteAttributeString("ss", "Index", Ns, pair.Key.Item2.ToString(CultureInfo.InvariantCulture));
                            if (cell.Style != null || cell.Border != null)
                            {
                                w.WriteAttributeString("ss", "StyleID", Ns, styleIds[Tuple.Create(cell.Style, cell.Border)]);
                            }
                            if (cell.Value != null)
                            {
                                w.WriteStartElement(string.Empty, "Data", Ns);
                                w.WriteAttributeString("ss", "Type", Ns, DataType(cell.Value));
                                w.WriteString(Text(cell.Value, true));
                                w.WriteEndElement();
                            }
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        /// <summary>
        /// Writes a sheet as comma separated values, from cell A1 to the last row and column that hold a value.
        /// </summary>
        internal static void WriteCsv(string fileName, Worksheet sheet)
        {
            var filled = sheet.CellMap.Where(c => c.Value.Value != null).Select(c => c.Key).ToList();
            int lastRow = filled.Count == 0 ? 0 : filled.Max(k => k.Item1);
            int lastColumn = filled.Count == 0 ? 0 : filled.Max(k => k.Item2);
            StringBuilder csv = new StringBuilder();
            for (int row = 1; row <= lastRow; row++)
            {
                for (int column = 1; column <= lastColumn; column++)
                {
                    Cell cell = sheet.GetCell(row, column, false);
                    string text = cell == null ? string.Empty : Text(cell.Value, false);
                    if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                    {
                        text = "\"" + text.Replace("\"", "\"\"") + "\"";
                    }
                    csv.Append(column > 1 ? "," : string.Empty).Append(text);
                }
                csv.Append("\r\n");
            }
            File.WriteAllText(fileName, csv.ToString());
        }

        /// <summary>
        /// The text of a value: invariant numbers; in XML, ISO dates and 1/0 for booleans.
        /// </summary>
        internal static string Text(object value, bool xml)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is DateTime && xml)
            {
                return ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return xml ? ((bool)value ? "1" : "0") : ((bool)value ? "TRUE" : "FALSE");
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string DataType(object value)
        {
            TypeCode code = Convert.GetTypeCode(value);
            if (code == TypeCode.Boolean)
            {
                return "Boolean";
            }
            if (code == TypeCode.DateTime)
            {
                return "DateTime";
            }
            return code >= TypeCode.SByte && code <= TypeCode.Decimal ? "Number" : "String";
        }

        private static void WriteStyle(XmlWriter w, string id, Style style, XlLineStyle? border)
        {
            w.WriteStartElement(string.Empty, "Style", Ns);
            w.WriteAttributeString("ss", "ID", Ns, id);
            if (border == XlLineStyle.xlContinuous)
            {
                w.WriteStartElement(string.Empty, "Borders", Ns);
                foreach (string position in new[] { "Left", "Top", "Right", "Bottom" })
                {
                    w.WriteStartElement(string.Empty, "Border", Ns);
                    w.WriteAttributeString("ss", "Position", Ns, position);
                    w.WriteAttributeString("ss", "LineStyle", Ns, "Continuous");
                    w.WriteAttributeString("ss", "Weight", Ns, "1");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            if (style != null && style.Font.Bold != null && Convert.ToBoolean(style.Font.Bold))
            {
                w.WriteStartElement(string.Empty, "Font", Ns);
                w.WriteAttributeString("ss", "Bold", Ns, "1");
                w.WriteEndElement();
            }
            if (style != null && style.Interior.Color != null)
            {
                // An OLE colour is 0x00BBGGRR; the file wants #RRGGBB.
                int ole = Convert.ToInt32(style.Interior.Color);
                w.WriteStartElement(string.Empty, "Interior", Ns);
                w.WriteAttributeString("ss", "Color", Ns, string.Format("#{0:X2}{1:X2}{2:X2}", ole & 0xFF, (ole >> 8) & 0xFF, (ole >> 16) & 0xFF));
                if (style.Interior.Pattern is XlPattern && (XlPattern)style.Interior.Pattern == XlPattern.xlPatternSolid)
                {
                    w.WriteAttributeString("ss", "Pattern", Ns, "Solid");
                }
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }
}
