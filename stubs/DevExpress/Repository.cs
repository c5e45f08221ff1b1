// Stands in for DevExpress (DevExpress.XtraEditors.Repository and .Controls): editor settings
// that grid columns, bar items and editors use; lookups read their items from the bound list.
// Only the members the Material Manager calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The kind of an editor button.</summary>
    public enum ButtonPredefines { Combo }

    /// <summary>Whether an editor's text can be typed in.</summary>
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>Border of an editor or panel.</summary>
    public enum BorderStyles { Default, NoBorder }

    /// <summary>A button of an editor.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        internal ButtonPredefines Kind { get; }
    }

    /// <summary>The buttons of an editor.</summary>
    public class EditorButtonCollection : List<EditorButton> { }

    public class ProcessNewValueEventArgs : EventArgs
    {
        internal ProcessNewValueEventArgs(object displayValue)
        {
            DisplayValue = displayValue;
        }

        public object DisplayValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ProcessNewValueEventHandler(object sender, ProcessNewValueEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        internal ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>A column of a lookup editor's drop-down list.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>The columns of a lookup editor's list, found by field name.</summary>
    public class LookUpColumnInfoCollection : IEnumerable<LookUpColumnInfo>
    {
        private readonly List<LookUpColumnInfo> _columns = new List<LookUpColumnInfo>();

        public LookUpColumnInfo this[string fieldName] => _columns.FirstOrDefault(c => c.FieldName == fieldName);

        public void Add(LookUpColumnInfo column)
        {
            _columns.Add(column);
        }

        public void Remove(LookUpColumnInfo column)
        {
            _columns.Remove(column);
        }

        internal void Clear()
        {
            _columns.Clear();
        }

        public IEnumerator<LookUpColumnInfo> GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _columns.GetEnumerator();
        }
    }

    /// <summary>How a lookup sizes its list to fit.</summary>
    public enum BestFitMode { None, BestFitResizePopup }
}

namespace DevExpress.XtraEditors
{
    public class CustomDisplayTextEventArgs : EventArgs
    {
        internal CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor: the cell editor of a grid column or the editor of a bar item.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;

        /// <summary>Raised when an editor of this item gets focus (its sender is the editor).</summary>
        public event EventHandler Enter;

        /// <summary>Raised when an editor of this item loses focus (its sender is the editor).</summary>
        public event EventHandler Leave;

        internal event EventHandler Changed;

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseEnter(object editor)
        {
            Enter?.Invoke(editor, EventArgs.Empty);
        }

        internal void RaiseLeave(object editor)
        {
            Leave?.Invoke(editor, EventArgs.Empty);
        }

        /// <summary>Whether the item turns values into display text of its own.</summary>
        internal virtual bool HasDisplayText => false;

        internal virtual string GetDisplayText(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        /// <summary>Whether the grid cell holds the item's own cell value rather than display text.</summary>
        internal virtual bool ShowsValue => false;

        internal virtual object ToCellValue(object value)
        {
            return GetDisplayText(value);
        }

        internal virtual object ParseCellValue(object cellValue)
        {
            var text = cellValue as string;
            return text != null && text.Length == 0 ? null : cellValue;
        }

        /// <summary>The DataGridView column that edits cells of this item.</summary>
        internal virtual DataGridViewColumn CreateGridColumn()
        {
            return new DataGridViewTextBoxColumn();
        }

        /// <summary>Whether a cell of this item is edited through an editor control rather than in place.</summary>
        internal virtual bool OpensCellEditor => false;

        /// <summary>The editor control opened for a cell.</summary>
        internal virtual BaseEdit CreateCellEditor()
        {
            return null;
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The editors of a grid control or bar manager.</summary>
    public class RepositoryItemCollection : List<RepositoryItem>
    {
        /// <summary>Adds a new item of the named kind (e.g. "CheckEdit").</summary>
        public RepositoryItem Add(string editorName)
        {
            var type = typeof(RepositoryItem).Assembly.GetType("DevExpress.XtraEditors.Repository.RepositoryItem" + editorName);
            var item = type != null ? (RepositoryItem)Activator.CreateInstance(type) : new RepositoryItemTextEdit();
            Add(item);
            return item;
        }
    }

    /// <summary>A text box.</summary>
    public class RepositoryItemTextEdit : RepositoryItem { }

    /// <summary>A multi-line text box.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool WordWrap { get; set; } = true;
        public ScrollBars ScrollBars { get; set; }

        internal override DataGridViewColumn CreateGridColumn()
        {
            var column = new DataGridViewTextBoxColumn();
            if (WordWrap) column.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            return column;
        }
    }

    /// <summary>A link.</summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        internal override DataGridViewColumn CreateGridColumn()
        {
            return new DataGridViewLinkColumn();
        }
    }

