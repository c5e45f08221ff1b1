// Stands in for Microsoft.Office.Interop.Excel (Excel is a host program, not served by any registry):
// a sheet, its cells kept in memory, and ranges over them. Only the members CynoVia calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A sheet of a workbook.
    /// </summary>
    public class Worksheet
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        /// <summary>The cells that hold a value or a format, in row then column order.</summary>
        internal readonly SortedDictionary<Tuple<int, int>, Cell> CellMap = new SortedDictionary<Tuple<int, int>, Cell>();

        /// <summary>Column widths in points, set by <see cref="Range.AutoFit"/>.</summary>
        internal readonly SortedDictionary<int, double> ColumnWidths = new SortedDictionary<int, double>();

        internal Worksheet(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets or sets the sheet name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets every cell of the sheet; index it with [row, column] from 1.
        /// </summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns); }
        }

        /// <summary>
        /// Gets every column of the sheet.
        /// </summary>
        public Range Columns
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns); }
        }

        /// <summary>
        /// Selects the sheet. There is no window to show it in, so nothing changes.
        /// </summary>
        /// <param name="Replace">Not read.</param>
        public void Select(object Replace = null)
        {
        }

        /// <summary>
        /// Gets the range between two cell addresses such as "A8" and "X9".
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Tuple<int, int> first = ParseAddress((string)Cell1);
            Tuple<int, int> last = ParseAddress((string)Cell2);
            return new Range(this, Math.Min(first.Item1, last.Item1), Math.Min(first.Item2, last.Item2),
                Math.Max(first.Item1, last.Item1), Math.Max(first.Item2, last.Item2));
        }

        /// <summary>
        /// Gets the cell at a row and column, made when <paramref name="create"/> is set; else null when absent.
        /// </summary>
        internal Cell GetCell(int row, int column, bool create)
        {
            Tuple<int, int> key = Tuple.Create(row, column);
            Cell cell;
            if (!CellMap.TryGetValue(key, out cell) && create)
            {
                cell = new Cell();
                CellMap.Add(key, cell);
            }
            return cell;
        }

        /// <summary>
        /// Reads an A1 address ("B12") as (row, column).
        /// </summary>
        private static Tuple<int, int> ParseAddress(string address)
        {
            string text = address.Replace("$", string.Empty).Trim().ToUpperInvariant();
            int column = 0;
            int i = 0;
            for (; i < text.Length && char.IsLetter(text[i]); i++)
            {
                column = column * 26 + (text[i] - 'A' + 1);
            }
            int row = int.Parse(text.Substring(i));
            if (column < 1 || column > MaxColumns || row < 1 || row > MaxRows)
            {
                throw new ArgumentException(string.Format("{0} is not a cell address.", address), "address");
            }
            return Tuple.Create(row, column);
        }
    }

    /// <summary>
    /// A rectangle of cells on a sheet.
    /// </summary>
    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _firstRow;
        private readonly int _firstColumn;
        private readonly int _lastRow;
        private readonly int _lastColumn;

        internal Range(Worksheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            _sheet = sheet;
            _firstRow = firstRow;
            _firstColumn = firstColumn;
            _lastRow = lastRow;
            _lastColumn = lastColumn;
        }

        /// <summary>
        /// Sets the value of the cell at [row, column] from 1, counted from the range's first cell.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                _sheet.GetCell(_firstRow + Convert.ToInt32(RowIndex) - 1, _firstColumn + Convert.ToInt32(ColumnIndex) - 1, true).Value = value;
            }
        }

        /// <summary>
        /// Gets the cells of the range (the range itself).
        /// </summary>
        public Range Cells
        {
            get { return this; }
        }

        /// <summary>
        /// Sets the named style (a <see cref="Microsoft.Office.Interop.Excel.Style"/>) of the cells.
        /// </summary>
        public object Style
        {
            set
            {
                foreach (Cell cell in EachCell(true))
                {
                    cell.Style = (Style)value;
                }
            }
        }

        /// <summary>
        /// Gets the borders of the cells.
        /// </summary>
        public Borders Borders
        {
            get { return new Borders(this); }
        }

        /// <summary>
        /// Sets the width of each column of the range to fit its longest text.
        /// </summary>
        public void AutoFit()
        {
            foreach (var column in EachKey().GroupBy(k => k.Item2))
            {
                int longest = column.Max(k => SpreadsheetWriter.Text(_sheet.CellMap[k].Value, false).Length);
                if (longest > 0)
                {
                    _sheet.ColumnWidths[column.Key] = Math.Max(48, longest * 5.25 + 6);
                }
            }
        }

        /// <summary>
        /// Yields the cells of the range. Small ranges are filled when <paramref name="create"/> is set;
        /// larger ones (a whole sheet) yield only the cells already held.
        /// </summary>
        internal IEnumerable<Cell> EachCell(bool create)
        {
            if (create && (long)(_lastRow - _firstRow + 1) * (_lastColumn - _firstColumn + 1) <= 65536)
            {
                for (int row = _firstRow; row <= _lastRow; row++)
                {
                    for (int column = _firstColumn; column <= _lastColumn; column++)
                    {
                        yield return _sheet.GetCell(row, column, true);
                    }
                }
            }
            else
            {
                foreach (Tuple<int, int> key in EachKey())
                {
                    yield return _sheet.CellMap[key];
                }
            }
        }

        private List<Tuple<int, int>> EachKey()
        {
            return _sheet.CellMap.Keys.Where(k => k.Item1 >= _firstRow && k.Item1 <= _lastRow
                && k.Item2 >= _firstColumn && k.Item2 <= _lastColumn).ToList();
        }
    }

    /// <summary>
    /// The borders around each cell of a range.
    /// </summary>
    public class Borders
    {
        private readonly Range _range;

        internal Borders(Range range)
        {
            _range = range;
        }

        /// <summary>
        /// Sets the line style (an <see cref="XlLineStyle"/>) of all four borders of each cell.
        /// </summary>
        public object LineStyle
        {
            set
            {
                foreach (Cell cell in _range.EachCell(true))
                {
                    cell.Border = (XlLineStyle)value;
                }
            }
        }
    }

    /// <summary>
    /// One cell: its value and format.
    /// </summary>
    internal class Cell
    {
        internal object Value;
        internal Style Style;
        internal XlLineStyle? Border;
    }
}
