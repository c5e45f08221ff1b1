// Stands in for Microsoft.Reporting.WinForms (the RDLC report viewer, a renderer not served by any
// registry): a plain viewer control that shows the report's parameters and the rows of its data
// sources in grids. It renders no report layout. Only the members CynoVia calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Where a report is processed.
    /// </summary>
    public enum ProcessingMode
    {
        /// <summary>In this process, from a local report file.</summary>
        Local
    }

    /// <summary>
    /// The viewer control: the report file name and parameters on top, one tab with a grid per data source.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly Label _header = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 36 };
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportViewer"/> class.
        /// </summary>
        public ReportViewer()
        {
            LocalReport = new LocalReport();
            Controls.Add(_tabs);
            Controls.Add(_header);
        }

        /// <summary>
        /// Gets or sets where the report is processed.
        /// </summary>
        public ProcessingMode ProcessingMode { get; set; }

        /// <summary>
        /// Gets the local report.
        /// </summary>
        public LocalReport LocalReport { get; private set; }

        /// <summary>
        /// Drops the report, its data sources and parameters, and empties the view.
        /// </summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
            ProcessingMode = ProcessingMode.Local;
            RefreshReport();
        }

        /// <summary>
        /// Shows the report's current parameters and data source rows.
        /// </summary>
        public void RefreshReport()
        {
            _header.Text = string.Format("{0}\r\n{1}", LocalReport.ReportPath,
                string.Join("; ", LocalReport.Parameters.Select(p => p.Name + " = " + string.Join(", ", p.Values))));
            _tabs.TabPages.Clear();
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                TabPage page = new TabPage(source.Name);
                page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = source.Value });
                _tabs.TabPages.Add(page);
            }
        }
    }

    /// <summary>
    /// A report processed in this process from a report file.
    /// </summary>
    public class LocalReport
    {
        internal readonly List<ReportParameter> Parameters = new List<ReportParameter>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalReport"/> class.
        /// </summary>
        public LocalReport()
        {
            DataSources = new Collection<ReportDataSource>();
        }

        /// <summary>
        /// Gets or sets the report file name.
        /// </summary>
        public string ReportPath { get; set; }

        /// <summary>
        /// Gets the data sources.
        /// </summary>
        public Collection<ReportDataSource> DataSources { get; private set; }

        /// <summary>
        /// Sets report parameters; a parameter of the same name is replaced.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                Parameters.RemoveAll(p => p.Name == parameter.Name);
                Parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Renders the report. This stand-in holds no renderer, so it always throws.
        /// </summary>
        /// <exception cref="NotSupportedException">Always: no format can be rendered here.</exception>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            throw new NotSupportedException(string.Format("The report viewer stand-in cannot render {0} (it has no renderer).", format));
        }
    }

    /// <summary>
    /// A named data source of a report.
    /// </summary>
    public class ReportDataSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportDataSource"/> class.
        /// </summary>
        /// <param name="name">The data set name in the report.</param>
        /// <param name="dataSourceValue">The rows.</param>
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        /// <summary>
        /// Gets the data set name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the rows.
        /// </summary>
        public object Value { get; private set; }
    }

    /// <summary>
    /// A report parameter and its value.
    /// </summary>
    public class ReportParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportParameter"/> class.
        /// </summary>
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new[] { value };
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the values.
        /// </summary>
        public string[] Values { get; private set; }
    }

    /// <summary>
    /// A warning from rendering.
    /// </summary>
    public class Warning
    {
    }
}
