/*
 * Checks the master BOM data against the collected objects and shows four views: components that
 * no package uses, packages with no sub-packages or components, collected object codes with no
 * matching package (the missing tree), and the ignore list. Each toolbar item rebuilds one view
 * from MasterData.MasterBOMDataSet or from RollBOM.CollectedObjects, then shows that view's panel
 * and hides the other three. Deleting rows edits the master tables and saves them. Creating
 * missing items writes a new package row, and optionally a component with a link row, and adds
 * nodes to the main material tree reached through the parent form. Grid layouts are restored from
 * and saved to XML files in the user's app-data folder.
 */
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using LANROTROBlackpointGeneral;
using LANROTROBlackpointGeneral.Constants;
using LANROTROBlackpointGeneral.ErrorControls;
using LANROTROBlackpointGeneral.Tools;
using CynoVia.BOM.Data;
using CynoVia.Tools;
using SyneTo;
using SyneTo.BOM;
using SelraLin;
using SelraLin.EntityFramework;
using VelnoVex;
using VelnoVex.EntityFramework;
using VelnoVex.ErrorControls;
using VelnoVex.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace CynoVia.BOM.Forms {
    /// <summary>
    /// Hosts the four validation views over the shared master BOM dataset. Each loader binds a
    /// freshly built source to its grid every time it runs.
    /// </summary>
    public class ucValidate : UserControl {
        #region Fields
        /// <summary>
        /// Read by CreateMissing: when true, MasterData is reloaded after the missing items are
        /// created.
        /// </summary>
        bool _forceReloadData = false;

        /// <summary>
        /// Working copy of PackageInfo, cut down to packages with no SubPackages or SubComponents
        /// row. It is bound through a DataView, so deleting from the grid changes this copy and not
        /// the master table.
        /// </summary>
        DataTable _dtEmptyPackages = null;
        /// <summary>
        /// Working copy of Components, cut down to components that no SubComponents row references.
        /// LoadComponentOrphans joins it with the categories before binding, so the grid shows the
        /// join result and not this table.
        /// </summary>
        DataTable _dtOrphanComponents = null;

        /// <summary>
        /// Maps an object class ID to the IDs of the packages that CreateMissing just made for it.
        /// It is filled during one CreateMissing call, kept while the MaterialTreeExpand event is
        /// relayed, and cleared right after.
        /// </summary>
        public Dictionary<int, List<int>> newlyCreatedPackages = new Dictionary<int, List<int>>();

        /// <summary>
        /// Receives RelayEvent; CreateMissing uses it to ask for the main material tree to expand
        /// after items are added.
        /// </summary>
        IMaterialManagerObserver _observer = null;

        /// <summary>
        /// Supplies CollectedObjects to LoadMissingTree; while CollectedObjects is null, the
        /// missing tree is left as it was.
        /// </summary>
        public RolloutBOM RollBOM;
        #endregion Fields

        #region Designer Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCreatePack;
        private System.Windows.Forms.Button btnCreateComp;
        private System.Windows.Forms.Button btnIgnore;
        /// <summary>
        /// pnlMissing, pnlEmptyPackages, pnlUnattachedComponents and pnlIgnored all fill the same
        /// area below the toolbar, and the Find/Show helpers make one of them visible at a time.
        /// </summary>
        private System.Windows.Forms.Panel pnlMissing;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlEmptyPackages;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnDelEmptyPackages;
        private System.Windows.Forms.Panel pnlUnattachedComponents;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnDelAllOrphans;
        private System.Windows.Forms.Panel pnlIgnored;
        private System.Windows.Forms.Panel panel5;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem bbComponents;
        private DevExpress.XtraBars.BarButtonItem bbPackages;
        private DevExpress.XtraBars.BarButtonItem bbMissing;
        private DevExpress.XtraBars.BarButtonItem bbIgnored;
        private DevExpress.XtraBars.BarButtonItem bbClean;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraGrid.GridControl gcUnattachedComponents;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUnattachedComponents;
        private DevExpress.XtraGrid.GridControl gcEmptyPackages;
        private DevExpress.XtraGrid.Views.Grid.GridView gvEmptyPackages;
        private DevExpress.XtraGrid.GridControl gcIgnore;
        private DevExpress.XtraGrid.Views.Grid.GridView gvIgnore;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObjectClass;
        private System.Windows.Forms.Label lblIgnored;
        private System.Windows.Forms.Label lblEmptyPackages;
        private System.Windows.Forms.Label lblMissing;
        private System.Windows.Forms.Label lblUnlinked;
        #endregion Designer Fields

        #region ctor
        /// <summary>
        /// InitializeComponent must run first so the controls exist; the holder of collected
        /// objects and the observer are only stored here, and no data is loaded.
        /// </summary>
        public ucValidate(ref RolloutBOM rollBOM, IMaterialManagerObserver observer) {
            InitializeComponent();

            RollBOM = rollBOM;
            _observer = observer;
        }
        #endregion ctor

        #region Events
        /// <summary>
        /// In component view, the delete-orphans button and the create-with-components button start
        /// disabled; later, ShowMissing sets only btnCreateComp again.
        /// </summary>
        private void ucValidate_Load(object sender, EventArgs e) {

            // If we are in Component View, hide the Delete option because Deleting Components
            // has the potential of cascading and deleting a whole collection.
            if (VelnoVex.Settings.GeneralSettings.IsComponentView) {
                btnDelAllOrphans.Enabled = false;
                btnCreateComp.Enabled = false;
            }

            // Check boxes let the user mark missing codes for btnIgnore_Click and CreateMissing,
            // and read-only stops the node text from being edited.
            treeList1.OptionsView.ShowCheckBoxes = true;

            treeList1.OptionsBehavior.ReadOnly = true;

            if (VelnoVex.Settings.GeneralSettings.IsComponentView) {
                btnCreateComp.Enabled = false;
            }
        }
        #endregion Events

        #region Methods
        /// <summary>Expands a missing package & shows that there are some.</summary>
        /// <param name="packageName"></param>
        /// <param name="objectType"></param>
        public void ExpandMissing(string packageName, string objectType) {
            // Rebuilds the tree and shows the missing panel before searching, so the match runs
            // against fresh nodes. A top-level node holds the heading built in LoadMissingTree, so
            // objectType must equal that whole text: a definition named Door from program Editor
            // gives Door (Editor). With no match, no message appears and nothing is expanded.
            LoadMissingTree();
            ShowMissing();

            foreach (TreeListNode node in treeList1.Nodes) {
                if (objectType == node.GetValue(0).ToString()) {
                    // Only the first matching heading gets the message and is expanded; the method
                    // returns right after.
                    MessageBox.Show("Missing " + objectType + " Package: " + packageName);
                    node.ExpandAll();
                    return;
                }
            }
            return;
        }

        /// <summary>Used to evaluate data, and if exceptions occur everything is cleared awaiting a new export.</summary>
        public void EvaluateAllData() {
            // Rebuilds the three grid sources and then the missing tree, without changing which
            // panel is visible. Each RefreshDataSource makes its grid read the source that was
            // just bound.
            LoadEmptyPackages();
            gcEmptyPackages.RefreshDataSource();
            LoadIgnoredObjects();
            gcIgnore.RefreshDataSource();
            LoadComponentOrphans();
            gcUnattachedComponents.RefreshDataSource();
            LoadMissingTree();
        }

        /// <summary>Find all Components that are not attached to a package.</summary>
        private void LoadComponentOrphans() {
            GeneralFormTools.SetWaitCursor();

            _dtOrphanComponents = new DataTable("OrphanComponents");
            DataTable dtComp = MasterData.MasterBOMDataSet.Tables["Components"];
            DataTable dtSubComp = MasterData.MasterBOMDataSet.Tables["SubComponents"];

            // Copy takes the schema, rows and row states of the master Components table, so later
            // deletes touch only the copy.
            _dtOrphanComponents = dtComp.Copy();

            // A component counts as attached when any SubComponents row has its ComponentID;
            // attached rows are marked Deleted. Rows already Deleted in the copy are skipped,
            // because reading the fields of a Deleted row throws.
            for (int i = 0; i < _dtOrphanComponents.Rows.Count; i++) {
                if (_dtOrphanComponents.Rows[i].RowState != DataRowState.Deleted) {
                    int intCompId = Convert.ToInt32(_dtOrphanComponents.Rows[i]["ComponentID"]);
                    if (DataSetTools.HasRowByField(dtSubComp, "ComponentID", intCompId.ToString(), true)) {
                        _dtOrphanComponents.Rows[i].Delete();
                    }
                }
            }

            // AcceptChanges drops the marked rows, so the copy holds only orphans before the
            // category join.
            _dtOrphanComponents.AcceptChanges();

            // The categories are copied so the extra ConcatCategory column and the deletions stay
            // off the master table. ConcatCategory takes the type of Description and holds text
            // such as A / Frames, built from Category A and Description Frames.
            DataTable dtCategory = MasterData.MasterBOMDataSet.Tables["Category"].Copy();
            dtCategory.Columns.Add("ConcatCategory", dtCategory.Columns["Description"].DataType);

            for (int i = 0; i < dtCategory.Rows.Count; i++) {
                var intCategoryID = Convert.ToInt32(dtCategory.Rows[i]["CategoryID"]);

                // Categories that no orphan component uses are deleted, so the join below keeps
                // only the categories shown in the grid.
                if (DataSetTools.HasRowByField(_dtOrphanComponents, "CategoryID", intCategoryID.ToString(), true)) {
                    var concatCategory = string.Format("{0} / {1}", dtCategory.Rows[i]["Category"], dtCategory.Rows[i]["Description"]);
                    dtCategory.Rows[i]["ConcatCategory"] = concatCategory;
                } else {
                    dtCategory.Rows[i].Delete();
                }
            }

            dtCategory.AcceptChanges();

            // DataTableJoin on CategoryID produces the rows the grid shows, sorted by the combined
            // category text and then by UPMCode.
            DataView dvComp = new DataView(DatabaseTools.DataTableJoin(dtCategory, _dtOrphanComponents, "CategoryID", "CategoryID"));
            dvComp.Sort = "ConcatCategory, UPMCode";

            gcUnattachedComponents.DataSource = dvComp;
            _dtOrphanComponents.AcceptChanges();

            // The columns hidden or captioned here must exist in the join output; the code expects
            // the component-side Description and CategoryID to carry a Components_ prefix there.
            gvUnattachedComponents.Columns["ComponentID"].Visible = false;
            gvUnattachedComponents.Columns["CategoryID"].Visible = false;
            gvUnattachedComponents.Columns["Category"].Visible = false;
            gvUnattachedComponents.Columns["Description"].Visible = false;
            gvUnattachedComponents.Columns["DefaultActivityID"].Visible = false;
            gvUnattachedComponents.Columns["ConcatCategory"].Caption = "Category";
            gvUnattachedComponents.Columns["Components_Description"].Caption = "Description";
            gvUnattachedComponents.Columns["Components_CategoryID"].Visible = false;
            gvUnattachedComponents.OptionsBehavior.ReadOnly = true;

            GeneralFormTools.ResetCursor();
        }

        /// <summary>Find all packages that are empty.</summary>
        private void LoadEmptyPackages() {
            GeneralFormTools.SetWaitCursor();

            _dtEmptyPackages = new DataTable("EmptyPackages");

            // Each package is checked by PackageID against SubPackages and then SubComponents. A
            // package with a row in either table is dropped, so only empty packages remain.
            DataTable dtPack = MasterData.MasterBOMDataSet.Tables["PackageInfo"];
            DataTable dtSubPack = MasterData.MasterBOMDataSet.Tables["SubPackages"];
            DataTable dtSubComp = MasterData.MasterBOMDataSet.Tables["SubComponents"];

            _dtEmptyPackages = dtPack.Copy();

            for (int i = _dtEmptyPackages.Rows.Count - 1; i >= 0; i--) {
                // The ID is read from the copy, walking from last to first, so an added row that
                // Delete removes outright does not shift the rows still to be read. Rows already
                // marked Deleted are passed over. The marked rows are dropped only by
                // AcceptChanges after the loop.
                if (_dtEmptyPackages.Rows[i].RowState == DataRowState.Deleted) {
                    continue;
                }
                int intPackId = Convert.ToInt32(_dtEmptyPackages.Rows[i]["PackageID"]);
                if (DataSetTools.HasRowByField(dtSubPack, "PackageID", intPackId.ToString(), true)) {
                    _dtEmptyPackages.Rows[i].Delete();
                } else if (DataSetTools.HasRowByField(dtSubComp, "PackageID", intPackId.ToString(), true)) {
                    _dtEmptyPackages.Rows[i].Delete();
                }
            }

            _dtEmptyPackages.AcceptChanges();

            // Prepare static list sources.
            var defFunc = new CollectedItemDefinitionsBC();
            defFunc.ReadAll();

            #region _dtEmptyPackages
            // Columns.Add without a type gives string columns. ObjectClass and AutodeskCode are
            // then moved to positions 1 and 2 so they come first in the grid.
            _dtEmptyPackages.Columns.Add("ObjectClassID");
            _dtEmptyPackages.Columns.Add("ObjectClass");
            _dtEmptyPackages.Columns.Add("DefaultUnit");
            _dtEmptyPackages.Columns.Add("DefaultCalcRule");
            _dtEmptyPackages.Columns.Add("DefaultCategoryID");
            _dtEmptyPackages.Columns.Add("CalcRuleID");

            _dtEmptyPackages.Columns["ObjectClass"].SetOrdinal(1);
            _dtEmptyPackages.Columns["AutodeskCode"].SetOrdinal(2);

            for (int i = 0; i < _dtEmptyPackages.Rows.Count; i++) {
                // The parent class would be NULL for a Subpackage.
                if (_dtEmptyPackages.Rows[i]["ParentObjectClassID"].Equals(DBNull.Value)
                || _dtEmptyPackages.Rows[i]["ParentObjectClassID"].Equals(0)) {
                    // Both DBNull and a boxed int 0 get this label.
                    _dtEmptyPackages.Rows[i]["ObjectClass"] = "(SUB-PACKAGE)";
                } else {
                    // The parent ID is looked up among the item definitions by scanning the
                    // dictionary values. When nothing matches, objClass is null and the row's
                    // added columns stay DBNull.
                    var intObjClassId = Convert.ToInt32(_dtEmptyPackages.Rows[i]["ParentObjectClassID"]);

                    var objClass = defFunc.CollectedItemDefinitionDictionary.Values.FirstOrDefault(x => x.ItemDefinitionId == intObjClassId);

                    if (objClass != null) {
                        _dtEmptyPackages.Rows[i]["ObjectClassID"] = objClass.ItemDefinitionId;
                        _dtEmptyPackages.Rows[i]["ObjectClass"] = objClass.Name;
                        _dtEmptyPackages.Rows[i]["DefaultUnit"] = string.Empty;
                        _dtEmptyPackages.Rows[i]["DefaultCalcRule"] = string.Empty;
                        _dtEmptyPackages.Rows[i]["DefaultCategoryID"] = string.Empty;
                        _dtEmptyPackages.Rows[i]["CalcRuleID"] = string.Empty;
                    }

                }
            }

            // Sorting by ObjectClass keeps all (SUB-PACKAGE) rows together, and the grid is
            // grouped by that same column below.
            var dvEmpty = new DataView(_dtEmptyPackages);
            dvEmpty.Sort = "ObjectClass, AutodeskCode";

            gcEmptyPackages.DataSource = dvEmpty;
            gvEmptyPackages.Columns["ObjectClass"].Caption = "Object Type";
            gvEmptyPackages.Columns["ObjectClassID"].Visible = false;
            gvEmptyPackages.Columns["DefaultUnit"].Visible = false;
            gvEmptyPackages.Columns["DefaultCalcRule"].Visible = false;
            gvEmptyPackages.Columns["DefaultCategoryID"].Visible = false;
            gvEmptyPackages.Columns["CalcRuleID"].Visible = false;
            // PackageID is hidden, but btnDelSelectedEmptyPackages_Click still reads it from the
            // underlying row.
            gvEmptyPackages.Columns["PackageID"].Visible = false;

            // Grouping is set after binding, so the ObjectClass column already exists in the view.
            gvEmptyPackages.Columns["ObjectClass"].Group();
            gvEmptyPackages.OptionsBehavior.ReadOnly = true;
            #endregion _dtEmptyPackages

            GeneralFormTools.ResetCursor();
        }

        /// <summary>
        /// Builds the missing tree: one top-level node per item definition. Under it go the
        /// upper-cased codes of that class's collected objects that match neither an AutodeskCode
        /// in PackageInfo for the class nor an ignore entry. The Tag of each top-level node holds
        /// the definition ID, which btnIgnore_Click and CreateMissing read from a checked child's
        /// parent.
        /// </summary>
        internal void LoadMissingTree() {
            #region Analysis

            // The ignore list is read once per rebuild, so entries saved by btnIgnore_Click take
            // effect when the tree is next rebuilt.
            var ignoreCategories = new IgnoreMissingMaterialsBC().ReadAll(true).ToList();

            var collectedObjects = RollBOM.CollectedObjects;

            // With no collected objects, the method returns before clearing, so the previous tree
            // stays on screen.
            if (collectedObjects == null) {
                return;
            }

            treeList1.ClearNodes();

            var itemDefColl = new CollectedItemDefinitionsBC();
            itemDefColl.ReadAll();

            var sourceProgramColl = new CollectedSourceProgramsBC();
            sourceProgramColl.ReadAll();

            // Loop through and all the first level nodes which represent installed materials, i.e., packages.
            foreach (var itemDefinitionKey in itemDefColl.CollectedItemDefinitionDictionary.Keys) {
                // Each definition runs in its own try. A failure, such as a SourceProgramId
                // missing from the program dictionary, is logged, and the loop moves on to the
                // next definition.
                try {
                    var def = itemDefColl.CollectedItemDefinitionDictionary[itemDefinitionKey];
                    var prog = sourceProgramColl.CollectedProgramDictionary[def.SourceProgramId];

                    // Definitions with ID 0, or for which IsCommon returns true, get no node.
                    if (def.ItemDefinitionId == 0 || def.IsCommon()) {
                        continue;
                    }

                    var heading = string.Format("{0} ({1})", def.Name, prog.ProgramName);
                    // The heading node is appended before any data is checked, so definitions with
                    // no collected table or no missing codes still appear, with no children.
                    TreeListNode node = treeList1.AppendNode(new object[] { heading }, null);
                    node.Tag = def.ItemDefinitionId;

                    DataTable collectedItemDataTable = new DataTable();
                    collectedItemDataTable = RollBOM.CollectedObjects.CollectedDataSet.Tables[def.Name];
                    if (collectedItemDataTable == null) continue;

                    // Keeps only the current rows whose ParentObjectClassId equals this
                    // definition's ID; ToTable gives a separate table to sort by Code.
                    collectedItemDataTable = new DataView(collectedItemDataTable, "ParentObjectClassId=" + def.ItemDefinitionId, null, DataViewRowState.CurrentRows).ToTable();

                    if (collectedItemDataTable == null) {
                        continue;
                    }

                    var itemDataView = new DataView(collectedItemDataTable);
                    itemDataView.Sort = "Code";

                    if (itemDataView.Count > 0) {
                        var packageInfoDataTable = MasterData.MasterBOMDataSet.Tables["PackageInfo"];

                        // dtClass holds the PackageInfo rows for this class, so a code is matched
                        // only against packages of the same object class.
                        DataTable dtClass = new DataView(packageInfoDataTable, "ParentObjectClassId=" + def.ItemDefinitionId, null, DataViewRowState.CurrentRows).ToTable();

                        for (int j = 0; j < itemDataView.Count; j++) {
                            DataRowView oRow = itemDataView[j];
                            // Codes are upper-cased before they are matched and shown, so abc and
                            // ABC count as one code.
                            string strCode = oRow["Code"].ToString().ToUpper();

                            // A code is covered when PackageInfo has it for this class, or when
                            // the ignore list has it for this class under a case-insensitive
                            // compare.
                            bool bInMatrepo = DataSetTools.HasRowByField(dtClass, "AutodeskCode", strCode, true)
                                           || ignoreCategories.Exists(mat => (String.Compare(mat.AutodeskCode, strCode, true) == 0)
                                                                          && mat.ObjectClassID == def.ItemDefinitionId);

                            if (!bInMatrepo) {
                                // The heading is looked up again and its children are walked, so
                                // each code appears once even when several collected rows hold it.
                                // For example, two rows with Code a1 add only one child, A1.
                                TreeListNode parentNode = treeList1.FindNodeByFieldValue("Object Class", heading);
                                if (parentNode != null) {
                                    foreach (TreeListNode child in parentNode.Nodes) {
                                        if (child.GetValue("Object Class").ToString() == strCode) {
                                            bInMatrepo = true;
                                        }
                                    }
                                    if (!bInMatrepo) {
                                        // New codes go under node, the heading appended earlier in
                                        // this pass.
                                        treeList1.AppendNode(new object[] { strCode }, node);
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    SBErrorLog.CreateEntryAndNotify(eErrorType.unhandledException, "ucValidate", "Load Missing Tree", ex.Message);
                }
            }
            #endregion Analysis
        }

        #region TreeList Clicks
        /// <summary>Suppresses the check boxes of the top level nodes.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeList1_CustomDrawNodeCheckBox(object sender, DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventArgs e) {
            // Turn off the drawing of CheckBoxes if this is a top level nodel
            if (e.Node.ParentNode == null) {
                // Handling the draw event without drawing leaves heading nodes with no visible
                // check box, so only code nodes can be ticked in the UI. The code that reads
                // checked nodes still skips nodes without a parent.
                e.Handled = true;
            }
        }

        /// <summary>Ignore the selected Package by adding the Autodesk Code to the table.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIgnore_Click(object sender, EventArgs e) {
            // Each checked code node becomes one IgnoreMissingMaterials entry, made from its code
            // and its parent's definition ID. All entries are created first and then saved
            // together by one SaveChanges.
            try {
                // Ignore the selected materials.
                var materialBC = new IgnoreMissingMaterialsBC();

                foreach (TreeListNode nd in treeList1.GetAllCheckedNodes()) {
                    if (nd.ParentNode != null) {
                        var autodeskCode = nd.GetValue("Object Class").ToString();
                        var intObjClass = Convert.ToInt32(nd.ParentNode.Tag);

                        var ignore = new IgnoreMissingMaterials();
                        ignore.AutodeskCode = autodeskCode;
                        ignore.ObjectClassID = intObjClass;

                        materialBC.Create(ignore);
                    }
                }

                materialBC.SaveChanges();
            } catch (Exception exp) {
                MessageBox.Show("Problem with Adding the Missing Objects to the Ignore table.");
                SBErrorLog.CreateEntryAndNotify(eErrorType.unhandledException, "ucValidate", "Ignore Click", "Problem with Adding the Missing Objects to the Ignore table." + "\n" + exp.Message);
            }

            // The tree is rebuilt whether or not saving failed; the rebuild reads the ignore list
            // again, so saved entries drop out of the tree.
            LoadMissingTree();
        }

        /// <summary>Create the selected node as a package.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreatePack_Click(object sender, EventArgs e) {
            bool bCreateComponents = false;
            // Passing false makes CreateNewItem write only the package row.
            CreateMissing(bCreateComponents);
        }

        /// <summary>Create the selected node as a package with a component.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateComp_Click(object sender, EventArgs e) {
            bool bCreateComponents = true;
            // Passing true also writes a component and a SubComponents row that links it to the
            // new package.
            CreateMissing(bCreateComponents);
        }

        /// <summary>Returns the checked nodes of the missing tree.</summary>
        public List<TreeListNode> GetCheckedNodes() {
            // Runs GetCheckedNodesOperation over the nodes through NodesIterator and returns its
            // CheckedNodes list.
            var operation = new GetCheckedNodesOperation();
            treeList1.NodesIterator.DoOperation(operation);
            return operation.CheckedNodes;
        }

        /// <summary>Creates packages, and optionally components, for the checked missing objects.</summary>
        /// <param name="CreateComponents"></param>
        private void CreateMissing(bool CreateComponents) {
            // For each checked code node, CreateNewItem makes a package, using the code as both
            // the AutodeskCode and the description and the parent's Tag as the object class.
            var operation = new GetCheckedNodesOperation();
            treeList1.NodesIterator.DoOperation(operation);

            GetMainMaterialForm();
            // treeList is null when the main form has no master tree control. Items are still
            // created; only the expand event is skipped.
            BlackpointTreeList treeList = GetMainMaterialTreeList();

            foreach (TreeListNode checkedNode in operation.CheckedNodes) {
                if (checkedNode.ParentNode == null) {
                    continue;
                }
                string strCode = checkedNode.GetValue("Object Class").ToString();
                int intObjClass = Convert.ToInt32(checkedNode.ParentNode.Tag);

                int currentPackageID = CreateNewItem(intObjClass.ToString(), strCode, strCode, CreateComponents);
                // Example: codes A1 and B2 under class 7 give newlyCreatedPackages[7] = [package
                // ID for A1, package ID for B2].
                if (newlyCreatedPackages.ContainsKey(intObjClass)) {
                    newlyCreatedPackages[intObjClass].Add(currentPackageID);
                } else {
                    newlyCreatedPackages.Add(intObjClass, new List<int>() { currentPackageID });
                }
            }

            if (treeList != null) {
                _observer.RelayEvent(this, new ObserverEventArgs(RelayEventType.MaterialTreeExpand), null, null);
            }

            newlyCreatedPackages.Clear();

            if (_forceReloadData) {
                MasterData.Load(true, false);
            }

            // The tree is rebuilt and the missing panel shown, so the view reflects whatever
            // PackageInfo now holds.
            LoadMissingTree();
            ShowMissing();
        }
        #endregion TreeList Clicks
        #region Grid Clicks
        /// <summary>Deletes the selected empty packages.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelSelectedEmptyPackages_Click(object sender, EventArgs e) {
            // Walks from the last selected entry to the first and reads the selection again on
            // each pass, because DeleteRow changes the view's rows. The package ID is read before
            // DeleteRow, since the fields of a Deleted row cannot be read.
            for (int i = gvEmptyPackages.GetSelectedRows().Count() - 1; i >= 0; i--) {
                int intRow = gvEmptyPackages.GetSelectedRows()[i];
                var iPackageID = Convert.ToInt32((gvEmptyPackages.GetRow(intRow) as DataRowView).Row["PackageID"]);

                gvEmptyPackages.DeleteRow(intRow);

                // The grid row belongs to the working copy, so the master PackageInfo row is found
                // by key and deleted on its own; Rows.Find needs a primary key on PackageInfo.
                DataRow row = MasterData.MasterBOMDataSet.Tables["PackageInfo"].Rows.Find(iPackageID);
                if (row != null) {
                    row.Delete();
                }

                // Delete associated subpackage relationships.
                var coll = DataSetTools.FindRowByField(MasterData.MasterBOMDataSet.Tables["SubPackages"], "MiniPackageID", iPackageID.ToString());
                for (int j = 0; j < coll.Count; j++) {
                    DataRow deletedRow = (DataRow)coll[j];
                    if (!deletedRow.Equals(DBNull.Value)) {
                        if (!deletedRow.RowState.Equals(DataRowState.Deleted)) {
                            deletedRow.Delete();
                            j--;
                        }
                    }
                }

                // The matching node is also removed from the main material tree when that tree
                // exists.
                BlackpointTreeList treeList = GetMainMaterialTreeList();

                if (treeList != null) {
                    treeList.DeletePackageNode(iPackageID);
                }
            }

            // Both tables are saved once after the loop. AcceptChanges then clears their Deleted
            // rows from the dataset, and LoadEmptyPackages rebuilds the grid.
            MasterData.SaveTable("PackageInfo");
            MasterData.SaveTable("SubPackages");

            MasterData.MasterBOMDataSet.Tables["PackageInfo"].AcceptChanges();
            MasterData.MasterBOMDataSet.Tables["SubPackages"].AcceptChanges();

            LoadEmptyPackages();
        }

        /// <summary>Deletes the selected unattached components.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelSelectOrphans_Click(object sender, EventArgs e) {
            // Selected rows are taken from the highest handle down. The component ID is read
            // before DeleteRow, then the master Components row with that key is deleted, and
            // Components is saved once after the loop.
            foreach (int selRowId in gvUnattachedComponents.GetSelectedRows().OrderByDescending(r => r)) {
                object selRow = gvUnattachedComponents.GetRow(selRowId);
                if (selRow != null) {
                    var iComponentID = Convert.ToInt32((gvUnattachedComponents.GetRow(selRowId) as DataRowView).Row["ComponentID"]);
                    gvUnattachedComponents.DeleteRow(selRowId);
                    DataRow rowData = MasterData.MasterBOMDataSet.Tables["Components"].Rows.Find(iComponentID);
                    rowData.Delete();
                }
            }

            MasterData.SaveTable("Components");
            LoadComponentOrphans();
        }
        #endregion Grid Clicks
        #region Grid Interaction Methods

        /// <summary>Loads the ignored objects into their grid.</summary>
        /// <returns>true if the objects were loaded</returns>
        private bool LoadIgnoredObjects() {
            // Binds the ignore list to gcIgnore as read-only with multi-cell selection. Any
            // exception is logged and returned as false, which bbIgnored_ItemClick turns into a
            // message.
            try {
                var importMaterialsBC = new IgnoreMissingMaterialsBC();

                gcIgnore.DataSource = importMaterialsBC.ReadAll(true);

                gvIgnore.Columns["IgnoreID"].Visible = false;
                gvIgnore.OptionsBehavior.ReadOnly = true;

                gvIgnore.OptionsSelection.MultiSelect = true;
                gvIgnore.OptionsSelection.UseIndicatorForSelection = false;
                gvIgnore.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;

                var collectedDefinition = new CollectedItemDefinitionsBC();

                // The lookup editor is attached to ObjectClassID with the display names of the
                // item definitions as its source; editing that column is turned off.
                RepositoryItemGridLookUpEdit riglueObjectClass = new RepositoryItemGridLookUpEdit();
                riglueObjectClass.DataSource = collectedDefinition.CollectedItemDefinitionDictionaryDisplayNames;

                gvIgnore.Columns["ObjectClassID"].ColumnEdit = riglueObjectClass;
                gvIgnore.Columns["ObjectClassID"].OptionsColumn.AllowEdit = false;
            } catch (Exception exp) {
                SBErrorLog.CreateEntryAndNotify(eErrorType.unhandledException, "ucValidate", "Load Ignored Objects", exp.Message);
                return false;
            }

            return true;
        }

        private void gvIgnore_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
        }
        #endregion Grid Interaction Methods
        #region Missing Clicks
        /// <summary>Reloads the ignored objects.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReload_Click(object sender, EventArgs e) {
            LoadIgnoredObjects();
        }
        #endregion Misisng Clicks
        #region Toolbar Clicks
        private void bbComponents_ItemClick(object sender, ItemClickEventArgs e) {
            // Each toolbar item reloads its data before switching panels, so every click rebuilds
            // the view it shows.
            LoadComponentOrphans();
            FindComponentOrphans();
        }

        private void bbPackages_ItemClick(object sender, ItemClickEventArgs e) {
            LoadEmptyPackages();
            FindEmptyPackages();
        }

        private void bbMissing_ItemClick(object sender, ItemClickEventArgs e) {
            LoadMissingTree();
            ShowMissing();
        }

        private void bbIgnored_ItemClick(object sender, ItemClickEventArgs e) {
            // The ignored panel is shown only when loading succeeded.
            if (LoadIgnoredObjects()) {
                ShowIgnoredObjects();
            } else {
                MessageBox.Show("Problem Loading Ignored Objects.");
            }
        }

        private void bbClean_ItemClick(object sender, ItemClickEventArgs e) {
        }
        #endregion Toolbar Clicks
        #region Popup Menu Events
        private void treeList1_PopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e) {

            // The tree's menu gets only Print Preview; there is no layout reset for the tree.
            if (e.Menu == null) return;

            // Add Print Preview...            
            DXMenuItem itemEmptyPackages = new DXMenuItem("Print Preview", PrintMissingTree);
            e.Menu.Items.Add(itemEmptyPackages);
        }

        protected void ResetLayoutEmptyPackages(object sender, EventArgs e) {
            // Resets the empty-packages grid under the same layout name that LoadLayout and
            // SaveLayout use for it.
            GridTools.ResetLayout("Layout_MaterialManager_Validate_EmptyPackages", gvEmptyPackages);
        }

        protected void ResetLayoutUnattachedComponents(object sender, EventArgs e) {
            GridTools.ResetLayout("Layout_MaterialManager_Validate_UnattachedComponents", gvUnattachedComponents);
        }

        protected void ResetLayoutIgnore(object sender, EventArgs e) {
            GridTools.ResetLayout("Layout_MaterialManager_Validate_UnattachedComponents", gvIgnore);
        }

        private void EmptyPackages_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e) {
            if (e.Menu == null) return;

            // Add Print Preview...            
            DXMenuItem itemEmptyPackages = new DXMenuItem("Print Preview", PrintEmptyPackages);
            e.Menu.Items.Add(itemEmptyPackages);

            // Reset Layout is added only when the right-click lands on the column header panel or
            // the group panel; Print Preview is added for any hit.
            if (e.HitInfo.InColumnPanel || e.HitInfo.InGroupPanel) {
                // Add Reset Layout option..
                DXMenuItem itemReset = new DXMenuItem("Reset Layout", ResetLayoutEmptyPackages);
                itemReset.BeginGroup = true;
                e.Menu.Items.Add(itemReset);
            }
        }

        private void UnattachedComponents_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e) {
            if (e.Menu == null) return;

            // Add Print Preview...            
            DXMenuItem itemEmptyPackages = new DXMenuItem("Print Preview", PrintUnattachedComponents);
            e.Menu.Items.Add(itemEmptyPackages);

            if (e.HitInfo.InColumnPanel || e.HitInfo.InGroupPanel) {
                // Add Reset Layout option..
                DXMenuItem itemReset = new DXMenuItem("Reset Layout", ResetLayoutUnattachedComponents);
                itemReset.BeginGroup = true;
                e.Menu.Items.Add(itemReset);
            }
        }

        private void Ignore_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e) {
            if (e.Menu == null) return;

            // Add Delete Selected Rows...            
            DXMenuItem itemDelete = new DXMenuItem("Delete Selected Rows", DeleteIgnoreSelectedRows);
            // Runs the same confirmed delete as the Delete key in gcIgnore.
            e.Menu.Items.Add(itemDelete);

            // Add Print Preview...            
            DXMenuItem itemIgnore = new DXMenuItem("Print Preview", PrintIgnore);
            e.Menu.Items.Add(itemIgnore);

            if (e.HitInfo.InColumnPanel || e.HitInfo.InGroupPanel) {
                // Add Reset Layout option..
                DXMenuItem itemReset = new DXMenuItem("Reset Layout", ResetLayoutIgnore);
                itemReset.BeginGroup = true;
                e.Menu.Items.Add(itemReset);
            }
        }

        private void PrintMissingTree(object sender, EventArgs e) {
            if (IsValidTreePrinting(treeList1)) {
                treeList1.ShowPrintPreview();
            }
        }

        private void PrintEmptyPackages(object sender, EventArgs e) {
            if (IsValidGridPrinting(gcEmptyPackages)) {
                gcEmptyPackages.ShowPrintPreview();
            }
        }

        private void PrintUnattachedComponents(object sender, EventArgs e) {
            if (IsValidGridPrinting(gcUnattachedComponents)) {
                gcUnattachedComponents.ShowPrintPreview();
            }
        }

        private void PrintIgnore(object sender, EventArgs e) {
            if (IsValidGridPrinting(gcIgnore)) {
                gcIgnore.ShowPrintPreview();
            }
        }

        private bool IsValidGridPrinting(GridControl checkControl) {
            // IsPrintingAvailable is false when the DevExpress printing library cannot be used;
            // the user is told and no preview opens.
            if (!checkControl.IsPrintingAvailable) {
                MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
                return false;
            } return true;
        }

        private bool IsValidTreePrinting(TreeList checkControl) {
            if (!checkControl.IsPrintingAvailable) {
                MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
                return false;
            } return true;
        }
        #endregion Right Click Menu
        #region Layout Loading
        private void gcEmptyPackages_Load(object sender, EventArgs e) {
            // Each grid restores its saved layout when the grid control loads, under the same file
            // name that SaveLayout writes.
            LoadLayout(gcEmptyPackages, "Layout_MaterialManager_Validate_EmptyPackages");
        }

        private void gcIgnore_Load(object sender, EventArgs e) {
            LoadLayout(gcIgnore, "Layout_MaterialManager_Validate_Ignore");
        }

        private void gcUnattachedComponents_Load(object sender, EventArgs e) {
            LoadLayout(gcUnattachedComponents, "Layout_MaterialManager_Validate_UnattachedComponents");
        }

        protected void LoadLayout(GridControl gridControl, string fileName) {
            // See if we have a configuration file for this grid control.
            string[] files = System.IO.Directory.GetFiles(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, fileName + ".xml");
            if (files.Any()) {

                // Note: Any columns-editors configured as dynamic are causing an exception here.
                gridControl.ForceInitialize();
                gridControl.MainView.RestoreLayoutFromXml(files[0]);
            }
        }

        /// <summary>
        /// Public so the host can keep all three grid layouts; each file name pairs with a
        /// LoadLayout call.
        /// </summary>
        public void SaveLayout() {
            SaveLayout(gcEmptyPackages, "Layout_MaterialManager_Validate_EmptyPackages");
            SaveLayout(gcIgnore, "Layout_MaterialManager_Validate_Ignore");
            SaveLayout(gcUnattachedComponents, "Layout_MaterialManager_Validate_UnattachedComponents");
        }

        protected void SaveLayout(GridControl gridControl, string fileName) {
            // Build the configuration file path for this grid control.
            string strLayoutFile = System.IO.Path.Combine(Definitions.DIR_PATH_BLACKPOINT_APPDATA_USER, fileName + ".xml");

            // Writes the main view's layout to the combined path.
            gridControl.MainView.SaveLayoutToXml(strLayoutFile);
        }
        #endregion Layout Loading
        #region Grid KeyDown Delete Support
        private void gcIgnore_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                DeleteIgnoreSelectedRows();
                // Marking the key handled stops the grid from processing Delete again after the
                // rows are removed.
                e.Handled = true;
            }
        }

        private void DeleteIgnoreSelectedRows(object sender, EventArgs e) {
            DeleteIgnoreSelectedRows();
        }

        protected void DeleteIgnoreSelectedRows() {
            // The prompt counts the selected rows. On Yes, each selected row's
            // IgnoreMissingMaterials object is queued for deletion, one SaveChanges commits them,
            // and the grid is reloaded. The cast relies on LoadIgnoredObjects binding gcIgnore to
            // IgnoreMissingMaterials items.
            if (MessageBox.Show(string.Format("Delete {0} rows?", gvIgnore.SelectedRowsCount), "Row Delete", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            var deleteItems = new IgnoreMissingMaterialsBC();

            foreach (int gridRowIndex in gvIgnore.GetSelectedRows()) {

                IgnoreMissingMaterials itemToRemove = (IgnoreMissingMaterials)gvIgnore.GetRow(gridRowIndex);
                deleteItems.Delete(itemToRemove);
            }
            deleteItems.SaveChanges();

            LoadIgnoredObjects();
        }
        #endregion Grid KeyDown Delete Support
        #region Helper Methods
        /// <summary>Shows the panel of the Components that are not attached to a package.</summary>
        private void FindComponentOrphans() {
            // Makes one of the four stacked panels visible; the other Find/Show helpers differ
            // only in which panel that is.
            pnlEmptyPackages.Visible = false;
            pnlUnattachedComponents.Visible = true;
            pnlMissing.Visible = false;
            pnlIgnored.Visible = false;
        }

        /// <summary>Shows the panel of the packages that are empty.</summary>
        private void FindEmptyPackages() {
            pnlEmptyPackages.Visible = true;
            pnlUnattachedComponents.Visible = false;
            pnlMissing.Visible = false;
            pnlIgnored.Visible = false;
        }

        private void ShowMissing() {
            pnlEmptyPackages.Visible = false;
            pnlUnattachedComponents.Visible = false;
            pnlMissing.Visible = true;
            pnlIgnored.Visible = false;

            // The create-with-components button follows the current component-view setting every
            // time the missing panel is shown.
            if (VelnoVex.Settings.GeneralSettings.IsComponentView) {
                btnCreateComp.Enabled = false;
            } else {
                btnCreateComp.Enabled = true;
            }
        }

        private void ShowIgnoredObjects() {
            pnlEmptyPackages.Visible = false;
            pnlUnattachedComponents.Visible = false;
            pnlMissing.Visible = false;
            pnlIgnored.Visible = true;
        }

        private frmMaterialManager GetMainMaterialForm() {
            frmMaterialManager form = null;

            // A parent that is the material manager is used as it is. Otherwise the control is
            // taken to sit in a floating dock window whose DockManager form is the material
            // manager; any other parent makes the cast throw.
            if ((this.ParentForm) is frmMaterialManager) {
                form = (frmMaterialManager)this.ParentForm;
            } else {
                form = (frmMaterialManager)((FloatForm)this.ParentForm).DockManager.Form;
            }

            return form;
        }

        private BlackpointTreeList GetMainMaterialTreeList() {
            var mainMatForm = GetMainMaterialForm();

            // Returns null when the main form has no master tree control or that control has no
            // tree; callers then skip every tree update.
            if (mainMatForm.MasterDevTreeUserControl == null || mainMatForm.MasterDevTreeUserControl.treeList1 == null) {
                return null;
            }

            return mainMatForm.MasterDevTreeUserControl.treeList1;
        }

        /// <summary>Create the package and associated component.  The calling function will handle this.</summary>
        /// <param name="strType"></param>
        /// <param name="strCode"></param>
        /// <param name="strDescription"></param>
        /// <param name="CreateComponents"></param>
        /// <returns></returns>
        private int CreateNewItem(string strType, string strCode, string strDescription, bool CreateComponents) {
            // Writes one PackageInfo row for the class. When asked, it also writes one component
            // and one SubComponents row linking that component to the package. Matching nodes go
            // into the main tree only when that tree exists and is not built dynamically. Returns
            // the package ID that PackageData reports.
            int iClassType = Convert.ToInt32(strType);

            // Create Package
            double dblPackageQty = 1.0;

            #region Define GeneralTab Values
            string strNotes = "created automatically.";
            #endregion Define GeneralTab Values

            DataRow dR = null;
            DataTable dtTemp = new DataTable("PackageInfo");
            // Clone copies only the schema, so the single new row is written through PackageData
            // without touching the master table's rows.
            dtTemp = VelnoVex.MasterData.MasterBOMDataSet.Tables["PackageInfo"].Clone();

            dR = dtTemp.NewRow();
            dR["PackageDescription"] = strDescription;
            dR["AutodeskCode"] = strCode;
            dR["Notes"] = strNotes;
            dR["ParentObjectClassID"] = iClassType;

            dR["PackageType"] = 3;

            dtTemp.Rows.Add(dR);

            // The clone keeps the auto-increment and read-only settings of PackageID. Both are
            // turned off so a set value can be placed in the row, and the real ID is read back
            // from PackageData.PackageID after writing.
            dtTemp.Columns["PackageID"].AutoIncrement = false;
            dtTemp.Columns["PackageID"].ReadOnly = false;

            dR["PackageID"] = -1;

            PackageData PackageData = new PackageData(dtTemp);
            PackageData.WritePackageData(true);
            int iPackageID = PackageData.PackageID;

            #region Create Package Node
            string strNodeValue = string.Empty;

            // Nodes are added to the main tree list only when it exists.
            var treeList = GetMainMaterialTreeList();

            BlackpointTreeNode ParentNode = null;

            // The class node is found by the key ObjectClass| plus the class ID, for example
            // ObjectClass|7, and the package node is appended beneath it.
            if (treeList != null && !treeList.IsBuildDynamically) {
                var node = treeList.FindNodeByKeyID("ObjectClass|" + iClassType);
                ParentNode = treeList.AppendNode(new object[] {
                    strNodeValue
                }, node) as BlackpointTreeNode;
                ParentNode.FillData(BlackpointTreeList.NodeTypeClass.ROOTPACKAGE_CLASS, iPackageID);
            }
            #endregion Create Package Node

            #region Create Component Data
            if (CreateComponents) {
                // Create Component
                DataTable dtComp = VelnoVex.MasterData.MasterBOMDataSet.Tables["Components"].Clone();
                DataRow newRow = dtComp.NewRow();

                // CreateMissing passes the code as the description too, so UPMCode and Description
                // start out equal.
                newRow["UPMCode"] = strCode;
                newRow["Description"] = strDescription;

                var unitColl = new UnitsBC();
                unitColl.ReadAll();

                // Stores the key of the unit named EA.
                newRow["Unit"] = unitColl.ReadAll().Where(u => u.Value.Name == "EA").FirstOrDefault().Key;
                newRow["CategoryID"] = 0;
                newRow["Packaging"] = dblPackageQty;
                newRow["Notes"] = strNotes;
                newRow["WasteFactor"] = 0.0;
                newRow["UnitCost"] = 0.0;
                newRow["StockLength"] = 0.0;
                newRow["Precut"] = false;

                dtComp.Rows.Add(newRow);

                // The component is written before its link row, because the link needs
                // cd.ComponentID; the package was written earlier, which supplies iPackageID.
                ComponentData cd = new ComponentData(dtComp);
                cd.WriteComponentData(true);

                // Create SubCompData.
                DataTable DetailsComTable = VelnoVex.MasterData.MasterBOMDataSet.Tables["SubComponents"].Clone();
                DataRow NewSubCompRow = DetailsComTable.Rows.Add();

                NewSubCompRow["ComponentID"] = cd.ComponentID;
                NewSubCompRow["Quantity"] = 1.0;
                NewSubCompRow["PackageID"] = iPackageID;
                NewSubCompRow["CalcRuleID"] = 0;
                NewSubCompRow["ConditionID"] = 0;
                NewSubCompRow["SubCompDescription"] = "";
                NewSubCompRow["BOMUseID"] = 0;
                NewSubCompRow["IsStockLength"] = false;

                // The link table is handed to the same ComponentData object before
                // WriteSubComponentData runs.
                cd.TransferSubCompDataTable = DetailsComTable;
                cd.WriteSubComponentData(true);
                int iComponentID = cd.ComponentID;
                #endregion Create Component Data

                #region Create Component Node
                // The component node goes under ParentNode. The package block checked the same
                // tree condition, so ParentNode is set whenever this block runs.
                if (treeList != null && !treeList.IsBuildDynamically) {
                    string strNodeName = string.Empty;

                    BlackpointTreeNode CompNode = treeList.AppendNode(new object[] {
                    strNodeName
                }, ParentNode) as BlackpointTreeNode;
                    CompNode.FillData(BlackpointTreeList.NodeTypeClass.COMPONENT_CLASS, iComponentID);
                    CompNode.RefreshNodeData(false);
                }
                #endregion Create Component Node
            }

            #region Update Tree
            // The package node is refreshed after any child has been added under it.
            if (treeList != null && !treeList.IsBuildDynamically) {
                ParentNode.RefreshNodeData(true);
                treeList.RefreshNode(ParentNode);
            }
            #endregion Update Treee

            return iPackageID;
        }


        #endregion Helper Methods
        #endregion Methods

        #region Component Designer generated code
        /// <summary>
        /// Disposes the container's components along with the control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: a toolbar at the top with five items, with Clean Database hidden,
        /// and four fill-docked panels, each holding a grid or the tree above a bottom strip of
        /// labels and buttons. The empty-package and orphan buttons call handlers that delete only
        /// the selected grid rows, and each grid's Load event restores its saved layout.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.btnCreatePack = new System.Windows.Forms.Button();
            this.btnCreateComp = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.pnlMissing = new System.Windows.Forms.Panel();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.colObjectClass = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblMissing = new System.Windows.Forms.Label();
            this.pnlEmptyPackages = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblEmptyPackages = new System.Windows.Forms.Label();
            this.btnDelEmptyPackages = new System.Windows.Forms.Button();
            this.gcEmptyPackages = new DevExpress.XtraGrid.GridControl();
            this.gvEmptyPackages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bbComponents = new DevExpress.XtraBars.BarButtonItem();
            this.bbPackages = new DevExpress.XtraBars.BarButtonItem();
            this.bbMissing = new DevExpress.XtraBars.BarButtonItem();
            this.bbIgnored = new DevExpress.XtraBars.BarButtonItem();
            this.bbClean = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnlUnattachedComponents = new System.Windows.Forms.Panel();
            this.gcUnattachedComponents = new DevExpress.XtraGrid.GridControl();
            this.gvUnattachedComponents = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblUnlinked = new System.Windows.Forms.Label();
            this.btnDelAllOrphans = new System.Windows.Forms.Button();
            this.pnlIgnored = new System.Windows.Forms.Panel();
            this.gcIgnore = new DevExpress.XtraGrid.GridControl();
            this.gvIgnore = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblIgnored = new System.Windows.Forms.Label();
            this.pnlMissing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.panel2.SuspendLayout();
            this.pnlEmptyPackages.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmptyPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmptyPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.pnlUnattachedComponents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcUnattachedComponents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUnattachedComponents)).BeginInit();
            this.panel4.SuspendLayout();
            this.pnlIgnored.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcIgnore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvIgnore)).BeginInit();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCreatePack
            // 
            this.btnCreatePack.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCreatePack.Location = new System.Drawing.Point(346, 1);
            this.btnCreatePack.Name = "btnCreatePack";
            this.btnCreatePack.Size = new System.Drawing.Size(200, 23);
            this.btnCreatePack.TabIndex = 3;
            this.btnCreatePack.Text = "Create Packages Only";
            this.btnCreatePack.Click += new System.EventHandler(this.btnCreatePack_Click);
            // 
            // btnCreateComp
            // 
            this.btnCreateComp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCreateComp.Location = new System.Drawing.Point(556, 1);
            this.btnCreateComp.Name = "btnCreateComp";
            this.btnCreateComp.Size = new System.Drawing.Size(200, 23);
            this.btnCreateComp.TabIndex = 3;
            this.btnCreateComp.Text = "Create Packages and Components";
            this.btnCreateComp.Click += new System.EventHandler(this.btnCreateComp_Click);
            // 
            // btnIgnore
            // 
            this.btnIgnore.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnIgnore.Location = new System.Drawing.Point(766, 1);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(200, 23);
            this.btnIgnore.TabIndex = 3;
            this.btnIgnore.Text = "Ignore Selected Objects";
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // pnlMissing
            // 
            this.pnlMissing.Controls.Add(this.treeList1);
            this.pnlMissing.Controls.Add(this.panel2);
            this.pnlMissing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMissing.Location = new System.Drawing.Point(0, 29);
            this.pnlMissing.Name = "pnlMissing";
            this.pnlMissing.Size = new System.Drawing.Size(1306, 575);
            this.pnlMissing.TabIndex = 9;
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colObjectClass});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.Size = new System.Drawing.Size(1306, 551);
            this.treeList1.TabIndex = 6;
            this.treeList1.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.treeList1_CustomDrawNodeCheckBox);
            this.treeList1.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.treeList1_PopupMenuShowing);
            // 
            // colObjectClass
            // 
            this.colObjectClass.Caption = "Object Class";
            this.colObjectClass.FieldName = "Object Class";
            this.colObjectClass.Name = "colObjectClass";
            this.colObjectClass.Visible = true;
            this.colObjectClass.VisibleIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblMissing);
            this.panel2.Controls.Add(this.btnCreatePack);
            this.panel2.Controls.Add(this.btnCreateComp);
            this.panel2.Controls.Add(this.btnIgnore);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 551);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1306, 24);
            this.panel2.TabIndex = 5;
            // 
            // lblMissing
            // 
            this.lblMissing.AutoSize = true;
            this.lblMissing.Location = new System.Drawing.Point(7, 4);
            this.lblMissing.Name = "lblMissing";
            this.lblMissing.Size = new System.Drawing.Size(42, 13);
            this.lblMissing.TabIndex = 4;
            this.lblMissing.Text = "Missing";
            // 
            // pnlEmptyPackages
            // 
            this.pnlEmptyPackages.Controls.Add(this.panel1);
            this.pnlEmptyPackages.Controls.Add(this.gcEmptyPackages);
            this.pnlEmptyPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmptyPackages.Location = new System.Drawing.Point(0, 29);
            this.pnlEmptyPackages.Name = "pnlEmptyPackages";
            this.pnlEmptyPackages.Size = new System.Drawing.Size(1306, 575);
            this.pnlEmptyPackages.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lblEmptyPackages);
            this.panel1.Controls.Add(this.btnDelEmptyPackages);
            this.panel1.Location = new System.Drawing.Point(3, 542);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1297, 30);
            this.panel1.TabIndex = 0;
            // 
            // lblEmptyPackages
            // 
            this.lblEmptyPackages.AutoSize = true;
            this.lblEmptyPackages.Location = new System.Drawing.Point(7, 8);
            this.lblEmptyPackages.Name = "lblEmptyPackages";
            this.lblEmptyPackages.Size = new System.Drawing.Size(87, 13);
            this.lblEmptyPackages.TabIndex = 5;
            this.lblEmptyPackages.Text = "Empty Packages";
            // 
            // btnDelEmptyPackages
            // 
            this.btnDelEmptyPackages.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDelEmptyPackages.Location = new System.Drawing.Point(1114, 2);
            this.btnDelEmptyPackages.Name = "btnDelEmptyPackages";
            this.btnDelEmptyPackages.Size = new System.Drawing.Size(180, 28);
            this.btnDelEmptyPackages.TabIndex = 4;
            this.btnDelEmptyPackages.Text = "Delete Empty Packages";
            this.btnDelEmptyPackages.Click += new System.EventHandler(this.btnDelSelectedEmptyPackages_Click);
            // 
            // gcEmptyPackages
            // 
            this.gcEmptyPackages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcEmptyPackages.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcEmptyPackages.Location = new System.Drawing.Point(0, 0);
            this.gcEmptyPackages.MainView = this.gvEmptyPackages;
            this.gcEmptyPackages.MenuManager = this.barManager1;
            this.gcEmptyPackages.Name = "gcEmptyPackages";
            this.gcEmptyPackages.Size = new System.Drawing.Size(1303, 538);
            this.gcEmptyPackages.TabIndex = 2;
            this.gcEmptyPackages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEmptyPackages});
            this.gcEmptyPackages.Load += new System.EventHandler(this.gcEmptyPackages_Load);
            // 
            // gvEmptyPackages
            // 
            this.gvEmptyPackages.GridControl = this.gcEmptyPackages;
            this.gvEmptyPackages.Name = "gvEmptyPackages";
            this.gvEmptyPackages.OptionsSelection.MultiSelect = true;
            this.gvEmptyPackages.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.EmptyPackages_PopupMenuShowing);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbComponents,
            this.bbPackages,
            this.bbMissing,
            this.bbIgnored,
            this.bbClean});
            this.barManager1.MaxItemId = 5;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.FloatLocation = new System.Drawing.Point(97, 66);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbComponents),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbPackages),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbMissing),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbIgnored),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbClean)});
            this.bar1.Text = "Tools";
            // 
            // bbComponents
            // 
            this.bbComponents.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.bbComponents.Caption = "Unlinked Components";
            this.bbComponents.Id = 0;
            this.bbComponents.Name = "bbComponents";
            this.bbComponents.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbComponents_ItemClick);
            // 
            // bbPackages
            // 
            this.bbPackages.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.bbPackages.Caption = "Empty Packages";
            this.bbPackages.Id = 1;
            this.bbPackages.Name = "bbPackages";
            this.bbPackages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbPackages_ItemClick);
            // 
            // bbMissing
            // 
            this.bbMissing.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.bbMissing.Caption = "Missing";
            this.bbMissing.Id = 2;
            this.bbMissing.Name = "bbMissing";
            this.bbMissing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbMissing_ItemClick);
            // 
            // bbIgnored
            // 
            this.bbIgnored.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.bbIgnored.Caption = "Ignored";
            this.bbIgnored.Id = 3;
            this.bbIgnored.Name = "bbIgnored";
            this.bbIgnored.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbIgnored_ItemClick);
            // 
            // bbClean
            // 
            this.bbClean.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.bbClean.Caption = "Clean Database";
            this.bbClean.Id = 4;
            this.bbClean.Name = "bbClean";
            this.bbClean.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbClean_ItemClick);
            this.bbClean.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1306, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 604);
            this.barDockControlBottom.Size = new System.Drawing.Size(1306, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 575);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1306, 29);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 575);
            // 
            // pnlUnattachedComponents
            // 
            this.pnlUnattachedComponents.Controls.Add(this.gcUnattachedComponents);
            this.pnlUnattachedComponents.Controls.Add(this.panel4);
            this.pnlUnattachedComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUnattachedComponents.Location = new System.Drawing.Point(0, 29);
            this.pnlUnattachedComponents.Name = "pnlUnattachedComponents";
            this.pnlUnattachedComponents.Size = new System.Drawing.Size(1306, 575);
            this.pnlUnattachedComponents.TabIndex = 11;
            // 
            // gcUnattachedComponents
            // 
            this.gcUnattachedComponents.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcUnattachedComponents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcUnattachedComponents.Location = new System.Drawing.Point(0, 0);
            this.gcUnattachedComponents.MainView = this.gvUnattachedComponents;
            this.gcUnattachedComponents.MenuManager = this.barManager1;
            this.gcUnattachedComponents.Name = "gcUnattachedComponents";
            this.gcUnattachedComponents.Size = new System.Drawing.Size(1306, 550);
            this.gcUnattachedComponents.TabIndex = 2;
            this.gcUnattachedComponents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUnattachedComponents});
            this.gcUnattachedComponents.Load += new System.EventHandler(this.gcUnattachedComponents_Load);
            // 
            // gvUnattachedComponents
            // 
            this.gvUnattachedComponents.GridControl = this.gcUnattachedComponents;
            this.gvUnattachedComponents.Name = "gvUnattachedComponents";
            this.gvUnattachedComponents.OptionsSelection.MultiSelect = true;
            this.gvUnattachedComponents.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.UnattachedComponents_PopupMenuShowing);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblUnlinked);
            this.panel4.Controls.Add(this.btnDelAllOrphans);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 550);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1306, 25);
            this.panel4.TabIndex = 0;
            // 
            // lblUnlinked
            // 
            this.lblUnlinked.AutoSize = true;
            this.lblUnlinked.Location = new System.Drawing.Point(7, 5);
            this.lblUnlinked.Name = "lblUnlinked";
            this.lblUnlinked.Size = new System.Drawing.Size(111, 13);
            this.lblUnlinked.TabIndex = 5;
            this.lblUnlinked.Text = "Unlinked Components";
            // 
            // btnDelAllOrphans
            // 
            this.btnDelAllOrphans.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDelAllOrphans.Location = new System.Drawing.Point(485, 2);
            this.btnDelAllOrphans.Name = "btnDelAllOrphans";
            this.btnDelAllOrphans.Size = new System.Drawing.Size(247, 23);
            this.btnDelAllOrphans.TabIndex = 4;
            this.btnDelAllOrphans.Text = "Delete Selected Unlinked Components";
            this.btnDelAllOrphans.Click += new System.EventHandler(this.btnDelSelectOrphans_Click);
            // 
            // pnlIgnored
            // 
            this.pnlIgnored.Controls.Add(this.gcIgnore);
            this.pnlIgnored.Controls.Add(this.panel5);
            this.pnlIgnored.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIgnored.Location = new System.Drawing.Point(0, 29);
            this.pnlIgnored.Name = "pnlIgnored";
            this.pnlIgnored.Size = new System.Drawing.Size(1306, 575);
            this.pnlIgnored.TabIndex = 12;
            // 
            // gcIgnore
            // 
            this.gcIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcIgnore.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcIgnore.Location = new System.Drawing.Point(3, 6);
            this.gcIgnore.MainView = this.gvIgnore;
            this.gcIgnore.MenuManager = this.barManager1;
            this.gcIgnore.Name = "gcIgnore";
            this.gcIgnore.Size = new System.Drawing.Size(1300, 544);
            this.gcIgnore.TabIndex = 14;
            this.gcIgnore.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvIgnore});
            this.gcIgnore.Load += new System.EventHandler(this.gcIgnore_Load);
            this.gcIgnore.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gcIgnore_KeyDown);
            // 
            // gvIgnore
            // 
            this.gvIgnore.GridControl = this.gcIgnore;
            this.gvIgnore.Name = "gvIgnore";
            this.gvIgnore.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.Ignore_PopupMenuShowing);
            this.gvIgnore.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gvIgnore_CustomColumnDisplayText);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblIgnored);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 550);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1306, 25);
            this.panel5.TabIndex = 0;
            // 
            // lblIgnored
            // 
            this.lblIgnored.AutoSize = true;
            this.lblIgnored.Location = new System.Drawing.Point(7, 4);
            this.lblIgnored.Name = "lblIgnored";
            this.lblIgnored.Size = new System.Drawing.Size(43, 13);
            this.lblIgnored.TabIndex = 2;
            this.lblIgnored.Text = "Ignored";
            // 
            // ucValidate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlIgnored);
            this.Controls.Add(this.pnlUnattachedComponents);
            this.Controls.Add(this.pnlMissing);
            this.Controls.Add(this.pnlEmptyPackages);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucValidate";
            this.Size = new System.Drawing.Size(1306, 604);
            this.Load += new System.EventHandler(this.ucValidate_Load);
            this.pnlMissing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlEmptyPackages.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcEmptyPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEmptyPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.pnlUnattachedComponents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcUnattachedComponents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUnattachedComponents)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlIgnored.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcIgnore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvIgnore)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
}
