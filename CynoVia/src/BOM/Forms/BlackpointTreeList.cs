/*
 * Turns a DevExpress TreeList into a bill-of-materials browser with a fixed hierarchy:
 * object-class nodes at the top, then groups, root packages, subpackages and components, each node
 * tagged with a NodeTypeClass. BuildCompleteTree fills the tree from the MasterData PackageInfo,
 * SubPackages and SubComponents tables. It either builds the whole tree or, when
 * IsBuildDynamically is set, builds one level and marks nodes with HasChildren so the rest can be
 * filled in later. Context menus, double-click and drag-drop turn user actions into PackageData
 * and ComponentData writes, frmPackageData and frmComponentData dialogs, and node moves or clones.
 * After a change, NodesIterator operations refresh or purge the nodes that share the affected ID.
 * Editors and ExpandAllNodes use the _collectedMats stored by the last BuildCompleteTree call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTROBlackpointGeneral.Tools;
using CynoVia.BOM.Data;
using CynoVia.BOM.Forms;
using VelnoVex;
using VelnoVex.ErrorControls;
using VelnoVex.Settings;
using LANROTRODatabaseWrapper;

namespace CynoVia.BOM.Forms
{
    public class BlackpointTreeList : TreeList
    {
        /// <summary>
        /// Node kinds. The numeric values are also compared with the PackageType column in
        /// BuildRootPackages and cast back from it, so ROOTGROUP_CLASS (2) and ROOTPACKAGE_CLASS
        /// (3) must match the codes stored in PackageInfo.
        /// </summary>
        public enum NodeTypeClass
        {
            OBJECT_CLASS = 1,
            ROOTGROUP_CLASS = 2,
            ROOTPACKAGE_CLASS = 3,
            SUBROOTPACKAGE_CLASS = 4,
            SUBGROUP_CLASS = 5,
            SUBPACKAGE_CLASS = 6,
            COMPONENT_CLASS = 7
        }

        /// <summary>
        /// ExpandAllNodes sets this after it has built and expanded the whole tree, and
        /// BuildCompleteTree clears it. While it is true, ExpandAllNodes skips the rebuild and only
        /// calls ExpandAll.
        /// </summary>
        public bool HasBeenFullyExpanded;
        /// <summary>
        /// Materials passed to BuildCompleteTree. They are reused when ExpandAllNodes rebuilds the
        /// tree and are handed to every package and component editor opened from here.
        /// </summary>
        private SyneTo.BOM.CollectedMaterials _collectedMats;
        /// <summary>
        /// When true, AddObjectClassNodes and the Build* methods add only one level and set
        /// HasChildren = true instead of recursing. ExpandRootPackage and ExpandAllNodes then build
        /// the missing levels on demand.
        /// </summary>
        private bool _isBuildDynamically;
        // Single Business Unit selector shared by the editor forms opened from this tree
        private readonly ucSelectBU _ucSelectBUInstance = new ucSelectBU();

        /// <summary>
        /// Bit flags laid out like the Windows Forms DragEventArgs.KeyState value, so e.KeyState
        /// can be cast and masked. For example, KeyState 9 is left mouse (1) plus Ctrl (8), which
        /// the drag handlers treat as a copy.
        /// </summary>
        [Flags]
        private enum KeyPushed
        {
            LeftMouse = 1,
            RightMouse = 2,
            ShiftKey = 4,
            CtrlKey = 8,
            MiddleMouse = 16,
            AltKey = 32
        }

        public bool IsBuildDynamically
        {
            get { return _isBuildDynamically; }
            set { _isBuildDynamically = value; }
        }

        /// <summary>
        /// Checks for design-time use in two ways. LicenseManager.UsageMode catches the constructor
        /// running inside the designer, before any Site is assigned. The parent walk catches a
        /// control that is sited in a designer anywhere up its container chain.
        /// </summary>
        public bool IsDesignerHosted
        {
            get
            {
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    return true;
                }
                for (Control ctrl = this; ctrl != null; ctrl = ctrl.Parent)
                {
                    if (ctrl.Site != null && ctrl.Site.DesignMode)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Wires every handler first, then sets the behaviour options. The image list and column
        /// definitions are only created outside the designer, so the control can be placed on a
        /// form without loading embedded resources.
        /// </summary>
        public BlackpointTreeList()
        {
            // Register cloned events handlers
            DragEnter += treeList1_DragEnter;
            DragDrop += treeList1_DragDrop;
            // The private handler has the same name as the inherited event, so the base. qualifier
            // is needed to reach the event rather than the method.
            base.PopupMenuShowing += PopupMenuShowing;
            DragOver += treeList1_DragOver;

            // Register private event handlers
            CalcNodeDragImageIndex += BlackpointTreeList_CalcNodeDragImageIndex;
            NodeCellStyle += treeList1_NodeCellStyle;
            CreateCustomNode += treeList1_CreateCustomNode;
            FilterNode += treeList1_FilterNode;
            MouseDoubleClick += treeList1_MouseDoubleClick;

            // Cells are not edited in place. Changes go through the editor dialogs opened by
            // EditNode and the Add* handlers, and SetAllColumnsReadOnly also locks each column.
            OptionsBehavior.ReadOnly = true;
            OptionsBehavior.ImmediateEditor = false;
            // Multiple mode lets a selection of several nodes be dragged together;
            // treeList1_DragDrop walks that selection one node at a time.
            OptionsDragAndDrop.DragNodesMode = DragNodesMode.Multiple;

            if (!IsDesignerHosted)
            {
                SetupControls();
                SetTreeColumnsFromTables();
            }
        }

        /// <summary>
        /// Adjusts the drop marker while a node is dragged, and only for component drags. When the
        /// node under the cursor is also a component and Ctrl is not held (a move), ImageIndex -1
        /// hides the marker; with Ctrl held (a copy) it stays. The static MousePosition and
        /// ModifierKeys are read because the event args carry neither the cursor point nor the
        /// keys.
        /// </summary>
        private static void BlackpointTreeList_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {

            var currentNode = e.Node as BlackpointTreeNode;                                 // currentNode is the node that is being dragged
            if (currentNode.NodeType == NodeTypeClass.COMPONENT_CLASS)

            {
                Point p = (sender as BlackpointTreeList).PointToClient(MousePosition);
                TreeListHitInfo hit = (sender as BlackpointTreeList).CalcHitInfo(p);

                // Display a drag-drop cursor at all times except if you are dragging a component node and you are not copying it
                if ((!ModifierKeys.HasFlag(Keys.Control)) && hit.Node != null && hit.Node is BlackpointTreeNode && (hit.Node as BlackpointTreeNode).NodeType == NodeTypeClass.COMPONENT_CLASS)
                {
                    e.ImageIndex = -1;
                }

            }
        }

        /// <summary>
        /// Builds the node from the ID and owner only; the tag argument is not used. It constructs
        /// the node the same way treeList1_CreateCustomNode does.
        /// </summary>
        protected virtual internal TreeListNode CreateNode(int nodeID, TreeListNodes owner, object tag)
        {
            return new BlackpointTreeNode(nodeID, owner);
        }

        /// <summary>
        /// Maps a node kind to the word used in "Edit ..." menu captions and the purge prompt. Both
        /// group kinds give "Group" and both root-package kinds give "Root Package". A value
        /// outside the enum matches no case and returns an empty string.
        /// </summary>
        public static string GetTypeDescription(NodeTypeClass typeClass)
        {
            var typeDesc = "";
            switch (typeClass)
            {
                case NodeTypeClass.OBJECT_CLASS:
                    typeDesc = "Object";
                    break;
                case NodeTypeClass.ROOTGROUP_CLASS:
                case NodeTypeClass.SUBGROUP_CLASS:
                    typeDesc = "Group";
                    break;
                case NodeTypeClass.ROOTPACKAGE_CLASS:
                case NodeTypeClass.SUBROOTPACKAGE_CLASS:
                    typeDesc = "Root Package";
                    break;
                case NodeTypeClass.SUBPACKAGE_CLASS:
                    typeDesc = "Package";
                    break;
                case NodeTypeClass.COMPONENT_CLASS:
                    typeDesc = "Component";
                    break;
            }
            return typeDesc;
        }

        /// <summary>
        /// Sets Key as the key field and turns on smart filtering. It loads the node images into a
        /// 16x16 ImageList. AddImageToList skips a name with no matching resource, so each image's
        /// index depends on how many earlier calls found their resource.
        /// </summary>
        public void SetupControls()
        {
            KeyFieldName = "Key";
            AllowDrop = true;
            OptionsBehavior.EnableFiltering = true;
            OptionsFilter.AllowFilterEditor = true;
            OptionsFilter.FilterMode = FilterMode.Smart;
            OptionsView.ShowIndicator = false;
            OptionsView.ShowHorzLines = false;
            OptionsView.ShowVertLines = false;
            var imageList = new ImageList();
            imageList.ImageSize = new Size(16, 16);
            AddImageToList("CynoVia.images.PACKAGE.bmp", imageList);
            AddImageToList("CynoVia.images.ROOTPACKAGE.bmp", imageList);
            AddImageToList("CynoVia.images.Component.bmp", imageList);
            AddImageToList("CynoVia.images.StockLength.bmp", imageList);
            AddImageToList("CynoVia.images.group.bmp", imageList);
            SelectImageList = imageList;
        }

        /// <summary>
        /// Creates one column per field name that node data uses. Columns given DisplayText filter
        /// mode are filtered on their shown text rather than the raw cell value. Column order also
        /// sets the value index that DeepClone copies with GetValue(i), so reordering changes which
        /// index holds which field.
        /// </summary>
        private void SetTreeColumnsFromTables()
        {
            var filterMode = ColumnFilterMode.DisplayText;
            Columns.AddField("CategoryID");
            Columns.AddField("ComponentID");
            Columns.AddField("Description (Components)");
            Columns["Description (Components)"].FilterMode = filterMode;
            Columns.AddField("Packaging");
            Columns["Packaging"].FilterMode = filterMode;
            Columns.AddField("Precut");
            Columns["Precut"].FilterMode = filterMode;
            Columns.AddField("RolloutLocation");
            Columns["RolloutLocation"].FilterMode = filterMode;
            Columns.AddField("RolloutUse");
            Columns["RolloutUse"].FilterMode = filterMode;
            Columns.AddField("StockLength");
            Columns["StockLength"].FilterMode = filterMode;
            // Only the header text changes; code still reaches this column by the field name
            // StockLength.
            Columns["StockLength"].Caption = "Stock Value";
            Columns.AddField("Unit");
            Columns["Unit"].FilterMode = filterMode;
            Columns.AddField("UnitCost");
            Columns.AddField("UPMCode");
            Columns["UPMCode"].FilterMode = filterMode;
            Columns.AddField("WasteFactor");
            Columns.AddField("BOMUseID");
            Columns.AddField("CalcRuleID");
            Columns.AddField("ConditionID");
            Columns.AddField("PackageID");
            Columns.AddField("SubComponentID");
            Columns.AddField("Line_Number");
            Columns.AddField("Drawing_ID");
            Columns.AddField("Instruction");
            Columns.AddField("Quantity");
            Columns.AddField("IsStockLength");
            Columns["IsStockLength"].FilterMode = filterMode;
            Columns["IsStockLength"].Caption = "Is Stock";
            Columns.AddField("SubCompDescription");
            Columns["SubCompDescription"].FilterMode = filterMode;
            Columns.AddField("ParentObjectClassID");
            Columns.AddField("AutodeskCode");
            Columns["AutodeskCode"].FilterMode = filterMode;
            Columns.AddField("ModifyTimeStamp");
            Columns["ModifyTimeStamp"].FilterMode = filterMode;
            Columns.AddField("PackageDescription");
            Columns["PackageDescription"].FilterMode = filterMode;
            Columns.AddField("Notes");
            Columns["Notes"].FilterMode = filterMode;
            Columns.AddField("PackageType");
            Columns.AddField("MiniPackageID");
            Columns["MiniPackageID"].FilterMode = filterMode;
            Columns.AddField("SubPackageID");
            Columns["SubPackageID"].FilterMode = filterMode;
            Columns.AddField("DefaultActivityID");
            Columns.AddField("BOMUse");
            Columns["BOMUse"].FilterMode = filterMode;
            Columns.AddField("Category");
            Columns["Category"].FilterMode = filterMode;
            Columns.AddField("ConditionDescription");
            Columns["ConditionDescription"].FilterMode = filterMode;
            Columns.AddField("Description (BOMUse)");
            Columns["Description (BOMUse)"].FilterMode = filterMode;
            Columns.AddField("Description (Category)");
            Columns["Description (Category)"].FilterMode = filterMode;
            Columns.AddField("Formula");
            Columns["Formula"].FilterMode = filterMode;
            Columns.AddField("OptionString");
            Columns["OptionString"].FilterMode = filterMode;
            Columns.AddField("RuleDescription");
            Columns["RuleDescription"].FilterMode = filterMode;
            Columns.AddField("StockProperty");
            Columns["StockProperty"].FilterMode = filterMode;
            // Locks every column added above, including those left with the default filter mode.
            SetAllColumnsReadOnly();

        }

        /// <summary>
        /// Reads an embedded resource by its full manifest name. GetManifestResourceStream returns
        /// null when no resource has that name, and then nothing is added. The new image is keyed
        /// by its resource name, so it can be found by key as well as by index.
        /// </summary>
        private void AddImageToList(string imageName, ImageList imageList)
        {
            using (var stream = GetType().Assembly.GetManifestResourceStream(imageName))
            {
                if (stream != null)
                {
                    var bmp = new Bitmap(stream);
                    imageList.Images.Add(bmp);
                    // Count - 1 is the index of the bitmap just added.
                    imageList.Images.SetKeyName(imageList.Images.Count - 1, imageName);
                }
            }
        }

        /// <summary>
        /// Applies only to the columns in Columns at the time of the call; columns added later stay
        /// editable until this runs again.
        /// </summary>
        public void SetAllColumnsReadOnly()
        {
            foreach (TreeListColumn col in Columns)
            {
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.ReadOnly = true;
            }
        }

        /// <summary>
        /// Makes the tree create a BlackpointTreeNode for every node, including those made by
        /// AppendNode. This is what allows the rest of the class to cast nodes with as
        /// BlackpointTreeNode.
        /// </summary>
        private void treeList1_CreateCustomNode(object sender, CreateCustomNodeEventArgs e)
        {
            e.Node = new BlackpointTreeNode(e.NodeID, e.Owner);
        }

        /// <summary>
        /// Runs for each cell as it is painted. Object-class rows get a 10-point bold copy of the
        /// current font, keeping its name, unit and character set; every other row keeps its style.
        /// A new Font is created on each call.
        /// </summary>
        private void treeList1_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            var foundNode = e.Node as BlackpointTreeNode;

            // mark the object class nodes differently by setting them to bold
            if (foundNode == null) return;               // There is no previous node
            if (foundNode.NodeType != NodeTypeClass.OBJECT_CLASS) return;
            var boldFont = new Font(e.Appearance.Font.Name, 10, FontStyle.Bold, e.Appearance.Font.Unit,
                e.Appearance.Font.GdiCharSet, e.Appearance.Font.GdiVerticalFont);
            e.Appearance.Font = boldFont;
        }

        /// <summary>
        /// Hit-tests the current cursor position rather than e.Location. Only a double-click on a
        /// cell or row indicator focuses that node and opens its editor through EditNode;
        /// double-clicks on headers or empty space do nothing.
        /// </summary>
        private void treeList1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point p = PointToClient(MousePosition);
            TreeListHitInfo hit = CalcHitInfo(p);
            if (hit.HitInfoType == HitInfoType.Cell || hit.HitInfoType == HitInfoType.RowIndicator)
            {
                FocusedNode = hit.Node;
                var treeNode = FocusedNode as BlackpointTreeNode;
                EditNode(treeNode);
            }
        }

        /// <summary>
        /// Only nodes that pass the default filter are touched, and they are forced visible. Nodes
        /// that fail keep whatever visibility the filter gave them.
        /// </summary>
        private void treeList1_FilterNode(object sender, FilterNodeEventArgs e)
        {
            if (e.IsFitDefaultFilter)
                e.Node.Visible = true;
        }

        /// <summary>
        /// Asks the focused node to highlight itself in the drawing. The direct cast requires a
        /// focused node of type BlackpointTreeNode.
        /// </summary>
        private void HighlighInModel(object sender, EventArgs e)
        {
            ((BlackpointTreeNode)FocusedNode).HighlightInDrawing();
        }

        /// <summary>
        /// Menu handler for Print Preview. IsPrintingAvailable is false when the DevExpress
        /// printing library cannot be loaded, and then an error box is shown instead of the
        /// preview.
        /// </summary>
        public void Print(object sender, EventArgs e)
        {
            if (!IsPrintingAvailable)
            {
                MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
                return;
            }
            ShowPrintPreview();
        }

        /// <summary>
        /// Deletes the focused node's record and then the node. A root group that still has
        /// children is refused with a message. Otherwise, if the node is deletable, a subpackage or
        /// root group goes through PackageData.DeletePackage and a component through
        /// ComponentData.DeleteComponent, each before the node is removed. Other kinds pass the
        /// check but delete nothing. Last, RefreshSimilarNodes runs for the parent's PackageID
        /// unless the parent is an object-class node.
        /// </summary>
        private void DeleteItem(object sender, EventArgs e)
        {
            var deletingNode = FocusedNode as BlackpointTreeNode;
            // The parent is read before the node is deleted below, so it can still be refreshed
            // afterwards.
            var parentNode = deletingNode.ParentNode as BlackpointTreeNode;
            if (deletingNode.NodeType == NodeTypeClass.ROOTGROUP_CLASS && deletingNode.HasChildren)
            {
                MessageBox.Show("Please empty group before deleting.");
                return;
            }
            // need to delete the data
            if (deletingNode.IsDeletable)
            {
                switch (deletingNode.NodeType)
                {
                    case NodeTypeClass.SUBPACKAGE_CLASS:
                    case NodeTypeClass.ROOTGROUP_CLASS:
                        var packageData = new PackageData(deletingNode);
                        packageData.DeletePackage();
                        deletingNode.Delete();
                        break;

                    case NodeTypeClass.COMPONENT_CLASS:
                        var componentData = new ComponentData(deletingNode);
                        componentData.DeleteComponent();
                        deletingNode.Delete();
                        break;
                }
                // Object-class parents are skipped; the nodes AddObjectClassNodes creates get an
                // Id but no PackageID value.
                if (parentNode != null && parentNode.NodeType != NodeTypeClass.OBJECT_CLASS)
                {
                    var parentPackageId = Convert.ToInt32(parentNode.GetValue("PackageID"));
                    RefreshSimilarNodes(parentNode, parentPackageId, true);
                }
            }

        }

        /// <summary>
        /// Purges one node after a Yes/No prompt built from its type word and Code text; for
        /// example, a subpackage with Code X12 asks "Would you like to PURGE Package "X12"?". The
        /// database purge runs first through PackageData or ComponentData. PurgeAllNodes then runs
        /// over the tree with that PackageID or ComponentID. The prompt reads its name from
        /// Selection[0], while the purged node is FocusedNode.
        /// </summary>
        private void PurgeItem(object sender, EventArgs e)
        {
            // An empty selection or a multi-selection does nothing.
            if (Selection.Count != 1) return;

            var purgingNode = FocusedNode as BlackpointTreeNode;

            if (purgingNode.IsPurgeable)
            {
                //If we get this far the current user owns the current node and it can be purged
                var purgeName = Selection[0].GetDisplayText("Code");                    // Get name of item about to be purged
                var nodeTypeDesc = GetTypeDescription(purgingNode.NodeType);

                var diagResult = MessageBox.Show(string.Format("Would you like to PURGE {0} \"{1}\"?",
                    nodeTypeDesc, purgeName), @"Purge", MessageBoxButtons.YesNo);                    //Warning dialog to ensure only that they want to purge the node.

                if (diagResult != DialogResult.Yes) return;

                switch (purgingNode.NodeType)
                {
                    case NodeTypeClass.SUBPACKAGE_CLASS:
                    case NodeTypeClass.ROOTPACKAGE_CLASS:
                    case NodeTypeClass.SUBROOTPACKAGE_CLASS:
                    case NodeTypeClass.ROOTGROUP_CLASS:
                    case NodeTypeClass.SUBGROUP_CLASS:
                        var packageData = new PackageData(purgingNode);
                        packageData.PurgePackage();
                        PurgeAllNodes(purgingNode, packageData.PackageID);
                        break;
                    case NodeTypeClass.COMPONENT_CLASS:
                        var componentData = new ComponentData(purgingNode);
                        componentData.PurgeComponent();
                        PurgeAllNodes(purgingNode, componentData.ComponentID);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs PurgeNodes_Operation inside BeginUnboundLoad/EndUnboundLoad, so the tree updates
        /// once after all node changes. NodesIterator.DoOperation calls the operation's Execute for
        /// each node and then FinalizeOperation once.
        /// </summary>
        private void PurgeAllNodes(BlackpointTreeNode focusedNode, int id)
        {
            BeginUnboundLoad();
            var purgeProxy = new PurgeNodes_Operation(focusedNode, id);
            NodesIterator.DoOperation(purgeProxy);
            EndUnboundLoad();

        }
        /// <summary>
        /// Works like PurgeAllNodes but saves and restores TopVisibleNodeIndex, so the view does
        /// not scroll while nodes are refreshed. isRecursive is passed to
        /// RefrshSimilarNodes_Operation unchanged.
        /// </summary>
        private void RefreshSimilarNodes(BlackpointTreeNode focusedNode, int id, bool isRecursive)
        {
            BeginUnboundLoad();
            var index = TopVisibleNodeIndex;
            var proxy = new RefrshSimilarNodes_Operation(focusedNode, id, isRecursive);
            NodesIterator.DoOperation(proxy);
            TopVisibleNodeIndex = index;
            EndUnboundLoad();

        }

        /// <summary>
        /// Refreshes every node whose cell in column key prints as value. For example,
        /// RefreshVisualNodes("PackageID", "42") refreshes each node whose PackageID cell shows 42.
        /// </summary>
        public void RefreshVisualNodes(string key, string value)
        {
            BeginUnboundLoad();
            var proxy = new RefreshNodesByCriteria_Operation(this, key, value);
            NodesIterator.DoOperation(proxy);
            EndUnboundLoad();
        }

        /// <summary>
        /// Collects matching nodes while NodesIterator walks the tree and refreshes them only in
        /// FinalizeOperation, so no node data changes while the walk is still in progress.
        /// </summary>
        internal class RefreshNodesByCriteria_Operation : TreeListOperation
        {
            private BlackpointTreeList _treeList;
            private string _key;
            private string _value;
            private List<TreeListNode> _refreshNodeList = new List<TreeListNode>();
            public RefreshNodesByCriteria_Operation(BlackpointTreeList treelist, string key, string value)
            {
                _treeList = treelist;
                _key = key;
                _value = value;
            }
            /// <summary>
            /// Searches the descendants of checkNode but not checkNode itself, recursing through
            /// each child's children.
            /// </summary>
            public override void Execute(TreeListNode checkNode)
            {
                for (int i = 0; i < checkNode.Nodes.Count; i++)
                {
                    TraverseChildren(checkNode.Nodes[i] as BlackpointTreeNode);
                }
            }
            private void TraverseChildren(BlackpointTreeNode node)
            {
                // Null cells never match. Otherwise the cell's ToString() must equal _value
                // exactly, including case and number format.
                if (node[_key] != null && node[_key].ToString() == _value)
                {
                    _refreshNodeList.Add(node);
                }
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    TraverseChildren(node.Nodes[i] as BlackpointTreeNode);
                }
            }
            /// <summary>
            /// Runs once after the walk, and an empty list returns without touching the tree. Each
            /// collected node gets RefreshNodeData(false) inside its own
            /// BeginUnboundLoad/EndUnboundLoad pair, nested within the one RefreshVisualNodes
            /// opened.
            /// </summary>
            public override void FinalizeOperation()
            {
                if (_refreshNodeList.Count == 0)
                    return;

                _treeList.BeginUnboundLoad();

                foreach (var node in _refreshNodeList)
                {
                    ((BlackpointTreeNode)node).RefreshNodeData(false);
                }
                _treeList.EndUnboundLoad();


            }

        }

        /// <summary>
        /// Sets the cursor effect on every mouse move during a drag. A DataRow payload, which
        /// DragDrop adds as a new subpackage or subcomponent, or a held Ctrl key gives Copy;
        /// anything else gives Move.
        /// </summary>
        private void treeList1_DragOver(object sender, DragEventArgs e)
        {
            var foundPackage = false;
            if ((DataRow)e.Data.GetData(typeof(DataRow)) != null)
            {
                // Package or component option selected
                foundPackage = true;
            }

            // Key pushed while dragging.
            var keyPushed = (KeyPushed)e.KeyState;

            e.Effect = DragDropEffects.Move;

            if (foundPackage == true || (keyPushed & KeyPushed.CtrlKey) == KeyPushed.CtrlKey)
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.Move;    // This is here to remove the mouse pointer icon from a Copy to a move icon when the ctrl key is not pressed.
        }

        /// <summary>
        /// Sets the first effect as the drag enters. 8 is the Ctrl bit of KeyState
        /// (KeyPushed.CtrlKey), so a Ctrl-drag starts as Copy. DataRow payloads are switched to
        /// Copy only later, in DragOver.
        /// </summary>
        private void treeList1_DragEnter(object sender, DragEventArgs e)
        {
            var keyPushed = e.KeyState;
            e.Effect = DragDropEffects.Move;
            if ((keyPushed & 8) == 8)
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.Move;
        }

        #region Drag and Drop

        /// <summary>
        /// Handles both kinds of payload. A DataRow from PackageInfo or Components is written as a
        /// new subpackage or subcomponent under a package node and appended there as a child. A
        /// dragged BlackpointTreeNode selection is checked node by node with IsValidDragDrop, then
        /// moved, or copied when Ctrl is held. Each path writes to the database through PackageData
        /// or ComponentData before it changes the tree with AppendNode, MoveNode or DeepClone.
        /// </summary>
        private void treeList1_DragDrop(object sender, DragEventArgs e)
        {
            GeneralFormTools.SetWaitCursor();

            // When both payloads are present the DataRow branch wins, because it is tested first
            // below.
            var foundPackage = e.Data.GetData(typeof(DataRow)) != null;
            var dragNode = e.Data.GetData(typeof(BlackpointTreeNode)) != null;

            // early we know if we are doing a copy or a move
            var isNodeCopy = false;
            var keyPushed = (KeyPushed)e.KeyState;

            // e.X and e.Y are screen coordinates, so they are converted to client coordinates
            // before hit-testing.
            var hit = CalcHitInfo(PointToClient(new Point(e.X, e.Y)));
            if (hit == null) return;        //Return if not pointed to a valid drop coordinate in the treelist

            if ((keyPushed & KeyPushed.CtrlKey) == KeyPushed.CtrlKey)
            {
                isNodeCopy = true;
            }
            var  hitNode=  hit.Node as BlackpointTreeNode;   // Get node pointed to by the mouse to "drop" on.
            if (foundPackage)
            {
                // user dragged a new package or component onto the tree node
                var foundData = e.Data.GetData(typeof(DataRow)) as DataRow;

                // The source table name decides what gets created: PackageInfo rows become
                // subpackages and Components rows become subcomponents. A row from any other table
                // adds nothing, but the parent refresh below still runs.
                if (foundPackage == true && foundData.Table.TableName.Equals("PackageInfo"))
                {
                    // Packages can be dropped only on SUBPACKAGE or ROOTPACKAGE nodes; unlike
                    // components, a SUBROOTPACKAGE target is not accepted here.
                    if (hitNode != null && (hitNode.NodeType == NodeTypeClass.SUBPACKAGE_CLASS ||
                        hitNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS))
                    {
                        var subPackageBMIComponent = new PackageData(foundData);
                        //  Do not let the user drop the currently selected package on itself.
                        if (hitNode.GetValue("PackageID").Equals(subPackageBMIComponent.PackageID))
                        {
                            e.Effect = DragDropEffects.None;
                            return;
                        }
                        // The target's PackageID becomes the parent of the new subpackage link.
                        // The link is written first, and SubPackageID is then read from the
                        // PackageData to key the new node.
                        subPackageBMIComponent.ParentPackageId = Convert.ToInt32(hitNode.GetValue("PackageID"));
                        subPackageBMIComponent.WriteSubPackageData(true);
                        //the dropped node will be added as a new  node
                        var newNode = AppendNode(new object[] { "" }, hitNode) as BlackpointTreeNode;
                        newNode.NodeType = NodeTypeClass.SUBPACKAGE_CLASS;
                        newNode.SetValue("Id", subPackageBMIComponent.SubPackageID);
                        newNode.SetValue("SubPackageID", subPackageBMIComponent.SubPackageID);
                        newNode.RefreshNodeData(false);
                        FocusedNode = newNode;
                    }
                }
                else if (foundPackage == true && foundData.Table.TableName.Equals("Components"))
                {
                    // Components can be dropped on any of the three package kinds.
                    if (hitNode != null && (hitNode.NodeType == NodeTypeClass.SUBPACKAGE_CLASS || hitNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS || hitNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS))
                    {
                        var subComponentBMIComponent = new ComponentData(foundData);
                        subComponentBMIComponent.PackageId = Convert.ToInt32(hitNode.GetValue("PackageID"));
                        subComponentBMIComponent.WriteSubComponentData(true);
                        var newNode = AppendNode(new object[] { "" }, hitNode) as BlackpointTreeNode;
                        newNode.NodeType = NodeTypeClass.COMPONENT_CLASS;
                        newNode.SetValue("Id", subComponentBMIComponent.SubComponentID);
                        newNode.SetValue("SubComponentID", subComponentBMIComponent.SubComponentID);
                        newNode.RefreshNodeData(false);
                        FocusedNode = newNode;
                    }
                }

                //  update the parent node
                if (hitNode != null && hitNode.NodeType != NodeTypeClass.OBJECT_CLASS)
                {
                    var pid = Convert.ToInt32(hitNode.GetValue("PackageID"));
                    RefreshSimilarNodes(hitNode, pid, true);
                    FocusedNode = hitNode;
                }
            }
            else if (dragNode == true)
            {
                // user is dragging an item around
                var selectedNodes = (sender as BlackpointTreeList).Selection.ToList();      //  These are the nodes being dragged
                var draggedNode = (sender as BlackpointTreeList).FocusedNode;               //  The focused node may not always be in the selection list.

                if (hitNode != null && draggedNode.Id != hitNode.Id)                                               // If the focused node is not one of the nodes selection.  Add it to the list.
                {
                    // Comparing by Id stops the focused node from being added twice when it is
                    // already selected. If the drop target is the focused node, it is not added at
                    // all.
                    var found = false;
                    foreach (TreeListNode t in selectedNodes)
                    {
                        if (t.Id == draggedNode.Id)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found == false) selectedNodes.Add(draggedNode);
                }

                //  go through the loop
                foreach (var sn in selectedNodes)
                {

                    var dragSelectedNode = sn as BlackpointTreeNode;

                    // Invalid nodes are skipped one at a time, so the valid nodes in a mixed
                    // selection are still moved or copied.
                    if (! IsValidDragDrop(dragSelectedNode, hitNode,isNodeCopy)) 
                    {
                        e.Effect = DragDropEffects.None;
                        continue;
                    }


                    if (dragNode == true)
                    {
                        // There is a new parent node regardless of the user's actions.  We need to save this in the database.
                        int parentPackageId;
                        // A target with an Id but no PackageID is handled as a group header.
                        // Object-class nodes from AddObjectClassNodes also match, since they get
                        // only an Id. On a move, the dragged node becomes a ROOTPACKAGE whose
                        // ParentPackageId is the target's Id: its package record is deleted and
                        // written again with that parent and type, and then the node is moved.
                        if (isNodeCopy == false && hitNode.GetValue("PackageID") == null && hitNode.GetValue("Id") != null) // Group Header Adjustment
                        {
                            var parentClassId = Convert.ToInt32(hitNode.GetValue("Id"));
                            hitNode.Expanded = true;
                            var newRootPackageBMIComponent = new PackageData(dragSelectedNode) { ParentPackageId = parentClassId, NodeType = NodeTypeClass.ROOTPACKAGE_CLASS };
                            dragSelectedNode.NodeType = NodeTypeClass.ROOTPACKAGE_CLASS;
                            newRootPackageBMIComponent.DeletePackage();
                            newRootPackageBMIComponent.WritePackageData(false);
                            MoveNode(dragSelectedNode, hitNode);                                     // Drag and Drop is visually moving the node here.
                            FocusedNode = hitNode;
                            hitNode.RefreshNodeData(false);
                            dragSelectedNode.RefreshNodeData(false);

                            e.Effect = DragDropEffects.None;
                            continue;
                        }
                        else if (isNodeCopy == false && hitNode.GetValue("PackageID").Equals(dragSelectedNode.GetValue("PackageID"))) // Package directly on itself
                        {
                            e.Effect = DragDropEffects.None;
                        }
                        else // Normal Move
                        {
                            // Reached by copies onto a node without a PackageID, or by moves onto
                            // a node with neither PackageID nor Id. There is no parent package to
                            // attach to, so the node is skipped.
                            if (hitNode.GetValue("PackageID") == null)
                            {
                                e.Effect = DragDropEffects.None;
                                continue;
                            }
                            parentPackageId = Convert.ToInt32(hitNode.GetValue("PackageID"));

                            // Root packages, and packages already under a group, can only be moved
                            // here, not copied. A moved package becomes a SUBROOTPACKAGE child of
                            // the target. Its subpackage link is written with the target's
                            // PackageID as parent, its package record is rewritten with the new
                            // type, and the node stores the new SubPackageID before MoveNode.
                            if (dragSelectedNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS || dragSelectedNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS)
                            {
                                if (isNodeCopy == true)
                                {
                                    e.Effect = DragDropEffects.None;
                                }
                                else
                                {
                                    hitNode.Expanded = true;
                                    var subpackage = new PackageData(dragSelectedNode);
                                    subpackage.ParentPackageId = parentPackageId;
                                    if (dragSelectedNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS)
                                    {
                                        subpackage.WriteSubPackageData(false);
                                    }
                                    else
                                    {
                                        subpackage.WriteSubPackageData(true);
                                    }
                                    // The type is changed on both the data object and the node, so
                                    // the stored record and the tree show the same kind.
                                    subpackage.NodeType = NodeTypeClass.SUBROOTPACKAGE_CLASS;
                                    dragSelectedNode.NodeType = NodeTypeClass.SUBROOTPACKAGE_CLASS;
                                    subpackage.WritePackageData(false);
                                    dragSelectedNode.SetValue("SubPackageID", subpackage.SubPackageID);
                                    dragSelectedNode.SetValue("ID", subpackage.SubPackageID);
                                    MoveNode(dragSelectedNode, hitNode);                                     // Drag and Drop is visually moving the node here.
                                    FocusedNode = hitNode;
                                    dragSelectedNode.RefreshNodeData(false);
                                    hitNode.RefreshNodeData(false);
                                }
                            }
                            else if (dragSelectedNode.NodeType == NodeTypeClass.SUBPACKAGE_CLASS)
                            {
                                // A copy writes a new subpackage link under the target, then
                                // clones the node and its whole subtree with DeepClone, stores the
                                // new SubPackageID on the clone and focuses it. A move rewrites
                                // the existing link's parent and moves the node itself.
                                if (isNodeCopy == true)
                                {
                                    var subpackage = new PackageData(dragSelectedNode);
                                    subpackage.ParentPackageId = parentPackageId;
                                    subpackage.WriteSubPackageData(true);
                                    var newNode = DeepClone(dragSelectedNode, hitNode, true);
                                    newNode.SetValue("SubPackageID", subpackage.SubPackageID);
                                    newNode.RefreshNodeData(true);
                                    FocusedNode = newNode;
                                }
                                else
                                {
                                    hitNode.Expanded = true;
                                    var subpackage = new PackageData(dragSelectedNode) { ParentPackageId = parentPackageId };
                                    subpackage.WriteSubPackageData(false);
                                    MoveNode(dragSelectedNode, hitNode);                                     // Drag and Drop is visually moving the node here.
                                    dragSelectedNode.RefreshNodeData(false);
                                    hitNode.RefreshNodeData(false);
                                    FocusedNode = hitNode;
                                }
                            }
                            else if (dragSelectedNode.NodeType == NodeTypeClass.COMPONENT_CLASS)
                            {
                                // Components follow the same split. A copy writes a new
                                // subcomponent record and puts the new SubComponentID on a clone;
                                // a move rewrites the record's PackageId and moves the node.
                                if (isNodeCopy == true)
                                {
                                    var subcomponent = new ComponentData(dragSelectedNode);
                                    subcomponent.PackageId = parentPackageId;
                                    subcomponent.WriteSubComponentData(true);
                                    var newNode = DeepClone(dragSelectedNode, hitNode, true);
                                    newNode.SetValue("SubComponentID", subcomponent.SubComponentID);
                                    newNode.RefreshNodeData(false);
                                }
                                else
                                {
                                    var subcomponent = new ComponentData(dragSelectedNode) { PackageId = parentPackageId };
                                    subcomponent.WriteSubComponentData(false);
                                    MoveNode(dragSelectedNode, hitNode);                                     // Drag and Drop is visually moving the node here.
                                    dragSelectedNode.RefreshNodeData(false);
                                    hitNode.RefreshNodeData(false);
                                }
                                // Components put the focus on the target for both copy and move,
                                // whereas a copied subpackage focuses its clone.
                                FocusedNode = hitNode;
                            }
                        }


                    }
                }
            }
            // Reports None to the drag source once handling is done, whatever the branches above
            // did.
            e.Effect = DragDropEffects.None;
            GeneralFormTools.ResetCursor();
        }

        /// <summary>
        /// Checks one dragged node against the drop target and returns false at the first rule it
        /// breaks. It rejects a drop onto itself and a null target or node, any group drag, and a
        /// component dropped directly on an object class. It also rejects copying a subroot package
        /// to an object class, components or subpackages on a group, and root or subroot packages
        /// on anything but a group or object class of the same object class. Last, IsCreateCircular
        /// rejects a drop inside the dragged node's own subtree. For example, a SUBPACKAGE dropped
        /// on a ROOTPACKAGE passes unless the target lies in its subtree.
        /// </summary>
        private bool IsValidDragDrop(BlackpointTreeNode dragNode, BlackpointTreeNode receivingNode, bool isNodeCopy)
        {
            var valid = true;

            if ((receivingNode == dragNode) || (receivingNode == null) || (dragNode == null))                                                      // You cant drop a node on itself, or on a null
            {
                valid = false;
            }
            else if (dragNode.NodeType == NodeTypeClass.ROOTGROUP_CLASS || dragNode.NodeType == NodeTypeClass.SUBGROUP_CLASS)   //if the node being dragged is a group, don't allow the sequence
            {
                valid = false;
            }
            else if ((dragNode.NodeType == NodeTypeClass.COMPONENT_CLASS) && receivingNode.NodeType == NodeTypeClass.OBJECT_CLASS)                 // A component can't be placed directly under the object level
            {
                valid = false;
            }
            else if (((dragNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS) && receivingNode.NodeType == NodeTypeClass.OBJECT_CLASS) && isNodeCopy == true)                 // A package under a group can't be copied to the object level
            {
                valid = false;
            }
            else
            {
                // Only reached for components and packages dragged onto a node that is not an
                // object class, or for copies onto one.
                if (receivingNode.NodeType == NodeTypeClass.ROOTGROUP_CLASS || receivingNode.NodeType == NodeTypeClass.SUBGROUP_CLASS)
                {
                    if (dragNode.NodeType == NodeTypeClass.COMPONENT_CLASS || dragNode.NodeType == NodeTypeClass.SUBPACKAGE_CLASS)           // Prevent components and subpackages from being dragged and dropped on the group header.
                    {
                        valid = false;
                        return valid;
                    }
                }
                if (dragNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS || dragNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS)
                {
                    if (receivingNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS || receivingNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS || receivingNode.NodeType == NodeTypeClass.COMPONENT_CLASS || receivingNode.NodeType == NodeTypeClass.SUBPACKAGE_CLASS)            // Prevent packages from dragging and dropping on root packages, subpackages and components
                    {
                        valid = false;
                        return valid;
                    }
                }
                if (dragNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS || dragNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS)
                {
                    if (receivingNode.GetObjectClass().Equals(dragNode.GetObjectClass()) == false)                            // Prevent root packages from dragging and dropping onto other object types
                    {
                        valid = false;
                        return valid;
                    }
                }
                if (dragNode.IsCreateCircular(receivingNode))                                                                          // Prevents an item from being dragged and dropped onto a child node of itself.
                {
                    valid = false;
                }

            }

           return valid;
        }

        /// <summary>
        /// Copies every column value of sourceNode by index into a new child of newParentNode and
        /// sets NodeType. With isCopyChildren it recurses depth-first, so the whole subtree is
        /// duplicated. This touches only the tree; callers write any database records themselves.
        /// ImageIndex is copied for child clones but not for the top clone.
        /// </summary>
        private BlackpointTreeNode DeepClone(BlackpointTreeNode sourceNode, BlackpointTreeNode newParentNode, bool isCopyChildren)
        {
            // clone the node here
            var data = new object[Columns.Count];
            for (var i = 0; i < Columns.Count; i++)
            {
                data[i] = sourceNode.GetValue(i);
            }
            
            var newNode = AppendNode(data, newParentNode) as BlackpointTreeNode;
            newNode.NodeType = sourceNode.NodeType;

            // Each recursive call sets NodeType again, so the assignment below only adds the
            // ImageIndex copy for the child.
            if (isCopyChildren)
            {
                foreach (BlackpointTreeNode child in sourceNode.Nodes)
                {
                    var newChildNode = DeepClone(child, newNode, isCopyChildren);
                    newChildNode.NodeType = child.NodeType;
                    newChildNode.ImageIndex = child.ImageIndex;
                }
            }
            return newNode;

        }

        #endregion

        #region Node Context Menus

        /// <summary>
        /// Adds items only when the right-click lands on part of a row (cell, indicator, footer or
        /// preview). Clicks on headers or empty space leave e.Menu as DevExpress supplied it.
        /// </summary>
        private void PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            _ = (sender as BlackpointTreeList).Selection.Count;
            Point p = PointToClient(MousePosition);
            var hit = CalcHitInfo(p);

            // The hit is recalculated from the current cursor position, just as the double-click
            // handler does.
            if (hit.HitInfoType == HitInfoType.RowFooter || hit.HitInfoType == HitInfoType.RowPreview || hit.HitInfoType == HitInfoType.Cell || hit.HitInfoType == HitInfoType.RowIndicator)
            {
                TreeListMultiSelection selectedNodes = (sender as BlackpointTreeList).Selection;
                SetContextMenuBasedOnSelectedNodes(selectedNodes, e.Menu);
            }

        }

        /// <summary>
        /// One selected node gets the menu for its NodeType. No selection or several selected nodes
        /// get only expand, collapse and print. Items are added to the menu passed in through
        /// e.Menu.
        /// </summary>
        private void SetContextMenuBasedOnSelectedNodes(TreeListMultiSelection selectedNodes, DevExpress.XtraTreeList.Menu.TreeListMenu  menu)
        {
            if (selectedNodes.Count == 1)
            {
                var focusedNode = selectedNodes[0] as BlackpointTreeNode;

                switch (focusedNode.NodeType)
                {
                    case NodeTypeClass.OBJECT_CLASS:
                        ObjectClassMenuItems(menu, focusedNode);
                        break;
                    case NodeTypeClass.ROOTGROUP_CLASS:
                    case NodeTypeClass.SUBGROUP_CLASS:
                        GroupMenuItems(menu, focusedNode);
                        break;
                    case NodeTypeClass.ROOTPACKAGE_CLASS:
                    case NodeTypeClass.SUBROOTPACKAGE_CLASS:
                        RootPackageMenuItems(menu, focusedNode);
                        break;
                    case NodeTypeClass.SUBPACKAGE_CLASS:
                        SubPackageMenuItems(menu, focusedNode);
                        break;
                    case NodeTypeClass.COMPONENT_CLASS:
                        ComponentMenuItems(menu, focusedNode);
                        break;
                }
            }
            else
            {
                MutipleMenuItems(menu);
            }
        }


        private void MutipleMenuItems(DevExpress.XtraTreeList.Menu.TreeListMenu  menu)
        {
            var item2 = new DevExpress.Utils.Menu.DXMenuItem("Expand All", ExpandAllNodes) { BeginGroup = true };
            menu.Items.Add(item2);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Collapse All", CollapseAllNodes));
            var item3 = new DevExpress.Utils.Menu.DXMenuItem("Print Preview", Print) { BeginGroup = true };
            menu.Items.Add(item3);
        }

        /// <summary>
        /// From an object class the menu offers only Add Group for new items; the node can't be
        /// edited or purged from here.
        /// </summary>
        private void ObjectClassMenuItems(DevExpress.XtraTreeList.Menu.TreeListMenu  menu, BlackpointTreeNode focusedNode)
        {
            var item1 = new DevExpress.Utils.Menu.DXMenuItem("Add Group", AddNewGroup) { BeginGroup = true };
            menu.Items.Add(item1);
            var item2 = new DevExpress.Utils.Menu.DXMenuItem("Expand All", ExpandAllNodes) { BeginGroup = true };
            menu.Items.Add(item2);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Collapse All", CollapseAllNodes));
            var item3 = new DevExpress.Utils.Menu.DXMenuItem("Print Preview", Print) { BeginGroup = true };
            menu.Items.Add(item3);
        }

        /// <summary>
        /// Groups can be edited, can receive subgroups and packages, and can be purged when
        /// IsPurgeable is set; the group menu has no Delete item.
        /// </summary>
        private void GroupMenuItems(DevExpress.XtraTreeList.Menu.TreeListMenu  menu, BlackpointTreeNode focusedNode)
        {
            var item1 = new DevExpress.Utils.Menu.DXMenuItem(String.Format("Edit {0}", GetTypeDescription(focusedNode.NodeType)), EditActiveNode);

            menu.Items.Add(item1);
            item1.BeginGroup = true;

            var item4 = new DevExpress.Utils.Menu.DXMenuItem("Add Group", AddNewGroup) { BeginGroup = true };
            menu.Items.Add(item4);

            var item5 = new DevExpress.Utils.Menu.DXMenuItem("Add Package", AddNewPackage);
            menu.Items.Add(item5);
            if (focusedNode.IsPurgeable == true)
            {
                var item6 = new DevExpress.Utils.Menu.DXMenuItem("Purge", PurgeItem) { BeginGroup = true };
                menu.Items.Add(item6);
            }

            var item7 = new DevExpress.Utils.Menu.DXMenuItem("Expand All", ExpandAllNodes) { BeginGroup = true };
            menu.Items.Add(item7);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Collapse All", CollapseAllNodes));
            var item8 = new DevExpress.Utils.Menu.DXMenuItem("Print Preview", Print) { BeginGroup = true };
            menu.Items.Add(item8);
        }

        /// <summary>
        /// Add Component stays visible but is disabled in component view. Root packages can be
        /// purged when IsPurgeable is set but have no Delete item.
        /// </summary>
        private void RootPackageMenuItems(DevExpress.XtraTreeList.Menu.TreeListMenu  menu, BlackpointTreeNode focusedNode)
        {
            var item1 = new DevExpress.Utils.Menu.DXMenuItem(String.Format("Edit {0}",
                GetTypeDescription(focusedNode.NodeType)), EditActiveNode);
            menu.Items.Add(item1);
            item1.BeginGroup = true;
            var item4 = new DevExpress.Utils.Menu.DXMenuItem("Add Package", AddNewPackage) { BeginGroup = true };
            menu.Items.Add(item4);
            var item5 = new DevExpress.Utils.Menu.DXMenuItem("Add Component", AddNewComponent);
            menu.Items.Add(item5);

            if (GeneralSettings.IsComponentView) // the user cannot add components to the component tree
            {
                item5.Enabled = false;
            }

            if (focusedNode.IsPurgeable == true)
            {
                var item6 = new DevExpress.Utils.Menu.DXMenuItem("Purge", PurgeItem) { BeginGroup = true };
                menu.Items.Add(item6);
            }

            var item7 = new DevExpress.Utils.Menu.DXMenuItem("Expand All", ExpandAllNodes) { BeginGroup = true };
            menu.Items.Add(item7);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Collapse All", CollapseAllNodes));
            var item8 = new DevExpress.Utils.Menu.DXMenuItem("Print Preview", Print) { BeginGroup = true };
            menu.Items.Add(item8);
        }

        /// <summary>
        /// Only subpackages and components get a Delete item, and only when IsDeletable is set.
        /// Purge follows it without a separator.
        /// </summary>
        private void SubPackageMenuItems(DevExpress.XtraTreeList.Menu.TreeListMenu  menu, BlackpointTreeNode focusedNode)
        {
            var item1 = new DevExpress.Utils.Menu.DXMenuItem(String.Format("Edit {0}",
                GetTypeDescription(focusedNode.NodeType)), EditActiveNode);
            menu.Items.Add(item1);
            item1.BeginGroup = true;
            var item4 = new DevExpress.Utils.Menu.DXMenuItem("Add Package", AddNewPackage) { BeginGroup = true };
            menu.Items.Add(item4);
            var item5 = new DevExpress.Utils.Menu.DXMenuItem("Add Component", AddNewComponent);
            menu.Items.Add(item5);

            if (GeneralSettings.IsComponentView)        // the user cannot add components to the component tree
            {
                item5.Enabled = false;
            }

            if (focusedNode.IsDeletable == true)
            {
                // BeginGroup causes a separator line in the menu
                var item3 = new DevExpress.Utils.Menu.DXMenuItem("Delete", DeleteItem);
                menu.Items.Add(item3);
                item3.BeginGroup = true;
            }
            if (focusedNode.IsPurgeable == true)
            {
                var item6 = new DevExpress.Utils.Menu.DXMenuItem("Purge", PurgeItem);
                menu.Items.Add(item6);
            }

            var item7 = new DevExpress.Utils.Menu.DXMenuItem("Expand All", ExpandAllNodes) { BeginGroup = true };
            menu.Items.Add(item7);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Collapse All", CollapseAllNodes));
            var item8 = new DevExpress.Utils.Menu.DXMenuItem("Print Preview", Print) { BeginGroup = true };
            menu.Items.Add(item8);

        }

        /// <summary>
        /// Components offer no Add items, only edit, delete, purge and view actions.
        /// </summary>
        private void ComponentMenuItems(DevExpress.XtraTreeList.Menu.TreeListMenu  menu, BlackpointTreeNode focusedNode)
        {
            var item1 = new DevExpress.Utils.Menu.DXMenuItem(String.Format("Edit {0}",
                GetTypeDescription(focusedNode.NodeType)), EditActiveNode);
            menu.Items.Add(item1);

            item1.BeginGroup = true;
            if (focusedNode.IsDeletable == true)                //Check for deletable flag on the node
            {
                var item3 = new DevExpress.Utils.Menu.DXMenuItem("Delete", DeleteItem) { BeginGroup = true };
                menu.Items.Add(item3);
            }

            if (focusedNode.IsPurgeable == true)
            {
                var item6 = new DevExpress.Utils.Menu.DXMenuItem("Purge", PurgeItem);
                menu.Items.Add(item6);
            }

            var item7 = new DevExpress.Utils.Menu.DXMenuItem("Expand All", ExpandAllNodes) { BeginGroup = true };
            menu.Items.Add(item7);
            menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Collapse All", CollapseAllNodes));
            var item8 = new DevExpress.Utils.Menu.DXMenuItem("Print Preview", Print) { BeginGroup = true };
            menu.Items.Add(item8);
        }
        #endregion

        #region Edit Thru BMIComponent Menu Functions
        private void ExpandAllNodes(object sender, EventArgs e)
        {
            ExpandAllNodes();
        }

        /// <summary>
        /// In a lazily built tree, ExpandAll would only open the levels built so far. So the nodes
        /// are cleared and the whole tree is rebuilt from _collectedMats with dynamic building off,
        /// then expanded. The flag is then restored, so later rebuilds stay lazy. For example, with
        /// IsBuildDynamically false the tree is already complete and only ExpandAll runs.
        /// BuildCompleteTree clears HasBeenFullyExpanded during the rebuild, so the flag is set
        /// again at the end.
        /// </summary>
        public void ExpandAllNodes()
        {
            if (HasBeenFullyExpanded)
            {
                ExpandAll();
                return;
            }

            // The flag has to be off before BuildCompleteTree, because AddObjectClassNodes and the
            // Build* methods read _isBuildDynamically to decide whether to recurse.
            var saveValue = IsBuildDynamically;
            IsBuildDynamically = false;
            if (saveValue)
            {
                GeneralFormTools.SetWaitCursor();
                BeginUnboundLoad();
                Nodes.Clear();
                BuildCompleteTree(_collectedMats);
                EndUnboundLoad();
                GeneralFormTools.ResetCursor();
            }
            ExpandAll();
            IsBuildDynamically = saveValue;
            HasBeenFullyExpanded = true;
        }

        private void CollapseAllNodes(object sender, EventArgs e)
        {
            CollapseAll();
        }

        private void EmptyGroup(object sender, EventArgs e)
        {
            var focusedNode = FocusedNode as BlackpointTreeNode;
            EmptyGroup(focusedNode, false);

        }

        /// <summary>
        /// Treats the focused node as a single group to remove; its parent supplies the object
        /// class for the promotion.
        /// </summary>
        private void RemoveIndividualFromGroup(object sender, EventArgs e)
        {
            var focusedNode = FocusedNode as BlackpointTreeNode;
            EmptyGroup(focusedNode, true);
        }

        /// <summary>
        /// Dissolves a group into root packages. With singleRemoval false, after a Yes answer each
        /// direct child is cloned with its subtree under the root node and promoted. The original
        /// children are then dropped from the tree and the group's record and node are deleted.
        /// With singleRemoval true, the node itself is cloned under the root and promoted, using
        /// its parent's ParentObjectClassID, and the original is deleted; a childless node is left
        /// as it is. PackageInfo is saved and reloaded at the end.
        /// </summary>
        private void EmptyGroup(BlackpointTreeNode node, bool singleRemoval)
        {
            if (singleRemoval == false)
            {
                var diagResult = MessageBox.Show(
                    "Deleting a group will maintain all packages under the group as root packages. Continue?",
                    "Delete Group", MessageBoxButtons.YesNo);
                if (diagResult == DialogResult.No) return;
            }

            GeneralFormTools.SetWaitCursor();

            int parentClassId;
            if (singleRemoval)
            {
                parentClassId = int.Parse(node.ParentNode.GetValue("ParentObjectClassID").ToString());
            }
            else
            {
                parentClassId = int.Parse(node.GetValue("ParentObjectClassID").ToString());
            }

            var rootNode = node.RootNode as BlackpointTreeNode;
            node.ExpandAll();
            if (node.HasChildren)
            {
                if (singleRemoval)
                {
                    var newNode = DeepClone(node, rootNode, true);
                    PromoteToRootPackage(newNode, parentClassId);
                    var packageData = new PackageData(node);
                    packageData.DeletePackage();
                    node.Delete();
                }
                else
                {
                    for (var i = 0; i < node.Nodes.Count; i++)
                    {
                        var newNode = DeepClone(node.Nodes[i] as BlackpointTreeNode, rootNode, true);
                        PromoteToRootPackage(newNode, parentClassId);
                    }
                    // Removing at index 0 until the group is empty avoids skipping nodes as the
                    // collection shrinks. Only the tree nodes go; the promoted clones now hold
                    // those packages.
                    while (node.HasChildren)
                    {
                        node.Nodes.RemoveAt(0);
                    }
                }
            }
            if (singleRemoval == false)
            {
                var packageData = new PackageData(node);
                packageData.DeletePackage();
                node.Delete();
            }

            // The package changes made above are saved to PackageInfo and then read back into
            // MasterData.
            MasterData.SaveTable("PackageInfo");
            MasterData.LoadTable("PackageInfo");
            GeneralFormTools.ResetCursor();
        }

        /// <summary>
        /// Writes a cloned node back as a root package of the given object class. A one-row table
        /// with the PackageInfo schema is filled from the node's Description, Code, Notes and
        /// PackageID, with the given object class as ParentObjectClassID. That table goes to
        /// PackageData as TransferPackageTable before WritePackageData, and the node is then
        /// refreshed and retyped.
        /// </summary>
        private void PromoteToRootPackage(BlackpointTreeNode newNode, int objectType)
        {
            var newPackage = new PackageData(newNode) { NodeType = NodeTypeClass.ROOTPACKAGE_CLASS };

            // clone the row into a new data table so that we could change its parent
            DataRow dataRow = null;
            var dt = new DataTable("PackageInfo");
            var source = MasterData.MasterBOMDataSet.Tables["PackageInfo"];

            var table = source.Clone();
            dataRow = table.NewRow();
            dataRow["PackageDescription"] = newNode["Description"];
            dataRow["AutodeskCode"] = newNode["Code"];
            dataRow["Notes"] = newNode["Notes"];
            dataRow["ParentObjectClassID"] = objectType;
            table.Rows.Add(dataRow);

            table.Columns["PackageID"].AutoIncrement = false;                                   // Disable auto increment so the PackageID is managed here rather than by the dataset.
            table.Columns["PackageID"].ReadOnly = false;

            // The row was added while PackageID was still read-only, and assigning a read-only
            // column of an added row throws. So this assignment comes after the column is
            // unlocked.
            dataRow["PackageID"] = newNode["PackageID"];

            newPackage.TransferPackageTable = table;
            newPackage.WritePackageData(false);
            newNode.RefreshNodeData(false);

            // go through all the children too, if subroot package

            newNode.NodeType = NodeTypeClass.ROOTPACKAGE_CLASS;
            // The direct (int) unboxing requires the node's PackageID cell to hold an int.
            RefreshSimilarNodes(newNode, (int)newNode["PackageID"], true);
        }

        private void EditActiveNode(object sender, EventArgs e)
        {
            var focusedNode = FocusedNode as BlackpointTreeNode;
            EditNode(focusedNode);
        }

        /// <summary>
        /// Every group and package kind opens the package editor and a component opens the
        /// component editor; an object-class node opens nothing. focusedNode must not be null.
        /// </summary>
        private void EditNode(BlackpointTreeNode focusedNode)
        {
            if (focusedNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS ||
                focusedNode.NodeType == NodeTypeClass.SUBPACKAGE_CLASS ||
                focusedNode.NodeType == NodeTypeClass.ROOTGROUP_CLASS ||
                focusedNode.NodeType == NodeTypeClass.SUBGROUP_CLASS ||
                focusedNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS)
            {
                EditPackageData(focusedNode);
            }
            else if (focusedNode.NodeType == NodeTypeClass.COMPONENT_CLASS)
            {
                EditComponentData();
            }
        }

        /// <summary>
        /// Deletes every node that GetNodesFromPackageId_Operation reports for packageID, in
        /// reverse order of discovery, then saves and reloads PackageInfo. No package record is
        /// deleted here.
        /// </summary>
        public void DeletePackageNode(int packageID)
        {
            var proxy = new GetNodesFromPackageId_Operation();
            proxy.PackageID = packageID;
            NodesIterator.DoOperation(proxy);
            for (var i = proxy.FoundNodes.Count - 1; i >= 0; i--)
            {
                proxy.FoundNodes[i].Delete();
            }
            MasterData.SaveTable("PackageInfo");
            MasterData.LoadTable("PackageInfo");
        }

        /// <summary>
        /// Finds the top-level node whose Id equals parentClassId; if several match, the last one
        /// wins. A root package node for newPackageID is appended under it, together with its
        /// subpackages and subcomponents. If no node matches, parentNode stays null and AppendNode
        /// adds the package at the top level.
        /// </summary>
        public void AddPackageNode(int parentClassId, int newPackageID)
        {
            BlackpointTreeNode parentNode = null;
            for (var i = 0; i < Nodes.Count; i++)
            {
                if (Convert.ToInt32(Nodes[i].GetValue("Id")) == parentClassId)
                {
                    parentNode = Nodes[i] as BlackpointTreeNode;
                }
            }
            var newNode = AppendNode(new object[] { "" }, parentNode) as BlackpointTreeNode;
            newNode.NodeType = NodeTypeClass.ROOTPACKAGE_CLASS;
            newNode.SetValue("Id", newPackageID);
            newNode.SetValue("PackageID", newPackageID);
            newNode.RefreshNodeData(false);
            BuildSubPackages(newPackageID, newNode);
            BuildSubComponents(newPackageID, newNode);
        }

        /// <summary>
        /// Opens the package editor as a modal dialog with the shared BU selector. FormClosed fires
        /// before ShowDialog returns, so frmClosed has already refreshed the tree when this method
        /// ends.
        /// </summary>
        private void EditPackageData(BlackpointTreeNode focusedNode)
        {
            var isNewPackage = false;
            var packageEditor = new frmPackageData(focusedNode, _collectedMats, isNewPackage, false, _ucSelectBUInstance);
            packageEditor.FormClosed += frmClosed;      // refreshes the tree to show the saved modifications
            packageEditor.ShowDialog();
        }

        /// <summary>
        /// Works on FocusedNode rather than a parameter, and LoadData receives that node's
        /// SubComponentID before the dialog is shown.
        /// </summary>
        private void EditComponentData()
        {
            var componentEditor = new frmComponentData(FocusedNode as BlackpointTreeNode, _collectedMats, false, _ucSelectBUInstance);
            componentEditor.LoadData(Convert.ToInt32(FocusedNode.GetValue("SubComponentID")));
            componentEditor.FormClosed += frmClosed;        // refreshes the tree to show the saved modifications
            componentEditor.ShowDialog();
        }

        #endregion

        #region Edit New BMIComponent Menu Functions

        /// <summary>
        /// Appends an empty node under the focused node first, so the editor works on a real node:
        /// a ROOTGROUP under an object class, or a SUBGROUP anywhere else. The editor opens
        /// modeless and without the BU selector. If it closes without OK, frmClosed deletes the new
        /// node.
        /// </summary>
        private void AddNewGroup(object sender, EventArgs e)
        {
            var sw = new Stopwatch();
            sw.Start();

            GeneralFormTools.SetWaitCursor();
            bool isNewPackage = true;
            string code = "";

            var newNode = AppendNode(new object[] { code }, FocusedNode) as BlackpointTreeNode;
            if ((FocusedNode as BlackpointTreeNode).NodeType == NodeTypeClass.OBJECT_CLASS)
            {
                newNode.NodeType = NodeTypeClass.ROOTGROUP_CLASS;
            }
            else
            {
                newNode.NodeType = NodeTypeClass.SUBGROUP_CLASS;
            }
            var ed = new frmPackageData(newNode, _collectedMats, isNewPackage, false, null);
            ed.FormClosed += frmClosed;
            ed.Show();
            ed.BringToFront();
            sw.Stop();
            GeneralFormTools.ResetCursor();
        }

        /// <summary>
        /// Picks the new node's kind from the focused node: an object class gives ROOTPACKAGE, a
        /// group gives SUBROOTPACKAGE, and any other node gives SUBPACKAGE. The modeless editor
        /// then fills it in, and frmClosed keeps or removes it.
        /// </summary>
        private void AddNewPackage(object sender, EventArgs e)
        {
            GeneralFormTools.SetWaitCursor();
            bool isNewPackage = true;
            string code = "";
            var newNode = AppendNode(new object[] { code }, FocusedNode) as BlackpointTreeNode;
            if ((FocusedNode as BlackpointTreeNode).NodeType == NodeTypeClass.OBJECT_CLASS)
            {
                newNode.NodeType = NodeTypeClass.ROOTPACKAGE_CLASS;
            }
            else if ((FocusedNode as BlackpointTreeNode).NodeType == NodeTypeClass.ROOTGROUP_CLASS ||
                (FocusedNode as BlackpointTreeNode).NodeType == NodeTypeClass.SUBGROUP_CLASS)
            {
                newNode.NodeType = NodeTypeClass.SUBROOTPACKAGE_CLASS;
            }
            else
            {
                newNode.NodeType = NodeTypeClass.SUBPACKAGE_CLASS;
            }

            var ed = new frmPackageData(newNode, _collectedMats, isNewPackage, false, null);
            ed.FormClosed += frmClosed; // refreshes the tree to show the saved modifications
            ed.Show();
            GeneralFormTools.SetWaitCursor();
        }

        /// <summary>
        /// Appends an empty COMPONENT node and opens the component editor modeless on its component
        /// tab. As with the other Add handlers, a close without OK makes frmClosed delete the node
        /// again.
        /// </summary>
        private void AddNewComponent(object sender, EventArgs e)
        {
            string code = "";
            var newNode = AppendNode(new object[] { code }, FocusedNode) as BlackpointTreeNode;
            newNode.NodeType = NodeTypeClass.COMPONENT_CLASS;
            var ed = new frmComponentData(newNode, _collectedMats, true, null);
            ed.tabControl1.SelectedTab = ed.tabComponent;
            ed.Show();
            ed.FormClosed += frmClosed;
        }

        /// <summary>
        /// Shared close handler for both editors. The sender's type selects the node, the new-item
        /// flag and the id (PackageID for the package editor, ComponentID for the component
        /// editor). On OK the node is refreshed, expanded and focused. Any other result deletes the
        /// node when it was new. The sender must be one of the two editor forms.
        /// </summary>
        private void frmClosed(object sender, FormClosedEventArgs e)
        {
            var form = sender as Form;
            int id;

            var activeEditor = sender as frmPackageData;
            var componentEditor = sender as frmComponentData;

            BlackpointTreeNode activeNode = null;
            bool isNewPackageOrComponent;
            if (activeEditor != null)
            {
                activeNode = activeEditor.ActiveNode;
                isNewPackageOrComponent = activeEditor.IsNewPackage;
                id = Convert.ToInt32(activeNode.GetValue("PackageID"));
            }
            else
            {
                activeNode = componentEditor.ActiveNode;
                isNewPackageOrComponent = componentEditor.IsNewComponent;
                id = Convert.ToInt32(activeNode.GetValue("ComponentID"));
            }

            if (form.DialogResult.Equals(DialogResult.OK))
            {
                // commit changes to memory
                activeNode.RefreshNodeData(false);
                activeNode.Expanded = true;
                FocusedNode = activeNode;
                // A new item refreshes its parent's PackageID only when the parent is a
                // ROOTPACKAGE or SUBPACKAGE. For example, a new component under a SUBROOTPACKAGE,
                // or a new package under a group, refreshes only its own node. An edited item
                // refreshes its own id without recursion.
                if (isNewPackageOrComponent)
                {
                    var parentNode = (BlackpointTreeNode)activeNode.ParentNode;
                    if (parentNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS ||
                        parentNode.NodeType == NodeTypeClass.SUBPACKAGE_CLASS)
                    {
                        var parentPackageId = Convert.ToInt32(parentNode.GetValue("PackageID"));
                        RefreshSimilarNodes(parentNode, parentPackageId, isNewPackageOrComponent);
                    }
                }
                else
                {
                    RefreshSimilarNodes(activeNode, id, isNewPackageOrComponent);
                }
            }
            else
            {
                // discard the changes
                if (activeNode != null && isNewPackageOrComponent)
                {
                    // Removes the placeholder node that AddNewGroup, AddNewPackage or
                    // AddNewComponent appended, so a cancelled add leaves no node behind.
                    activeNode.Delete();
                }
            }
        }

        #endregion

        /// <summary>
        /// Entry point for filling the tree. It stores collectedMats, clears HasBeenFullyExpanded
        /// and adds the object-class level in one unbound load; unless the tree is built
        /// dynamically, everything below is added too. Existing nodes are not cleared, because
        /// AddObjectClassNodes reuses any object-class node whose Code matches. AutoWidth is turned
        /// off so the widths from BestFitColumns are kept.
        /// </summary>
        public void BuildCompleteTree(SyneTo.BOM.CollectedMaterials collectedMats)
        {
            HasBeenFullyExpanded = false;
            _collectedMats = collectedMats;
            BeginUnboundLoad();
            AddObjectClassNodes();
            EndUnboundLoad();
            OptionsView.AutoWidth = false;
            BestFitColumns();
        }

        /// <summary>
        /// Adds one top-level node per item definition, skipping ID 0 and common definitions. An
        /// existing top-level node whose Code equals the definition's name is reused instead of
        /// being added again. The node's root packages are built at once unless the tree is built
        /// dynamically.
        /// </summary>
        private void AddObjectClassNodes()
        {
            var itemList = MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionary.Values.ToList();

            foreach (var definition in itemList)
            {
                if (definition.ItemDefinitionId == 0 || definition.IsCommon()) continue;

                var objectClassFound = false;
                BlackpointTreeNode newObjectClassNode = null;
                foreach (BlackpointTreeNode treenode in Nodes)
                {
                    // The (object) cast makes Equals compare the boxed cell value with the name,
                    // so a string Code equal to the name matches.
                    if (((object)treenode.GetValue("Code")).Equals(definition.Name))
                    {
                        objectClassFound = true;
                        newObjectClassNode = treenode;
                        break;
                    }
                }
                if (objectClassFound == false)
                {
                    // new object[1] starts the node with a single null value, and the named fields
                    // are set below. HasChildren = true shows an expand button before any package
                    // node exists, which a lazy build needs.
                    newObjectClassNode = AppendNode(new object[1], null) as BlackpointTreeNode;
                    newObjectClassNode.NodeType = NodeTypeClass.OBJECT_CLASS;
                    newObjectClassNode.SetValue("Key", definition.ItemDefinitionId);
                    newObjectClassNode.SetValue("Type", (int)ItemDefinitions.ItemType.BmiObject);
                    newObjectClassNode.SetValue("Id", definition.ItemDefinitionId);
                    newObjectClassNode.SetValue("Code", definition.Name);                           //setting the code name for the object to the object type name
                    newObjectClassNode.SetValue("Description", definition.Name);
                    newObjectClassNode.ImageIndex = -1;
                    newObjectClassNode.SelectImageIndex = -1;
                    newObjectClassNode.HasChildren = true;
                }
                if (_isBuildDynamically == false)
                {
                    BuildRootPackages(definition.ItemDefinitionId, newObjectClassNode);
                }
            }
        }

        /// <summary>
        /// Adds the PackageInfo rows whose ParentObjectClassID is objectClassId and whose
        /// PackageType is root package or root group, sorted by PackageDescription. For example,
        /// objectClassId 5 gives the filter "ParentObjectClassID = 5 AND (PackageType = 3 OR
        /// PackageType=2)". Each node is typed from its stored PackageType, so groups and packages
        /// come out of the same pass.
        /// </summary>
        public void BuildRootPackages(int objectClassId, TreeListNode objectClassNode)
        {
            var rootPackageTable = MasterData.MasterBOMDataSet.Tables["PackageInfo"];
            var rootPackages = new DataView();
            rootPackages = new DataView(rootPackageTable);
            rootPackages.RowFilter = String.Format("ParentObjectClassID = {0} AND (PackageType = {1} OR PackageType={2})", objectClassId,
                (int)NodeTypeClass.ROOTPACKAGE_CLASS, (int)NodeTypeClass.ROOTGROUP_CLASS);
            rootPackages.Sort = "PackageDescription";

            BeginUnboundLoad();

            for (var i = 0; i <= rootPackages.Count - 1; i++)
            {
                var packageId = Convert.ToInt32(rootPackages[i].Row["PackageID"]);
                var code = "";

                var newPackageNode = AppendNode(new object[] { code }, objectClassNode) as BlackpointTreeNode;
                var packageType = Convert.ToInt32(rootPackages[i].Row["PackageType"]);
                newPackageNode.FillData((NodeTypeClass)packageType, packageId);
                newPackageNode.HasChildren = false;

                // Only the first row marks the parent as having children; a parent with no
                // matching rows keeps the flag it already had.
                if (i == 0)
                {
                    newPackageNode.ParentNode.HasChildren = true;
                }

                // In a lazy build the node only gets an expand button; its subpackages and
                // components are not added here.
                if (_isBuildDynamically)
                {
                    newPackageNode.HasChildren = true;
                }
                else
                {
                    BuildSubPackages(packageId, newPackageNode);
                    BuildSubComponents(packageId, newPackageNode);
                }
            }
            EndUnboundLoad();
        }

        /// <summary>
        /// Adds one SUBPACKAGE node per SubPackages row linked to parentPackageId. In a full build
        /// each valid child recurses on its MiniPackageID, the package its link points to, so
        /// nesting follows the chain of links. Afterwards every invalid child of packageNode is
        /// logged as a warning and shown to the user. It is then deleted from the database and the
        /// SubPackages table and removed from the tree.
        /// </summary>
        public void BuildSubPackages(int parentPackageId, TreeListNode packageNode)
        {
            var subPackageTable = MasterData.MasterBOMDataSet.Tables["SubPackages"];
            var subPackages = new DataView(subPackageTable);
            subPackages.RowFilter = "PackageID =" + parentPackageId.ToString();
            for (int i = 0; i <= subPackages.Count - 1; i++)
            {
                int subPackageId = Convert.ToInt32(subPackages[i].Row["SubPackageID"]);
                string code = "";
                var newSubPackageNode = AppendNode(new object[] { code }, packageNode) as BlackpointTreeNode;
                newSubPackageNode.FillData(NodeTypeClass.SUBPACKAGE_CLASS, subPackageId);
                newSubPackageNode.HasChildren = false;
                if (newSubPackageNode.IsValidNode)
                {
                    if (i == 0)
                    {
                        newSubPackageNode.ParentNode.HasChildren = true;
                    }
                    if (_isBuildDynamically)
                    {
                        newSubPackageNode.HasChildren = true;
                    }
                    else
                    {
                        // The MiniPackageID, not the link's own ID, is the package whose contents
                        // fill this node.
                        var miniPackageId = Convert.ToInt32(newSubPackageNode.GetValue("MiniPackageID"));
                        BuildSubPackages(miniPackageId, newSubPackageNode);
                        BuildSubComponents(miniPackageId, newSubPackageNode);
                    }
                }
            }


            // Clean up bad records found while loading the package and delete them from the database
            var rowsDeleted = false;
            // Walks backwards, so deleting a node does not shift the children that are still to be
            // checked.
            for (var i = (packageNode.Nodes.Count - 1); i >= 0; i--)
            {
                var commentLine = string.Empty;
                var tcn = packageNode.Nodes[i] as BlackpointTreeNode;
                if (tcn.IsValidNode) continue;
                var subPackageId = Convert.ToInt32(tcn.GetValue("Id"));
                var parentId = Convert.ToInt32(tcn.GetValue("PackageID"));
                var childId = Convert.ToInt32(tcn.GetValue("MiniPackageID"));
                // A link whose parent and target IDs are equal would recurse into itself, so it
                // gets the self-reference message. Any other invalid link is reported as pointing
                // to an invalid package record.
                if (parentId == childId)
                {
                    commentLine = string.Format(
                        "Found a bad subpackage record (ID = {0} Name = {1}) that self-references itself, causing a circular loop to itself with package Id = {2}",
                        subPackageId, packageNode.GetValue("Code"), childId);
                }
                else
                {
                    commentLine = string.Format(
                        "Found a bad subpackage record (ID = {0} Name = {1}) that points to an invalid package record (ID = {2})",
                        subPackageId, packageNode.GetValue("Code"), childId);
                }
                commentLine += string.Format("{0}{0}Deleting from the database.", Environment.NewLine);
                SBErrorLog.CreateEntryAndNotify(eErrorType.Warning, "BlackpointTreeList", "BuildSubPackages", "Found bad record", commentLine);
                MessageBox.Show(commentLine);
                DatabaseServiceWrapper.DeleteSubPackage(subPackageId, 0);
                //This removes the bad row from the master data table
                MasterData.MasterBOMDataSet.Tables["SubPackages"].Rows.Find(subPackageId).Delete();
                tcn.Delete();
                rowsDeleted = true;
            }
            if (rowsDeleted)
            {
                //accept the deleted rows so that updatebatch does not update the deleted row by attempting to delete it
                MasterData.MasterBOMDataSet.Tables["SubPackages"].AcceptChanges();
            }
        }

        /// <summary>
        /// Adds one COMPONENT node per SubComponents row for parentPackageId, then checks every
        /// child of packageNode for invalid nodes. Each bad record is logged as a message. It is
        /// deleted from the database, the SubComponents table and the tree only when the view is
        /// not the component view, so in component view the bad node stays visible.
        /// </summary>
        public void BuildSubComponents(int parentPackageId, TreeListNode packageNode)
        {
            var subComponentTable = MasterData.MasterBOMDataSet.Tables["SubComponents"];
            var subComponents = new DataView(subComponentTable);
            subComponents.RowFilter = "PackageID =" + parentPackageId.ToString();
            for (int i = 0; i <= subComponents.Count - 1; i++)
            {
                var subComponentId = Convert.ToInt32(subComponents[i].Row["SubComponentID"]);
                var code = "";
                var newSubComponentNode = AppendNode(new object[] { code }, packageNode) as BlackpointTreeNode;
                newSubComponentNode.FillData(NodeTypeClass.COMPONENT_CLASS, subComponentId);
                newSubComponentNode.HasChildren = false;
            }

            // Clean up bad records found while loading the package and delete them from the database
            var rowsDeleted = false;
            for (var i = (packageNode.Nodes.Count - 1); i >= 0; i--)
            {
                var tcn = packageNode.Nodes[i] as BlackpointTreeNode;
                if (!tcn.IsValidNode)
                {
                    var subComponentId = Convert.ToInt32(tcn.GetValue("Id"));
                    var componentId = Convert.ToInt32(tcn.GetValue("ComponentID"));
                    var commentLine = string.Format(
                        "Found a bad subcomponent record (ID = {0} Name = {1}) that points to an invalid component record (ID = {2})",
                        subComponentId, packageNode.GetValue("Code"), componentId);
                    // The "Deleting" note is added only when the deletion below will actually
                    // happen.
                    if (GeneralSettings.IsComponentView == false)
                    {
                        commentLine += "\n\nDeleting from the database.";
                    }
                    SBErrorLog.CreateEntryAndNotify(eErrorType.Message, "BlackpointTreeList", "BuildSubComponents", "Found Bad Record", commentLine);
                    if (GeneralSettings.IsComponentView == false)
                    {
                        DatabaseServiceWrapper.DeleteSubComponentCustomData(subComponentId);
                        DatabaseServiceWrapper.DeleteSubComponent(subComponentId);
                        MasterData.MasterBOMDataSet.Tables["SubComponents"].Rows.Find(subComponentId).Delete();
                        tcn.Delete();
                    }
                    rowsDeleted = true;
                }
            }
            if (rowsDeleted && GeneralSettings.IsComponentView == false)
            {
                //accept the deleted rows so that updatebatch does not update the deleted row by attempting to delete it
                MasterData.MasterBOMDataSet.Tables["SubComponents"].AcceptChanges();
            }
        }

        /// <summary>
        /// Finds the object-class node whose Id equals objectType. Each of its direct children
        /// whose PackageID is in packageIDs is expanded, refreshed and focused, so with several
        /// matches the last one keeps the focus. In a lazy tree whose class node has no children
        /// yet, its root packages are built first. The HashSet keeps each membership test
        /// constant-time.
        /// </summary>
        public void ExpandRootPackage(List<int> packageIDs, int objectType)
        {
            var packageHashSet = new HashSet<int>(packageIDs);
            for (var objectClassNodeIter = 0; objectClassNodeIter < Nodes.Count; objectClassNodeIter++)
            {
                var nodeId = int.Parse(Nodes[objectClassNodeIter]["Id"].ToString());
                if (nodeId == objectType)
                {
                    if (_isBuildDynamically && Nodes[objectClassNodeIter].Nodes.Count == 0)
                    {
                        BuildRootPackages(nodeId, Nodes[objectClassNodeIter]);
                    }
                    for (var nodeIter = 0; nodeIter < Nodes[objectClassNodeIter].Nodes.Count; nodeIter++)
                    {
                        if (Nodes[objectClassNodeIter].Nodes[nodeIter]["PackageID"] != null &&
                            packageHashSet.Contains((int)Nodes[objectClassNodeIter].Nodes[nodeIter]["PackageID"]))
                        {
                            Nodes[objectClassNodeIter].Nodes[nodeIter].Expanded = true;
                            RefreshSimilarNodes(Nodes[objectClassNodeIter].Nodes[nodeIter] as BlackpointTreeNode, Nodes[objectClassNodeIter].Nodes[nodeIter].Id, true); // Refreshes the matching nodes and focuses this one.
                            FocusedNode = Nodes[objectClassNodeIter].Nodes[nodeIter];
                        }
                    }
                }
            }
        }

        // Finds a package by its name under the given object type and selects it
        public bool ExpandPackage(string packageName, string objectType)
        {
            // Only the first object-class node whose GetObjectClass equals objectType is searched.
            // The method returns after that node whether or not the package was found, and
            // collapses the class again when it wasn't. Root packages directly under the class,
            // and those inside groups, are matched by Code.
            var foundNode = false;
            foreach (BlackpointTreeNode objectClassNodeIter in Nodes)
            {
                if (objectClassNodeIter.GetObjectClass(objectClassNodeIter).Equals(objectType) == false) continue;
                objectClassNodeIter.Expanded = true;
                {
                    var tmpObjectClassNode = objectClassNodeIter as BlackpointTreeNode;

                    foreach (BlackpointTreeNode rootPackageNodeIter in tmpObjectClassNode.Nodes.ToList())
                    {
                        foundNode = CheckForRootPackageUnderNode(rootPackageNodeIter, packageName);
                        if (foundNode)
                        {
                            foundNode = true;
                            return foundNode;
                        }
                    }
                    objectClassNodeIter.Expanded = false;
                    return foundNode;
                }
            }
            return foundNode;
        }

        /// <summary>
        /// Depth-first search for a root or subroot package whose Code equals packageName, ignoring
        /// case. The match is selected and expanded. Groups are opened while they are searched and
        /// closed again when nothing under them matched, so only the path to the match stays open.
        /// For example, searching "frame" finds a root package with Code "FRAME" inside a subgroup
        /// and leaves the group and the subgroup expanded.
        /// </summary>
        private bool CheckForRootPackageUnderNode(BlackpointTreeNode topNode, string packageName)
        {
            var foundNode = false;

            if (topNode.NodeType == NodeTypeClass.ROOTPACKAGE_CLASS || topNode.NodeType == NodeTypeClass.SUBROOTPACKAGE_CLASS)
            {
                if (string.Compare(((object)topNode["Code"]).ToString(), packageName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    topNode.Selected = true;
                    foundNode = true;
                    topNode.Expanded = true;
                    return foundNode;
                }
            }
            if (topNode.NodeType == NodeTypeClass.ROOTGROUP_CLASS || topNode.NodeType == NodeTypeClass.SUBGROUP_CLASS)
            {
                topNode.Expanded = true;
                for (var t = 0; t < topNode.Nodes.Count; t++)
                {
                    var layerDown = topNode.Nodes[t] as BlackpointTreeNode;
                    // Components are skipped, and package nodes reached here are only compared,
                    // not searched further down.
                    if (layerDown.NodeType != NodeTypeClass.COMPONENT_CLASS)
                    {
                        foundNode = CheckForRootPackageUnderNode(layerDown, packageName);
                        if (foundNode)
                        {
                            break;
                        }
                    }
                }
                if (foundNode == false)
                {
                    topNode.Expanded = false;
                }
            }
            return foundNode;
        }
    }
}
