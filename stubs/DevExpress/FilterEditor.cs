// Stands in for DevExpress (DevExpress.XtraFilterEditor, DevExpress.XtraEditors.Filtering,
// DevExpress.Data.Filtering.Helpers): a plain filter editor, a text box for the filter string in
// DataView row-filter syntax with the list of fields beside it (a double click inserts [field]).
// Only the members the Material Manager calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Data.Filtering.Helpers
{
    /// <summary>The kind of clauses a filter column offers.</summary>
    public enum FilterColumnClauseClass { Generic, String, DateTime, Lookup, Blob }
}

namespace DevExpress.XtraEditors.Filtering
{
    /// <summary>A field a filter can name, with its caption, type and editor.</summary>
    public class UnboundFilterColumn
    {
        public UnboundFilterColumn(string caption, string fieldName, Type columnType, RepositoryItem columnEditor, FilterColumnClauseClass clauseClass)
        {
            Caption = caption;
            FieldName = fieldName;
            ColumnType = columnType;
            ColumnEditor = columnEditor;
            ClauseClass = clauseClass;
        }

        internal string Caption { get; }
        internal string FieldName { get; }
        internal Type ColumnType { get; }
        internal RepositoryItem ColumnEditor { get; }
        internal FilterColumnClauseClass ClauseClass { get; }
    }

    /// <summary>The fields of a filter editor.</summary>
    public class FilterColumnCollection : List<UnboundFilterColumn> { }
}

namespace DevExpress.XtraFilterEditor
{
    /// <summary>Edits a filter string over a set of fields.</summary>
    public class FilterEditorControl : UserControl
    {
        private readonly TextBox _filter = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly ListBox _fields = new ListBox { Dock = DockStyle.Left, Width = 140 };
        private FilterColumnCollection _columns = new FilterColumnCollection();

        public FilterEditorControl()
        {
            Controls.Add(_filter);
            Controls.Add(_fields);
            _fields.DoubleClick += (s, e) =>
            {
                var index = _fields.SelectedIndex;
                if (index < 0 || index >= _columns.Count) return;
                var insert = "[" + _columns[index].FieldName + "]";
                var start = _filter.SelectionStart;
                _filter.Text = _filter.Text.Insert(start, insert);
                _filter.SelectionStart = start + insert.Length;
            };
        }

        /// <summary>The filter, naming fields by their field names.</summary>
        public string FilterString
        {
            get { return _filter.Text; }
            set { _filter.Text = value ?? string.Empty; }
        }

        /// <summary>Replaces the fields the filter can name.</summary>
        public void SetFilterColumnsCollection(FilterColumnCollection columns)
        {
            _columns = columns ?? new FilterColumnCollection();
            _fields.Items.Clear();
            foreach (var column in _columns) _fields.Items.Add(column.Caption);
        }

        public Color AppearanceEmptyValueColor { get; set; }
        public Color AppearanceFieldNameColor { get; set; }
        public Color AppearanceGroupOperatorColor { get; set; }
        public Color AppearanceOperatorColor { get; set; }
        public Color AppearanceValueColor { get; set; }
        public bool ShowGroupCommandsIcon { get; set; }
        public bool UseMenuForOperandsAndOperators { get; set; }
    }
}
