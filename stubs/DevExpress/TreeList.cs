// Stands in for DevExpress (DevExpress.XtraTreeList and its Nodes, Columns, Menu and
// Nodes.Operations namespaces): a multi-column tree whose nodes are kept here and shown, one row
// per visible node, by a WinForms DataGridView. Nodes are added unbound (AppendNode) or built from
// a DataTable (KeyFieldName/ParentFieldName). Only the members the Material Manager calls.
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
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    /// <summary>What lies under a point of a tree.</summary>
    public enum HitInfoType { Cell, RowIndicator, RowFooter, RowPreview, Column, Empty }

    /// <summary>How nodes can be dragged.</summary>
    public enum DragNodesMode { None, Multiple }

    /// <summary>How a filter treats parents and children.</summary>
    public enum FilterMode { Default, Smart }

    /// <summary>How nodes are selected when several may be.</summary>
    public enum TreeListMultiSelectMode { RowSelect }

    public class TreeListOptionsBehavior
    {
        public bool ReadOnly { get; set; }
        public bool Editable { get; set; } = true;
        public bool ImmediateEditor { get; set; }
        public bool EnableFiltering { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool KeepSelectedOnClick { get; set; }
    }

    public class TreeListOptionsView
    {
        internal TreeList Owner;
        private bool _showCheckBoxes;
        private bool _showColumns = true;
        private bool _showIndicator = true;

        public bool ShowCheckBoxes { get { return _showCheckBoxes; } set { _showCheckBoxes = value; Owner?.RequestRefresh(true); } }
        public bool ShowColumns { get { return _showColumns; } set { _showColumns = value; Owner?.RequestRefresh(true); } }
        public bool ShowIndicator { get { return _showIndicator; } set { _showIndicator = value; Owner?.RequestRefresh(true); } }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public TreeListMultiSelectMode MultiSelectMode { get; set; }
    }

    public class TreeListOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public FilterMode FilterMode { get; set; }
    }

    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
    }

    /// <summary>The result of TreeList.CalcHitInfo.</summary>
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node)
        {
            HitInfoType = hitInfoType;
            Node = node;
        }

        public HitInfoType HitInfoType { get; }
        public TreeListNode Node { get; }
    }

    /// <summary>The selected nodes.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        internal readonly List<TreeListNode> Nodes = new List<TreeListNode>();

        public int Count => Nodes.Count;

        public TreeListNode this[int index] => Nodes[index];

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return Nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Nodes.GetEnumerator();
        }
    }

    /// <summary>Walks every node of a tree for an operation.</summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList _treeList;

        internal TreeListNodesIterator(TreeList treeList)
        {
            _treeList = treeList;
        }

        /// <summary>Runs the operation on every node, parents before children, then finalizes it.</summary>
        public void DoOperation(TreeListOperation operation)
        {
            foreach (var node in _treeList.AllNodes().ToList()) operation.Execute(node);
            operation.FinalizeOperation();
        }
    }

    public class NodeEventArgs : EventArgs
    {
        internal NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class CheckNodeEventArgs : NodeEventArgs
    {
        internal CheckNodeEventArgs(TreeListNode node) : base(node) { }
    }

    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class BeforeExpandEventArgs : NodeEventArgs
    {
        internal BeforeExpandEventArgs(TreeListNode node) : base(node) { }
    }

    public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

    public class CreateCustomNodeEventArgs : EventArgs
    {
        internal CreateCustomNodeEventArgs(int nodeID, TreeListNodes owner)
        {
            NodeID = nodeID;
            Owner = owner;
        }

        public int NodeID { get; }
        public TreeListNodes Owner { get; }
        public TreeListNode Node { get; set; }
    }

    public delegate void CreateCustomNodeEventHandler(object sender, CreateCustomNodeEventArgs e);

    public class CustomDrawNodeCheckBoxEventArgs : NodeEventArgs
    {
        internal CustomDrawNodeCheckBoxEventArgs(TreeListNode node) : base(node) { }

        /// <summary>Set to true to draw no check box for the node (it then cannot be checked).</summary>
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        internal GetCustomNodeCellStyleEventArgs(TreeListNode node, AppearanceObject appearance) : base(node)
        {
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class FilterNodeEventArgs : NodeEventArgs
    {
        internal FilterNodeEventArgs(TreeListNode node, bool isFitDefaultFilter) : base(node)
        {
            IsFitDefaultFilter = isFitDefaultFilter;
        }

        public bool IsFitDefaultFilter { get; }
    }

    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
    {
        internal CalcNodeDragImageIndexEventArgs(TreeListNode node, int imageIndex) : base(node)
        {
            ImageIndex = imageIndex;
        }

        public int ImageIndex { get; set; }
    }

    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(TreeListMenu menu)
        {
            Menu = menu;
        }

        public TreeListMenu Menu { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// A tree with columns. The nodes are kept by the tree; a DataGridView shows one row per
    /// visible node, the first visible column indented with an expand mark.
    /// </summary>
    public class TreeList : UserControl, ISupportInitialize
    {
        private const int Indent = 16;
        private readonly TreeDataView _grid;
        private readonly List<TreeListNode> _rows = new List<TreeListNode>();
        private readonly Dictionary<TreeListNode, bool> _noCheckBox = new Dictionary<TreeListNode, bool>();
        private int _nextNodeId;
        private int _loadCount;
        private bool _syncing;
        private TreeListNode _focusedNode;
        private object _dataSource;
        private string _keyFieldName = string.Empty;
        private string _parentFieldName = "ParentID";
        private string _activeFilterString = string.Empty;
        private string _columnSignature;
        private Point _dragStart;
        private TreeListNode _dragNode;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            NodesIterator = new TreeListNodesIterator(this);
            OptionsView.Owner = this;
            _grid = new TreeDataView(this)
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersWidth = 24,
                AllowDrop = true,
            };
            Controls.Add(_grid);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNodesIterator NodesIterator { get; }
        public TreeListMultiSelection Selection { get; } = new TreeListMultiSelection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();

        /// <summary>Images for the nodes (an ImageList).</summary>
        public object SelectImageList { get; set; }

        /// <summary>The field whose value identifies a node (FindNodeByKeyID).</summary>
        public string KeyFieldName
        {
            get { return _keyFieldName; }
            set { _keyFieldName = value ?? string.Empty; if (_dataSource != null) BuildBoundNodes(); }
        }

        /// <summary>The field that holds the key of a bound node's parent.</summary>
        public string ParentFieldName
        {
            get { return _parentFieldName; }
            set { _parentFieldName = value ?? string.Empty; if (_dataSource != null) BuildBoundNodes(); }
        }

        /// <summary>A DataTable or DataView whose rows become the nodes, linked by KeyFieldName and ParentFieldName.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                if (value != null && Columns.Count == 0) PopulateColumns();
                BuildBoundNodes();
            }
        }

        public event BeforeExpandEventHandler BeforeExpand;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterCheckNode;
        public event CreateCustomNodeEventHandler CreateCustomNode;
        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event FilterNodeEventHandler FilterNode;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        #region Nodes

        internal TreeListNode NewNode(TreeListNodes owner)
        {
            var id = _nextNodeId++;
            var args = new CreateCustomNodeEventArgs(id, owner);
            CreateCustomNode?.Invoke(this, args);
            return args.Node ?? new TreeListNode(id, owner);
        }

        /// <summary>Adds a node under the parent (or at the root): the values go to the columns in order.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            return AppendNode(nodeData, parentNode, null);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            var owner = parentNode == null ? Nodes : parentNode.Nodes;
            var node = NewNode(owner);
            node.Tag = tag;
            var values = nodeData as object[];
            if (values != null)
            {
                for (var i = 0; i < values.Length && i < Columns.Count; i++) node.SetValueCore(Columns[i].FieldName, values[i]);
            }
            var row = nodeData as DataRow;
            if (row != null)
            {
                foreach (DataColumn column in row.Table.Columns) node.SetValueCore(column.ColumnName, row[column]);
            }
            owner.AddNode(node);
            return node;
        }

        /// <summary>Removes a node and its children.</summary>
        public void DeleteNode(TreeListNode node)
        {
            node?.Owner?.RemoveNode(node);
        }

        /// <summary>Moves a node (with its children) under another parent, or to the root.</summary>
        public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
        {
            if (sourceNode == null || sourceNode == destinationNode) return false;
            for (var n = destinationNode; n != null; n = n.ParentNode)
            {
                if (n == sourceNode) return false;
            }
            BeginUnboundLoad();
            try
            {
                sourceNode.Owner.RemoveNode(sourceNode);
                (destinationNode == null ? Nodes : destinationNode.Nodes).AddNode(sourceNode);
            }
            finally
            {
                EndUnboundLoad();
            }
            return true;
        }

        /// <summary>Redraws a node with its current values.</summary>
        public void RefreshNode(TreeListNode node)
        {
            RequestRefresh();
        }

        /// <summary>Removes every node.</summary>
        public void ClearNodes()
        {
            Nodes.Clear();
        }

        public void BeginUnboundLoad()
        {
            _loadCount++;
        }

        public void EndUnboundLoad()
        {
            if (_loadCount > 0) _loadCount--;
            if (_loadCount == 0) RequestRefresh();
        }

        /// <summary>Every node, parents before their children.</summary>
        internal IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                for (var i = node.Nodes.Count - 1; i >= 0; i--) stack.Push(node.Nodes[i]);
            }
        }

        public TreeListNode FindNode(Predicate<TreeListNode> match)
        {
            return AllNodes().FirstOrDefault(n => match(n));
        }

        /// <summary>The node whose KeyFieldName value equals the key.</summary>
        public TreeListNode FindNodeByKeyID(object keyID)
        {
            return FindNodeByFieldValue(KeyFieldName, keyID);
        }

        public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue)
        {
            return FindNode(n =>
            {
                var value = n.GetValue(fieldName);
                return Equals(value, cellValue) || value != null && cellValue != null && Convert.ToString(value) == Convert.ToString(cellValue);
            });
        }

        /// <summary>The checked nodes, parents before children.</summary>
        public List<TreeListNode> GetAllCheckedNodes()
        {
            return AllNodes().Where(n => n.CheckState == CheckState.Checked).ToList();
        }

        public void UncheckAll()
        {
            foreach (var node in AllNodes()) node.SetCheckStateCore(CheckState.Unchecked);
            RequestRefresh();
        }

        /// <summary>Sets a node's check state, and its children's too when asked.</summary>
        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            if (node == null) return;
            node.SetCheckStateCore(state);
            if (recursive)
            {
                foreach (var child in Descendants(node)) child.SetCheckStateCore(state);
            }
            RequestRefresh();
        }

        private static IEnumerable<TreeListNode> Descendants(TreeListNode node)
        {
            foreach (var child in node.Nodes)
            {
                yield return child;
                foreach (var grandChild in Descendants(child)) yield return grandChild;
            }
        }

        /// <summary>Checks or unchecks a node as a click on its check box does.</summary>
        internal void ToggleCheck(TreeListNode node)
        {
            if (!CanCheck(node)) return;
            var state = node.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            BeforeCheckNode?.Invoke(this, new CheckNodeEventArgs(node));
            node.SetCheckStateCore(state);
            if (OptionsBehavior.AllowRecursiveNodeChecking)
            {
                foreach (var child in Descendants(node)) child.SetCheckStateCore(state);
                for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    var states = parent.Nodes.Select(c => c.CheckState).Distinct().ToList();
                    parent.SetCheckStateCore(states.Count == 1 ? states[0] : CheckState.Indeterminate);
                }
            }
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
            RequestRefresh();
        }

        private bool CanCheck(TreeListNode node)
        {
            if (!OptionsView.ShowCheckBoxes) return false;
            var args = new CustomDrawNodeCheckBoxEventArgs(node);
            CustomDrawNodeCheckBox?.Invoke(this, args);
            return !args.Handled;
        }

        internal void RaiseBeforeExpand(TreeListNode node)
        {
            BeforeExpand?.Invoke(this, new BeforeExpandEventArgs(node));
        }

        public void ExpandAll()
        {
            BeginUnboundLoad();
            try
            {
                foreach (var node in Nodes.ToList()) node.ExpandAll();
            }
            finally
            {
                EndUnboundLoad();
            }
        }

        public void CollapseAll()
        {
            foreach (var node in AllNodes()) node.SetExpandedCore(false);
            RequestRefresh();
        }

        /// <summary>The focused node.</summary>
        public TreeListNode FocusedNode
        {
            get { return _focusedNode; }
            set { SetFocusedNode(value); }
        }

        /// <summary>Focuses (and selects) a node, expanding its parents.</summary>
        public void SetFocusedNode(TreeListNode node)
        {
            _focusedNode = node;
            Selection.Nodes.Clear();
            if (node != null)
            {
                Selection.Nodes.Add(node);
                for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode) parent.SetExpandedCore(true);
            }
            RequestRefresh();
        }

        /// <summary>Index of the first row shown.</summary>
        public int TopVisibleNodeIndex
        {
            get { RefreshNow(); return _grid.RowCount > 0 ? Math.Max(0, _grid.FirstDisplayedScrollingRowIndex) : 0; }
            set
            {
                RefreshNow();
                if (_grid.RowCount > 0) _grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(value, _grid.RowCount - 1));
            }
        }

        #endregion

        #region Bound nodes and filter

        /// <summary>The DataView of the DataSource, or null.</summary>
        private DataView SourceView => (_dataSource is IListSource ? ((IListSource)_dataSource).GetList() : _dataSource) as DataView;

        private void BuildBoundNodes()
        {
            var view = SourceView;
            if (view == null) return;
            BeginUnboundLoad();
            try
            {
                Nodes.Clear();
                var byKey = new Dictionary<object, TreeListNode>();
                var pending = new List<KeyValuePair<TreeListNode, object>>();
                foreach (DataRowView rowView in view)
                {
                    var node = NewNode(Nodes);
                    foreach (DataColumn column in view.Table.Columns) node.SetValueCore(column.ColumnName, rowView.Row[column]);
                    var key = KeyFieldName.Length > 0 ? node.GetValue(KeyFieldName) : null;
                    if (key != null && key != DBNull.Value && !byKey.ContainsKey(key)) byKey[key] = node;
                    pending.Add(new KeyValuePair<TreeListNode, object>(node, ParentFieldName.Length > 0 ? node.GetValue(ParentFieldName) : null));
                }
                foreach (var pair in pending)
                {
                    TreeListNode parent;
                    var owner = pair.Value != null && pair.Value != DBNull.Value && byKey.TryGetValue(pair.Value, out parent) && parent != pair.Key ? parent.Nodes : Nodes;
                    pair.Key.Owner = owner;
                    owner.AddNode(pair.Key);
                }
            }
            finally
            {
                EndUnboundLoad();
            }
        }

        /// <summary>The filter in DataView row-filter syntax over the node values; parents of fitting nodes stay shown.</summary>
        public string ActiveFilterString
        {
            get { return _activeFilterString; }
            set
            {
                _activeFilterString = value ?? string.Empty;
                ApplyFilter();
            }
        }

        /// <summary>Removes the filter.</summary>
        public void ClearColumnsFilter()
        {
            ActiveFilterString = string.Empty;
        }

        private void ApplyFilter()
        {
            var all = AllNodes().ToList();
            HashSet<TreeListNode> fits = null;
            if (_activeFilterString.Length > 0)
            {
                XtraGrid.Views.Grid.FilterHelper.Check(_activeFilterString);
                var fields = Columns.Select(c => c.FieldName).Concat(all.SelectMany(n => n.Values.Keys));
                fits = new HashSet<TreeListNode>(XtraGrid.Views.Grid.FilterHelper.Filter(all, _activeFilterString, fields, (n, f) => n.GetValue(f)));
            }
            foreach (var node in all)
            {
                var fit = fits == null || fits.Contains(node);
                node.Visible = fit;
                if (fits != null)
                {
                    var args = new FilterNodeEventArgs(node, fit);
                    FilterNode?.Invoke(this, args);
                }
            }
            if (fits != null)
            {
                // A shown node keeps its parents shown and expanded.
                foreach (var node in all.Where(n => n.Visible))
                {
                    for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                    {
                        parent.Visible = true;
                        parent.SetExpandedCore(true);
                    }
                }
            }
            RequestRefresh();
        }

        #endregion

        #region Columns, layout, printing

        /// <summary>Creates a column for each field of the data source.</summary>
        public void PopulateColumns()
        {
            var table = SourceView?.Table;
            if (table == null) return;
            Columns.Clear();
            foreach (DataColumn column in table.Columns)
            {
                if (column.ColumnName == KeyFieldName || column.ColumnName == ParentFieldName) continue;
                var treeColumn = Columns.AddField(column.ColumnName);
                treeColumn.Caption = column.Caption;
                treeColumn.VisibleIndex = Columns.Count(c => c.Visible);
            }
        }

        /// <summary>Nothing to prepare: columns and nodes exist once added.</summary>
        public void ForceInitialize() { }

        /// <summary>Sets each visible column's width to fit its caption and the shown rows.</summary>
        public void BestFitColumns()
        {
            RefreshNow();
            var font = _grid.Font;
            foreach (var column in Columns.Where(c => c.Visible))
            {
                var width = TextRenderer.MeasureText(column.Caption ?? string.Empty, font).Width + 20;
                foreach (var node in _rows)
                {
                    var text = node.GetDisplayText(column.FieldName);
                    width = Math.Max(width, TextRenderer.MeasureText(text, font).Width + 10 + (column == FirstVisibleColumn ? node.Level * Indent + Indent : 0));
                }
                column.Width = width;
            }
            RequestRefresh(true);
        }

        public void SaveLayoutToXml(string xmlFile)
        {
            var doc = new XmlDocument();
            var root = doc.AppendChild(doc.CreateElement("TreeLayout"));
            var version = (XmlElement)root.AppendChild(doc.CreateElement("Property"));
            version.SetAttribute("name", "#LayoutVersion");
            foreach (var column in Columns)
            {
                var element = (XmlElement)root.AppendChild(doc.CreateElement("Column"));
                element.SetAttribute("field", column.FieldName ?? string.Empty);
                element.SetAttribute("visibleIndex", column.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                element.SetAttribute("width", column.Width.ToString(CultureInfo.InvariantCulture));
            }
            doc.Save(xmlFile);
        }

        /// <summary>Reads a layout written by SaveLayoutToXml (the stand-in always keeps the full layout).</summary>
        public void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options)
        {
            RestoreLayoutFromXml(xmlFile);
        }

        /// <summary>Writes the layout (the stand-in always writes the full layout).</summary>
        public void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options)
        {
            SaveLayoutToXml(xmlFile);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            var doc = new XmlDocument();
            doc.Load(xmlFile);
            if (doc.DocumentElement == null) return;
            foreach (XmlElement element in doc.DocumentElement.GetElementsByTagName("Column"))
            {
                var column = Columns[element.GetAttribute("field")];
                if (column == null) continue;
                int number;
                if (int.TryParse(element.GetAttribute("width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) column.Width = number;
                if (int.TryParse(element.GetAttribute("visibleIndex"), NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) column.SetVisibleIndex(number);
            }
            Columns.Renumber();
            RequestRefresh(true);
        }

        /// <summary>Printing is always available: the preview shows the nodes as indented text.</summary>
        public bool IsPrintingAvailable => true;

        public void ShowPrintPreview()
        {
            var columns = VisibleColumns;
            var text = new StringBuilder();
            text.AppendLine(string.Join("\t", columns.Select(c => c.Caption)));
            foreach (var node in AllNodes().Where(n => n.Visible))
            {
                text.AppendLine(new string(' ', node.Level * 2) + string.Join("\t", columns.Select(c => node.GetDisplayText(c.FieldName))));
            }
            PrintPreview.Show(FindForm(), Name, text.ToString(), false);
        }

        internal List<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        private TreeListColumn FirstVisibleColumn => VisibleColumns.FirstOrDefault();

        #endregion

        #region Display

        private bool _dirty;
        private bool _columnsDirty;
        private bool _posted;

        /// <summary>Marks the rows for a rebuild, done once the current work is over.</summary>
        internal void RequestRefresh(bool columnsChanged = false)
        {
            _dirty = true;
            _columnsDirty |= columnsChanged;
            if (_posted || _loadCount > 0 || !_grid.IsHandleCreated) return;
            _posted = true;
            _grid.BeginInvoke((Action)(() =>
            {
                _posted = false;
                RefreshNow();
            }));
        }

        /// <summary>Rebuilds pending rows now.</summary>
        internal void RefreshNow()
        {
            if (_dirty && _loadCount == 0) RefreshDisplay(_columnsDirty);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RequestRefresh(true);
        }

        /// <summary>Rebuilds the rows of the visible nodes (and the columns when asked or changed).</summary>
        private void RefreshDisplay(bool columnsChanged)
        {
            if (_loadCount > 0) return;
            _dirty = false;
            _columnsDirty = false;
            _syncing = true;
            try
            {
                var columns = VisibleColumns;
                var signature = OptionsView.ShowCheckBoxes + "|" + string.Join("|", columns.Select(c => c.FieldName + ":" + c.Caption + ":" + c.Width));
                if (columnsChanged || signature != _columnSignature)
                {
                    _grid.RowCount = 0;
                    _grid.Columns.Clear();
                    if (OptionsView.ShowCheckBoxes) _grid.Columns.Add(new DataGridViewCheckBoxColumn { Width = 24, ThreeState = true, HeaderText = string.Empty });
                    foreach (var column in columns)
                    {
                        _grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = column.Caption, Width = Math.Max(20, column.Width), Tag = column, SortMode = DataGridViewColumnSortMode.NotSortable, ReadOnly = true });
                    }
                    _columnSignature = signature;
                }
                _grid.ColumnHeadersVisible = OptionsView.ShowColumns;
                _grid.RowHeadersVisible = OptionsView.ShowIndicator;
                _grid.MultiSelect = OptionsSelection.MultiSelect;
                _rows.Clear();
                AddVisibleRows(Nodes);
                _grid.RowCount = 0;
                _grid.RowCount = _rows.Count;
                _noCheckBox.Clear();
                if (OptionsView.ShowCheckBoxes && CustomDrawNodeCheckBox != null)
                {
                    for (var i = 0; i < _rows.Count; i++)
                    {
                        if (!CanCheck(_rows[i])) _grid.Rows[i].Cells[0] = new DataGridViewTextBoxCell();
                    }
                }
                _grid.ClearSelection();
                for (var i = 0; i < _rows.Count; i++)
                {
                    if (Selection.Nodes.Contains(_rows[i])) _grid.Rows[i].Selected = true;
                }
                var focused = _focusedNode == null ? -1 : _rows.IndexOf(_focusedNode);
                if (focused >= 0 && _grid.ColumnCount > 0)
                {
                    try { _grid.CurrentCell = _grid.Rows[focused].Cells[_grid.ColumnCount - 1]; }
                    catch (InvalidOperationException) { }
                    _grid.Rows[focused].Selected = true;
                }
                _grid.Invalidate();
            }
            finally
            {
                _syncing = false;
            }
        }

        private void AddVisibleRows(TreeListNodes nodes)
        {
            foreach (var node in nodes)
            {
                if (!node.Visible) continue;
                _rows.Add(node);
                if (node.Expanded) AddVisibleRows(node.Nodes);
            }
        }

        internal TreeListNode NextVisible(TreeListNode node)
        {
            if (node.Expanded && node.Nodes.Any(n => n.Visible)) return node.Nodes.First(n => n.Visible);
            for (var n = node; n != null; n = n.ParentNode)
            {
                var siblings = n.Owner;
                if (siblings == null) return null;
                var index = siblings.IndexOf(n);
                for (var i = index + 1; i < siblings.Count; i++)
                {
                    if (siblings[i].Visible) return siblings[i];
                }
            }
            return null;
        }

        internal object GetCellValue(int rowIndex, int columnIndex)
        {
            if (rowIndex < 0 || rowIndex >= _rows.Count || columnIndex < 0 || columnIndex >= _grid.ColumnCount) return null;
            var node = _rows[rowIndex];
            var column = _grid.Columns[columnIndex].Tag as TreeListColumn;
            if (column == null) return node.CheckState;
            var text = node.GetDisplayText(column.FieldName);
            if (column != FirstVisibleColumn) return text;
            var mark = node.HasChildren ? (node.Expanded ? "- " : "+ ") : "  ";
            return new string(' ', node.Level * 4) + mark + text;
        }

        internal void OnCellClick(int rowIndex, int columnIndex, Point location)
        {
            if (rowIndex < 0 || rowIndex >= _rows.Count) return;
            var node = _rows[rowIndex];
            var column = columnIndex >= 0 ? _grid.Columns[columnIndex].Tag as TreeListColumn : null;
            if (columnIndex >= 0 && column == null)
            {
                ToggleCheck(node);
                return;
            }
            if (column != null && column == FirstVisibleColumn && node.HasChildren)
            {
                var markEnd = node.Level * Indent + Indent + 4;
                if (location.X <= markEnd) node.Expanded = !node.Expanded;
            }
        }

        internal void OnGridSelectionChanged()
        {
            if (_syncing) return;
            Selection.Nodes.Clear();
            foreach (DataGridViewRow row in _grid.SelectedRows)
            {
                if (row.Index >= 0 && row.Index < _rows.Count) Selection.Nodes.Add(_rows[row.Index]);
            }
            Selection.Nodes.Sort((a, b) => _rows.IndexOf(a).CompareTo(_rows.IndexOf(b)));
            var current = _grid.CurrentCell?.RowIndex ?? -1;
            if (current >= 0 && current < _rows.Count) _focusedNode = _rows[current];
        }

        internal void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (NodeCellStyle == null || e.RowIndex < 0 || e.RowIndex >= _rows.Count) return;
            var appearance = new AppearanceObject { Font = e.CellStyle.Font ?? _grid.Font, BackColor = e.CellStyle.BackColor };
            NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(_rows[e.RowIndex], appearance));
            e.CellStyle.Font = appearance.Font;
            e.CellStyle.BackColor = appearance.BackColor;
        }

        internal void OnKey(KeyEventArgs e)
        {
            var node = _focusedNode;
            if (node == null) return;
            if (e.KeyCode == Keys.Right && node.HasChildren && !node.Expanded) node.Expanded = true;
            else if (e.KeyCode == Keys.Left && node.Expanded) node.Expanded = false;
            else if (e.KeyCode == Keys.Space && OptionsView.ShowCheckBoxes) ToggleCheck(node);
            else return;
            e.Handled = true;
        }

        /// <summary>Which part of the tree lies under a point of the tree control.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            RefreshNow();
            var p = new Point(point.X - _grid.Left, point.Y - _grid.Top);
            var hit = _grid.HitTest(p.X, p.Y);
            var node = hit.RowIndex >= 0 && hit.RowIndex < _rows.Count ? _rows[hit.RowIndex] : null;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    return new TreeListHitInfo(HitInfoType.Cell, node);
                case DataGridViewHitTestType.RowHeader:
                    return new TreeListHitInfo(HitInfoType.RowIndicator, node);
                case DataGridViewHitTestType.ColumnHeader:
                    return new TreeListHitInfo(HitInfoType.Column, null);
                default:
                    return new TreeListHitInfo(HitInfoType.Empty, null);
            }
        }

        internal void OnContextMenu(Point gridPoint)
        {
            var point = new Point(gridPoint.X + _grid.Left, gridPoint.Y + _grid.Top);
            var hit = CalcHitInfo(point);
            if (hit.Node != null && !Selection.Nodes.Contains(hit.Node)) SetFocusedNode(hit.Node);
            var menu = new TreeListMenu();
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(menu));
            menu.Show(_grid, gridPoint);
        }

        internal void OnGridMouseDown(MouseEventArgs e)
        {
            _dragStart = e.Location;
            var hit = _grid.HitTest(e.X, e.Y);
            _dragNode = e.Button == MouseButtons.Left && hit.RowIndex >= 0 && hit.RowIndex < _rows.Count ? _rows[hit.RowIndex] : null;
        }

        internal void OnGridMouseMove(MouseEventArgs e)
        {
            if (_dragNode == null || e.Button != MouseButtons.Left || OptionsDragAndDrop.DragNodesMode == DragNodesMode.None) return;
            var size = SystemInformation.DragSize;
            if (Math.Abs(e.X - _dragStart.X) < size.Width && Math.Abs(e.Y - _dragStart.Y) < size.Height) return;
            var node = _dragNode;
            _dragNode = null;
            DoDragDrop(new DataObject(node), DragDropEffects.Copy | DragDropEffects.Move);
        }

        internal void OnGridDragOver(DragEventArgs e)
        {
            var data = e.Data?.GetFormats().Select(f => e.Data.GetData(f)).OfType<TreeListNode>().FirstOrDefault();
            if (data != null) CalcNodeDragImageIndex?.Invoke(this, new CalcNodeDragImageIndexEventArgs(data, 0));
            OnDragOver(e);
        }

        internal void RaiseMouseDoubleClick(MouseEventArgs e)
        {
            var p = PointToClient(_grid.PointToScreen(e.Location));
            OnMouseDoubleClick(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
        }

        internal void RaiseDragEnter(DragEventArgs e)
        {
            OnDragEnter(e);
        }

        internal void RaiseDragDrop(DragEventArgs e)
        {
            OnDragDrop(e);
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUnboundLoad();
        }

        void ISupportInitialize.EndInit()
        {
            EndUnboundLoad();
        }

        #endregion
    }

    /// <summary>The DataGridView that shows a tree's rows.</summary>
    internal class TreeDataView : DataGridView
    {
        private readonly TreeList _owner;

        internal TreeDataView(TreeList owner)
        {
            _owner = owner;
            CellValueNeeded += (s, e) => e.Value = _owner.GetCellValue(e.RowIndex, e.ColumnIndex);
            CellMouseClick += (s, e) => { if (e.Button == MouseButtons.Left) _owner.OnCellClick(e.RowIndex, e.ColumnIndex, e.Location); };
            SelectionChanged += (s, e) => _owner.OnGridSelectionChanged();
            CellFormatting += (s, e) => _owner.OnCellFormatting(e);
            CellBeginEdit += (s, e) => e.Cancel = true;
            DataError += (s, e) => e.ThrowException = false;
            MouseDoubleClick += (s, e) => _owner.RaiseMouseDoubleClick(e);
            DragEnter += (s, e) => _owner.RaiseDragEnter(e);
            DragOver += (s, e) => _owner.OnGridDragOver(e);
            DragDrop += (s, e) => _owner.RaiseDragDrop(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _owner.OnGridMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _owner.OnGridMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right) _owner.OnContextMenu(e.Location);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            _owner.OnKey(e);
            if (!e.Handled) base.OnKeyDown(e);
        }
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>The context menu of a tree.</summary>
    public class TreeListMenu : DXPopupMenu { }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>An operation run on every node by TreeList.NodesIterator.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);

        public virtual void FinalizeOperation() { }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>The child nodes of a node, or the root nodes of a tree.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> _nodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        internal TreeList TreeList { get; }
        internal TreeListNode ParentNode { get; }

        public int Count => _nodes.Count;

        public TreeListNode this[int index] => _nodes[index];

        internal int IndexOf(TreeListNode node)
        {
            return _nodes.IndexOf(node);
        }

        internal void AddNode(TreeListNode node)
        {
            node.Owner = this;
            _nodes.Add(node);
            TreeList.RequestRefresh();
        }

        internal void RemoveNode(TreeListNode node)
        {
            if (!_nodes.Remove(node)) return;
            if (TreeList.FocusedNode == node) TreeList.FocusedNode = ParentNode;
            TreeList.Selection.Nodes.Remove(node);
            TreeList.RequestRefresh();
        }

        /// <summary>Removes the node at the index.</summary>
        public void RemoveAt(int index)
        {
            RemoveNode(_nodes[index]);
        }

        /// <summary>Removes every node of this collection.</summary>
        public void Clear()
        {
            _nodes.Clear();
            if (TreeList.FocusedNode != null && TreeList.FocusedNode.TreeList == TreeList && !TreeList.AllNodes().Contains(TreeList.FocusedNode)) TreeList.FocusedNode = null;
            TreeList.Selection.Nodes.RemoveAll(n => !TreeList.AllNodes().Contains(n));
            TreeList.RequestRefresh();
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return _nodes.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A node of a tree: its values by column field name, children, check state and expansion.</summary>
    public class TreeListNode
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        private CheckState _checkState;
        private bool _expanded;
        private bool _hasChildren;

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            TreeList = owner?.TreeList;
            Nodes = new TreeListNodes(TreeList, this);
        }

        internal TreeListNodes Owner { get; set; }

        public int Id { get; }
        public TreeList TreeList { get; }
        public TreeListNodes Nodes { get; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;

        /// <summary>Whether the node is shown (a filter hides nodes that do not fit).</summary>
        public bool Visible { get; set; } = true;

        public TreeListNode ParentNode => Owner?.ParentNode;

        public TreeListNode RootNode
        {
            get
            {
                var node = this;
                while (node.ParentNode != null) node = node.ParentNode;
                return node;
            }
        }

        internal int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        /// <summary>Whether the node has children; can be set to show an expand mark before children are added.</summary>
        public bool HasChildren
        {
            get { return Nodes.Count > 0 || _hasChildren; }
            set { _hasChildren = value; TreeList?.RequestRefresh(); }
        }

        /// <summary>Whether the children are shown; expanding raises BeforeExpand first.</summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (value == _expanded) return;
                if (value) TreeList?.RaiseBeforeExpand(this);
                _expanded = value;
                TreeList?.RequestRefresh();
            }
        }

        internal void SetExpandedCore(bool value)
        {
            _expanded = value;
        }

        /// <summary>Expands this node and every node under it.</summary>
        public void ExpandAll()
        {
            Expanded = true;
            foreach (var child in Nodes) child.ExpandAll();
        }

        public CheckState CheckState
        {
            get { return _checkState; }
            set { _checkState = value; TreeList?.RequestRefresh(); }
        }

        internal void SetCheckStateCore(CheckState value)
        {
            _checkState = value;
        }

        public bool Checked
        {
            get { return _checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        /// <summary>Unchecks this node and every node under it.</summary>
        public void UncheckAll()
        {
            _checkState = CheckState.Unchecked;
            foreach (var child in Nodes) child.UncheckAll();
            TreeList?.RequestRefresh();
        }

        /// <summary>Whether the node is selected.</summary>
        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set
            {
                if (TreeList == null) return;
                TreeList.Selection.Nodes.Remove(this);
                if (value) TreeList.Selection.Nodes.Add(this);
                TreeList.RequestRefresh();
            }
        }

        /// <summary>The next node shown below this one, or null.</summary>
        public TreeListNode NextVisibleNode => TreeList?.NextVisible(this);

        private string FieldOf(object columnID)
        {
            var column = columnID as TreeListColumn;
            if (column != null) return column.FieldName;
            if (columnID is int)
            {
                var index = (int)columnID;
                return TreeList != null && index >= 0 && index < TreeList.Columns.Count ? TreeList.Columns[index].FieldName : null;
            }
            return columnID as string;
        }

        /// <summary>The value of a column (a TreeListColumn, its index or its field name).</summary>
        public object GetValue(object columnID)
        {
            var field = FieldOf(columnID);
            object value;
            return field != null && Values.TryGetValue(field, out value) ? value : null;
        }

        public void SetValue(object columnID, object value)
        {
            var field = FieldOf(columnID);
            if (field == null) return;
            SetValueCore(field, value);
            TreeList?.RequestRefresh();
        }

        internal void SetValueCore(string field, object value)
        {
            Values[field] = value;
        }

        public object this[object columnID]
        {
            get { return GetValue(columnID); }
            set { SetValue(columnID, value); }
        }

        /// <summary>The text of a column's value.</summary>
        public string GetDisplayText(object columnID)
        {
            var value = GetValue(columnID);
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>A column of a tree, bound to node values by FieldName.</summary>
    public class TreeListColumn
    {
        private string _caption;
        private int _visibleIndex = -1;

        internal TreeList TreeList { get; set; }

        public string FieldName { get; set; }
        public string Name { get; set; }

        public string Caption
        {
            get { return _caption ?? FieldName; }
            set { _caption = value; TreeList?.RequestRefresh(true); }
        }

        public int Width { get; set; } = 100;
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public XtraGrid.ColumnFilterMode FilterMode { get; set; }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set
            {
                _visibleIndex = value;
                TreeList?.Columns.OnVisibleIndexChanged(this);
            }
        }

        public bool Visible
        {
            get { return _visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                VisibleIndex = value ? (TreeList?.Columns.Count(c => c.Visible) ?? 0) : -1;
            }
        }

        internal void SetVisibleIndex(int index)
        {
            _visibleIndex = index;
        }
    }

    /// <summary>The columns of a tree, found by field name.</summary>
    public class TreeListColumnCollection : IEnumerable<TreeListColumn>
    {
        private readonly List<TreeListColumn> _columns = new List<TreeListColumn>();
        private readonly TreeList _treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            _treeList = treeList;
        }

        public int Count => _columns.Count;

        public TreeListColumn this[int index] => _columns[index];

        public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName) ?? _columns.FirstOrDefault(c => c.Name == fieldName);

        public TreeListColumn ColumnByFieldName(string fieldName)
        {
            return _columns.FirstOrDefault(c => c.FieldName == fieldName);
        }

        /// <summary>Adds a hidden column for the field.</summary>
        public TreeListColumn AddField(string fieldName)
        {
            var column = new TreeListColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(column);
            return column;
        }

        public void Add(TreeListColumn column)
        {
            column.TreeList = _treeList;
            _columns.Add(column);
            Renumber();
            _treeList.RequestRefresh(true);
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var column in columns) Add(column);
        }

        public void Clear()
        {
            _columns.Clear();
            _treeList.RequestRefresh(true);
        }

        internal void OnVisibleIndexChanged(TreeListColumn changed)
        {
            var others = _columns.Where(c => c != changed && c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            if (changed.Visible) others.Insert(Math.Min(changed.VisibleIndex, others.Count), changed);
            for (var i = 0; i < others.Count; i++) others[i].SetVisibleIndex(i);
            _treeList.RequestRefresh(true);
        }

        internal void Renumber()
        {
            var visible = _columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            for (var i = 0; i < visible.Count; i++) visible[i].SetVisibleIndex(i);
        }

        public IEnumerator<TreeListColumn> GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _columns.GetEnumerator();
        }
    }
}
