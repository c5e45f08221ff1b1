// Stands in for DevExpress (DevExpress.XtraReports.UI, DevExpress.XtraPrinting): plain reports
// with no renderer. A report's content is its bound data (DataSource/DataMember) or, for a report
// built in code, the text of its labels and tables; exports write that content as CSV, HTML or
// tab-separated text, and the preview shows it as text. Only the members the Material Manager
// calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraPrinting
{
    /// <summary>Which borders a control draws.</summary>
    public enum BorderSide { None, All }

    /// <summary>Page settings of a print.</summary>
    public class XtraPageSettings
    {
        public bool Landscape { get; set; }
    }

    /// <summary>The printing system of a print: its page settings.</summary>
    public class PrintingSystemBase
    {
        public XtraPageSettings PageSettings { get; } = new XtraPageSettings();
    }

    /// <summary>Shows a preview of a printable document.</summary>
    public abstract class PrintTool
    {
        internal abstract string Title { get; }

        internal abstract string GetText();

        /// <summary>Shows the document as text in a modal window.</summary>
        public void ShowPreviewDialog()
        {
            XtraGrid.PrintPreview.Show(null, Title, GetText(), false);
        }
    }

    /// <summary>Export settings of a sheet format.</summary>
    public class XlsExportOptionsBase
    {
        public string SheetName { get; set; } = "Sheet";
    }

    /// <summary>Export settings of a report.</summary>
    public class ExportOptions
    {
        public XlsExportOptionsBase Xls { get; } = new XlsExportOptionsBase();
        public XlsExportOptionsBase Xlsx { get; } = new XlsExportOptionsBase();
    }
}

namespace DevExpress.XtraReports.Parameters
{
    /// <summary>A report parameter.</summary>
    public class Parameter
    {
        public string Name { get; set; }
        public string Description { get; set; } = string.Empty;
        public object Value { get; set; }
    }

    /// <summary>The parameters of a report; a name not defined gives null.</summary>
    public class ParameterCollection : IEnumerable<Parameter>
    {
        private readonly List<Parameter> _parameters = new List<Parameter>();

        public Parameter this[string name] => _parameters.FirstOrDefault(p => p.Name == name);

        public IEnumerator<Parameter> GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _parameters.GetEnumerator();
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>A control of a report band.</summary>
    public abstract class XRControl
    {
        public PointF LocationF { get; set; }
        public float HeightF { get; set; }
        public float WidthF { get; set; }
        public BorderSide Borders { get; set; }
        public Color BackColor { get; set; }

        /// <summary>Raised before the control is printed or exported.</summary>
        public event PrintEventHandler BeforePrint;

        internal void RaiseBeforePrint()
        {
            BeforePrint?.Invoke(this, new PrintEventArgs());
        }

        /// <summary>The lines of text the control prints.</summary>
        internal abstract IEnumerable<string[]> GetLines();
    }

    /// <summary>The controls of a band.</summary>
    public class XRControlCollection : List<XRControl> { }

    /// <summary>A text label.</summary>
    public class XRLabel : XRControl
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public bool AutoWidth { get; set; }

        public SizeF SizeF
        {
            get { return new SizeF(WidthF, HeightF); }
            set { WidthF = value.Width; HeightF = value.Height; }
        }

        internal override IEnumerable<string[]> GetLines()
        {
            yield return new[] { Text ?? string.Empty };
        }
    }

    /// <summary>A cell of a report table.</summary>
    public class XRTableCell : XRControl
    {
        public string Text { get; set; }
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool WordWrap { get; set; } = true;

        internal override IEnumerable<string[]> GetLines()
        {
            yield return new[] { Text ?? string.Empty };
        }
    }

    /// <summary>The cells of a row.</summary>
    public class XRTableCellCollection : List<XRTableCell> { }

    /// <summary>A row of a report table.</summary>
    public class XRTableRow : XRControl
    {
        public XRTableCellCollection Cells { get; } = new XRTableCellCollection();

        internal override IEnumerable<string[]> GetLines()
        {
            yield return Cells.Select(c => c.Text ?? string.Empty).ToArray();
        }
    }

    /// <summary>The rows of a table.</summary>
    public class XRTableRowCollection : List<XRTableRow> { }

    /// <summary>A table of a report.</summary>
    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTableRowCollection Rows { get; } = new XRTableRowCollection();

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Sizes the table to its rows and cells.</summary>
        public void AdjustSize()
        {
            HeightF = Rows.Sum(r => r.HeightF);
            WidthF = Rows.Count == 0 ? 0 : Rows.Max(r => r.Cells.Sum(c => c.WidthF));
        }

