/*
 * Tree-list nodes that fill their cells from the package, subpackage and component tables of
 * MasterData.MasterBOMDataSet, plus node-iterator operations and an option-condition combo box
 * used with that tree. A node's NodeType and _id choose which tables FillData reads.
 * RefreshNodeData re-reads the id from the node's own cells and can rebuild children through
 * BlackpointTreeList before refilling. The three operation classes collect matching nodes by
 * PackageID or ComponentID during a tree walk and act only in FinalizeOperation, wrapping deletes
 * or refreshes in one unbound-load batch. The combo box turns typed option strings into condition
 * ids and adds a condition row when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System.Windows.Forms;
using System.Data;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Tools;
using VelnoVex;
using VelnoVex.Tools;
using VelnoVex.EntityFramework;
using System.Drawing;

namespace CynoVia.BOM.Forms
{
    #region TreeListOperation Classes

    /// <summary>
    /// Collects the package nodes whose PackageID cell equals PackageID; the caller reads
    /// FoundNodes after the walk.
    /// </summary>
    class GetNodesFromPackageId_Operation : TreeListOperation
    {
        /// <summary>
        /// Any negative value, including this default, makes Execute return at once, so FoundNodes
        /// stays empty.
        /// </summary>
        public int PackageID = -1;
        public List<BlackpointTreeNode> FoundNodes = new List<BlackpointTreeNode>();

        public override void Execute(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (PackageID < 0)
                return;

            // A direct cast, so every visited node must be a BlackpointTreeNode or an
            // InvalidCastException is thrown.
            BlackpointTreeNode bpNode = (BlackpointTreeNode)node;
            // Only ROOTPACKAGE and SUBPACKAGE nodes are compared; group and SUBROOTPACKAGE nodes
            // are never collected.
            if (bpNode.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS || bpNode.NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS)
            {
                // Convert.ToInt32 turns a null cell into 0, so a node with no PackageID matches a
                // search for 0.
                if (Convert.ToInt32(bpNode.GetValue("PackageID")) == PackageID)
                    FoundNodes.Add(bpNode);
            }
        }
    }

    /// <summary>
    /// Finds every node that refers to the same component or package id as the trigger node, then
    /// deletes them all once the walk is done.
    /// </summary>
    class PurgeNodes_Operation : TreeListOperation
    {
        private BlackpointTreeNode _triggerNode;
        private int _id;
        private List<BlackpointTreeNode> _deleteNodeList = new List<BlackpointTreeNode>();

        public PurgeNodes_Operation(BlackpointTreeNode triggerNode, int id)
        {
            _id = id;
            _triggerNode = triggerNode;
        }


        public override void Execute(TreeListNode checkNode)
        {
            int checkId = -1;
            BlackpointTreeNode bpNode = checkNode as BlackpointTreeNode;

            // A component trigger compares only component nodes by ComponentID. Any other trigger
            // compares the five package and group types by PackageID. A component trigger never
            // matches package nodes, and a package trigger never matches components.
            if (_triggerNode.NodeType == BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS && bpNode.NodeType == BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS)
            {
                if (bpNode.GetValue("ComponentID") != null)
                    checkId = Convert.ToInt32(bpNode.GetValue("ComponentID"));
            }
            else if (_triggerNode.NodeType != BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS
                       && (bpNode.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS
                       || bpNode.NodeType == BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS
                       || bpNode.NodeType == BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS
                       || bpNode.NodeType == BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS
                       || bpNode.NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS))
            {
                if (bpNode.GetValue("PackageID") != null)
                    checkId = Convert.ToInt32(bpNode.GetValue("PackageID"));
            }

            // checkId stays -1 for unrelated node types or null cells, so those nodes only match
            // when _id is itself -1.
            if (checkId == _id)
                _deleteNodeList.Add(bpNode);
        }

        /// <summary>
        /// Deletion waits until here so the node collections are not changed while the iterator is
        /// still walking them.
        /// </summary>
        public override void FinalizeOperation()
        {
            if (_deleteNodeList.Count == 0)
                return;

            // The tree is taken from the first collected node; all collected nodes come from the
            // same walk, so they share that tree.
            BlackpointTreeList myTree = _deleteNodeList[0].TreeList as BlackpointTreeList;
            myTree.BeginUnboundLoad();
            // The finally block ensures EndUnboundLoad runs even if one Delete throws, so the tree
            // does not stay in batch mode.
            try
            {
                foreach (BlackpointTreeNode bpNode in _deleteNodeList)
                    bpNode.Delete();
            }
            finally
            {
                myTree.EndUnboundLoad();
            }

        }
    }

    /// <summary>
    /// Collects nodes that share the trigger's id and refreshes them from the master tables after
    /// the walk, optionally rebuilding their children.
    /// </summary>
    class RefrshSimilarNodes_Operation : TreeListOperation
    {
        private BlackpointTreeNode _triggerNode;
        private int _id;
        private bool _isRecursive;
        private List<BlackpointTreeNode> _refreshNodeList = new List<BlackpointTreeNode>();

        public RefrshSimilarNodes_Operation(BlackpointTreeNode triggerNode, int id, bool isRecusrsive)
        {
            _id = id;
            _triggerNode = triggerNode;
            _isRecursive = isRecusrsive;
        }


        public override void Execute(TreeListNode checkNode)
        {
            int checkId = -1;
            BlackpointTreeNode bpNode = checkNode as BlackpointTreeNode;

            // With a component trigger, component nodes are compared by ComponentID. ROOTPACKAGE
            // and SUBPACKAGE nodes are compared by PackageID for any trigger type, including a
            // component trigger, because the second branch does not test the trigger's type.
            if (_triggerNode.NodeType == BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS && bpNode.NodeType == BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS)
            {
                if (bpNode.GetValue("ComponentID") != null)
                    checkId = Convert.ToInt32(bpNode.GetValue("ComponentID"));
            }
            else if (bpNode.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS || bpNode.NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS)
            {
                if (bpNode.GetValue("PackageID") != null)
                    checkId = Convert.ToInt32(bpNode.GetValue("PackageID"));
            }

            if (checkId == _id)
                _refreshNodeList.Add(bpNode);
        }

        public override void FinalizeOperation()
        {
            if (_refreshNodeList.Count == 0)
                return;

            BlackpointTreeList myTree = _refreshNodeList[0].TreeList as BlackpointTreeList;
            myTree.BeginUnboundLoad();
            try
            {
                // Each refresh re-reads the node's own id cell. With _isRecursive, it clears and
                // rebuilds that node's children inside the same batch.
                foreach (BlackpointTreeNode bpNode in _refreshNodeList)
                    bpNode.RefreshNodeData(_isRecursive);
            }
            finally
            {
                myTree.EndUnboundLoad();
            }

        }
    }

    #endregion /TreeListOperation Classes

    /// <summary>
    /// Tree node whose cells mirror rows of the master data set. NodeType selects which tables are
    /// read, and _id is the key used to find the node's row.
    /// </summary>
    public class BlackpointTreeNode : TreeListNode
    {
        #region Variables

        /// <summary>
        /// Row key for the current NodeType: a PackageInfo key for root packages and groups, a
        /// SubPackages key for sub types, a SubComponents key for components. It is set by FillData
        /// and RefreshNodeData.
        /// </summary>
        private int _id;

        #endregion // Variables

        #region Properties and Accessors

        /// <summary>
        /// True from construction. The refresh methods set it false when the row the node points
        /// to, or its package or component, is missing, or when a subpackage refers to its own
        /// package.
        /// </summary>
        public bool IsValidNode { get; set; }

        /// <summary>
        /// Only subpackage and component nodes may be deleted. Object, root, group and
        /// SUBROOTPACKAGE nodes, and any unlisted type, return false.
        /// </summary>
        public bool IsDeletable
        {
            get
            {
                bool result = false;
                switch (this.NodeType)
                {
                    case BlackpointTreeList.NodeTypeClass.OBJECT_CLASS:
                    case BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS:
                    case BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS:
                    case BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS:
                    case BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS:
                        result = false;
                        break;
                    case BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS:
                    case BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS:
                        result = true;
                        break;
                    default:
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Groups may be purged only while they have no children. Packages and components always
        /// may, and object nodes and unlisted types never may.
        /// </summary>
        public bool IsPurgeable
        {
            get
            {
                bool result = false;
                switch (this.NodeType)
                {
                    case BlackpointTreeList.NodeTypeClass.OBJECT_CLASS:
                        result = false;
                        break;

                    case BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS:
                        result = !this.HasChildren;
                        break;
                    case BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS:
                        result = true;
                        break;
                    case BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS:
                        result = true;
                        break;
                    case BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS:
                        result = !this.HasChildren;
                        break;
                    case BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS:
                        result = true;
                        break;
                    case BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS:
                        result = true;
                        break;
                    default:
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Set by FillData and then overwritten from the PackageType column by the package refresh
        /// methods. The stored PackageType integers must therefore equal the enum values.
        /// </summary>
        public BlackpointTreeList.NodeTypeClass NodeType { get; set; }

        #endregion // Properties and Accessors

        #region Public Methods

        /// <summary>
        /// New nodes start valid; they carry no data until FillData or RefreshNodeData runs.
        /// </summary>
        public BlackpointTreeNode(int id, TreeListNodes owner)
            : base(id, owner)
        {
            IsValidNode = true;
        }

        /// <summary>
        /// Removes the node through its owning tree rather than its parent collection.
        /// </summary>
        public void Delete()
        {
            this.TreeList.DeleteNode(this);
        }

        /// <summary>
        /// Writes to the plain column name when the tree has it, otherwise to the "field (table)"
        /// column used for duplicated names. It returns false and drops the value when neither
        /// column exists.
        /// </summary>
        public bool SetValue(string fieldName, string tableName, object value)
        {
            bool result = false;

            if (TreeList.Columns.ColumnByFieldName(fieldName) != null)
            {
                this.SetValue(fieldName, value);
                result = true;
            }
            else
            {
                // For example, field "Unit" and table "Components" give the column name "Unit
                // (Components)".
                string fieldName_tableName = string.Format("{0} ({1})", fieldName, tableName);
                if (TreeList.Columns.ColumnByFieldName(fieldName_tableName) != null)
                {
                    this.SetValue(fieldName_tableName, value);
                    result = true;
                }
            }

            return result;
        }

        public string GetObjectClass()
        {
            return GetObjectClass(this);
        }

        /// <summary>
        /// An object node returns its own Code. Any other node returns the Code of the node
        /// directly above its root package or group.
        /// </summary>
        public string GetObjectClass(BlackpointTreeNode current)
        {
            if (current.NodeType == BlackpointTreeList.NodeTypeClass.OBJECT_CLASS)
                return current["Code"].ToString();

            // Assumes the root package or group has a parent node; the cast and Code lookup run on
            // that parent.
            return ((BlackpointTreeNode)GetRootPackageOrGroup(current).ParentNode)["Code"].ToString();
        }

        /// <summary>
        /// Returns null for an object node. Otherwise it climbs until it reaches a ROOTPACKAGE or
        /// ROOTGROUP node.
        /// </summary>
        public BlackpointTreeNode GetRootPackageOrGroup(BlackpointTreeNode current)
        {
            if (current.NodeType == BlackpointTreeList.NodeTypeClass.OBJECT_CLASS)
                return null;

            while (current.NodeType != BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS && current.NodeType != BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS)
            {
                current = (BlackpointTreeNode)current.ParentNode;
                // The check runs on the node just reached. If that node is top-level, the loop
                // stops and returns it even when it is not a root package or group.
                if (current.ParentNode == null)
                    break;
            }

            return current;
        }

        /// <summary>
        /// Walks from current up to, but not including, the first object node and gathers each
        /// non-null Formula cell. It returns an empty list when current is itself an object node.
        /// </summary>
        public List<string> GetAllCalcRules(BlackpointTreeNode current)
        {
            List<string> _calcRules = new List<string>();
            while (current.NodeType != BlackpointTreeList.NodeTypeClass.OBJECT_CLASS)
            {
                if (current["Formula"] != null)
                    _calcRules.Add(current["Formula"].ToString());
                
                current = (BlackpointTreeNode)current.ParentNode;
            }
            // Reversed so the topmost formula comes first. For example, a component with formula
            // A, under a subpackage with B, under a root package with C, yields C, B, A.
            _calcRules.Reverse();

            return _calcRules;
        }

        /// <summary>
        /// Only shows a message box; nothing in the tree changes.
        /// </summary>
        public void HighlightInDrawing()
        {
            System.Windows.Forms.MessageBox.Show("This feature to highlight the entity in the drawing has been diabled.");
        }

        /// <summary>
        /// Re-reads the row key from the node's own cells, then reloads the cells through FillData.
        /// With isRecursive it also rebuilds the children first.
        /// </summary>
        public void RefreshNodeData(bool isRecursive)
        {
            // Children are cleared before the rebuild so the Build calls do not add duplicates
            // beside the old nodes.
            if (isRecursive)
                this.Nodes.Clear();

            switch (this.NodeType)
            {
                case BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS:
                case BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS:
                    // Root packages and groups are keyed by their PackageID cell.
                    this._id = Convert.ToInt32(this.GetValue("PackageID"));
                    if (isRecursive)
                    {
                        ((BlackpointTreeList)TreeList).BuildSubPackages(_id, this);
                        ((BlackpointTreeList)TreeList).BuildSubComponents(_id, this);
                    }
                    break;
                case BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS:
                case BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS:
                case BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS:
                    // Sub types are keyed by SubPackageID, not PackageID.
                    this._id = Convert.ToInt32(this.GetValue("SubPackageID"));
                    if (isRecursive)
                    {
                        // Children of a sub node are built from the PackageID cell, whichever
                        // table last wrote it, rather than from _id.
                        int parentPackageId = Convert.ToInt32(this.GetValue("PackageID"));
                        ((BlackpointTreeList)TreeList).BuildSubPackages(parentPackageId, this);
                        ((BlackpointTreeList)TreeList).BuildSubComponents(parentPackageId, this);
                    }
                    break;
                case BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS:
                    // Component nodes are keyed by their SubComponentID cell; they get no
                    // children.
                    this._id = Convert.ToInt32(this.GetValue("SubComponentID"));
                    break;
                case BlackpointTreeList.NodeTypeClass.OBJECT_CLASS:
                    break;
            }

            // FillData receives the current NodeType and the freshly read id, so the refresh
            // methods look up the matching row.
            this.FillData(this.NodeType, this._id);
        }

        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// Stores the id and type, then runs the loader for that type. Object nodes get no data,
        /// and the loaders may change NodeType again from the tables.
        /// </summary>
        internal void FillData(BlackpointTreeList.NodeTypeClass tempNodeClass, int id)
        {
            _id = id;
            NodeType = tempNodeClass;

            switch (this.NodeType)
            {
                case BlackpointTreeList.NodeTypeClass.OBJECT_CLASS:
                    NodeType = tempNodeClass;
                    break;
                case BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS:
                case BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS:
                    RefreshRootPackageOrGroupNodeData();
                    break;
                case BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS:
                case BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS:
                case BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS:
                    RefreshSubPackageNodeData();
                    break;
                case BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS:
                    RefreshComponentNodeData();
                    NodeType = tempNodeClass; //The GetAllObject function change NodeType back to COMPONENT_CLASS. Reset the value back to the original value
                    break;
            }
        }

        /// <summary>
        /// Fills a root package or group from its PackageInfo row. A missing row returns early and
        /// leaves the old cells as they are. All PackageInfo columns are copied last, so a
        /// same-named column overwrites the fixed values set here.
        /// </summary>
        private void RefreshRootPackageOrGroupNodeData()
        {
            DataTable packageInfo = MasterData.MasterBOMDataSet.Tables["PackageInfo"];
            // Rows.Find needs a primary key on PackageInfo; _id is looked up as that key's value.
            DataRow myRow = packageInfo.Rows.Find(_id);
            if (myRow == null)
                return;

            string code = myRow["AutodeskCode"].ToString();
            string description = myRow["PackageDescription"].ToString();

            // For example, id 12 gives the key "RootPackage|12".
            string key = string.Format("RootPackage|{0}", _id.ToString());
            int parentObjectClassID = Convert.ToInt32(myRow["ParentObjectClassID"]);
            // The stored PackageType becomes the node's NodeType through an enum cast, so a root
            // row can turn the node into a group.
            int rootPackageType = Convert.ToInt32(myRow["PackageType"]);

            //Set the PackageType
            this.NodeType = (BlackpointTreeList.NodeTypeClass)rootPackageType;

            this.SetValue("Key", key);
            this.SetValue("PackageID", _id);
            this.SetValue("Id", _id);
            this.SetValue("Code", code);
            this.SetValue("Description", description);
            this.SetValue("ParentObjectClassID", parentObjectClassID);
            this.SetValue("Type", rootPackageType);

            //Set the appropiate Image depending on the Type
            if (rootPackageType == (int)BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS)
                ImageIndex = ((ImageList)this.TreeList.SelectImageList).Images.IndexOfKey("CynoVia.images.group.bmp");
            else if (rootPackageType == (int)BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS)
                ImageIndex = ((ImageList)this.TreeList.SelectImageList).Images.IndexOfKey("CynoVia.images.group.bmp");
            else if (rootPackageType == (int)BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS || rootPackageType == (int)BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS)
                ImageIndex = ((ImageList)this.TreeList.SelectImageList).Images.IndexOfKey("CynoVia.images.ROOTPACKAGE.bmp");
            
            // When no branch above matches, ImageIndex keeps its previous value.
            // ImageList.IndexOfKey gives -1 for an unknown key.
            this.SelectImageIndex = ImageIndex;

            //SetValue for the DataTable field names
            foreach (DataColumn myColumn in packageInfo.Columns)
                this.SetValue(myColumn.ColumnName, "PackageInfo", myRow[myColumn.ColumnName]);
        }

        /// <summary>
        /// Fills a sub node from its SubPackages row, the PackageInfo row of its mini package, and
        /// the referenced calc rule, option condition and BOMUse rows. It ends with Key, Type, Id,
        /// Code, Description and the image.
        /// </summary>
        private void RefreshSubPackageNodeData()
        {
            DataTable packageInfo = MasterData.MasterBOMDataSet.Tables["PackageInfo"];
            DataTable subPackages = MasterData.MasterBOMDataSet.Tables["SubPackages"];
            DataTable calcRules = MasterData.MasterBOMDataSet.Tables["CalcRules"];
            DataTable optionConditions = MasterData.MasterBOMDataSet.Tables["OptionStringConditions"];
            DataTable bomUse = MasterData.MasterBOMDataSet.Tables["BOMUse"];

            var mySubPackageId = _id;
            // _id is the SubPackages key. When no row is found, the method returns and leaves the
            // cells unchanged.
            DataRow mySubPackageRow = subPackages.Rows.Find(mySubPackageId);
            if (mySubPackageRow == null)
                return;

            var myMiniPackageId = Convert.ToInt32(mySubPackageRow["MiniPackageID"]);
            var myPackageId = Convert.ToInt32(mySubPackageRow["PackageID"]);

            // The node is marked invalid when its mini package does not exist or equals its own
            // package, for example mini package 7 inside package 7. Then only the three id cells
            // are written.
            if (packageInfo.Rows.Find(myMiniPackageId) == null || myMiniPackageId == myPackageId)
            {
                IsValidNode = false;
                this.SetValue("Id", mySubPackageId);
                this.SetValue("MiniPackageID", myMiniPackageId);
                this.SetValue("PackageID", myPackageId);

                return;
            }

            //Update the Instance Fields of a subpackage
            DataTable tempSubPackages = subPackages.Clone();
            // The column list comes from a one-row copy of the table, but values are still read
            // from the original row.
            tempSubPackages.ImportRow(mySubPackageRow);
            foreach (DataColumn myColumn in tempSubPackages.Columns)
                this.SetValue(myColumn.ColumnName, "SubPackages", mySubPackageRow[myColumn.ColumnName]);

            //Update from the Package Info the fields that apply
            DataRow currentMiniPackageRow = packageInfo.Rows.Find(myMiniPackageId);
            // The row is never null here, because the check above already returned when it was
            // missing.
            if (currentMiniPackageRow != null)
            {
                int myPackageType = Convert.ToInt32(currentMiniPackageRow["PackageType"]);
                // NodeType follows the mini package's PackageType, so a sub node can become a
                // SUBGROUP or SUBROOTPACKAGE node.
                NodeType = (BlackpointTreeList.NodeTypeClass)myPackageType;
                this.SetValue("PackageType", myPackageType);

                int myParentObjectClassID = Convert.ToInt32(currentMiniPackageRow["ParentObjectClassID"]);

                foreach (DataColumn myColumn in packageInfo.Columns)
                    this.SetValue(myColumn.ColumnName, "PackageInfo", currentMiniPackageRow[myColumn.ColumnName]);
            }

            //Update the Calc Rule from the Subpackage
            if (mySubPackageRow["CalcRuleID"].Equals(DBNull.Value) == false)
            {
                // When CalcRuleID is DBNull the whole block is skipped, and any calc-rule cells
                // from an earlier fill remain.
                int myCalcRuleId = Convert.ToInt32(mySubPackageRow["CalcRuleID"]);
                DataRow myCalcRuleRow = calcRules.Rows.Find(myCalcRuleId);
                if (myCalcRuleRow != null)
                {
                    foreach (DataColumn myColumn in calcRules.Columns)
                        this.SetValue(myColumn.ColumnName, "CalcRules", myCalcRuleRow[myColumn.ColumnName]);
                }
                else
                {
                    // A CalcRuleID that points to no row still overwrites every CalcRules column,
                    // so old rule values do not linger.
                    foreach (DataColumn myColumn in calcRules.Columns)
                        this.SetValue(myColumn.ColumnName, "CalcRules", Activator.CreateInstance(myColumn.GetType()));
                }
            }

            //Option Conditions
            if (mySubPackageRow["ConditionID"].Equals(DBNull.Value) == false)
            {
                // Same rule as the calc rule: a null ConditionID leaves old cells, and an unknown
                // one overwrites them.
                int myConditionId = Convert.ToInt32(mySubPackageRow["ConditionID"]);
                DataRow myOptionConditionRow = optionConditions.Rows.Find(myConditionId);
                if (myOptionConditionRow != null)
                {
                    foreach (DataColumn myColumn in optionConditions.Columns)
                        this.SetValue(myColumn.ColumnName, "OptionStringConditions", myOptionConditionRow[myColumn.ColumnName]);
                }
                else
                {
                    foreach (DataColumn myColumn in optionConditions.Columns)
                        this.SetValue(myColumn.ColumnName, "OptionStringConditions", Activator.CreateInstance(myColumn.GetType()));
                }
            }

            //BOMUse
            if (mySubPackageRow["BOMUseID"].Equals(DBNull.Value) == false)
            {
                int myBOMUseId = Convert.ToInt32(mySubPackageRow["BOMUseID"]);
                DataRow myBOMUseRow = bomUse.Rows.Find(myBOMUseId);
                if (myBOMUseRow != null)
                {
                    foreach (DataColumn myColumn in bomUse.Columns)
                    {
                        // The BOMUse Description goes to its own column so it does not replace the
                        // node's Description.
                        if (myColumn.ColumnName.Equals("Description"))
                            this.SetValue("Description (BOMUse)", "OptionStringConditions", myBOMUseRow[myColumn.ColumnName]);
                        else
                            this.SetValue(myColumn.ColumnName, "OptionStringConditions", myBOMUseRow[myColumn.ColumnName]);
                    }
                }
                else
                {
                    foreach (DataColumn myColumn in bomUse.Columns)
                    {
                        if (myColumn.ColumnName.Equals("Description"))
                            this.SetValue("Description (BOMUse)", "OptionStringConditions", Activator.CreateInstance(myColumn.GetType()));
                        else
                            this.SetValue(myColumn.ColumnName, "OptionStringConditions", Activator.CreateInstance(myColumn.GetType()));
                    }
                }
            }

            //Custom Set Values
            string description = currentMiniPackageRow["PackageDescription"].ToString();
            // Code and Description come from the mini package and are written after the copied
            // columns, so these values win.
            string code = currentMiniPackageRow["AutodeskCode"].ToString();
            // For example, subpackage id 42 gives the key "SubPackage|42".
            var key = string.Format("SubPackage|{0}", mySubPackageId.ToString());

            this.SetValue("Key", key);
            // Type is always stored as SUBPACKAGE_CLASS here, even when NodeType was changed to
            // another package type.
            this.SetValue("Type", (int)BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS);
            this.SetValue("Id", mySubPackageId);
            this.SetValue("Code", code);
            this.SetValue("Description", description);

            // The image is chosen from NodeType as set from the mini package above; anything other
            // than a sub group or SUBROOTPACKAGE gets the package image.
            if (NodeType == BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS)
                ImageIndex = ((ImageList)this.TreeList.SelectImageList).Images.IndexOfKey("CynoVia.images.group.bmp");
            else if (NodeType == BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS)
                ImageIndex = ((ImageList)this.TreeList.SelectImageList).Images.IndexOfKey("CynoVia.images.ROOTPACKAGE.bmp");
            else
                ImageIndex = ((ImageList)this.TreeList.SelectImageList).Images.IndexOfKey("CynoVia.images.Package.bmp");

            this.SelectImageIndex = ImageIndex;
        }

        /// <summary>
        /// Fills a component node from its SubComponents row, the parent Components row, and the
        /// referenced calc rule, option condition, BOMUse and category rows. It then writes Key,
        /// Type, Id, Code, Description and the stock or component image.
        /// </summary>
        private void RefreshComponentNodeData()
        {
            DataTable components = MasterData.MasterBOMDataSet.Tables["Components"];
            DataTable subComponents = MasterData.MasterBOMDataSet.Tables["SubComponents"];
            DataTable calcRules = MasterData.MasterBOMDataSet.Tables["CalcRules"];
            DataTable optionConditions = MasterData.MasterBOMDataSet.Tables["OptionStringConditions"];
            DataTable bomUse = MasterData.MasterBOMDataSet.Tables["BOMUse"];
            DataTable category = MasterData.MasterBOMDataSet.Tables["Category"];

            var mySubComponentId = _id;
            // _id is the SubComponents key. When no row is found, the method returns and leaves
            // the cells unchanged.
            DataRow mySubComponentRow = subComponents.Rows.Find(mySubComponentId);
            if (mySubComponentRow == null)
                return;

            var myComponentId = Convert.ToInt32(mySubComponentRow["ComponentID"]);
            // The node is marked invalid when the referenced component is missing, and only the
            // two id cells are written.
            DataRow myComponentRow = components.Rows.Find(myComponentId);
            if (myComponentRow == null)
            {
                IsValidNode = false;
                this.SetValue("Id", mySubComponentId);
                this.SetValue("ComponentID", myComponentId);

                return;
            }
            
            //Update the Instance Fields of a subcomponent
            DataTable tempSubComponents = subComponents.Clone();
            // The columns are iterated from a one-row copy of the table; values still come from
            // the original row.
            tempSubComponents.ImportRow(mySubComponentRow);


            foreach (DataColumn myColumn in tempSubComponents.Columns)
            {   //needed because of 2 unit columns
                if (myColumn.ColumnName != "Unit")
                    this.SetValue(myColumn.ColumnName, "SubComponents", mySubComponentRow[myColumn.ColumnName]);
            }

            //Update from the Components the fields that apply
            
            foreach (DataColumn myColumn in components.Columns)
            {
                // The StockLength cell is still copied by the generic write below, because its
                // name is not "Unit".
                if (myColumn.ColumnName== "StockLength")
                {
                    if (myComponentRow[myColumn.ColumnName] != DBNull.Value)
                    {
                        int myLength = Convert.ToInt32(myComponentRow[myColumn.ColumnName]);
                    }
                }
                
                //add unit description to treelist for components
                else if (myColumn.ColumnName == "Unit")
                {

                    int unid;
                    // A numeric Unit such as "3" is replaced by the name that UnitsBC.Read returns
                    // for that id. A non-numeric value is written as its text.
                    if (Int32.TryParse(myComponentRow["Unit"].ToString(), out unid))
                    {
                        UnitsBC uni = new UnitsBC();
                        this.SetValue(myColumn.ColumnName, uni.Read(unid).Name);
                    }
                    else
                        this.SetValue(myColumn.ColumnName, "Components", myComponentRow["Unit"].ToString());
                }
                // Every Components column except Unit is copied through the table-aware SetValue.
                if (myColumn.ColumnName!= "Unit")
                    this.SetValue(myColumn.ColumnName, "Components", myComponentRow[myColumn.ColumnName]);
            }
            
            //Update the Calc Rule from the Subcomponents
            if (mySubComponentRow["CalcRuleID"].Equals(DBNull.Value) == false)
            {
                // Same handling as for subpackages: a null CalcRuleID leaves old cells, and an
                // unknown id overwrites all CalcRules columns.
                int myCalcRuleId = Convert.ToInt32(mySubComponentRow["CalcRuleID"]);
                DataRow myCalcRuleRow = calcRules.Rows.Find(myCalcRuleId);
                if (myCalcRuleRow != null)
                {
                    foreach (DataColumn myColumn in calcRules.Columns)
                        this.SetValue(myColumn.ColumnName, "CalcRules", myCalcRuleRow[myColumn.ColumnName]);
                }
                else
                {
                    foreach (DataColumn myColumn in calcRules.Columns)
                        this.SetValue(myColumn.ColumnName, "CalcRules", Activator.CreateInstance(myColumn.GetType()));
                }
            }

            //Option Conditions
            if (mySubComponentRow["ConditionID"].Equals(DBNull.Value) == false)
            {
                int myConditionId = Convert.ToInt32(mySubComponentRow["ConditionID"]);
                DataRow myOptionConditionRow = optionConditions.Rows.Find(myConditionId);
                if (myOptionConditionRow != null)
                {
                    foreach (DataColumn myColumn in optionConditions.Columns)
                        this.SetValue(myColumn.ColumnName, "OptionStringConditions", myOptionConditionRow[myColumn.ColumnName]);
                }
                else
                {
                    foreach (DataColumn myColumn in optionConditions.Columns)
                        this.SetValue(myColumn.ColumnName, "OptionStringConditions", Activator.CreateInstance(myColumn.GetType()));
                }
            }

            //BOMUSe
            if (mySubComponentRow["BOMUseID"].Equals(DBNull.Value) == false)
            {
                int myBOMUseId = Convert.ToInt32(mySubComponentRow["BOMUseID"]);
                DataRow myBOMUseRow = bomUse.Rows.Find(myBOMUseId);
                if (myBOMUseRow != null)
                {
                    foreach (DataColumn myColumn in bomUse.Columns)
                    {
                        // Unlike the subpackage path, BOMUse values go through the plain
                        // column-name SetValue of the base node, with no "(table)" fallback.
                        if (myColumn.ColumnName.Equals("Description"))
                            this.SetValue("Description (BOMUse)", myBOMUseRow[myColumn.ColumnName]);
                        else
                            this.SetValue(myColumn.ColumnName, myBOMUseRow[myColumn.ColumnName]);
                    }
                }
                else
                {
                    foreach (DataColumn myColumn in bomUse.Columns)
                    {
                        if (myColumn.ColumnName.Equals("Description"))
                            this.SetValue("Description (BOMUse)", Activator.CreateInstance(myColumn.GetType()));
                        else
                            this.SetValue(myColumn.ColumnName, Activator.CreateInstance(myColumn.GetType()));
                    }
                }
            }

            //Category
            if (myComponentRow != null && myComponentRow["CategoryID"].Equals(DBNull.Value) == false)
            {
                int myCategoryId = Convert.ToInt32(myComponentRow["CategoryID"]);
                DataRow myCategoryRow = category.Rows.Find(myCategoryId);
                if (myCategoryRow != null)
                {
                    foreach (DataColumn myColumn in category.Columns)
                    {
                        // The category Description is written both to its own column and to
                        // Description; the later write of the component description replaces the
                        // latter.
                        if (myColumn.ColumnName.Equals("Description"))
                            this.SetValue("Description (Category)", myCategoryRow[myColumn.ColumnName]);

                        this.SetValue(myColumn.ColumnName, myCategoryRow[myColumn.ColumnName]);
                    }
                }
                else
                {
                    foreach (DataColumn myColumn in category.Columns)
                    {
                        if (myColumn.ColumnName.Equals("Description"))
                            this.SetValue("Description (Category)", Activator.CreateInstance(myColumn.GetType()));

                        this.SetValue(myColumn.ColumnName, Activator.CreateInstance(myColumn.GetType()));
                    }
                }
            }

            // The code cell is filled from UPMCode here, not from the package code column.
            string description = myComponentRow["Description"].ToString();
            string code = myComponentRow["UPMCode"].ToString();
            var key = string.Format("Component|{0}", mySubComponentId.ToString());

            this.SetValue("Key", key);
            this.SetValue("Type", (int)BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS);
            this.SetValue("Id", mySubComponentId);
            this.SetValue("Code", code);
            this.SetValue("Description", description);


            //added for duplicated column names
            this.SetValue("Description (Components)", description);

            // A DBNull or unparsable IsStockLength becomes "" or stays false after TryParse, so
            // the plain component image is used.
            if (bool.TryParse(mySubComponentRow["IsStockLength"].ToString(), out bool myStockLength) && myStockLength)
            {
                ImageIndex = ((ImageList)this.TreeList.SelectImageList).Images.IndexOfKey("CynoVia.images.StockLength.bmp");
                SelectImageIndex = ImageIndex;
            }
            else
            {
                ImageIndex = ((ImageList)this.TreeList.SelectImageList).Images.IndexOfKey("CynoVia.images.Component.bmp");
                SelectImageIndex = ImageIndex;
            }
            // A DBNull StockProperty is stored as an empty string.
            string attr = mySubComponentRow["StockProperty"].ToString();
            this.SetValue("StockProperty", attr);
        }

        #endregion // Private Methods

        #region IsCreateCircular

        /// <summary>
        /// Checks whether dropping this package onto receivingNode would put a package inside
        /// itself. It returns true when this package or any package below it equals the receiving
        /// package or any package above it. Both nodes must be package types; otherwise it returns
        /// false.
        /// </summary>
        public bool IsCreateCircular(BlackpointTreeNode receivingNode)
        {
            bool result = false;

            if (NodeType != BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS && NodeType != BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS && NodeType != BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS)
                return result;
            if (receivingNode.NodeType != BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS && receivingNode.NodeType != BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS && receivingNode.NodeType != BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS)
                return result;

            // The subtree is expanded before GetAnyChildPackageIds reads Nodes; only child nodes
            // already in the tree are checked.
            ExpandAll();

            int thisPackageId = Convert.ToInt32(GetValue("PackageID"));
            int receivingPackageId = Convert.ToInt32(receivingNode.GetValue("PackageID"));

            List<int> thePackagesAndTheirChildrenIds = new List<int>(){ thisPackageId };
            // For example, with this package 5 having child package 7, the list is {5, 7}.
            thePackagesAndTheirChildrenIds.AddRange(GetAnyChildPackageIds());

            List<int> receivingParentPlusParents = new List<int>();
            receivingParentPlusParents.Add(receivingPackageId);
            // Ancestors are taken from receivingNode's parents.
            receivingParentPlusParents.AddRange(receivingNode.GetParentPackages());

            if(thePackagesAndTheirChildrenIds.Intersect(receivingParentPlusParents).ToList().Count>0)
                result = true;

            return result;
        }

        /// <summary>
        /// Collects the PackageID of each consecutive package-type ancestor, nearest first. It
        /// stops at the first parent that is a group, object or component node.
        /// </summary>
        private List<int> GetParentPackages()
        {
            List<int> result = new List<int>();
            BlackpointTreeNode parentNode = (BlackpointTreeNode)ParentNode;

            while (parentNode.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS
                    || parentNode.NodeType == BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS
                    || parentNode.NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS)
            {
                int id = Convert.ToInt32(parentNode.GetValue("PackageID"));
                result.Add(id);

                parentNode = (BlackpointTreeNode)parentNode.ParentNode;
            }

            return result;
        }

        /// <summary>
        /// Depth-first list of PackageIDs below this node. Recursion follows only package-type
        /// children, so packages under a group child are not included.
        /// </summary>
        private List<int> GetAnyChildPackageIds()
        {
            List<int> result = new List<int>();
            foreach (BlackpointTreeNode node in Nodes)
            {
                if (node.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS
                    || node.NodeType == BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS
                    || node.NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS)
                {
                    int id = Convert.ToInt32(node.GetValue("PackageID"));
                    result.Add(id);
                    result.AddRange(node.GetAnyChildPackageIds());
                }
            }

            return result;
        }
        #endregion // IsCreateCircular
    }

    /// <summary>
    /// Combo box whose text is either a listed condition item or a typed option string.
    /// </summary>
    public class ComboBoxOptionCondition : ComboBox
    {
        public ComboBoxOptionCondition()
            : base()
        { 
        }           

        /// <summary>
        /// A selected item always counts as valid. Typed text is checked with
        /// OptionStringTools.IsValidOptionString, and the back colour shows the result: light green
        /// for valid, red for invalid.
        /// </summary>
        public void CheckOptionStringInComboBox(bool UpdateText)
        {
            bool bOptionStringValid = true;
            if (SelectedItem == null)
            {
                //rules for validating option string in combobox
                string optionString = this.Text;
                bOptionStringValid = VelnoVex.Tools.OptionStringTools.IsValidOptionString(optionString);
                if (UpdateText)
                    this.Text = optionString;
            }
            if (bOptionStringValid)
                this.BackColor = Color.LightGreen;
            else
                this.BackColor = Color.Red;
        }
        
        /// <summary>
        /// Finds the option condition for the text of the combo box, creating it when it does not exist yet
        /// </summary>
        /// <returns>the OptionStringCondition ID</returns>
        public int GetConditionID()
        {
            int myConditionID = 0;
            // A selected item returns its Value as the id. Typed text is looked up, and created
            // when missing. Empty text returns 0.
            if (SelectedItem == null)
            {
                //rules for validating option string in combobox
                string optionString = this.Text;
                if (optionString.Length > 0)
                {
                    DataTable optionConditions = MasterData.MasterBOMDataSet.Tables["OptionStringConditions"];
                    // Tried first exactly as typed, then wrapped in parentheses; for example,
                    // "A+B" is tried as "(A+B)" next.
                    DataRow myRow = DatabaseTools.FindDataRow(optionConditions, "OptionString", optionString, false);
                    if (myRow == null)
                    {
                        //retry for old DC formatting
                        myRow = DatabaseTools.FindDataRow(optionConditions, "OptionString", "(" + optionString + ")", false);
                    }
                    if (myRow != null)
                        myConditionID = Convert.ToInt32(myRow["ConditionID"].ToString());
                    // A found row whose ConditionID is 0 is handled like no match, and a new row
                    // is inserted.
                    if (myConditionID == 0 && optionString.Length > 0)
                    {
                        //create the option condition for this entry
                        DataRow newCondition = optionConditions.NewRow();
                        newCondition["OptionString"] = optionString;
                        newCondition["ConditionDescription"] = "Automatically Generated";
                        // An id below 1 only triggers a message and is still returned to the
                        // caller.
                        myConditionID = MasterData.InsertOptionConditionRow(newCondition);
                        if (myConditionID < 1)
                            MessageBox.Show("Problem creating Option Condition:" + this.Text);
                        // The table is reloaded so later lookups of the same text find the new row
                        // instead of inserting it again.
                        MasterData.LoadTable("OptionStringConditions");
                    }
                }
            }
            else
                myConditionID = Convert.ToInt32(((ComboBoxItem)this.SelectedItem).Value);

            return myConditionID;
        }
    }
}
