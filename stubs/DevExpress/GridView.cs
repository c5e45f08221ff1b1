// Stands in for DevExpress (DevExpress.XtraGrid.Views.Grid.GridView): the rows of the bound
// DataTable/DataView/list after the active filter and the column sorts; row handles are the
// positions of the visible rows. Only the members the Material Manager calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>How rows are selected when several may be.</summary>
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    /// <summary>How the focused cell is outlined.</summary>
    public enum DrawFocusRectStyle { None }

    /// <summary>Where the new-item row is shown.</summary>
    public enum NewItemRowPosition { None, Bottom }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; }
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowViewCaption { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
        public bool RowAutoHeight { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool ReadOnly { get; set; }
        public bool Editable { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
    }

    /// <summary>Appearances of a grid view.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
    }

    /// <summary>The grouped columns of a view (the stand-in shows no groups).</summary>
    public class GridGroupedColumnCollection : List<GridColumn> { }

    /// <summary>A selected cell.</summary>
    public class GridCell
    {
        internal GridCell(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridViewMenu menu, GridHitInfo hitInfo)
        {
            Menu = menu;
            HitInfo = hitInfo;
        }

        public GridViewMenu Menu { get; }
        public GridHitInfo HitInfo { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowCellClickEventArgs : MouseEventArgs
    {
        internal RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowHeightEventArgs : EventArgs
    {
        internal RowHeightEventArgs(int rowHandle, int rowHeight)
        {
            RowHandle = rowHandle;
            RowHeight = rowHeight;
        }

        public int RowHandle { get; }
        public int RowHeight { get; set; }
    }

    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        internal CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = item;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>What a column header is drawn from.</summary>
    public class GridColumnInfoArgs : ObjectInfoArgs
    {
        public string Caption { get; set; }
        public List<object> InnerElements { get; } = new List<object>();
    }

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        internal ColumnHeaderCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column, GridColumnInfoArgs info)
        {
            Graphics = graphics;
            Bounds = bounds;
            Column = column;
            Info = info;
            Painter = new ObjectPainter(graphics);
        }

        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public GridColumn Column { get; }
        public GridColumnInfoArgs Info { get; }
        public ObjectPainter Painter { get; }
        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    /// <summary>
    /// A table view: the rows of the grid's data source after the active filter and the column
    /// sorts, shown by the grid control's DataGridView.
    /// </summary>
    public class GridView : BaseView
    {
        internal const int InvalidRowHandle = int.MinValue;

        private IList _list;
        private Type _itemType;
        private object _popupSource;
        private DataView _view;
        private IBindingList _bindingList;
        private List<object> _rows = new List<object>();
        private bool _rowsDirty = true;
        private int _lastRowCount = -1;
        private bool _raisingCount;
        private bool _refreshPosted;
        private int _updateCount;
        private string _activeFilterString = string.Empty;
        private bool _activeFilterEnabled = true;
        private object _focusedKey;
        private GridColumn _focusedColumn;
        private object _editedKey;
        private bool _posting;
        private bool _syncing;
        private string _columnSignature;
        private int _sortCounter;
        private readonly Dictionary<object, HashSet<GridColumn>> _selection = new Dictionary<object, HashSet<GridColumn>>();
        private readonly Dictionary<GridColumn, string> _columnErrors = new Dictionary<GridColumn, string>();

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public GridGroupedColumnCollection GroupedColumns { get; } = new GridGroupedColumnCollection();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollStyleFlags ScrollStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public int ViewCaptionHeight { get; set; }

        /// <summary>The caption shown above the rows when OptionsView.ShowViewCaption is set.</summary>
        public string ViewCaption { get; set; }

        /// <summary>Best fit measures at most this many rows (all when negative).</summary>
        public int BestFitMaxRowCount
        {
            get { return OptionsView.BestFitMaxRowCount; }
            set { OptionsView.BestFitMaxRowCount = value; }
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event RowObjectEventHandler RowUpdated;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowCellClickEventHandler RowCellClick;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowHeightEventHandler CalcRowHeight;
        public event PrintInitializeEventHandler PrintInitialize;
        public event EventHandler RowCountChanged;
        public event EventHandler ColumnFilterChanged;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseWheel;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;

        internal DataGridView Grid => GridControl?.Grid;

        #region Data source

        /// <summary>The list the rows come from: a DataView for a DataTable source.</summary>
        public object DataSource => _list;

        internal override void OnGridControlChanged()
        {
            var grid = GridControl?.Grid as GridDataView;
            if (grid == null) return;
            grid.Owner = this;
            OnDataSourceChanged();
        }

        internal void OnDataSourceChanged()
        {
            if (_view != null) _view.ListChanged -= OnListChanged;
            if (_bindingList != null) _bindingList.ListChanged -= OnListChanged;
            _view = null;
            _bindingList = null;
            _list = null;

            var source = GridControl != null ? GridControl.DataSource : _popupSource;
            if (source is IListSource) source = ((IListSource)source).GetList();
            _itemType = ItemTypeOf(source);
            _list = source as IList;
            if (_list == null && source is IEnumerable && !(source is string)) _list = ((IEnumerable)source).Cast<object>().ToList();
            var dataView = _list as DataView;
            if (dataView != null && dataView.Table != null)
            {
                _view = new DataView(dataView.Table, CombineFilters(dataView.RowFilter, ActiveFilterText), dataView.Sort, dataView.RowStateFilter);
                _view.ListChanged += OnListChanged;
            }
            else if (_list is IBindingList)
            {
                _bindingList = (IBindingList)_list;
                _bindingList.ListChanged += OnListChanged;
            }

            if (Columns.Count == 0 && _list != null) PopulateColumns();
            _selection.Clear();
            _focusedKey = null;
            _editedKey = null;
            _rowsDirty = true;
            RefreshDisplay();
        }

        /// <summary>Binds a view that has no grid control (a lookup's list) to a data source.</summary>
        internal void SetPopupSource(object source)
        {
            // A plain list tells no one of its changes, so it is read again each time.
            if (GridControl != null || ReferenceEquals(source, _popupSource) && !_rowsDirty && (_view != null || _bindingList != null)) return;
            _popupSource = source;
            OnDataSourceChanged();
        }

        private static Type ItemTypeOf(object source)
        {
            if (source == null) return null;
            var type = source.GetType();
            if (type.IsArray) return type.GetElementType();
            return type.GetInterfaces().Concat(new[] { type })
                .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // An edited value keeps the row order until the data is refreshed; additions,
            // removals and moves rebuild the rows.
            if (e.ListChangedType != ListChangedType.ItemChanged) _rowsDirty = true;
            // A row added to the source takes the focus when AutoFocusNewRow is set.
            var list = (IList)sender;
            if (e.ListChangedType == ListChangedType.ItemAdded && OptionsNavigation.AutoFocusNewRow && e.NewIndex >= 0 && e.NewIndex < list.Count) _focusedKey = KeyOf(list[e.NewIndex]);
            ScheduleRefresh();
        }

        private void ScheduleRefresh()
        {
            var grid = Grid;
            if (_refreshPosted || grid == null || !grid.IsHandleCreated) return;
            _refreshPosted = true;
            grid.BeginInvoke((Action)(() =>
            {
                _refreshPosted = false;
                RefreshDisplay();
            }));
        }

        /// <summary>Refreshes the display after the current event when the grid is shown, else at once.</summary>
        internal void RequestRefresh()
        {
            var grid = Grid;
            if (grid != null && grid.IsHandleCreated) ScheduleRefresh();
            else RefreshDisplay();
        }

        private string ActiveFilterText => _activeFilterEnabled ? _activeFilterString : string.Empty;

        private static string CombineFilters(string a, string b)
        {
            if (string.IsNullOrWhiteSpace(a)) return b ?? string.Empty;
            if (string.IsNullOrWhiteSpace(b)) return a;
            return "(" + a + ") AND (" + b + ")";
        }

        /// <summary>Builds the visible rows when the data changed, and reports a changed count.</summary>
        private void EnsureRows()
        {
            if (!_rowsDirty) return;
            _rowsDirty = false;
            var rows = new List<object>();
            if (_view != null)
            {
                foreach (DataRowView rowView in _view) rows.Add(rowView);
            }
            else if (_list != null)
            {
                foreach (var item in _list) rows.Add(item);
                if (ActiveFilterText.Length > 0) rows = FilterHelper.Filter(rows, ActiveFilterText, Columns.Select(c => c.FieldName), (r, f) => GetListValue(r, f));
            }
            _rows = Sort(rows);
            if (_rows.Count != _lastRowCount)
            {
                var first = _lastRowCount < 0;
                _lastRowCount = _rows.Count;
                if (!first && !_raisingCount)
                {
                    _raisingCount = true;
                    try { RowCountChanged?.Invoke(this, EventArgs.Empty); }
                    finally { _raisingCount = false; }
                }
            }
        }

        private List<object> Sort(List<object> rows)
        {
            var sorted = GroupedColumns.Concat(Columns.Where(c => c.SortOrder != ColumnSortOrder.None && !GroupedColumns.Contains(c)).OrderBy(c => c.SortIndex)).ToList();
            if (sorted.Count == 0) return rows;
            return rows.OrderBy(r => r, Comparer<object>.Create((a, b) =>
            {
                foreach (var column in sorted)
                {
                    var result = CompareValues(column, GetRowValue(a, column), GetRowValue(b, column));
                    if (result != 0) return column.SortOrder == ColumnSortOrder.Descending ? -result : result;
                }
                return 0;
            })).ToList();
        }

        private int CompareValues(GridColumn column, object a, object b)
        {
            if (column.SortMode == ColumnSortMode.Custom && CustomColumnSort != null)
            {
                var args = new CustomColumnSortEventArgs(column, a, b);
                CustomColumnSort(this, args);
                if (args.Handled) return args.Result;
            }
            var aNull = a == null || a == DBNull.Value;
            var bNull = b == null || b == DBNull.Value;
            if (aNull || bNull) return aNull == bNull ? 0 : aNull ? -1 : 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        /// <summary>Groups by a column: its rows are kept together (shown in its order, without group rows).</summary>
        internal void GroupBy(GridColumn column)
        {
            if (!GroupedColumns.Contains(column)) GroupedColumns.Add(column);
            _rowsDirty = true;
            RequestRefresh();
        }

        internal void OnColumnSortChanged(GridColumn column)
        {
            column.SortIndex = column.SortOrder == ColumnSortOrder.None ? -1 : ++_sortCounter;
            _rowsDirty = true;
            RefreshDisplay();
        }

        /// <summary>Re-reads the rows from the data source.</summary>
        public void RefreshData()
        {
            if (_view != null && _view.Table != null)
            {
                _view.RowFilter = _view.RowFilter;
            }
            _rowsDirty = true;
            RefreshDisplay();
        }

        /// <summary>Redraws one row.</summary>
        public void RefreshRow(int rowHandle)
        {
            var grid = Grid;
            if (grid != null && rowHandle >= 0 && rowHandle < grid.RowCount) grid.InvalidateRow(rowHandle);
        }

        /// <summary>Creates a column for each field of the data source.</summary>
        public void PopulateColumns()
        {
            var fields = GetSourceFields();
            BeginUpdate();
            try
            {
                Columns.Clear();
                foreach (var field in fields)
                {
                    var column = new GridColumn { FieldName = field.Key, Name = "col" + field.Key };
                    if (field.Value != field.Key) column.Caption = field.Value;
                    Columns.Add(column);
                    column.VisibleIndex = VisibleColumnCount;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        internal void EnsureColumns()
        {
            if (Columns.Count == 0 && _list != null) PopulateColumns();
        }

        /// <summary>Field names of the source with their captions.</summary>
        private List<KeyValuePair<string, string>> GetSourceFields()
        {
            var fields = new List<KeyValuePair<string, string>>();
            var table = (_list as DataView)?.Table;
            if (table != null)
            {
                foreach (DataColumn column in table.Columns) fields.Add(new KeyValuePair<string, string>(column.ColumnName, column.Caption));
                return fields;
            }
            if (IsSimpleType(_itemType) || _itemType == null && _list != null && _list.Count > 0 && IsSimpleType(_list[0]?.GetType()))
            {
                // A list of plain values gets one column that shows the values themselves.
                fields.Add(new KeyValuePair<string, string>(SimpleField, SimpleField));
                return fields;
            }
            foreach (PropertyDescriptor property in GetItemProperties())
            {
                if (property.IsBrowsable) fields.Add(new KeyValuePair<string, string>(property.Name, property.DisplayName));
            }
            return fields;
        }

        private const string SimpleField = "Column";

        private static bool IsSimpleType(Type type)
        {
            return type != null && (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime));
        }

        private PropertyDescriptorCollection GetItemProperties()
        {
            if (_list is ITypedList) return ((ITypedList)_list).GetItemProperties(null);
            if (_list == null) return PropertyDescriptorCollection.Empty;
            if (_itemType == typeof(string)) return PropertyDescriptorCollection.Empty;
            if (_itemType != null && _itemType != typeof(object)) return TypeDescriptor.GetProperties(_itemType);
            return _list.Count > 0 && _list[0] != null ? TypeDescriptor.GetProperties(_list[0]) : PropertyDescriptorCollection.Empty;
        }

        internal Type GetColumnType(GridColumn column)
        {
            var table = (_list as DataView)?.Table;
            if (table != null && table.Columns.Contains(column.FieldName)) return table.Columns[column.FieldName].DataType;
            if (table == null)
            {
                var property = GetItemProperties().Find(column.FieldName, false);
                if (property != null) return property.PropertyType;
            }
            switch (column.UnboundType)
            {
                case UnboundColumnType.Decimal: return typeof(decimal);
                case UnboundColumnType.String: return typeof(string);
                default: return typeof(object);
            }
        }

        private bool SourceHasField(string fieldName)
        {
            var table = (_list as DataView)?.Table;
            if (table != null) return table.Columns.Contains(fieldName);
            if (fieldName == SimpleField && GetSourceFields().Any(f => f.Key == SimpleField)) return true;
            return GetItemProperties().Find(fieldName, false) != null;
        }

        /// <summary>A field value of a list row (no unbound columns).</summary>
        private static object GetListValue(object row, string fieldName)
        {
            var rowView = row as DataRowView;
            if (rowView != null)
            {
                var dataRow = rowView.Row;
                if (!dataRow.Table.Columns.Contains(fieldName) || dataRow.RowState == DataRowState.Detached && !dataRow.HasVersion(DataRowVersion.Proposed)) return null;
                return dataRow.RowState == DataRowState.Deleted ? dataRow[fieldName, DataRowVersion.Original] : dataRow[fieldName];
            }
            if (row == null) return null;
            if (fieldName == SimpleField && IsSimpleType(row.GetType())) return row;
            var property = TypeDescriptor.GetProperties(row).Find(fieldName, false);
            return property?.GetValue(row);
        }

        /// <summary>The value of a column for a row object, asking CustomUnboundColumnData for unbound columns.</summary>
        private object GetRowValue(object row, GridColumn column)
        {
            if (column.IsUnbound && !SourceHasField(column.FieldName))
            {
                var args = new CustomColumnDataEventArgs(column, row, null);
                CustomUnboundColumnData?.Invoke(this, args);
                return args.Value;
            }
            return GetListValue(row, column.FieldName);
        }

        private void SetRowValue(object row, GridColumn column, object value)
        {
            if (column.IsUnbound && !SourceHasField(column.FieldName))
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, row, value));
                return;
            }
            var rowView = row as DataRowView;
            if (rowView != null)
            {
                var dataColumn = rowView.Row.Table.Columns[column.FieldName];
                rowView.Row[dataColumn] = ConvertTo(value, dataColumn.DataType) ?? DBNull.Value;
                return;
            }
            var property = TypeDescriptor.GetProperties(row).Find(column.FieldName, false);
            if (property != null && !property.IsReadOnly) property.SetValue(row, ConvertTo(value, property.PropertyType));
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || value == DBNull.Value) return null;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value) || target == typeof(object)) return value;
            var text = value as string;
            if (text != null && text.Length == 0 && target != typeof(string)) return null;
            if (target.IsEnum) return text != null ? Enum.Parse(target, text) : Enum.ToObject(target, value);
            return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
        }

        private static object KeyOf(object row)
        {
            return (row as DataRowView)?.Row ?? row;
        }

        private int HandleOf(object key)
        {
            if (key == null) return InvalidRowHandle;
            for (var i = 0; i < _rows.Count; i++)
            {
                if (Equals(KeyOf(_rows[i]), key)) return i;
            }
            return InvalidRowHandle;
        }

        #endregion

        #region Rows

        /// <summary>Number of visible rows.</summary>
        public int RowCount
        {
            get
            {
                EnsureRows();
                return _rows.Count;
            }
        }

        /// <summary>Number of visible data rows (the stand-in has no group rows).</summary>
        public int DataRowCount => RowCount;

        /// <summary>Number of group rows: none, the stand-in does not group.</summary>
        public int GroupCount => 0;

        /// <summary>Whether the handle is a group row: group rows have negative handles.</summary>
        public bool IsGroupRow(int rowHandle)
        {
            return rowHandle < 0 && rowHandle != InvalidRowHandle;
        }

        /// <summary>Groups are not shown, so there is nothing to expand.</summary>
        public void ExpandAllGroups() { }

        /// <summary>The handle of the row at a visible index: the same number.</summary>
        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < RowCount ? rowVisibleIndex : InvalidRowHandle;
        }

        /// <summary>The row object (a DataRowView for table sources), or null.</summary>
        public object GetRow(int rowHandle)
        {
            EnsureRows();
            return rowHandle >= 0 && rowHandle < _rows.Count ? _rows[rowHandle] : null;
        }

        /// <summary>The DataRow of a row of a table source, or null.</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            return (GetRow(rowHandle) as DataRowView)?.Row;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var column = Columns[fieldName];
            var row = GetRow(rowHandle);
            if (row == null) return null;
            return column != null ? GetRowValue(row, column) : GetListValue(row, fieldName);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            return row == null || column == null ? null : GetRowValue(row, column);
        }

        /// <summary>The text a cell shows: lookup display value, display format, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            var column = Columns[fieldName];
            if (column == null) return Convert.ToString(GetRowCellValue(rowHandle, fieldName));
            return GetRowCellDisplayText(rowHandle, column);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            var value = GetRowCellValue(rowHandle, column);
            var text = FormatValue(column, value, GetCellEdit(rowHandle, column));
            if (CustomColumnDisplayText != null)
            {
                var args = new CustomColumnDisplayTextEventArgs(column, value, text);
                CustomColumnDisplayText(this, args);
                text = args.DisplayText;
            }
            return text;
        }

        private string FormatValue(GridColumn column, object value, RepositoryItem edit = null)
        {
            edit = edit ?? column.ColumnEdit;
            if (edit != null && edit.HasDisplayText) return edit.GetDisplayText(value);
            if (value == null || value == DBNull.Value) return string.Empty;
            if (column.DisplayFormat.FormatType != FormatType.None) return column.DisplayFormat.GetDisplayText(value);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The editor of a cell: CustomRowCellEdit may choose another than the column's.</summary>
        private RepositoryItem GetCellEdit(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEdit == null) return column.ColumnEdit;
            var args = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit(this, args);
            return args.RepositoryItem;
        }

        /// <summary>Writes a cell, raising CellValueChanged; the focused row is then posted when focus leaves it.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var column = Columns[fieldName];
            if (column == null)
            {
                var row = GetRow(rowHandle);
                if (row != null && SourceHasField(fieldName))
                {
                    SetRowValue(row, new GridColumn { FieldName = fieldName }, value);
                    MarkEdited(rowHandle, row);
                }
                return;
            }
            SetRowCellValue(rowHandle, column, value);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            SetCellValue(rowHandle, column, value, false);
        }

        private void SetCellValue(int rowHandle, GridColumn column, object value, bool byUser)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null) return;
            if (byUser) CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            SetRowValue(row, column, value);
            MarkEdited(rowHandle, row);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            RefreshRow(rowHandle);
        }

        private void MarkEdited(int rowHandle, object row)
        {
            if (rowHandle == FocusedRowHandle && !_posting) _editedKey = KeyOf(row);
        }

        /// <summary>
        /// Posts the edited row: raises ValidateRow, then RowUpdated when it is valid, or
        /// InvalidRowException when not. Returns false when the row must stay focused.
        /// </summary>
        internal bool PostEditedRow()
        {
            if (_editedKey == null || _posting) return true;
            _posting = true;
            try
            {
                var handle = HandleOf(_editedKey);
                if (handle == InvalidRowHandle)
                {
                    _editedKey = null;
                    return true;
                }
                var row = _rows[handle];
                var validate = new ValidateRowEventArgs(handle, row);
                ValidateRow?.Invoke(this, validate);
                if (!validate.Valid)
                {
                    var error = string.Join(Environment.NewLine, _columnErrors.Values.Where(v => !string.IsNullOrEmpty(v)));
                    var invalid = new InvalidRowExceptionEventArgs(handle, error.Length > 0 ? error : "The row is not valid.");
                    InvalidRowException?.Invoke(this, invalid);
                    if (invalid.ExceptionMode == ExceptionMode.DisplayError)
                        MessageBox.Show(invalid.ErrorText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                _editedKey = null;
                _columnErrors.Clear();
                RowUpdated?.Invoke(this, new RowObjectEventArgs(handle, row));
                return true;
            }
            finally
            {
                _posting = false;
            }
        }

        /// <summary>Sets the error text of a column of the focused row.</summary>
        public void SetColumnError(GridColumn column, string errorText)
        {
            if (column == null) return;
            _columnErrors[column] = errorText;
            var grid = Grid;
            var index = VisibleColumns.IndexOf(column);
            var handle = FocusedRowHandle;
            if (grid != null && index >= 0 && handle >= 0 && handle < grid.RowCount) grid.Rows[handle].Cells[index].ErrorText = errorText;
        }

        /// <summary>Deletes a row from the data source.</summary>
        public void DeleteRow(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null) return;
            if (Equals(KeyOf(row), _editedKey)) _editedKey = null;
            var rowView = row as DataRowView;
            if (rowView != null) rowView.Row.Delete();
            else if (_list != null && !_list.IsReadOnly && !_list.IsFixedSize) _list.Remove(row);
            _selection.Remove(KeyOf(row));
            _rowsDirty = true;
            RefreshDisplay();
        }

        /// <summary>Deletes the selected rows.</summary>
        public void DeleteSelectedRows()
        {
            var rows = GetSelectedRows().Select(GetRow).Where(r => r != null).ToList();
            foreach (var row in rows) DeleteRow(HandleOf(KeyOf(row)));
        }

        /// <summary>Appends a new row to a table or list source and focuses it.</summary>
        internal void AppendRow()
        {
            var table = (_list as DataView)?.Table;
            object key = null;
            if (table != null)
            {
                var row = table.NewRow();
                table.Rows.Add(row);
                key = row;
            }
            else if (_list != null && !_list.IsReadOnly && !_list.IsFixedSize)
            {
                var bindingList = _list as IBindingList;
                key = bindingList != null && bindingList.AllowNew ? bindingList.AddNew() : null;
            }
            _rowsDirty = true;
            RefreshDisplay();
            if (key != null) FocusedRowHandle = HandleOf(key);
        }

        #endregion

        #region Filter

        /// <summary>The filter in DataView row-filter syntax, e.g. "Qty >= 5" or "[Name] = 'a'".</summary>
        public string ActiveFilterString
        {
            get { return _activeFilterString; }
            set
            {
                var text = value ?? string.Empty;
                if (text == _activeFilterString) return;
                if (text.Length > 0) FilterHelper.Check(text);
                _activeFilterString = text;
                ApplyFilter();
            }
        }

        /// <summary>Whether the active filter applies.</summary>
        public bool ActiveFilterEnabled
        {
            get { return _activeFilterEnabled; }
            set
            {
                if (value == _activeFilterEnabled) return;
                _activeFilterEnabled = value;
                ApplyFilter();
            }
        }

        /// <summary>The active filter, or null when there is none.</summary>
        public ViewFilter ActiveFilter => new ViewFilter(_activeFilterString);

        /// <summary>The active filter as a criteria.</summary>
        public CriteriaOperator ActiveFilterCriteria => _activeFilterString.Length == 0 ? null : new CriteriaOperator(_activeFilterString);

        private void ApplyFilter()
        {
            if (_view != null)
            {
                var source = (DataView)_list;
                _view.RowFilter = CombineFilters(source.RowFilter, ActiveFilterText);
            }
            _rowsDirty = true;
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            RefreshDisplay();
        }

        #endregion

        #region Focus and selection

        /// <summary>The handle of the focused row.</summary>
        public int FocusedRowHandle
        {
            get
            {
                EnsureRows();
                var handle = HandleOf(_focusedKey);
                if (handle == InvalidRowHandle && _rows.Count > 0)
                {
                    _focusedKey = KeyOf(_rows[0]);
                    handle = 0;
                }
                return handle;
            }
            set { FocusRow(value, true); }
        }

        private bool FocusRow(int handle, bool syncGrid)
        {
            EnsureRows();
            if (handle < 0 || handle >= _rows.Count) return false;
            var key = KeyOf(_rows[handle]);
            if (Equals(key, _focusedKey)) return true;
            if (!PostEditedRow()) return false;
            _focusedKey = key;
            if (syncGrid) SyncGridCurrentCell();
            return true;
        }

        /// <summary>The focused column.</summary>
        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set { FocusColumn(value, true); }
        }

        private void FocusColumn(GridColumn column, bool syncGrid)
        {
            if (column == _focusedColumn) return;
            var previous = _focusedColumn;
            _focusedColumn = column;
            if (syncGrid) SyncGridCurrentCell();
            FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(previous, column));
        }

        /// <summary>Focuses the first row.</summary>
        public void MoveFirst()
        {
            if (RowCount > 0) FocusedRowHandle = 0;
        }

        /// <summary>Index of the first visible row.</summary>
        public int TopRowIndex
        {
            get
            {
                var grid = Grid;
                return grid != null && grid.RowCount > 0 ? Math.Max(0, grid.FirstDisplayedScrollingRowIndex) : 0;
            }
            set
            {
                var grid = Grid;
                if (grid == null || grid.RowCount == 0) return;
                grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(value, grid.RowCount - 1));
            }
        }

        /// <summary>Gives focus to the grid.</summary>
        public void Focus()
        {
            Grid?.Focus();
        }

        /// <summary>Opens the editor of the focused cell.</summary>
        public void ShowEditor()
        {
            var grid = Grid;
            var handle = FocusedRowHandle;
            if (grid != null && UsesCellEditor(handle, _focusedColumn))
            {
                OpenCellEditor(handle, _focusedColumn);
                return;
            }
            if (grid == null || !IsEditable(_focusedColumn)) return;
            SyncGridCurrentCell();
            if (grid.CurrentCell != null) grid.BeginEdit(true);
        }

        private bool IsEditable(GridColumn column)
        {
            return column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly
                   && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly;
        }

        /// <summary>Number of selected rows.</summary>
        public int SelectedRowsCount => GetSelectedRows().Length;

        /// <summary>Handles of the selected rows, in row order; the focused row when multi-select is off.</summary>
        public int[] GetSelectedRows()
        {
            EnsureRows();
            if (!OptionsSelection.MultiSelect)
            {
                var focused = FocusedRowHandle;
                return focused >= 0 ? new[] { focused } : new int[0];
            }
            return _selection.Keys.Select(HandleOf).Where(h => h >= 0).OrderBy(h => h).ToArray();
        }

        /// <summary>The selected cells, in row order.</summary>
        public GridCell[] GetSelectedCells()
        {
            var cells = new List<GridCell>();
            foreach (var handle in GetSelectedRows())
            {
                HashSet<GridColumn> columns;
                var key = KeyOf(_rows[handle]);
                if (OptionsSelection.MultiSelect && _selection.TryGetValue(key, out columns) && columns.Count > 0)
                {
                    cells.AddRange(VisibleColumns.Where(columns.Contains).Select(c => new GridCell(handle, c)));
                }
                else
                {
                    var column = _focusedColumn ?? VisibleColumns.FirstOrDefault();
                    if (column != null) cells.Add(new GridCell(handle, column));
                }
            }
            return cells.ToArray();
        }

        /// <summary>Selects a row (all of its cells).</summary>
        public void SelectRow(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null) return;
            if (!OptionsSelection.MultiSelect)
            {
                FocusedRowHandle = rowHandle;
                return;
            }
            _selection[KeyOf(row)] = new HashSet<GridColumn>(VisibleColumns);
            SyncGridSelection();
        }

        /// <summary>Selects every row.</summary>
        public void SelectAll()
        {
            EnsureRows();
            if (!OptionsSelection.MultiSelect) return;
            foreach (var row in _rows) _selection[KeyOf(row)] = new HashSet<GridColumn>(VisibleColumns);
            SyncGridSelection();
        }

        /// <summary>Clears the selection.</summary>
        public void ClearSelection()
        {
            _selection.Clear();
            SyncGridSelection();
        }

        #endregion

        #region Columns, layout and printing

        internal int VisibleColumnCount => Columns.Count(c => c.VisibleIndex >= 0);

        internal List<GridColumn> VisibleColumns => Columns.Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();

        /// <summary>Keeps the visible indexes 0..n-1, the changed column taking the place asked for.</summary>
        internal void OnColumnVisibleIndexChanged(GridColumn changed)
        {
            var others = Columns.Where(c => c != changed && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();
            if (changed.VisibleIndex >= 0) others.Insert(Math.Min(changed.VisibleIndex, others.Count), changed);
            for (var i = 0; i < others.Count; i++) others[i].SetVisibleIndex(i);
            RequestRefresh();
        }

        /// <summary>Sets each column's width to fit its caption and the measured rows.</summary>
        public void BestFitColumns()
        {
            EnsureRows();
            var font = Grid?.Font ?? Control.DefaultFont;
            var count = BestFitMaxRowCount < 0 ? _rows.Count : Math.Min(BestFitMaxRowCount, _rows.Count);
            foreach (var column in Columns)
            {
                var width = TextRenderer.MeasureText(column.Caption ?? string.Empty, font).Width + 20;
                for (var i = 0; i < count; i++)
                {
                    width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(i, column), font).Width + 10);
                }
                column.Width = Math.Max(column.MinWidth, width);
            }
            RefreshDisplay();
        }

        public void BeginUpdate()
        {
            _updateCount++;
        }

        public void EndUpdate()
        {
            if (_updateCount > 0) _updateCount--;
            if (_updateCount == 0) RefreshDisplay();
        }

        public override void SaveLayoutToXml(string xmlFile)
        {
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("GridLayout"));
            var version = (XmlElement)root.AppendChild(doc.CreateElement("Property"));
            version.SetAttribute("name", "#LayoutVersion");
            var filter = (XmlElement)root.AppendChild(doc.CreateElement("Filter"));
            filter.SetAttribute("text", _activeFilterString);
            foreach (var column in Columns)
            {
                var element = (XmlElement)root.AppendChild(doc.CreateElement("Column"));
                element.SetAttribute("field", column.FieldName ?? string.Empty);
                element.SetAttribute("name", column.Name ?? string.Empty);
                element.SetAttribute("visibleIndex", column.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("width", column.Width.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("sort", column.SortOrder.ToString());
                element.SetAttribute("sortIndex", column.SortIndex.ToString(CultureInfo.InvariantCulture));
            }
            doc.Save(xmlFile);
        }

        public override void RestoreLayoutFromXml(string xmlFile)
        {
            var doc = new XmlDocument();
            doc.Load(xmlFile);
            var root = doc.DocumentElement;
            if (root == null) return;
            BeginUpdate();
            try
            {
                foreach (XmlElement element in root.GetElementsByTagName("Column"))
                {
                    var column = Columns[element.GetAttribute("field")];
                    if (column == null) continue;
                    int number;
                    if (int.TryParse(element.GetAttribute("width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) column.Width = number;
                    if (int.TryParse(element.GetAttribute("visibleIndex"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) column.SetVisibleIndex(number);
                    ColumnSortOrder order;
                    if (Enum.TryParse(element.GetAttribute("sort"), out order)) column.SetSortOrder(order);
                    if (int.TryParse(element.GetAttribute("sortIndex"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) column.SortIndex = number;
                }
                var visible = VisibleColumns;
                for (var i = 0; i < visible.Count; i++) visible[i].SetVisibleIndex(i);
                var filter = root.GetElementsByTagName("Filter").OfType<XmlElement>().FirstOrDefault();
                if (filter != null)
                {
                    try { ActiveFilterString = filter.GetAttribute("text"); }
                    catch (EvaluateException) { }
                    catch (SyntaxErrorException) { }
                }
                _rowsDirty = true;
            }
            finally
            {
                EndUpdate();
            }
        }

        internal void RaisePrintInitialize(PrintingSystemBase printingSystem)
        {
            PrintInitialize?.Invoke(this, new PrintInitializeEventArgs(printingSystem));
        }

        /// <summary>The visible rows as text: a header line of captions, then one line per row.</summary>
        internal string ExportText(string separator)
        {
            var columns = VisibleColumns;
            var text = new StringBuilder();
            text.AppendLine(string.Join(separator, columns.Select(c => c.Caption)));
            for (var i = 0; i < RowCount; i++)
            {
                text.AppendLine(string.Join(separator, columns.Select(c => GetRowCellDisplayText(i, c))));
            }
            return text.ToString();
        }

        /// <summary>Which part of the grid lies under a point of the grid control.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var grid = Grid;
            if (grid == null) return new GridHitInfo(point, GridHitTest.None, InvalidRowHandle, null);
            var p = new Point(point.X - grid.Left, point.Y - grid.Top);
            var hit = grid.HitTest(p.X, p.Y);
            var columns = VisibleColumns;
            var column = hit.ColumnIndex >= 0 && hit.ColumnIndex < columns.Count ? (GridColumn)grid.Columns[hit.ColumnIndex].Tag : null;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    return new GridHitInfo(point, GridHitTest.RowCell, hit.RowIndex, column);
                case DataGridViewHitTestType.ColumnHeader:
                    return new GridHitInfo(point, GridHitTest.Column, InvalidRowHandle, column);
                case DataGridViewHitTestType.RowHeader:
                    return new GridHitInfo(point, GridHitTest.RowIndicator, hit.RowIndex, null);
                case DataGridViewHitTestType.TopLeftHeader:
                    return new GridHitInfo(point, GridHitTest.ColumnPanel, InvalidRowHandle, null);
                default:
                    return new GridHitInfo(point, p.Y >= 0 && p.Y < grid.ColumnHeadersHeight ? GridHitTest.ColumnPanel : GridHitTest.EmptyRow, InvalidRowHandle, null);
            }
        }

        #endregion

        #region Display

        /// <summary>Rebuilds the DataGridView's columns and rows from the view.</summary>
        internal void RefreshDisplay()
        {
            if (_updateCount > 0) return;
            EnsureRows();
            var grid = Grid;
            if (grid == null) return;
            _syncing = true;
            try
            {
                var columns = VisibleColumns;
                var signature = string.Join("|", columns.Select(c => c.GetHashCode() + ":" + c.FieldName + ":" + c.Caption + ":" + c.Width + ":" + (c.ColumnEdit?.GetHashCode() ?? 0) + ":" + c.SortOrder));
                if (signature != _columnSignature || grid.ColumnCount != columns.Count)
                {
                    grid.RowCount = 0;
                    grid.Columns.Clear();
                    foreach (var column in columns)
                    {
                        var gridColumn = column.ColumnEdit?.CreateGridColumn() ?? new DataGridViewTextBoxColumn();
                        gridColumn.HeaderText = column.Caption;
                        gridColumn.Name = column.FieldName;
                        gridColumn.Width = Math.Max(column.MinWidth, column.Width);
                        gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                        gridColumn.Tag = column;
                        if (column.SortOrder != ColumnSortOrder.None)
                        {
                            gridColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                        }
                        grid.Columns.Add(gridColumn);
                    }
                    _columnSignature = signature;
                }
                grid.ReadOnly = OptionsBehavior.ReadOnly || !OptionsBehavior.Editable;
                foreach (DataGridViewColumn gridColumn in grid.Columns) gridColumn.ReadOnly = !IsEditable((GridColumn)gridColumn.Tag);
                grid.MultiSelect = OptionsSelection.MultiSelect;
                grid.SelectionMode = OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect && OptionsSelection.MultiSelect
                    ? DataGridViewSelectionMode.CellSelect
                    : DataGridViewSelectionMode.FullRowSelect;
                grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
                grid.RowHeadersVisible = OptionsView.ShowIndicator;
                // A grid without columns takes no rows (Mono's DataGridView refuses them).
                var shown = _rows.Count + (HasNewItemRow ? 1 : 0);
                if (grid.RowCount != shown && grid.ColumnCount > 0)
                {
                    grid.RowCount = 0;
                    grid.RowCount = shown;
                }
                if (CustomRowCellEdit != null)
                {
                    // A list cell whose editor CustomRowCellEdit chooses offers that editor's items.
                    for (var c = 0; c < grid.ColumnCount; c++)
                    {
                        for (var i = 0; i < _rows.Count && grid.Columns[c] is DataGridViewComboBoxColumn; i++)
                        {
                            var edit = GetCellEdit(i, columns[c]) as RepositoryItemLookUpEditBase;
                            if (edit == null || edit == columns[c].ColumnEdit) continue;
                            var cell = (DataGridViewComboBoxCell)grid.Rows[i].Cells[c];
                            cell.Items.Clear();
                            cell.Items.AddRange(edit.GetCellItems());
                        }
                    }
                }
                if (CalcRowHeight != null)
                {
                    for (var i = 0; i < _rows.Count && i < grid.RowCount; i++)
                    {
                        var args = new RowHeightEventArgs(i, grid.RowTemplate.Height);
                        CalcRowHeight(this, args);
                        grid.Rows[i].Height = Math.Max(2, args.RowHeight);
                    }
                }
                grid.Invalidate();
                SyncGridCurrentCell();
                SyncGridSelection();
            }
            finally
            {
                _syncing = false;
            }
        }

        private void SyncGridCurrentCell()
        {
            var grid = Grid;
            if (grid == null || grid.RowCount == 0 || grid.ColumnCount == 0) return;
            var handle = HandleOf(_focusedKey);
            if (handle < 0 || handle >= grid.RowCount) return;
            var index = _focusedColumn == null ? -1 : VisibleColumns.IndexOf(_focusedColumn);
            var was = _syncing;
            _syncing = true;
            try
            {
                grid.CurrentCell = grid.Rows[handle].Cells[index >= 0 ? index : Math.Max(0, grid.CurrentCell?.ColumnIndex ?? 0)];
            }
            catch (InvalidOperationException) { }
            finally
            {
                _syncing = was;
            }
        }

        private void SyncGridSelection()
        {
            var grid = Grid;
            if (grid == null || !OptionsSelection.MultiSelect) return;
            var was = _syncing;
            _syncing = true;
            try
            {
                grid.ClearSelection();
                var columns = VisibleColumns;
                foreach (var pair in _selection)
                {
                    var handle = HandleOf(pair.Key);
                    if (handle < 0 || handle >= grid.RowCount) continue;
                    if (grid.SelectionMode == DataGridViewSelectionMode.CellSelect)
                    {
                        foreach (var column in pair.Value)
                        {
                            var index = columns.IndexOf(column);
                            if (index >= 0) grid.Rows[handle].Cells[index].Selected = true;
                        }
                    }
                    else
                    {
                        grid.Rows[handle].Selected = true;
                    }
                }
            }
            finally
            {
                _syncing = was;
            }
        }

        /// <summary>Whether an empty row below the rows takes new rows (NewItemRowPosition Bottom, AllowAddRows).</summary>
        private bool HasNewItemRow => OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && OptionsBehavior.AllowAddRows == DefaultBoolean.True;

        /// <summary>The value a DataGridView cell shows.</summary>
        internal object GetGridCellValue(int rowHandle, int columnIndex)
        {
            var grid = Grid;
            if (grid == null || columnIndex < 0 || columnIndex >= grid.ColumnCount || rowHandle >= _rows.Count) return null;
            var column = (GridColumn)grid.Columns[columnIndex].Tag;
            var edit = GetCellEdit(rowHandle, column);
            if (edit != null && edit.ShowsValue) return edit.ToCellValue(GetRowCellValue(rowHandle, column));
            return GetRowCellDisplayText(rowHandle, column);
        }

        /// <summary>Writes back a value the user entered in a DataGridView cell.</summary>
        internal void PushGridCellValue(int rowHandle, int columnIndex, object cellValue)
        {
            var grid = Grid;
            var column = (GridColumn)grid.Columns[columnIndex].Tag;
            if (!IsEditable(column)) return;
            if (rowHandle >= _rows.Count)
            {
                // A value typed into the new item row adds the row it goes to.
                if (!HasNewItemRow) return;
                AppendRow();
                rowHandle = FocusedRowHandle;
            }
            var edit = GetCellEdit(rowHandle, column);
            object value;
            if (edit != null)
            {
                value = edit.ParseCellValue(cellValue);
            }
            else
            {
                var text = Convert.ToString(cellValue);
                try { value = ConvertTo(text, column.ColumnType); }
                catch (FormatException) { return; }
                catch (InvalidCastException) { return; }
            }
            SetCellValue(rowHandle, column, value, true);
        }

        internal void OnGridCurrentCellChanged()
        {
            var grid = Grid;
            if (_syncing || grid == null || grid.CurrentCell == null) return;
            var cell = grid.CurrentCell;
            if (cell.RowIndex >= 0 && cell.RowIndex < RowCount)
            {
                _focusedKey = KeyOf(_rows[cell.RowIndex]);
            }
            FocusColumn((GridColumn)grid.Columns[cell.ColumnIndex].Tag, false);
        }

        internal bool OnGridRowLeaving()
        {
            return _syncing || PostEditedRow();
        }

        internal void OnGridSelectionChanged()
        {
            var grid = Grid;
            if (_syncing || grid == null || !OptionsSelection.MultiSelect) return;
            _selection.Clear();
            foreach (DataGridViewCell cell in grid.SelectedCells)
            {
                if (cell.RowIndex < 0 || cell.RowIndex >= _rows.Count) continue;
                var key = KeyOf(_rows[cell.RowIndex]);
                HashSet<GridColumn> columns;
                if (!_selection.TryGetValue(key, out columns)) _selection[key] = columns = new HashSet<GridColumn>();
                columns.Add((GridColumn)grid.Columns[cell.ColumnIndex].Tag);
            }
        }

        internal void OnGridColumnHeaderClick(int columnIndex)
        {
            var column = (GridColumn)Grid.Columns[columnIndex].Tag;
            var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (var other in Columns.Where(c => c != column)) other.SetSortOrder(ColumnSortOrder.None);
            column.SortOrder = order;
        }

        internal void OnGridColumnChanged(DataGridViewColumn gridColumn)
        {
            if (_syncing) return;
            var column = gridColumn.Tag as GridColumn;
            if (column == null) return;
            column.Width = gridColumn.Width;
            foreach (DataGridViewColumn c in Grid.Columns) ((GridColumn)c.Tag).SetVisibleIndex(c.DisplayIndex);
        }

        internal void OnGridCellClick(MouseEventArgs e, int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || columnIndex < 0) return;
            var column = (GridColumn)Grid.Columns[columnIndex].Tag;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, rowIndex, column));
            if (e.Button != MouseButtons.Left || !UsesCellEditor(rowIndex, column)) return;
            // The editor opens once the click is over, as an editor opens on a clicked cell.
            Grid.BeginInvoke((Action)(() => OpenCellEditor(rowIndex, column)));
        }

        internal bool UsesCellEditor(int rowHandle, GridColumn column)
        {
            return column != null && GetCellEdit(rowHandle, column)?.OpensCellEditor == true;
        }

        /// <summary>
        /// Edits a cell with its item's editor control: raises the item's Enter with the editor,
        /// shows a drop-down tree in a window when the editor has one, raises Leave, and writes
        /// the editor's value back when it changed.
        /// </summary>
        private void OpenCellEditor(int rowHandle, GridColumn column)
        {
            var item = GetCellEdit(rowHandle, column);
            var editor = item?.CreateCellEditor();
            if (editor == null || GetRow(rowHandle) == null) return;
            FocusRow(rowHandle, true);
            FocusColumn(column, true);
            var before = GetRowCellValue(rowHandle, column);
            editor.EditValue = before;
            item.RaiseEnter(editor);
            var tree = (editor as XtraEditors.TreeListLookUpEdit)?.Properties.TreeList;
            if (tree != null) XtraEditors.TreeListLookUpEdit.ShowDropDown(Grid.FindForm(), column.Caption, tree);
            item.RaiseLeave(editor);
            if (!Equals(editor.EditValue, before)) SetCellValue(rowHandle, column, editor.EditValue, true);
        }

        internal void OnGridContextMenu(Point location)
        {
            var hit = CalcHitInfo(ToControl(location));
            if (hit.InRow) FocusRow(hit.RowHandle, true);
            var menu = new GridViewMenu();
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(menu, hit));
            menu.Show(Grid, location);
        }

        internal bool OnGridHeaderPaint(DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawColumnHeader == null || e.ColumnIndex < 0) return false;
            var column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
            var info = new GridColumnInfoArgs { Caption = column.Caption, Bounds = e.CellBounds };
            var args = new ColumnHeaderCustomDrawEventArgs(e.Graphics, e.CellBounds, column, info);
            CustomDrawColumnHeader(this, args);
            return args.Handled;
        }

        private Point ToControl(Point gridPoint)
        {
            var grid = Grid;
            return new Point(gridPoint.X + grid.Left, gridPoint.Y + grid.Top);
        }

        internal bool RaiseMouse(MouseEventHandler handler, MouseEventArgs e)
        {
            if (handler == null) return false;
            var p = ToControl(e.Location);
            var args = new DXMouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
            handler(this, args);
            return args.Handled;
        }

        internal bool OnGridMouseDown(MouseEventArgs e) => RaiseMouse(MouseDown, e);
        internal bool OnGridMouseMove(MouseEventArgs e) => RaiseMouse(MouseMove, e);
        internal bool OnGridMouseWheel(MouseEventArgs e) => RaiseMouse(MouseWheel, e);

        internal void OnGridKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        internal void OnGridFocus(bool got)
        {
            (got ? GotFocus : LostFocus)?.Invoke(this, EventArgs.Empty);
        }

        internal void OnGridClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal void OnGridDoubleClick()
        {
            DoubleClick?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }

    /// <summary>The DataGridView a grid control draws its main view with.</summary>
    internal class GridDataView : DataGridView
    {
        private GridView _owner;

        internal GridView Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public GridDataView()
        {
            CellValueNeeded += (s, e) => e.Value = _owner?.GetGridCellValue(e.RowIndex, e.ColumnIndex);
            CellValuePushed += (s, e) => _owner?.PushGridCellValue(e.RowIndex, e.ColumnIndex, e.Value);
            CurrentCellChanged += (s, e) => _owner?.OnGridCurrentCellChanged();
            RowValidating += (s, e) => { if (_owner != null && !_owner.OnGridRowLeaving()) e.Cancel = true; };
            Leave += (s, e) => _owner?.PostEditedRow();
            GotFocus += (s, e) => _owner?.OnGridFocus(true);
            LostFocus += (s, e) => _owner?.OnGridFocus(false);
            SelectionChanged += (s, e) => _owner?.OnGridSelectionChanged();
            ColumnHeaderMouseClick += (s, e) => { if (e.Button == MouseButtons.Left) _owner?.OnGridColumnHeaderClick(e.ColumnIndex); };
            ColumnWidthChanged += (s, e) => _owner?.OnGridColumnChanged(e.Column);
            ColumnDisplayIndexChanged += (s, e) => _owner?.OnGridColumnChanged(e.Column);
            CellMouseClick += (s, e) => _owner?.OnGridCellClick(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), e.RowIndex, e.ColumnIndex);
            CellPainting += (s, e) => { if (e.RowIndex == -1 && _owner != null && _owner.OnGridHeaderPaint(e)) e.Handled = true; };
            DataError += (s, e) => e.ThrowException = false;
            CellBeginEdit += (s, e) => { if (_owner != null && _owner.UsesCellEditor(e.RowIndex, (GridColumn)Columns[e.ColumnIndex].Tag)) e.Cancel = true; };
            CurrentCellDirtyStateChanged += (s, e) =>
            {
                // Check boxes and lists commit at once, as their editors do.
                if (IsCurrentCellDirty && (CurrentCell is DataGridViewCheckBoxCell || CurrentCell is DataGridViewComboBoxCell))
                    CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_owner != null && _owner.OnGridMouseDown(e)) return;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_owner != null && _owner.OnGridMouseMove(e)) return;
            base.OnMouseMove(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_owner != null && _owner.OnGridMouseWheel(e)) return;
            base.OnMouseWheel(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right) _owner?.OnGridContextMenu(e.Location);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            _owner?.OnGridKeyDown(e);
            if (!e.Handled) base.OnKeyDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            _owner?.OnGridClick();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            _owner?.OnGridDoubleClick();
        }
    }

    /// <summary>Filters rows with the DataView row-filter syntax.</summary>
    internal static class FilterHelper
    {
        /// <summary>Throws when the filter text is not a valid row filter.</summary>
        internal static void Check(string filter)
        {
            var table = new DataTable();
            var names = new HashSet<string>();
            foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(filter, @"\[([^\]]+)\]|([A-Za-z_][A-Za-z0-9_]*)"))
            {
                var name = match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value;
                if (names.Add(name)) table.Columns.Add(name, typeof(string));
            }
            try
            {
                table.Select(filter);
            }
            catch (EvaluateException)
            {
                // Names that are operators or functions were taken as columns; only syntax is checked here.
            }
        }

        /// <summary>The rows whose values of the given fields fit the filter.</summary>
        internal static List<T> Filter<T>(List<T> rows, string filter, IEnumerable<string> fields, Func<T, string, object> getValue)
        {
            var table = new DataTable();
            var names = fields.Where(f => !string.IsNullOrEmpty(f)).Distinct().ToList();
            foreach (var name in names)
            {
                var type = rows.Select(r => getValue(r, name)).FirstOrDefault(v => v != null && v != DBNull.Value)?.GetType() ?? typeof(string);
                table.Columns.Add(name, type);
            }
            table.Columns.Add("#index", typeof(int));
            for (var i = 0; i < rows.Count; i++)
            {
                var values = new object[names.Count + 1];
                for (var c = 0; c < names.Count; c++)
                {
                    var value = getValue(rows[i], names[c]);
                    values[c] = value == null || !table.Columns[c].DataType.IsInstanceOfType(value) ? (value == null ? (object)DBNull.Value : Convert.ToString(value)) : value;
                    if (values[c] is string && table.Columns[c].DataType != typeof(string)) values[c] = DBNull.Value;
                }
                values[names.Count] = i;
                table.Rows.Add(values);
            }
            return table.Select(filter).Select(r => rows[(int)r["#index"]]).ToList();
        }
    }
}