        internal override IEnumerable<string[]> GetLines()
        {
            return Rows.SelectMany(r => r.GetLines());
        }
    }

    /// <summary>A band of a report.</summary>
    public abstract class Band
    {
        public float HeightF { get; set; }
        public XRControlCollection Controls { get; } = new XRControlCollection();
    }

    public class DetailBand : Band { }

    public class PageHeaderBand : Band { }

    public class PageFooterBand : Band { }

    /// <summary>The bands of a report.</summary>
    public class BandCollection : List<Band> { }

    /// <summary>
    /// A report. Its content is the table its DataSource and DataMember name, or else the text
    /// of its bands' controls.
    /// </summary>
    public class XtraReport : Component
    {
        public BandCollection Bands { get; } = new BandCollection();
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        /// <summary>Page width in hundredths of an inch (letter).</summary>
        public int PageWidth { get; set; } = 850;

        public object DataSource { get; set; }
        public string DataMember { get; set; } = string.Empty;
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        internal string SourceFile { get; private set; }

        /// <summary>Opens the report layout file; the report shows the data it is then given.</summary>
        public static XtraReport FromFile(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("Report file not found.", path);
            return new XtraReport { SourceFile = path };
        }

        /// <summary>The report's content as rows of cells (a header row first for bound data).</summary>
        internal List<string[]> GetRows()
        {
            var rows = new List<string[]>();
            var table = GetTable();
            if (table != null)
            {
                rows.Add(table.Columns.Cast<DataColumn>().Select(c => c.Caption).ToArray());
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    rows.Add(row.ItemArray.Select(v => v == null || v == DBNull.Value ? string.Empty : Convert.ToString(v)).ToArray());
                }
                return rows;
            }
            foreach (var band in Bands)
            {
                foreach (var control in band.Controls)
                {
                    control.RaiseBeforePrint();
                    rows.AddRange(control.GetLines());
                }
            }
            return rows;
        }

        private DataTable GetTable()
        {
            var set = DataSource as DataSet;
            if (set != null)
            {
                return set.Tables.Contains(DataMember) ? set.Tables[DataMember] : set.Tables.Count > 0 ? set.Tables[0] : null;
            }
            var table = DataSource as DataTable ?? (DataSource as DataView)?.ToTable();
            if (table != null || DataSource == null) return table;
            var list = DataSource as IEnumerable;
            if (list == null) return null;
            table = new DataTable();
            var items = list.Cast<object>().ToList();
            var properties = items.Count > 0 ? TypeDescriptor.GetProperties(items[0]) : PropertyDescriptorCollection.Empty;
            foreach (PropertyDescriptor property in properties) table.Columns.Add(property.Name, typeof(string));
            foreach (var item in items) table.Rows.Add(properties.Cast<PropertyDescriptor>().Select(p => (object)Convert.ToString(p.GetValue(item))).ToArray());
            return table;
        }

        internal string ToText(string separator)
        {
            var text = new StringBuilder();
            foreach (var row in GetRows()) text.AppendLine(string.Join(separator, row));
            return text.ToString();
        }

        private static string Csv(string value)
        {
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        private string ToHtml()
        {
            var html = new StringBuilder("<html><body><table border=\"1\">");
            foreach (var row in GetRows())
            {
                html.Append("<tr>");
                foreach (var cell in row) html.Append("<td>").Append(WebUtility.HtmlEncode(cell)).Append("</td>");
                html.Append("</tr>");
            }
            return html.Append("</table></body></html>").ToString();
        }

        public void ExportToCsv(string path)
        {
            File.WriteAllLines(path, GetRows().Select(r => string.Join(",", r.Select(Csv))));
        }

        public void ExportToHtml(string path)
        {
            File.WriteAllText(path, ToHtml());
        }

        public void ExportToMht(string path)
        {
            File.WriteAllText(path, "MIME-Version: 1.0\r\nContent-Type: text/html; charset=\"utf-8\"\r\n\r\n" + ToHtml());
        }

        public void ExportToText(string path)
        {
            File.WriteAllText(path, ToText("\t"));
        }

        /// <summary>Writes the content as plain tab-separated text (no document renderer).</summary>
        public void ExportToPdf(string path)
        {
            File.WriteAllText(path, ToText("\t"));
        }

        /// <summary>Writes the content as plain tab-separated text (no document renderer).</summary>
        public void ExportToDocx(string path)
        {
            File.WriteAllText(path, ToText("\t"));
        }

        /// <summary>Writes the content as plain tab-separated text, headed by the sheet name.</summary>
        public void ExportToXls(string path)
        {
            File.WriteAllText(path, ExportOptions.Xls.SheetName + Environment.NewLine + ToText("\t"));
        }

        /// <summary>Writes the content as plain tab-separated text, headed by the sheet name.</summary>
        public void ExportToXlsx(string path)
        {
            File.WriteAllText(path, ExportOptions.Xlsx.SheetName + Environment.NewLine + ToText("\t"));
        }
    }

    /// <summary>Shows a report's preview.</summary>
    public class ReportPrintTool : PrintTool
    {
        private readonly XtraReport _report;

        public ReportPrintTool(XtraReport report)
        {
            _report = report;
        }

        internal override string Title => _report.SourceFile != null ? Path.GetFileNameWithoutExtension(_report.SourceFile) : _report.GetType().Name;

        internal override string GetText()
        {
            return _report.ToText("\t");
        }
    }
}
