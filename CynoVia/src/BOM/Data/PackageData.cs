/*
 * Represents one BOM package, or one sub-package link, taken from a tree node, a dragged grid row
 * or a transfer table. It looks up the matching cached rows in the shared "PackageInfo" and
 * "SubPackages" tables of MasterData.MasterBOMDataSet. Database writes go through
 * DatabaseServiceWrapper or MasterData. The public copy, move, delete and write methods then
 * mirror each database change into the cached tables and call AcceptChanges, so those edits are
 * not left pending. Copy and move are called on the drop target, with the dragged item passed as
 * the argument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CynoVia.BOM.Forms;
using LANROTRODatabaseWrapper;
using System.Data;
using VelnoVex;
using VelnoVex.ErrorControls;
using System.Linq;

namespace CynoVia.BOM.Data
{
    public class PackageData : IDisposable
    {
        #region Privates
        /// <summary>
        /// Set by InitalizeTables to the shared master data set tables themselves, not to copies,
        /// so rows added or edited through these fields change the cache that the rest of the
        /// program reads.
        /// </summary>
        private DataTable _dtSubPackages;
        private DataTable _dtPackageInfo;
        /// <summary>
        /// Package row to be written by WritePackageData. It comes from the constructor or the
        /// property, or is built from the cache by
        /// CreateTransferPackageTableForPackageTypeFromThisObject.
        /// </summary>
        private DataTable _transferPackageTable;
        #endregion

        #region Properties
        /// <summary>
        /// Only the tree-node constructor sets this; the other constructors leave the enum's
        /// default value, which CopyMovePackage and DragComponentChild then compare against.
        /// </summary>
        public BlackpointTreeList.NodeTypeClass NodeType { get; set; }
        public DataRow PackageDataRow { get; set; }
        public DataRow SubPackageDataRow { get; set; }
        public int PackageID { get; set; }
        public int SubPackageID { get; set; }
        public int ParentPackageId { get; set; }
        public string PackageDescription { get; set; }
        public string Quantity { get; set; }
        public int CalcRuleId { get; set; }
        public int OptionConditionId { get; set; }
        public int BomUseId { get; set; }
        /// <summary>
        /// True when the parent tree node is not an object class, as decided in FindIfSubPackage.
        /// </summary>
        public bool IsSubPackage { get; private set; }
        public string AutodeskCode { get; set; }
        public List<int> BusinessUnitList { get; set; }
        public DataRow DragPackageRow { get; set; }

        public DataTable TransferPackageTable
        {
            get { return _transferPackageTable; }
            set { _transferPackageTable = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Binds no tables, so _dtSubPackages and _dtPackageInfo stay null for objects built this
        /// way.
        /// </summary>
        public PackageData()
        {
        }

        /// <summary>
        /// Used before WritePackageData, which writes the single row of the given table.
        /// </summary>
        public PackageData(DataTable dtTransferPackTable)
        {
            InitalizeTables();
            _transferPackageTable = dtTransferPackTable;
        }

        /// <summary>
        /// Reads every id, the cached rows and the link fields from the node and its parent.
        /// </summary>
        public PackageData(BlackpointTreeNode activeNode)
        {
            InitalizeTables();
            FillDataFromNode(activeNode);
        }

        /// <summary>
        /// DragPackageRow must be set before FillDataFromGridRow, because that method reads
        /// PackageID from it.
        /// </summary>
        public PackageData(DataRow dragPackagageRow)
        {
            InitalizeTables();
            DragPackageRow = dragPackagageRow;
            FillDataFromGridRow();
        }

        /// <summary>
        /// Marks an Autodesk code that has no package with PackageID -1; no tables are bound.
        /// </summary>
        public PackageData(string missingAutodeskCode)
        {
            PackageID = -1;
            AutodeskCode = missingAutodeskCode;
        }
        #endregion

        /// <summary>
        /// Disposes the three tables and nulls the fields, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_dtSubPackages != null)
            {
                _dtSubPackages.Dispose();
                _dtSubPackages = null;
            }

            if (_dtPackageInfo != null)
            {
                _dtPackageInfo.Dispose();
                _dtPackageInfo = null;
            }

            if (_transferPackageTable != null)
            {
                _transferPackageTable.Dispose();
                _transferPackageTable = null;
            }
        }

        #region Private Methods

        private void InitalizeTables()
        {
            _dtSubPackages = MasterData.MasterBOMDataSet.Tables["SubPackages"];
            _dtPackageInfo = MasterData.MasterBOMDataSet.Tables["PackageInfo"];
        }
        
        /// <summary>
        /// The steps run in this order because PackageID must be read from the node before
        /// SetPackageDataRow can find the cached row. For OBJECT_CLASS nodes, PackageDataRow and
        /// PackageDescription stay null.
        /// </summary>
        private void FillDataFromNode(BlackpointTreeNode activeNode)
        {
            NodeType = activeNode.NodeType;

            FindIfSubPackage(activeNode);
            SetParentPackageId(activeNode);
            SetPackageIdFromNodeKey(activeNode);

            if (NodeType != BlackpointTreeList.NodeTypeClass.OBJECT_CLASS)
            {
                SetPackageDataRow();
                SetPackageDescripiton();
            }

            if (NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS ||
                NodeType == BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS ||
                NodeType == BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS)
            {
                // Only the three sub-level node types carry a SubPackageID, so the link fields are
                // read only for them.
                SetSubPackageIdFromNodeKey(activeNode);

                // On success this also replaces ParentPackageId with the link row's PackageID,
                // overriding the value SetParentPackageId took from the parent node.
                if (SetSubPackageDataRow())
                {
                    // DBNull columns fall back to defaults. For example, a row with Quantity
                    // DBNull and CalcRuleID 7 gives Quantity "1" and CalcRuleId 7.
                    Quantity = SubPackageDataRow["Quantity"].Equals(DBNull.Value)
                                   ? "1"
                                   : SubPackageDataRow["Quantity"].ToString();
                    CalcRuleId = SubPackageDataRow["CalcRuleID"].Equals(DBNull.Value)
                                     ? 0
                                     : Convert.ToInt32(SubPackageDataRow["CalcRuleID"]);
                    OptionConditionId = SubPackageDataRow["ConditionID"].Equals(DBNull.Value)
                                            ? 0
                                            : Convert.ToInt32(SubPackageDataRow["ConditionID"]);
                    BomUseId = SubPackageDataRow["BOMUseID"].Equals(DBNull.Value)
                                   ? 0
                                   : Convert.ToInt32(SubPackageDataRow["BOMUseID"]);

                }
                else
                {
                    // Same defaults as for DBNull values, used when SubPackageID is 0 or less or
                    // the lookup failed.
                    Quantity = "1";
                    CalcRuleId = 0;
                    OptionConditionId = 0;
                    BomUseId = 0;
                }

                FillBusinessUnitData();
            }
        }

        private void FillBusinessUnitData()
        {
            // A SubPackageID of 0 or less leaves BusinessUnitList unchanged, which is null on a
            // fresh object.
            if (SubPackageID > 0)
            {
                BusinessUnitList = VelnoVex.Tools.BusinessUnitTools.GetBusinessUnitLinksForID("SubPackages", SubPackageID);
            }
        }
        private void FindIfSubPackage(BlackpointTreeNode activeNode)
        {
            // The node must have a BlackpointTreeNode parent; otherwise reading NodeType throws a
            // NullReferenceException.
            var parentNodeType = activeNode.ParentNode as BlackpointTreeNode;
            if (parentNodeType.NodeType == BlackpointTreeList.NodeTypeClass.OBJECT_CLASS)
            {
                //Parent node object class means you're dealing with a package
                IsSubPackage = false;
            }
            else
            {
                //Otherwise a subpackage
                IsSubPackage = true;
            }
        }
        
        //Grab out parentID used for either object class (for Root Package) or Package for Side Packages
        private void SetParentPackageId(BlackpointTreeNode activeNode)
        {
            BlackpointTreeNode parentNode = activeNode.ParentNode as BlackpointTreeNode;

            // Root nodes sit directly under an object class. Their parent id is the object class
            // id looked up from the parent's Code, and they inherit the parent's
            // ParentObjectClassID on the node.
            if (NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS ||
                NodeType == BlackpointTreeList.NodeTypeClass.ROOTGROUP_CLASS)
            {
                ParentPackageId =
                    MasterData.GetObjectClassIdFromMappedName(activeNode.ParentNode.GetValue("Code").ToString());
                activeNode.SetValue("ParentObjectClassID", parentNode.GetValue("ParentObjectClassID"));
            }
            else
            {
                // Any other node takes the parent node's PackageID.
                ParentPackageId = Convert.ToInt32(parentNode.GetValue("PackageID"));
            }

            // Sub-root and sub-group nodes also copy ParentObjectClassID from their parent, so the
            // value is passed down the tree one level at a time.
            if (NodeType == BlackpointTreeList.NodeTypeClass.SUBROOTPACKAGE_CLASS ||
                NodeType == BlackpointTreeList.NodeTypeClass.SUBGROUP_CLASS)
            {
                activeNode.SetValue("ParentObjectClassID", parentNode.GetValue("ParentObjectClassID"));
            }
        }

        private void SetPackageIdFromNodeKey(BlackpointTreeNode activeNode)
        {
            // Convert.ToInt32 turns a null value into 0 and throws InvalidCastException on DBNull.
            PackageID = Convert.ToInt32(activeNode.GetValue("PackageID"));
        }

        private void SetSubPackageIdFromNodeKey(BlackpointTreeNode activeNode)
        {
            SubPackageID = Convert.ToInt32(activeNode.GetValue("SubPackageID"));
        }

        /// <summary>
        /// Rows.Find searches the primary key. A missing row returns null, so indexing it throws;
        /// the exception is logged and false is returned with SubPackageDataRow left null. The
        /// method returns true only when a row was found.
        /// </summary>
        public bool SetSubPackageDataRow()
        {
            bool result = false;
            if (SubPackageID > 0)
            {
                try
                {
                    SubPackageDataRow = MasterData.MasterBOMDataSet.Tables["SubPackages"].Rows.Find(SubPackageID);
                    ParentPackageId = Convert.ToInt32(SubPackageDataRow["PackageID"]);
                    result = true;
                }
                catch (Exception ex)
                {
                    SBErrorLog.CreateEntryAndNotify(LANROTROBlackpointGeneral.ErrorControls.eErrorType.Error,
                        "PackageData", "SetSubPackageDataRow", $"\n{ex.Message}");
                }
            }
            return result;
        }

        private void SetPackageDataRow()
        {
            // Find returns null for an id that is not cached; SetPackageDescripiton checks for
            // that.
            PackageDataRow = _dtPackageInfo.Rows.Find(PackageID);
        }

        private void SetPackageDescripiton()
        {
            if (PackageDataRow == null)
            {
                return;
            }
            // When no row was found, PackageDescription keeps its previous value.
            PackageDescription = PackageDataRow["PackageDescription"].ToString();
        }

        private void FillDataFromGridRow()
        {
            PackageID = Convert.ToInt32(DragPackageRow["PackageID"]);

            SetPackageDataRow();
            SetPackageDescripiton();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Handles three groups of target and source node types; any other pair changes nothing
        /// except the final AcceptChanges. Because &amp;&amp; binds tighter than ||, each condition
        /// is a list of alternative type pairs.
        /// </summary>
        public void CopyMovePackage(PackageData pdFrom, bool isCopy)
        {
            // Case 1: a sub-package or root package dropped on an object class becomes a root
            // package of this object class, whose id is this PackageID.
            if (NodeType == BlackpointTreeList.NodeTypeClass.OBJECT_CLASS &&
                pdFrom.NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS ||
                NodeType == BlackpointTreeList.NodeTypeClass.OBJECT_CLASS &&
                pdFrom.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS)
            {
                DataRow newRowRootPackage = null;
                // Clone copies only the schema, so the insert call receives just the one new row.
                DataTable dtPackageInfoCopy = _dtPackageInfo.Clone();

                newRowRootPackage = dtPackageInfoCopy.NewRow();
                LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(pdFrom.PackageDataRow, ref newRowRootPackage);

                // The row is added with the source id and is switched to -1 only after the column
                // is made writable, so the wrapper receives PackageID -1 with ParentObjectClassID
                // set to this object class.
                newRowRootPackage["PackageID"] = pdFrom.PackageID;
                newRowRootPackage["ParentObjectClassID"] = PackageID;

                dtPackageInfoCopy.Rows.Add(newRowRootPackage);

                dtPackageInfoCopy.Columns["PackageID"].AutoIncrement = false;
                dtPackageInfoCopy.Columns["PackageID"].ReadOnly = false;

                newRowRootPackage["PackageID"] = -1;

                DatabaseServiceWrapper.InsertUpdatePackageRow(ref dtPackageInfoCopy);

                if (!isCopy)
                {
                    // On a move the old sub-package link is removed in the database. On a copy it
                    // is kept there, and the cached link row is kept too.
                    DatabaseServiceWrapper.DeleteSubPackage(pdFrom.SubPackageID, pdFrom.PackageID);
                }

                // The delete stays pending until the AcceptChanges at the end of the method, which
                // removes the row from the cached SubPackages table.
                if (!isCopy && pdFrom.SubPackageDataRow != null)
                {
                    pdFrom.SubPackageDataRow.Delete();
                }
                // The cached package row is re-parented to this object class only on a move.
                if (!isCopy)
                {
                    // This edit is in PackageInfo, while the method ends by accepting changes only
                    // on SubPackages.
                    pdFrom.PackageDataRow["ParentObjectClassID"] = PackageID;
                }

            }
            else if (NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS &&
                     pdFrom.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS &&
                     pdFrom.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS ||
                     NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS &&
                     pdFrom.NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS)
            {
                // On a move, the source package row is first written with ParentObjectClassID 0
                // under its own id. On a copy, the package row is left as is and only a new link
                // is added.
                if (!isCopy)
                {
                    DataRow newRowRootPackage = null;
                    DataTable dtPackageInfoCopy = _dtPackageInfo.Clone();

                    
                    newRowRootPackage = dtPackageInfoCopy.NewRow();
                    LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(pdFrom.PackageDataRow, ref newRowRootPackage);

                    //Just to make sure this is not nested under anything because it's a new
                    //standalone package
                    newRowRootPackage["ParentObjectClassID"] = 0;
                    newRowRootPackage["PackageID"] = pdFrom.PackageID;

                    dtPackageInfoCopy.Rows.Add(newRowRootPackage);
                    DatabaseServiceWrapper.InsertUpdatePackageRow(ref dtPackageInfoCopy);
                }

                // The new link names this package as parent (PackageID) and the source package as
                // child (MiniPackageID), with quantity 1.
                DataRow newRowSubPackage = null;
                DataTable dtSubPackageCopy = _dtSubPackages.Clone();

                newRowSubPackage = dtSubPackageCopy.NewRow();
                newRowSubPackage["PackageID"] = PackageID;
                newRowSubPackage["Quantity"] = 1;
                newRowSubPackage["MiniPackageID"] = pdFrom.PackageID;

                dtSubPackageCopy.Rows.Add(newRowSubPackage);

                // AutoIncrement and ReadOnly are turned off so that -1 can be written into
                // SubPackageID.
                dtSubPackageCopy.Columns["SubPackageID"].AutoIncrement = false;
                dtSubPackageCopy.Columns["SubPackageID"].ReadOnly = false;

                newRowSubPackage["SubPackageID"] = -1;

                int newSubPackageID = DatabaseServiceWrapper.InsertUpdateSubPackageRow(ref dtSubPackageCopy);

                //Copy new row values into original table
                DataRow dataRowSubPackage = _dtSubPackages.NewRow();
                LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(newRowSubPackage, ref dataRowSubPackage);
                dataRowSubPackage["SubPackageID"] = newSubPackageID;
                _dtSubPackages.Rows.Add(dataRowSubPackage);
            }
            else if (NodeType == BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS &&
                     pdFrom.NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS ||
                     NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS &&
                     pdFrom.NodeType == BlackpointTreeList.NodeTypeClass.SUBPACKAGE_CLASS)
            {
                DataRow newRowSubPackage = null;
                DataTable dtSubPackageCopy = _dtSubPackages.Clone();

                newRowSubPackage = dtSubPackageCopy.NewRow();
                // Copying all link fields carries quantity, calc rule, condition and BOM use over
                // to the new parent.
                LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(pdFrom.SubPackageDataRow, ref newRowSubPackage); 
                newRowSubPackage["PackageID"] = PackageID;

                // A move keeps the link's own id so the existing link is updated; a copy sends -1
                // and uses the id returned by the insert.
                if (!isCopy)
                {
                    newRowSubPackage["SubPackageID"] = pdFrom.SubPackageID;
                }
                else
                {
                    dtSubPackageCopy.Columns["SubPackageID"].AutoIncrement = false;
                    dtSubPackageCopy.Columns["SubPackageID"].ReadOnly = false;

                    newRowSubPackage["SubPackageID"] = -1;
                }

                dtSubPackageCopy.Rows.Add(newRowSubPackage);

                int newSubPackageID = DatabaseServiceWrapper.InsertUpdateSubPackageRow(ref dtSubPackageCopy);

                // A move needs pdFrom.SubPackageDataRow to be non-null, because the cached link is
                // re-parented in place. A copy adds a new cached row instead.
                if (!isCopy)
                {
                    pdFrom.SubPackageDataRow["PackageID"] = PackageID;
                }
                else
                {
                    DataRow dataRowSubPackage = _dtSubPackages.NewRow();
                    LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(newRowSubPackage, ref dataRowSubPackage);
                    dataRowSubPackage["SubPackageID"] = newSubPackageID;
                    _dtSubPackages.Rows.Add(dataRowSubPackage);
                }
            }

            // Commits the cached SubPackages edits made above, including deletes and changed
            // parent ids.
            _dtSubPackages.AcceptChanges();
        }

        /// <summary>
        /// Follows the case 3 pattern for a component link in SubComponents. It returns false and
        /// changes nothing when this node is an object class, and returns true once the row is
        /// written.
        /// </summary>
        public bool DragComponentChild(ComponentData pdChild, bool isCopy)
        {
            if (NodeType == BlackpointTreeList.NodeTypeClass.OBJECT_CLASS)
            {
                return false;
            }

            // This is the shared cached table; the clone below holds only the one row sent to the
            // database.
            DataTable dtChildCopy = MasterData.MasterBOMDataSet.Tables["SubComponents"];

            //Proliferate copy rows
            DataTable dtChildPush = dtChildCopy.Clone();

            DataRow newRow = dtChildPush.NewRow();
            LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(pdChild.SubComponentDataRow, ref newRow);
            newRow["PackageID"] = PackageID;

            if (!isCopy)
            {
                //Everything is the same except for the new Package ID
                newRow["SubComponentID"] = pdChild.SubComponentDataRow["SubComponentID"];
                // A move edits the cached link row directly, so no new cached row is needed
                // afterwards.
                pdChild.SubComponentDataRow["PackageID"] = PackageID;
            }
            else
            {
                dtChildPush.Columns["SubComponentID"].AutoIncrement = false;
                dtChildPush.Columns["SubComponentID"].ReadOnly = false;

                newRow["SubComponentID"] = -1;
            }

            dtChildPush.Rows.Add(newRow);
            int newSubCompId = MasterData.InsertUpdateSubComponentRow(ref dtChildPush);

            // A copy adds a cached row that carries the id returned by
            // MasterData.InsertUpdateSubComponentRow.
            if (isCopy)
            {
                //Copy new row values into original table
                DataRow dataRowChild = dtChildCopy.NewRow();
                LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(newRow, ref dataRowChild);
                dataRowChild["SubComponentID"] = newSubCompId;
                dataRowChild["PackageID"] = PackageID;
                dtChildCopy.Rows.Add(dataRowChild);
            }

            dtChildCopy.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Removes this link from the database first. The cache is changed only if that call
        /// returns true and the row is found.
        /// </summary>
        public void DeletePackage()
        {
            if (DatabaseServiceWrapper.DeleteSubPackage(SubPackageID, PackageID))
            {
                DataRow rowRemove = MasterData.MasterBOMDataSet.Tables["SubPackages"].Rows.Find(SubPackageID);
                if(rowRemove != null)
                {
                    rowRemove.Delete();
                    MasterData.MasterBOMDataSet.Tables["SubPackages"].AcceptChanges();
                }
            }
        }

        /// <summary>
        /// CleanoutPackage runs first. Only when it returns true are the cached package row and
        /// every cached link that uses this package as a child (MiniPackageID) removed.
        /// </summary>
        public void PurgePackage()
        {
            if (DatabaseServiceWrapper.CleanoutPackage(PackageID))
            {
                //Remove Package
                DataRow rowRemove = MasterData.MasterBOMDataSet.Tables["PackageInfo"].Rows.Find(PackageID);
                if (rowRemove != null)
                {
                    rowRemove.Delete();
                    MasterData.MasterBOMDataSet.Tables["PackageInfo"].AcceptChanges();
                }

                //Remove any other instances
                DataRow[] rows = MasterData.MasterBOMDataSet.Tables["SubPackages"].Select($"MiniPackageID = {PackageID}");
                foreach (DataRow row in rows)
                {
                    row.Delete();
                }
                MasterData.MasterBOMDataSet.Tables["SubPackages"].AcceptChanges();
            }
        }

        /// <summary>
        /// When the database delete succeeds, the cached link row must exist, since Find's result
        /// is used directly. On failure, the cached package row instead gets ParentObjectClassId
        /// cleared and accepted.
        /// </summary>
        public void DeleteInstance()
        {
            if (DatabaseServiceWrapper.DeleteSubPackage(SubPackageID, PackageID))
            {
                DataTable child = MasterData.MasterBOMDataSet.Tables["SubPackages"];
                child.Rows.Find(SubPackageID).Delete();
                child.AcceptChanges();
            }
            else
            {
                PackageDataRow["ParentObjectClassId"] = DBNull.Value;
                PackageDataRow.Table.AcceptChanges();
            }
        }

        /// <summary>
        /// Copies the current cached PackageInfo rows with this PackageID into a new table and
        /// stores this NodeType's integer value in PackageType. Returns false when no such row is
        /// cached.
        /// </summary>
        private bool CreateTransferPackageTableForPackageTypeFromThisObject()
        {
            DataView dvTransferTable = new DataView(MasterData.MasterBOMDataSet.Tables["PackageInfo"],
                                                    $@"PackageID={PackageID}", null,
                                                    DataViewRowState.CurrentRows);
            _transferPackageTable = dvTransferTable.ToTable("PackageInfo");
            if (_transferPackageTable.Rows.Count == 0)
            {
                return false;
            }

            _transferPackageTable.Rows[0]["PackageType"] = (int) NodeType;

            return true;
        }

        public void WritePackageData(bool isNewPackage)
        {
            // The transfer table must hold exactly one row. Otherwise, an existing package
            // rebuilds it from the cache. A new package, or a failed rebuild, shows a message and
            // returns without writing.
            if (_transferPackageTable == null || _transferPackageTable.Rows.Count != 1)
            {
                bool isCreated = false;
                if (!isNewPackage)
                {
                    isCreated = CreateTransferPackageTableForPackageTypeFromThisObject();
                }

                //Bad table, abort
                if (!isCreated)
                {
                    MessageBox.Show("bad Transfer Package table");
                    return;
                }
            }

            DataRow newRow = null;
            DataRow rowTransferTable = _transferPackageTable.Rows[0];

            // The id returned by the insert or update becomes PackageID, and is used below both to
            // re-find and to create cached rows.
            PackageID = DatabaseServiceWrapper.InsertUpdatePackageRow(ref _transferPackageTable);

            // A new package gets the returned id in the transfer row and a new cached row. An
            // existing one re-finds its cached row by PackageID, which is overwritten in place.
            if (isNewPackage)
            {
                rowTransferTable["PackageID"] = PackageID;
                newRow = _dtPackageInfo.NewRow();
            }
            else
            {
                SetPackageDataRow();
                newRow = PackageDataRow;
            }

            LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(rowTransferTable, ref newRow);

            if (isNewPackage)
            {
                // The id is set again after CopyRowFields, so the added row carries the returned
                // PackageID.
                newRow["PackageID"] = PackageID;
                _dtPackageInfo.Rows.Add(newRow);
            }

            _dtPackageInfo.AcceptChanges();
        }

        /// <summary>
        /// Writes this object's link fields as one row, with ParentPackageId as the parent
        /// (PackageID) and PackageID as the child (MiniPackageID). A new copy is sent with
        /// SubPackageID -1, and an empty Quantity becomes "1".
        /// </summary>
        public void WriteSubPackageData(bool isNewSubPackageCopy)
        {
            DataRow newRow = null;
            DataTable dataHolder = MasterData.MasterBOMDataSet.Tables["SubPackages"].Clone();

            DataRow topAddRow = null;

            newRow = dataHolder.NewRow();

            if (isNewSubPackageCopy)
            {
                SubPackageID = -1;
                if (string.IsNullOrEmpty(Quantity))
                {
                    Quantity = "1";
                }
            }

            // AutoIncrement is turned off so the column accepts -1 or the existing id.
            dataHolder.Columns["SubPackageID"].AutoIncrement = false;

            newRow["SubPackageID"] = SubPackageID;
            newRow["Quantity"] = Quantity;
            newRow["CalcRuleID"] = CalcRuleId;
            newRow["ConditionID"] = OptionConditionId;
            newRow["BOMUseID"] = BomUseId;
            newRow["PackageID"] = ParentPackageId;
            newRow["MiniPackageID"] = PackageID;

            dataHolder.Rows.Add(newRow);

            int newSubPackageIdTransfer = DatabaseServiceWrapper.InsertUpdateSubPackageRow(ref dataHolder);


            // The returned id is stored before the business units are written, because
            // InsertUpdateBusinessUnits below is keyed by SubPackageID.
            SubPackageID = newSubPackageIdTransfer;

            if (isNewSubPackageCopy)
            {
                topAddRow = MasterData.MasterBOMDataSet.Tables["SubPackages"].NewRow();
            }
            else
            {
                // Re-finds the cached link by the returned id; this also resets ParentPackageId
                // from that row.
                SetSubPackageDataRow();

                topAddRow = SubPackageDataRow;
            }
            LANROTROBlackpointGeneral.DatabaseTools.CopyRowFields(newRow, ref topAddRow, true);

            //Add the id last thing in case of insertion
            if (isNewSubPackageCopy)
            {
                topAddRow["SubPackageID"] = newSubPackageIdTransfer;
                // The new cached row is added only after it has the id returned by the database.
                _dtSubPackages.Rows.Add(topAddRow);
            }

            MasterData.MasterBOMDataSet.Tables["SubPackages"].AcceptChanges();

            // Business units are saved after the link id is known. BusinessUnitLinks is then
            // reloaded into BusinessUnitDataSet so the cache matches the database.
            DatabaseServiceWrapper.InsertUpdateBusinessUnits("SubPackages", SubPackageID, BusinessUnitList);
            MasterData.LoadTable("BusinessUnitLinks", MasterData.BusinessUnitDataSet);
        }

        #endregion
    }
}
