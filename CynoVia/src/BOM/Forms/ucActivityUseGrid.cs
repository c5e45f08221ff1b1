/*
 * Shows the ActivityUse table in an editable grid, with lookup dropdowns on its ID columns and a
 * business-unit column edited through a checkable tree lookup. Construction runs
 * InitialFormSettings, which binds the table, builds and captions the columns, and then loads the
 * saved layout. Business-unit assignments live in the MasterData "BusinessUnitLinks" table, keyed
 * by the ActivityUse table ID and the row's ActivityUseID. LoadBusinessUnits fills two display
 * columns from those links, a click on the column checks the tree nodes for that row, and leaving
 * the editor rewrites the row's links from the checked nodes. The shared tree editor is attached
 * to the column only while a cell in it is in use, and is detached again afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using CynoVia.Properties;
using SyneTo.BOM;
using VelnoVex;
using VelnoVex.Tools;

namespace CynoVia.BOM.Forms
{
    public partial class ucActivityUseGrid : BaseMaterialGrid
    {
        /// <summary>
        /// Material collection handed in by the caller; the single-argument constructor creates a
        /// new one.
        /// </summary>
        private CollectedMaterials _collectedMats;
        /// <summary>
        /// Single tree lookup shared by every row; its TreeList keeps the checked state and is
        /// swapped in and out of the in-place editor on Enter and Leave.
        /// </summary>
        private RepositoryItemTreeListLookUpEdit _treeLookUp;

        public ucActivityUseGrid(IMaterialManagerObserver observer)
            : this(new CollectedMaterials(), observer)
        {
        }

        /// <summary>
        /// InitializeComponent must run before InitialFormSettings, because the settings work on
        /// gvRuleConditionsGrid, which the designer code creates.
        /// </summary>
        public ucActivityUseGrid(CollectedMaterials collectedMats, IMaterialManagerObserver observer) : base(observer)
        {
            InitializeComponent();
            _collectedMats = collectedMats;
            InitialFormSettings();
        }

        /// <summary>
        /// Used as the table name for SetDataTable and as the layout file suffix; the business-unit
        /// code passes the literal "ActivityUse" to GetTableID, so changing this field does not
        /// change which links are read or written.
        /// </summary>
        private readonly string _tableName = "ActivityUse";

        /// <summary>
        /// Columns must exist before LoadLayout, so the saved layout is applied to the finished
        /// column set.
        /// </summary>
        protected override void InitialFormSettings()
        {
            InitialSetup(gvRuleConditionsGrid);
            SetTableActivityUse();
            LoadLayout();
            GridView.ColumnFilterChanged += GridView_ColumnFilterChanged;
            SetRowCount(true);
        }

        /// <summary>
        /// Rebuilds the whole column set; it runs at startup and again from UpdateTableStructure.
        /// </summary>
        private void SetTableActivityUse()
        {
            SetDataTable(_tableName);
            AddBussinessUnitColumns();
            // The business-unit columns were just added to the DataTable, so the columns are
            // cleared and repopulated to give them grid columns without duplicating the existing
            // ones.
            GridView.Columns.Clear();
            GridView.PopulateColumns();
            SetEditable(true);
            SortColumnAsc("Sort");
            SetColumnDropdownWithViewColumns("CategoryID", "Category", "CategoryID",
                new[] {"CategoryID", "Category", "Description"}, true);
            SetSaveOnNewRow(true);
            ChangeColumnName("BOMPhaseID", "Construct");
            ChangeColumnName("ComponentID", "Component");
            ChangeColumnName("ObjectClassID", "Object Type");
            ChangeColumnName("BOMUseID", "BOM Use");
            SetColumnDropdown("BOMPhaseID", "BOMPhase", "BOMPhase", new string[] { "BOMPhaseID" }, "BOMPhaseID");
            // The two caption lines below cast ColumnEdit to RepositoryItemGridLookUpEdit and
            // expect a "Description" column in its view, so they depend on the dropdown setup
            // calls above having created those editors.
            SetColumnDropdownWithViewColumns("BOMUseID", "BOMUse", "BOMUseID",
                new[] {"BOMUse", "Description"}, true);
            ((GridView.Columns["BOMUseID"].ColumnEdit as RepositoryItemGridLookUpEdit).View).Columns["Description"].Caption ="BOM Use Description";
			((GridView.Columns["BOMPhaseID"].ColumnEdit as RepositoryItemGridLookUpEdit).View).Columns["Description"].Caption ="BOM Phase Description";
            // Component lookup shows UPMCode in the cell and lists stock and cost details in the
            // dropdown.
            SetColumnDropdown("ComponentID","Components", "UPMCode", new[] { "ComponentID"
                                                                                , "Unit"
                                                                                , "Packaging"
                                                                                , "WasteFactor"
                                                                                , "UnitCost"
                                                                                , "StockLength"
                                                                                , "Precut"
                                                                                , "RolloutLocation"
                                                                                , "RolloutUse" }, "ComponentID");
            // ObjectClassID gets its own lookup bound to the item-definition display-name
            // dictionary; columns are populated first so the "Key" column exists to be hidden,
            // leaving only the display name visible.
            RepositoryItemGridLookUpEdit itemGridLookUpEdit = new RepositoryItemGridLookUpEdit();
            itemGridLookUpEdit.DataSource = MasterData.ItemDefinitionsBC.CollectedItemDefinitionDictionaryDisplayNames;
            itemGridLookUpEdit.NullText = string.Empty;
            itemGridLookUpEdit.PopulateViewColumns();
            itemGridLookUpEdit.View.Columns["Key"].Visible = false;
            itemGridLookUpEdit.View.OptionsView.ShowColumnHeaders= false;
            GridView.Columns["ObjectClassID"].ColumnEdit = itemGridLookUpEdit;
            SetColumnDropdownWithViewColumns("ActivityID", "Activity", "ActivityID",
                new[] {"ActivityID", "Activity", "Description"}, true);
            SetHorizontalScroll();
            // Runs last because it needs the BusinessUnitAssigned grid column that PopulateColumns
            // created.
            CreateBusinessUnitLinks();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            btnBaseAdd_Click(sender, e);
        }
		       
        /// <summary>
        /// Only BusinessUnitAssigned is tested because both columns are always added together, so
        /// repeated calls, such as one after every row update, add nothing twice; LoadBusinessUnits
        /// then refreshes their values every time.
        /// </summary>
        private void AddBussinessUnitColumns()
        {
            if (!(_gridControl.DataSource as DataTable).Columns.Contains("BusinessUnitAssigned"))
            {
                (_gridControl.DataSource as DataTable).Columns.Add("BusinessUnitAssigned");
                (_gridControl.DataSource as DataTable).Columns.Add("BusinessUnitText");
                (_gridControl.DataSource as DataTable).Columns["BusinessUnitText"].Caption = "Business Units";

            }
            LoadBusinessUnits();
        }

        /// <summary>
        /// Builds the parent/child business-unit tree from BusinessUnitID and ParentBusinessUnitID,
        /// with checkboxes and single selection. The Enter and Leave handlers are attached to the
        /// repository item itself, so they stay in place after the editor is removed from the
        /// column at the end and whenever it is reattached later.
        /// </summary>
        private void CreateBusinessUnitLinks()
        {
            _treeLookUp= new RepositoryItemTreeListLookUpEdit();
            _treeLookUp.DataSource = MasterData.BusinessUnitDataSet.Tables["BusinessUnits"];
            _treeLookUp.TreeList.KeyFieldName = "BusinessUnitID";
            _treeLookUp.TreeList.ParentFieldName = "ParentBusinessUnitID";
            _treeLookUp.TreeList.OptionsView.ShowCheckBoxes = true;
            _treeLookUp.TreeList.OptionsBehavior.ReadOnly = false;
            _treeLookUp.TreeList.Columns["LevelID"].Visible = false;
            _treeLookUp.TreeList.OptionsSelection.MultiSelect = false;

            _treeLookUp.NullText = string.Empty;
            _treeLookUp.NullValuePromptShowForEmptyValue = false;
            _treeLookUp.ShowNullValuePromptWhenFocused = false;
            _treeLookUp.ValueMember = "Name";
            _treeLookUp.DisplayMember = "Name";
            GridView.Columns["BusinessUnitAssigned"].ColumnEdit = _treeLookUp;
            GridView.Columns["BusinessUnitAssigned"].ColumnEdit.Enter += ColumnEdit_Enter;
            GridView.Columns["BusinessUnitAssigned"].ColumnEdit.Leave += ColumnEdit_Leave;
            GridView.Columns["BusinessUnitAssigned"].ColumnEdit = null;
        }

        /// <summary>
        /// Gives the new in-place editor the shared TreeList, so the nodes checked by
        /// gvRuleConditionsGrid_RowCellClick appear in the dropdown.
        /// </summary>
        private void ColumnEdit_Enter(object sender, EventArgs e)
        {
            (sender as TreeListLookUpEdit).Properties.TreeList = _treeLookUp.TreeList;
        }

        /// <summary>
        /// Copies the edited TreeList back and writes the links for the first selected row handle,
        /// so this expects at least one selected row.
        /// </summary>
        private void ColumnEdit_Leave(object sender, EventArgs e)
        {
            _treeLookUp.TreeList = (sender as TreeListLookUpEdit).Properties.TreeList;
            int rowHandle = gvRuleConditionsGrid.GetSelectedRows()[0];
            SetBusinessUnit(rowHandle);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows();
        }

        /// <summary>
        /// Delete removes the selected rows only while _newRowEdit is set; Handled stops further
        /// processing of the key.
        /// </summary>
        private void gvRuleConditionsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_newRowEdit) return;
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRows();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event-handler signature for the same row deletion.
        /// </summary>
        protected void DeleteSelectedRows(object sender, EventArgs e)
        {
            DeleteSelectedRows();
        }

        protected void DeleteSelectedRows()
        {
            base.DeleteSelectedRows();
        }

        private void gvRuleConditionsGrid_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            _gv_PopupMenuShowing(sender, e);
        }

        /// <summary>
        /// The layout is saved before the base handler runs; AddBussinessUnitColumns afterwards
        /// makes sure both business-unit columns exist and recomputes their text from the link
        /// table.
        /// </summary>
        private void gvRuleConditionsGrid_RowUpdated(object sender, RowObjectEventArgs e)
        {
            SaveLayout();
            _gv_RowUpdated(sender, e);
            AddBussinessUnitColumns();
        }

        /// <summary>
        /// Copies a chosen activity ID into Description, ActivityIDLinked and ActivityNumber; for
        /// example, choosing 42 sets all three to 42. Clearing ActivityID leaves them unchanged.
        /// </summary>
        private void gvRuleConditionsGrid_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "ActivityID")
            {
                DataRow dr = gvRuleConditionsGrid.GetDataRow(e.RowHandle);
                if (dr["ActivityID"] == DBNull.Value) return;
                int activityId = Convert.ToInt32(dr["ActivityID"]);
                dr["Description"] = activityId;
                dr["ActivityIDLinked"] = activityId;
                dr["ActivityNumber"] = activityId;
                gvRuleConditionsGrid.RefreshRow(e.RowHandle);
            }
        }

        /// <summary>
        /// The current layout is saved under the layout name before the table is rebuilt, so the
        /// rebuild reloads it instead of losing column settings.
        /// </summary>
        private void barCollectedSelection_EditValueChanged(object sender, EventArgs e)
        {
            SetLayoutFile("Layout_MaterialManager_RulesConditions_" + _tableName);
            SaveLayout();
            UpdateTableStructure();
            RefreshDataView(true);
        }

        /// <summary>
        /// BestFitColumns runs before LoadLayout, so saved widths override the best fit.
        /// </summary>
        protected internal void UpdateTableStructure()
        {
            SetTableActivityUse();
            GridView.BestFitColumns();
            SetLayoutFile("Layout_MaterialManager_RulesConditions_" + _tableName);
            LoadLayout();
        }

        /// <summary>
        /// Sets the layout file name before the base load, so the base class reads this grid's
        /// layout.
        /// </summary>
        public void LoadLayout()
        {
            SetLayoutFile("Layout_MaterialManager_RulesConditions_" + _tableName);
            base.LoadLayout();
        }

        /// <summary>
        /// Attaches the tree editor, clears all checks left over from the previous row, then
        /// collects this row's linked unit IDs without duplicates, so links 3, 5, 3 give [3, 5].
        /// The tree is expanded because RecursiveCheckNodes walks with NextVisibleNode, which
        /// passes over the children of collapsed nodes.
        /// </summary>
        private void gvRuleConditionsGrid_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Column.FieldName == "BusinessUnitAssigned")
            {
                GridView.Columns["BusinessUnitAssigned"].ColumnEdit = _treeLookUp;
                DataRow[] businessUnitLinks = MasterData.BusinessUnitDataSet.Tables["BusinessUnitLinks"].Select("TableID = " +
                     VelnoVex.Tools.BusinessUnitTools.GetTableID("ActivityUse") + " AND RecordID = " +
                     Convert.ToInt32(gvRuleConditionsGrid.GetDataRow(e.RowHandle)["ActivityUseID"]));
                foreach (TreeListNode node in _treeLookUp.TreeList.GetAllCheckedNodes())
                {
                    node.Checked = false;
                }

                ArrayList ids = new ArrayList();
                foreach (DataRow dataRow in businessUnitLinks)
                {
                    if (ids.IndexOf((int)dataRow["BusinessUnitID"]) == -1)
                    {
                        ids.Add((int)dataRow["BusinessUnitID"]);
                    }
                }

                if (ids.Count > 0)
                {
                    _treeLookUp.TreeList.ExpandAll();
                    TreeListNode node = _treeLookUp.TreeList.Nodes[0];
                    RecursiveCheckNodes(node, ids);
                }
            }
        }

        /// <summary>
        /// Walks the visible nodes in order from currentNode, checks each one whose ID is in ids
        /// and removes that ID from the caller's list. The walk stops when the list is empty or
        /// when there are no more nodes. For example, with ids [3, 5] and nodes 1, 3, 4, 5 it
        /// checks 3 and 5 and stops at 5. Each visited node adds one level of recursion.
        /// </summary>
        private void RecursiveCheckNodes(TreeListNode currentNode, ArrayList ids)
        {
            if (ids.Count == 0 || currentNode == null)
            {
                return;
            }

            int businessUnitID = (int)currentNode["BusinessUnitID"];
            if (ids.Contains(businessUnitID))
            {
                currentNode.Checked = true;
                ids.RemoveAt(ids.IndexOf(businessUnitID));
                if (ids.Count > 0)
                {
                    RecursiveCheckNodes(currentNode.NextVisibleNode, ids);
                }
            }
            else
            {
                RecursiveCheckNodes(currentNode.NextVisibleNode, ids);
            }
        }

        /// <summary>
        /// Reloads the data view whenever the grid view gets focus.
        /// </summary>
        private void gvRuleConditionsGrid_GotFocus(object sender, EventArgs e)
        {
            RefreshDataView(true);
        }

        /// <summary>
        /// Moving off the business-unit column removes the tree editor, so the column shows plain
        /// text again until it is clicked.
        /// </summary>
        private void gvRuleConditionsGrid_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (e.PrevFocusedColumn != null && e.PrevFocusedColumn.FieldName == "BusinessUnitAssigned")
            {
                GridView.Columns["BusinessUnitAssigned"].ColumnEdit = null;
            }
        }

        /// <summary>
        /// Returns early when no tree editor is attached, which is the case unless a click on the
        /// column attached it. It then replaces all of the row's links. Old links are cleared, and
        /// each checked node is saved as a new link and unchecked. The node names are joined, so
        /// "North" and "South" build "North, South, " and the last two characters are cut to give
        /// "North, South". With nothing checked, both columns become empty. At the end the editor
        /// is detached again.
        /// </summary>
        private void SetBusinessUnit(int rowHandle)
        {
            if (gvRuleConditionsGrid.Columns["BusinessUnitAssigned"] == null)
                return;
            if ((RepositoryItemTreeListLookUpEdit)gvRuleConditionsGrid.Columns["BusinessUnitAssigned"].ColumnEdit == null)
                return;
            string checkedNodes = string.Empty;
            gvRuleConditionsGrid.Columns["BusinessUnitAssigned"].ColumnEdit = _treeLookUp;
            _treeLookUp.TreeList = (gvRuleConditionsGrid.Columns["BusinessUnitAssigned"].ColumnEdit as RepositoryItemTreeListLookUpEdit).TreeList;
            DataTable dataTableBusinessUnitLinks = MasterData.BusinessUnitDataSet.Tables["BusinessUnitLinks"];
            DataRow gridRow = gvRuleConditionsGrid.GetDataRow(rowHandle);
            int recordID = Convert.ToInt32(gridRow["ActivityUseID"]);
            ClearBusinessUnit(dataTableBusinessUnitLinks, recordID);
            foreach (TreeListNode node in _treeLookUp.TreeList.GetAllCheckedNodes())
            {
                checkedNodes += node["Name"];
                checkedNodes += ", ";
                node.Checked = false;
                SaveBusinessUnit(dataTableBusinessUnitLinks, node, recordID);
            }

            if (checkedNodes != string.Empty)
            {
                gridRow["BusinessUnitAssigned"] = "assigned";
                checkedNodes = checkedNodes.Substring(0, checkedNodes.Length - 2);
                gridRow["BusinessUnitText"] = checkedNodes;
            }
            else
            {
                gridRow["BusinessUnitAssigned"] = string.Empty;
                gridRow["BusinessUnitText"] = string.Empty;
            }
            GridView.Columns["BusinessUnitAssigned"].ColumnEdit = null;
        }

        /// <summary>
        /// Adds one link row and saves the table straight away, so a row with N checked units is
        /// saved N times, plus once more by ClearBusinessUnit. AcceptChanges then marks the rows
        /// Unchanged locally.
        /// </summary>
        private void SaveBusinessUnit(DataTable dataTableBusinessUnitLinks, TreeListNode node, int recordID)
        {
            DataRow dataRow = dataTableBusinessUnitLinks.NewRow();
            dataRow["TableID"] = VelnoVex.Tools.BusinessUnitTools.GetTableID("ActivityUse");
            dataRow["RecordID"] = recordID;
            dataRow["BusinessUnitID"] = node["BusinessUnitID"];
            dataTableBusinessUnitLinks.Rows.Add(dataRow);
            MasterData.SaveTable("BusinessUnitLinks");
            dataTableBusinessUnitLinks.AcceptChanges();
        }

        /// <summary>
        /// Rows are gathered first and deleted afterwards so the Rows collection is not changed
        /// while it is being enumerated; AcceptChanges after the save removes the deleted rows from
        /// the table.
        /// </summary>
        private void ClearBusinessUnit(DataTable dataTableBusinessUnitLinks, int recordID)
        {
            int tableID = VelnoVex.Tools.BusinessUnitTools.GetTableID("ActivityUse");
            List<DataRow> delete = new List<DataRow>();
            foreach (DataRow dataRow in dataTableBusinessUnitLinks.Rows)
            {
                if ((int)dataRow["RecordID"] == recordID && Convert.ToInt32(dataRow["TableID"]) == tableID)
                {
                    delete.Add(dataRow);
                }
            }

            foreach (DataRow dataRow in delete)
            {
                dataRow.Delete();
            }
            MasterData.SaveTable("BusinessUnitLinks");
            dataTableBusinessUnitLinks.AcceptChanges();
        }

        /// <summary>
        /// For each grid row, a filtered view of the link table decides the state: any matching
        /// link sets the marker "assigned" and the joined unit names, and no links clears the
        /// marker.
        /// </summary>
        private void LoadBusinessUnits()
        {
            for (int i = 0; i < (_gridControl.DataSource as DataTable).Rows.Count; i++)
            {
                int tableID = VelnoVex.Tools.BusinessUnitTools.GetTableID("ActivityUse");
                int recordID = Convert.ToInt32((_gridControl.DataSource as DataTable).Rows[i]["ActivityUseID"]);
                DataView dataView = new DataView(MasterData.BusinessUnitDataSet.Tables["BusinessUnitLinks"])
                {
                    RowFilter =
                        String.Format("TableID={0} AND RecordID={1}", tableID, recordID)
                };
                if (dataView.Count > 0)
                {
                    (_gridControl.DataSource as DataTable).Rows[i]["BusinessUnitAssigned"] = "assigned";
                    (_gridControl.DataSource as DataTable).Rows[i]["BusinessUnitText"] = SetBusinessUnitText(i, recordID);
                }
                else
                {

                    (_gridControl.DataSource as DataTable).Rows[i]["BusinessUnitAssigned"] = "";
                }
            }
        }

        /// <summary>
        /// Looks up the name of each linked unit in BusinessUnits and joins the names with ", ", so
        /// links to "East" and "West" give "East, West". A unit ID with no BusinessUnits row adds
        /// an empty name between the separators.
        /// </summary>
        private string SetBusinessUnitText(int rowIndex, int recordID)
        {
            DataRow[] businessUnitLinks = MasterData.BusinessUnitDataSet.Tables["BusinessUnitLinks"].Select("TableID = " +
               VelnoVex.Tools.BusinessUnitTools.GetTableID("ActivityUse") + " AND RecordID = " +
               Convert.ToInt32((_gridControl.DataSource as DataTable).Rows[rowIndex]["ActivityUseID"]));
            string businessUnitText = string.Empty;
            foreach (DataRow businessUnitLink in businessUnitLinks)
            {
                DataRow[] businessUnitRows = MasterData.BusinessUnitDataSet.Tables["BusinessUnits"].Select("BusinessUnitID = " + Convert.ToInt32(businessUnitLink["BusinessUnitID"]));
                string businessUnitName = string.Empty;
                if (businessUnitRows.Length != 0)
                {
                    businessUnitName = businessUnitRows[0]["Name"].ToString();
                }

                businessUnitText += businessUnitName;
                businessUnitText += ", ";

            }
            if (businessUnitText != string.Empty)
            {
                businessUnitText = businessUnitText.Substring(0, businessUnitText.Length - 2);
            }

            return businessUnitText;
        }
    }
}
