// Stands in for Microsoft.Office.Interop.Excel (Excel is a host program, not served by any registry):
// the application, its workbooks and styles, kept in memory. Only the members CynoVia calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The Excel application. Its workbooks live in this process.
    /// </summary>
    public class ApplicationClass
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationClass"/> class.
        /// </summary>
        public ApplicationClass()
        {
            Workbooks = new Workbooks();
        }

        /// <summary>
        /// Gets the workbooks.
        /// </summary>
        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// Quits the application. No process runs beside this one, so there is nothing to end.
        /// </summary>
        public void Quit()
        {
        }
    }

    /// <summary>
    /// The workbooks of an application.
    /// </summary>
    public class Workbooks
    {
        /// <summary>
        /// Adds a new workbook with one empty sheet.
        /// </summary>
        /// <param name="Template">Not read: new workbooks start empty.</param>
        /// <returns>The new workbook.</returns>
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    /// <summary>
    /// A workbook: its sheets and named styles.
    /// </summary>
    public class Workbook
    {
        internal Workbook()
        {
            Worksheets = new Sheets();
            Worksheets.Items.Add(new Worksheet("Sheet1"));
            Styles = new Styles();
        }

        /// <summary>
        /// Gets the sheets.
        /// </summary>
        public Sheets Worksheets { get; private set; }

        /// <summary>
        /// Gets the named styles.
        /// </summary>
        public Styles Styles { get; private set; }

        /// <summary>
        /// Writes the workbook to a file: CSV of the first sheet when <paramref name="FileFormat"/> is
        /// <see cref="XlFileFormat.xlCSV"/>, else every sheet as XML Spreadsheet 2003.
        /// The other arguments are not read.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            string fileName = (string)Filename;
            if (FileFormat is XlFileFormat && (XlFileFormat)FileFormat == XlFileFormat.xlCSV)
            {
                SpreadsheetWriter.WriteCsv(fileName, Worksheets.Items[0]);
            }
            else
            {
                SpreadsheetWriter.WriteXml(fileName, Worksheets.Items);
            }
        }
    }

    /// <summary>
    /// The sheets of a workbook.
    /// </summary>
    public class Sheets
    {
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        /// <summary>
        /// Gets a sheet by its 1-based number.
        /// </summary>
        /// <param name="Index">The sheet number, from 1.</param>
        public object this[object Index]
        {
            get { return Items[Convert.ToInt32(Index) - 1]; }
        }
    }

    /// <summary>
    /// The named styles of a workbook.
    /// </summary>
    public class Styles
    {
        private readonly Dictionary<string, Style> _styles = new Dictionary<string, Style>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Adds a new style.
        /// </summary>
        /// <param name="Name">The style name; the workbook must not hold it yet.</param>
        /// <returns>The new style.</returns>
        public Style Add(string Name)
        {
            if (_styles.ContainsKey(Name))
            {
                throw new ArgumentException(string.Format("The workbook already has a style named {0}.", Name), "Name");
            }
            Style style = new Style();
            _styles.Add(Name, style);
            return style;
        }
    }

    /// <summary>
    /// A named cell style.
    /// </summary>
    public class Style
    {
        internal Style()
        {
            Font = new Font();
            Interior = new Interior();
        }

        /// <summary>
        /// Gets the font.
        /// </summary>
        public Font Font { get; private set; }

        /// <summary>
        /// Gets the fill.
        /// </summary>
        public Interior Interior { get; private set; }
    }

    /// <summary>
    /// A font.
    /// </summary>
    public class Font
    {
        /// <summary>
        /// Gets or sets whether the font is bold (a bool).
        /// </summary>
        public object Bold { get; set; }
    }

    /// <summary>
    /// A cell fill.
    /// </summary>
    public class Interior
    {
        /// <summary>
        /// Gets or sets the colour as an OLE colour (0x00BBGGRR).
        /// </summary>
        public object Color { get; set; }

        /// <summary>
        /// Gets or sets the pattern (an <see cref="XlPattern"/>).
        /// </summary>
        public object Pattern { get; set; }
    }

    /// <summary>
    /// File formats for <see cref="Workbook.SaveAs"/>.
    /// </summary>
    public enum XlFileFormat
    {
        /// <summary>Comma separated values.</summary>
        xlCSV = 6
    }

    /// <summary>
    /// Access modes for <see cref="Workbook.SaveAs"/>.
    /// </summary>
    public enum XlSaveAsAccessMode
    {
        /// <summary>Keep the access mode.</summary>
        xlNoChange = 1
    }

    /// <summary>
    /// Fill patterns.
    /// </summary>
    public enum XlPattern
    {
        /// <summary>Solid fill.</summary>
        xlPatternSolid = 1
    }

    /// <summary>
    /// Border line styles.
    /// </summary>
    public enum XlLineStyle
    {
        /// <summary>A continuous line.</summary>
        xlContinuous = 1
    }
}