    /// <summary>A spin box for whole numbers.</summary>
    public class RepositoryItemSpinEdit : RepositoryItemTextEdit { }

    /// <summary>A date box.</summary>
    public class RepositoryItemDateEdit : RepositoryItemTextEdit { }

    /// <summary>A choice among options.</summary>
    public class RepositoryItemRadioGroup : RepositoryItem { }

    /// <summary>A drop-down list of text.</summary>
    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    /// <summary>A check box.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; }

        internal override bool ShowsValue => true;

        internal override object ToCellValue(object value)
        {
            return value is bool && (bool)value;
        }

        internal override object ParseCellValue(object cellValue)
        {
            return cellValue is bool ? cellValue : cellValue is CheckState ? (object)((CheckState)cellValue == CheckState.Checked) : false;
        }

        internal override DataGridViewColumn CreateGridColumn()
        {
            return new DataGridViewCheckBoxColumn();
        }
    }

    /// <summary>A text box with a button; the cell opens it and raises Enter.</summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public TextEditStyles TextEditStyle { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }

        internal override bool OpensCellEditor => true;

        internal override BaseEdit CreateCellEditor()
        {
            return new ButtonEdit();
        }
    }

    /// <summary>A marquee progress bar.</summary>
    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }

    /// <summary>
    /// A lookup: values of ValueMember shown as the text of DisplayMember, both read from the
    /// items of DataSource (a DataTable, DataView or list).
    /// </summary>
    public abstract class RepositoryItemLookUpEditBase : RepositoryItem
    {
        private object _dataSource;
        private string _valueMember = string.Empty;
        private string _displayMember = string.Empty;

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; OnDataSourceChanged(); OnChanged(); }
        }

        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value ?? string.Empty; OnChanged(); }
        }

        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value ?? string.Empty; OnChanged(); }
        }

        /// <summary>Text shown for a null value.</summary>
        public string NullText { get; set; } = "[EditValue is null]";

        public TextEditStyles TextEditStyle { get; set; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        internal virtual void OnDataSourceChanged() { }

        /// <summary>The items of the data source, in list order.</summary>
        internal virtual IEnumerable<object> GetSourceItems()
        {
            var source = _dataSource is IListSource ? ((IListSource)_dataSource).GetList() : _dataSource;
            var items = source as IEnumerable;
            if (items == null || source is string) yield break;
            foreach (var item in items) yield return item;
        }

        internal static object GetField(object item, string field)
        {
            if (item == null || string.IsNullOrEmpty(field)) return item;
            var rowView = item as DataRowView;
            if (rowView != null) return rowView.Row.Table.Columns.Contains(field) ? rowView.Row[field] : null;
            var row = item as DataRow;
            if (row != null) return row.Table.Columns.Contains(field) ? row[field] : null;
            return TypeDescriptor.GetProperties(item).Find(field, false)?.GetValue(item);
        }

        internal object GetItemValue(object item)
        {
            return GetField(item, _valueMember);
        }

        internal string GetItemText(object item)
        {
            var text = GetField(item, _displayMember);
            return text == null || text == DBNull.Value ? string.Empty : Convert.ToString(text);
        }

        /// <summary>The item whose value equals the given value, or null.</summary>
        internal object FindItem(object value)
        {
            if (value == null || value == DBNull.Value) return null;
            foreach (var item in GetSourceItems())
            {
                var itemValue = GetItemValue(item);
                if (Equals(itemValue, value) || itemValue != null && itemValue != DBNull.Value && Convert.ToString(itemValue) == Convert.ToString(value)) return item;
            }
            return null;
        }

        internal override bool HasDisplayText => true;

        internal override string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return NullText ?? string.Empty;
            var item = FindItem(value);
            return item == null ? string.Empty : GetItemText(item);
        }

        internal override object ParseCellValue(object cellValue)
        {
            var text = Convert.ToString(cellValue);
            if (text.Length == 0 || text == NullText) return null;
            foreach (var item in GetSourceItems())
            {
                if (GetItemText(item) == text) return GetItemValue(item);
            }
            return null;
        }

        internal override DataGridViewColumn CreateGridColumn()
        {
            var column = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton, FlatStyle = FlatStyle.Flat };
            column.Items.AddRange(GetCellItems());
            return column;
        }

        /// <summary>The texts a list cell offers: the null text, then each item's text.</summary>
        internal object[] GetCellItems()
        {
            return new[] { NullText ?? string.Empty }.Concat(GetSourceItems().Select(GetItemText).Distinct().Where(t => t != (NullText ?? string.Empty))).ToArray<object>();
        }
    }

    /// <summary>A drop-down lookup with a column list.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public int BestFitRowCount { get; set; }
        public bool ShowHeader { get; set; } = true;
        public BestFitMode BestFitMode { get; set; }

        /// <summary>Builds the list columns from the data source's fields.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            var first = GetSourceItems().FirstOrDefault();
            var table = (first as DataRowView)?.Row.Table ?? (DataSource as DataTable);
            if (table != null)
            {
                foreach (DataColumn column in table.Columns) Columns.Add(new LookUpColumnInfo(column.ColumnName));
                return;
            }
            if (first == null) return;
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(first)) Columns.Add(new LookUpColumnInfo(property.Name));
        }

        /// <summary>Nothing to prepare: the items are read when needed.</summary>
        public void ForceInitialize() { }

        /// <summary>The list sizes itself to its items.</summary>
        public void BestFit() { }
    }

    /// <summary>A drop-down lookup whose list is a grid view over the data source.</summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        private GridView _view = new GridView();

        public GridView View
        {
            get { return _view; }
            set { _view = value ?? new GridView(); _view.SetPopupSource(DataSource); }
        }

        public DefaultBoolean AllowNullInput { get; set; }
        public int BestFitWidth { get; set; }
        public string NullValuePrompt { get; set; }
        public Size PopupFormMinSize { get; set; }

        internal override void OnDataSourceChanged()
        {
            _view.SetPopupSource(DataSource);
        }

        /// <summary>Builds the list view's columns from the data source.</summary>
        public void PopulateViewColumns()
        {
            _view.SetPopupSource(DataSource);
            _view.PopulateColumns();
        }

        /// <summary>The items in the order the list view shows them (its filter and sort).</summary>
        internal override IEnumerable<object> GetSourceItems()
        {
            if (DataSource == null) yield break;
            _view.SetPopupSource(DataSource);
            for (var i = 0; i < _view.RowCount; i++) yield return _view.GetRow(i);
        }
    }

    /// <summary>A drop-down lookup whose list is a tree.</summary>
    public class RepositoryItemTreeListLookUpEdit : RepositoryItemLookUpEditBase
    {
        private TreeList _treeList = new TreeList();

        /// <summary>The tree shown in the drop-down; it is bound to DataSource.</summary>
        public TreeList TreeList
        {
            get { return _treeList; }
            set { _treeList = value ?? new TreeList(); }
        }

        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }

        internal override void OnDataSourceChanged()
        {
            _treeList.DataSource = DataSource;
        }

        internal override DataGridViewColumn CreateGridColumn()
        {
            return new DataGridViewTextBoxColumn();
        }

        internal override bool OpensCellEditor => true;

        internal override BaseEdit CreateCellEditor()
        {
            return new TreeListLookUpEdit(this);
        }
    }
}
