// Stands in for DevExpress (DevExpress.XtraGrid and its Views, Columns, Menu and ViewInfo
// namespaces): a grid shown with a WinForms DataGridView in virtual mode, only the members the
// Material Manager calls. The view keeps the rows (row handles are the visible row positions
// after filter and sort); the DataGridView only draws them and hands edits back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    /// <summary>Whether a column filters on its values or on its display text.</summary>
    public enum ColumnFilterMode { Value, DisplayText }

    /// <summary>How a column sorts; Custom raises CustomColumnSort.</summary>
    public enum ColumnSortMode { Default, Custom }

    /// <summary>A group summary item (a count over each group).</summary>
    public class GridGroupSummaryItem
    {
        public string FieldName { get; set; }
        public SummaryItemType SummaryType { get; set; }
    }

    /// <summary>The group summary items of a view.</summary>
    public class GridGroupSummaryItemCollection : List<GridGroupSummaryItem> { }

    /// <summary>The views of a grid control.</summary>
    public class ViewRepositoryCollection : List<BaseView> { }

    /// <summary>
    /// A grid control: a DataGridView that shows its main view's rows, with an optional
    /// navigator strip below it.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid;
        private object _dataSource;
        private BaseView _mainView;
        private ToolTipController _toolTipController;
        private readonly ControlNavigator _navigator;

        public GridControl()
        {
            Grid = new GridDataView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                AutoGenerateColumns = false,
                RowHeadersWidth = 24,
            };
            _navigator = new ControlNavigator(this);
            // A binding context from the start: Mono makes one when a list cell first reads its
            // items, and the grid then rebinds and loses its current cell.
            BindingContext = new BindingContext();
            Controls.Add(Grid);
            Controls.Add(_navigator.Strip);
            Grid.MouseClick += (s, e) => OnMouseClick(Translate(e));
            Grid.KeyDown += (s, e) => OnKeyDown(e);
            Grid.DragOver += (s, e) => OnDragOver(e);
            Grid.DragDrop += (s, e) => OnDragDrop(e);
            Grid.DragEnter += (s, e) => OnDragEnter(e);
            Grid.AllowDrop = true;
        }

        private MouseEventArgs Translate(MouseEventArgs e)
        {
            var p = PointToClient(Grid.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        /// <summary>The bound DataTable, DataView or list.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                (MainView as GridView)?.OnDataSourceChanged();
            }
        }

        /// <summary>The view that shows the data.</summary>
        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
                if (value != null && !ViewCollection.Contains(value)) ViewCollection.Add(value);
                (value as GridView)?.OnDataSourceChanged();
            }
        }

        /// <summary>The view that has focus: the main view.</summary>
        public BaseView FocusedView => MainView;

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        /// <summary>Editors that columns of this grid use.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>The menu manager for editors' menus (kept only).</summary>
        public object MenuManager { get; set; }

        /// <summary>Shows tooltips over the grid cells.</summary>
        public ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set
            {
                _toolTipController = value;
                value?.Attach(this, Grid);
            }
        }

        /// <summary>The navigator strip below the rows.</summary>
        public ControlNavigator EmbeddedNavigator => _navigator;

        /// <summary>Whether the navigator strip is shown.</summary>
        public bool UseEmbeddedNavigator
        {
            get { return _navigator.Strip.Visible; }
            set { _navigator.Strip.Visible = value; }
        }

        /// <summary>Printing is always available: the preview shows the rows as text.</summary>
        public bool IsPrintingAvailable => true;

        /// <summary>Shows the main view's rows in a plain text preview.</summary>
        public void ShowPrintPreview()
        {
            var view = MainView as GridView;
            if (view == null) return;
            var ps = new PrintingSystemBase();
            view.RaisePrintInitialize(ps);
            PrintPreview.Show(FindForm(), Name, view.ExportText("\t"), ps.PageSettings.Landscape);
        }

        /// <summary>Makes sure the main view has its columns before a layout is applied.</summary>
        public void ForceInitialize()
        {
            (MainView as GridView)?.EnsureColumns();
        }

        /// <summary>Re-reads the data source.</summary>
        public void RefreshDataSource()
        {
            (MainView as GridView)?.RefreshData();
        }

        public void BeginUpdate()
        {
            (MainView as GridView)?.BeginUpdate();
        }

        public void EndUpdate()
        {
            (MainView as GridView)?.EndUpdate();
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            (MainView as GridView)?.OnDataSourceChanged();
        }
    }

    /// <summary>The row navigator of a grid: buttons that delete rows and report clicks.</summary>
    public class ControlNavigator
    {
        internal readonly ToolStrip Strip = new ToolStrip { Dock = DockStyle.Bottom, Visible = false, GripStyle = ToolStripGripStyle.Hidden };
        private readonly GridControl _owner;

        internal ControlNavigator(GridControl owner)
        {
            _owner = owner;
            Buttons = new NavigatorButtons(this);
        }

        public NavigatorButtons Buttons { get; }

        public event NavigatorButtonClickEventHandler ButtonClick;

        internal void OnButton(NavigatorButton button)
        {
            var args = new NavigatorButtonClickEventArgs(button);
            ButtonClick?.Invoke(this, args);
            if (args.Handled) return;
            var view = _owner.MainView as GridView;
            if (view == null) return;
            switch (button.ButtonType)
            {
                case NavigatorButtonType.Remove:
                    view.DeleteRow(view.FocusedRowHandle);
                    break;
                case NavigatorButtonType.Append:
                    view.AppendRow();
                    break;
                case NavigatorButtonType.Edit:
                    view.ShowEditor();
                    break;
                case NavigatorButtonType.EndEdit:
                    view.Grid?.EndEdit();
                    break;
                case NavigatorButtonType.CancelEdit:
                    view.Grid?.CancelEdit();
                    break;
            }
        }
    }

    /// <summary>The buttons of a navigator.</summary>
    public class NavigatorButtons
    {
        internal NavigatorButtons(ControlNavigator navigator)
        {
            Append = new NavigatorButton(navigator, NavigatorButtonType.Append, "Append");
            Remove = new NavigatorButton(navigator, NavigatorButtonType.Remove, "Remove");
            Edit = new NavigatorButton(navigator, NavigatorButtonType.Edit, "Edit");
            EndEdit = new NavigatorButton(navigator, NavigatorButtonType.EndEdit, "End Edit");
            CancelEdit = new NavigatorButton(navigator, NavigatorButtonType.CancelEdit, "Cancel Edit");
        }

        public NavigatorButton Append { get; }
        internal NavigatorButton Remove { get; }
        public NavigatorButton Edit { get; }
        public NavigatorButton EndEdit { get; }
        public NavigatorButton CancelEdit { get; }
    }

    /// <summary>One navigator button, shown as a tool strip button.</summary>
    public class NavigatorButton
    {
        private readonly ToolStripButton _item;

        internal NavigatorButton(ControlNavigator navigator, NavigatorButtonType type, string text)
        {
            ButtonType = type;
            _item = new ToolStripButton(text);
            _item.Click += (s, e) => navigator.OnButton(this);
            navigator.Strip.Items.Add(_item);
        }

        public NavigatorButtonType ButtonType { get; }
        public bool Enabled { get { return _item.Enabled; } set { _item.Enabled = value; } }
        public bool Visible { get { return _item.Available; } set { _item.Available = value; } }
    }

    /// <summary>A plain print preview: the printed rows as text in a read-only window.</summary>
    internal static class PrintPreview
    {
        internal static void Show(IWin32Window owner, string title, string text, bool landscape)
        {
            using (var form = new Form { Text = "Print Preview - " + title, Width = landscape ? 1000 : 700, Height = 700 })
            {
                form.Controls.Add(new TextBox
                {
                    Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                    Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9), Text = text,
                });
                form.ShowDialog(owner);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view of a grid control.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;

        public string Name { get; set; }

        /// <summary>The grid control that shows this view.</summary>
        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                _gridControl = value;
                OnGridControlChanged();
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        internal virtual void OnGridControlChanged() { }

        /// <summary>Writes the columns' order, width, visibility and sort, and the filter, to an XML file.</summary>
        public abstract void SaveLayoutToXml(string xmlFile);

        /// <summary>Reads a layout written by SaveLayoutToXml; an invalid file throws XmlException.</summary>
        public abstract void RestoreLayoutFromXml(string xmlFile);

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The active filter of a view.</summary>
    public class ViewFilter
    {
        internal ViewFilter(string expression)
        {
            Expression = expression ?? string.Empty;
        }

        /// <summary>The filter text.</summary>
        public string Expression { get; }
    }

    /// <summary>What a view does with a row that failed validation.</summary>
    public enum ExceptionMode { DisplayError, NoAction }

    /// <summary>How the view scrolls.</summary>
    [Flags]
    public enum ScrollStyleFlags { LiveVertScroll = 1, LiveHorzScroll = 2 }

    /// <summary>When a scroll bar is shown.</summary>
    public enum ScrollVisibility { Always }

    public class CellValueChangedEventArgs : EventArgs
    {
        internal CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        internal RowObjectEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; }
        public object Row { get; }
    }

    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        internal ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }

        public bool Valid { get; set; } = true;
    }

    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        internal InvalidRowExceptionEventArgs(int rowHandle, string errorText)
        {
            RowHandle = rowHandle;
            ErrorText = errorText;
        }

        public int RowHandle { get; }
        internal string ErrorText { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }

    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, object row, object value)
        {
            Column = column;
            Row = row;
            Value = value;
        }

        public GridColumn Column { get; }
        public object Row { get; }
        public object Value { get; set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        internal CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        internal CustomColumnSortEventArgs(GridColumn column, object value1, object value2)
        {
            Column = column;
            Value1 = value1;
            Value2 = value2;
        }

        public GridColumn Column { get; }
        public object Value1 { get; }
        public object Value2 { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        internal FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            PrevFocusedColumn = prevFocusedColumn;
            FocusedColumn = focusedColumn;
        }

        public GridColumn PrevFocusedColumn { get; }
        public GridColumn FocusedColumn { get; }
    }

    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class PrintInitializeEventArgs : EventArgs
    {
        internal PrintInitializeEventArgs(object printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        public object PrintingSystem { get; }
    }

    public delegate void PrintInitializeEventHandler(object sender, PrintInitializeEventArgs e);
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>The context menu of a grid view.</summary>
    public class GridViewMenu : DXPopupMenu { }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies under a point of a grid view.</summary>
    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, ColumnPanel, EmptyRow }

    /// <summary>The result of GridView.CalcHitInfo.</summary>
    public class GridHitInfo
    {
        internal GridHitInfo(Point hitPoint, GridHitTest hitTest, int rowHandle, GridColumn column)
        {
            HitPoint = hitPoint;
            HitTest = hitTest;
            RowHandle = rowHandle;
            Column = column;
        }

        public Point HitPoint { get; }
        public GridHitTest HitTest { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public bool InRow => HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel;
        public bool InGroupPanel => false;
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Per-column options.</summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A column of a grid view, bound to a field of the rows by FieldName.</summary>
    public class GridColumn
    {
        private string _caption;
        private int _visibleIndex = -1;
        private ColumnSortOrder _sortOrder;
        private RepositoryItem _columnEdit;

        public string FieldName { get; set; }
        public string Name { get; set; }

        /// <summary>The header text; the field name until one is set.</summary>
        public string Caption
        {
            get { return _caption ?? FieldName; }
            set { _caption = value; View?.RequestRefresh(); }
        }

        /// <summary>The view that holds this column.</summary>
        public GridView View { get; internal set; }

        /// <summary>Position among the visible columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                _visibleIndex = value;
                View?.OnColumnVisibleIndexChanged(this);
            }
        }

        /// <summary>Whether the column is shown.</summary>
        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (View?.VisibleColumnCount ?? 0) : -1;
            }
        }

        public int Width { get; set; } = 75;
        public int MinWidth { get; set; } = 20;

        /// <summary>The editor of the column's cells.</summary>
        public RepositoryItem ColumnEdit
        {
            get { return _columnEdit; }
            set { _columnEdit = value; View?.RequestRefresh(); }
        }

        /// <summary>The editor actually used: ColumnEdit, or null for the plain text editor.</summary>
        public RepositoryItem RealColumnEdit => _columnEdit;

        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public ColumnFilterMode FilterMode { get; set; }
        public ColumnSortMode SortMode { get; set; }

        /// <summary>A column with an unbound type gets its values from CustomUnboundColumnData.</summary>
        public UnboundColumnType UnboundType { get; set; }

        /// <summary>Sort direction; setting it sorts the view.</summary>
        public ColumnSortOrder SortOrder
        {
            get { return _sortOrder; }
            set
            {
                _sortOrder = value;
                View?.OnColumnSortChanged(this);
            }
        }

        internal int SortIndex { get; set; } = -1;

        /// <summary>Groups the view's rows by this column.</summary>
        public void Group()
        {
            View?.GroupBy(this);
        }

        internal void SetVisibleIndex(int index)
        {
            _visibleIndex = index;
        }

        internal void SetSortOrder(ColumnSortOrder order)
        {
            _sortOrder = order;
            if (order == ColumnSortOrder.None) SortIndex = -1;
        }

        /// <summary>The type of the column's values.</summary>
        public Type ColumnType => View?.GetColumnType(this) ?? typeof(object);

        internal bool IsUnbound => UnboundType != UnboundColumnType.Bound;

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>The columns of a grid view, found by field name.</summary>
    public class GridColumnCollection : IEnumerable<GridColumn>, IEnumerable
    {
        private readonly List<GridColumn> _columns = new List<GridColumn>();
        private readonly GridView _view;

        internal GridColumnCollection(GridView view)
        {
            _view = view;
        }

        public int Count => _columns.Count;

        /// <summary>The column with the given field name (or, failing that, name), or null.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                return ColumnByFieldName(fieldName) ?? _columns.FirstOrDefault(c => c.Name == fieldName);
            }
        }

        public GridColumn this[int index] => _columns[index];

        /// <summary>The column with the given field name, or null.</summary>
        public GridColumn ColumnByFieldName(string fieldName)
        {
            return _columns.FirstOrDefault(c => c.FieldName == fieldName);
        }

        /// <summary>Adds a hidden column for the field.</summary>
        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(column);
            return column;
        }

        public void Add(GridColumn column)
        {
            column.View = _view;
            _columns.Add(column);
            _view.RequestRefresh();
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (var column in columns) Add(column);
        }

        public void Clear()
        {
            foreach (var column in _columns) column.View = null;
            _columns.Clear();
            _view.GroupedColumns.Clear();
            _view.RequestRefresh();
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _columns.GetEnumerator();
        }
    }
}
