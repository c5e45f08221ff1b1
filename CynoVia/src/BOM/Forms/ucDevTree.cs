/*
 * Hosts a BlackpointTreeList that shows collected materials as a tree of object classes, packages
 * and components. Loading the control builds the top of the tree from the CollectedMaterials
 * passed to the constructor. Child nodes are created lazily the first time a node is expanded,
 * chosen by the node's type. RebuildTree clears the tree and builds it again from the same
 * collection, and a context-menu item hides every column except Code.
 */
using DevExpress.XtraPrinting;
using LANROTROBlackpointGeneral.Tools;
using SyneTo;
using SyneTo.BOM;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoVia.BOM.Forms
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using SyneTo.BOM;
    using SyneTo;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;

    /// <summary>
    /// User Control for Tree list view
    /// </summary>
    public partial class ucDevTree : DevExpress.XtraEditors.XtraUserControl
    {
        #region Defines

        /// <summary>
        /// Source for BuildCompleteTree; the observer-only constructor leaves it null, and that
        /// null is what BuildTree then passes.
        /// </summary>
        private CollectedMaterials _collectedMats;
        private IMaterialManagerObserver _observer;

        private System.ComponentModel.IContainer components;
        public BlackpointTreeList treeList1;
        /// <summary>
        /// BeforeExpand reads node values by the cell names Id, Type and PackageID rather than
        /// through these column fields.
        /// </summary>
        private TreeListColumn Key;
        private TreeListColumn Description;
        private TreeListColumn Type;
        private TreeListColumn Code;
        private TreeListColumn Id;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor with observer only
        /// </summary>
        public ucDevTree(IMaterialManagerObserver ob)
        {
            this.InitializeComponent();
            this._observer = ob;
        }

        /// <summary>
        /// Constructor for class
        /// </summary>
        /// <param name="collectedMats"></param>
        /// <param name="observer"></param>
        public ucDevTree(CollectedMaterials collectedMats, IMaterialManagerObserver observer)
        {
            InitializeComponent();
            _collectedMats = collectedMats;
            _observer = observer;
        }

        #endregion

        #region Events

        //Fires when form is loaded
        private void ucDevTree_Load(object sender, EventArgs e)
        {
            // Builds on Load rather than in the constructor, so the tree is filled just before the
            // control is first shown.
            BuildTree();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Build the tree this is the entry point for 
        /// a tree that has no expansion
        /// </summary>
        public void BuildTree()
        {
            // Set before building so that BeforeExpand fills children on demand; while it is false
            // the expand handler does nothing.
            this.treeList1.IsBuildDynamically = true;
            this.treeList1.BuildCompleteTree(_collectedMats);
            this.treeList1.Dock = DockStyle.Fill;
            this.treeList1.OptionsView.AutoWidth = false;      
            this.treeList1.OptionsBehavior.Editable = false;
            // Allows several rows to be selected, and they stay selected when clicked.
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.OptionsSelection.MultiSelectMode = TreeListMultiSelectMode.RowSelect;
            this.treeList1.OptionsBehavior.KeepSelectedOnClick = true;
            this.treeList1.BestFitColumns();
        }

        /// <summary>
        /// Rebuild the tree because something changed
        /// </summary>
        public void RefreshData()
        {
            RebuildTree();
        }

        /// <summary>
        /// Rebuild the tree. This happnes when the tree needs to be refreashed 
        /// have the more advanced tree view to quickly build the tree
        /// </summary>
        public void RebuildTree()
        {
            //Start Clean
            this.treeList1.Nodes.Clear();

            // Rebuilds from the same _collectedMats without reapplying the option settings from
            // BuildTree; IsBuildDynamically keeps its current value.
            this.treeList1.BuildCompleteTree(_collectedMats);
        }

        //Build the required tree branching for a more advanced tree view
        private void treeList1_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // Each guard skips lazy loading: dynamic mode off, no node, or children already
            // present. A node therefore loads its children only on its first expand; an object
            // class expanded, collapsed and expanded again returns at the Count check.
            if (this.treeList1.IsBuildDynamically == false) { return; }
            if (e.Node == null || e.Node.Nodes == null) { return; }
            if (e.Node.Nodes.Count > 0) { return; }

            this.treeList1.SetFocusedNode(e.Node);
            this.treeList1.SetFocusedNode(e.Node);
            this.treeList1.SetFocusedNode(e.Node);

            // The wait cursor and the unbound-load bracket wrap the node additions and are closed
            // in reverse order at the end.
            GeneralFormTools.SetWaitCursor();
            this.treeList1.BeginUnboundLoad();
            // The node's Id and Type cells decide what is built; Type must hold a boxed
            // NodeTypeClass or the cast throws.
            int foc_Id = Convert.ToInt32(e.Node.GetValue("Id"));
            BlackpointTreeList.NodeTypeClass foc_type
                = (BlackpointTreeList.NodeTypeClass)e.Node.GetValue("Type");
            switch (foc_type)
            {
                // Object class nodes get their root packages, keyed by the node's Id.
                case BlackpointTreeList.NodeTypeClass.OBJECT_CLASS:
                    this.treeList1.BuildRootPackages(foc_Id, e.Node);
                    break;
                // Root groups and root packages get both sub-packages and components under their
                // Id.
                case BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS:
                case BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS:
                    this.treeList1.BuildSubPackages(foc_Id, e.Node);
                    this.treeList1.BuildSubComponents(foc_Id, e.Node);
                    break;
                // Lower levels key their children by the PackageID cell instead of Id.
                case BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS:
                case BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS:
                case BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS:
                    int focPackage_Nbr = Convert.ToInt32(e.Node.GetValue("PackageID"));
                    this.treeList1.BuildSubPackages(focPackage_Nbr, e.Node);
                    this.treeList1.BuildSubComponents(focPackage_Nbr, e.Node);
                    break;
                // Components are leaves, so nothing is added.
                case BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS:
                    break;
            }

            //Reset cursor
            this.treeList1.EndUnboundLoad();
            GeneralFormTools.ResetCursor();
        }

        /// <summary>
        /// Show reset layout menu item
        /// </summary>
        private void treeList1_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            // Added to whatever menu the tree shows, starting a new group separated from the items
            // above.
            DevExpress.Utils.Menu.DXMenuItem item = new DevExpress.Utils.Menu.DXMenuItem("Reset Layout", ResetLayout);
            item.BeginGroup = true;
            e.Menu.Items.Add(item);
        }

        /// <summary>
        /// Handle event to reset layout
        /// </summary>
        protected void ResetLayout(object sender, EventArgs e)
        {
            // Hides every column and then shows Code alone; the other columns stay hidden until
            // they are shown again.
            foreach (TreeListColumn col in this.treeList1.Columns)
            {
                col.Visible = false;
            }
            this.treeList1.Columns["Code"].Visible = true;
        }

        // Dispose of components
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on explicit disposal, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
