/*
 * Shows sub-component rows in an editable grid that builds on BaseMaterialGrid. The constructor
 * creates the designer controls and then configures the grid in one pass: data table, read-only
 * keys, lookup dropdowns with extra view columns, renamed captions and the unbound-data handler.
 * The saved layout is applied later, from the Load event. Unbound cells are filled by the shared
 * base handler, and then the package object-class ID is replaced with its name. The context menu
 * adds a row delete and, on a row, a request to the observer to filter the material tree.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CynoVia.BOM.Forms
{
    public partial class ucSubComponentGrid : BaseMaterialGrid, IObjectClassColumn
    {
        public ucSubComponentGrid(IMaterialManagerObserver observer) : base(observer)
        {
            // InitializeComponent must run first, because InitialFormSettings uses
            // gvSubComponentGrid, which the designer code creates.
            InitializeComponent();
            InitialFormSettings();
        }

        /// <summary>
        /// The layout name is only recorded here; the layout itself is applied in
        /// ucSubComponentGrid_Load, once all the columns below exist.
        /// </summary>
        protected override void InitialFormSettings()
        {
            SetLayoutFile("Layout_MaterialManager_SubComponent");
            InitialSetup(gvSubComponentGrid);
            // BeginUpdate is paired with the EndUpdate at the end of this method, so the many
            // column changes are applied as one repaint; keep the two calls paired.
            gvSubComponentGrid.BeginUpdate();
            SetDataTable("SubComponents");
            // The columns are looked up by field name, so "SubComponentID" and "ComponentID" must
            // exist in the SubComponents table loaded just before.
            gvSubComponentGrid.Columns["SubComponentID"].OptionsColumn.ReadOnly = true;
            gvSubComponentGrid.Columns["ComponentID"].OptionsColumn.ReadOnly = true;

            SetColumnDropdownWithViewColumns( "PackageID", "PackageInfo", "PackageID", new string[] { "PackageDescription", "ParentObjectClassID", "AutodeskCode", "Notes", "ModifyTimeStamp" }, true);
            // Each key is "Package - " plus one of the view fields passed above. It must match the
            // caption the dropdown setup gave that column, for example "Package - AutodeskCode"
            // becomes "Package - Auto Desk Code". The Notes entry keeps its caption unchanged.
            Dictionary<string, string> newNames = new Dictionary<string, string>();
            newNames.Add("Package - PackageDescription", "Package - Description");
            newNames.Add("Package - ParentObjectClassID", "Package - Object Class");
            newNames.Add("Package - AutodeskCode", "Package - Auto Desk Code");
            newNames.Add("Package - Notes", "Package - Notes");
            newNames.Add("Package - ModifyTimeStamp", "Package - Modified");
            ChangeColumnNames(newNames);

            // The CalcRuleID column is captured before its dropdown is built. The loop then finds
            // the column captioned "RuleId" and copies its editor onto CalcRuleID, so both edit
            // through the same lookup. If no caption matches, CalcRuleID keeps the editor the
            // setup gave it.
            GridColumn calcRuleColumn = gvSubComponentGrid.Columns["CalcRuleID"];
            SetColumnDropdownWithViewColumns("CalcRuleID", "CalcRules", "RuleId", new string[] { "Formula", "RuleDescription" }, true);
            foreach (GridColumn col in gvSubComponentGrid.Columns)
            {
                if (col.Caption == "RuleId")
                {
                    calcRuleColumn.ColumnEdit = col.ColumnEdit;
                }
            }

            // ConditionID is configured twice, first as a plain dropdown and then with view
            // columns. The second call runs last, so its settings are the ones that remain
            // wherever the two calls set the same thing.
            SetColumnDropdown("ConditionID", "OptionStringConditions", "ConditionDescription", new string[0], "ConditionID");
            SetColumnDropdownWithViewColumns("ConditionID", "OptionStringConditions", "ConditionID", new string[] { "ConditionID", "OptionString", "ConditionDescription" }, true);
            newNames = new Dictionary<string, string>();
            newNames.Add("Condition - OptionString", "Condition - Option String");
            newNames.Add("Condition - ConditionDescription", "Condition - Description");
            ChangeColumnNames(newNames);

            SetColumnDropdownWithViewColumns( "BOMUseID", "BOMUse", "BOMUseID", new string[] { "BOMUseID", "BOMUse", "Description" }, true);
            SetColumnDropdownWithViewColumns( "ComponentID", "Components", "ComponentID", new string[] { "ComponentID", "UPMCode", "Description", "Unit" }, false);
            // The handler is removed before it is added, so it stays attached only once even if
            // InitialFormSettings runs again; otherwise each unbound cell would be computed twice.
            gvSubComponentGrid.CustomUnboundColumnData -= _gridView_CustomObjectClassNameUnbountData;
            gvSubComponentGrid.CustomUnboundColumnData += _gridView_CustomObjectClassNameUnbountData;
            // Columns are fitted to their content while updates are still suspended, after every
            // dropdown column has been added.
            GridView.BestFitColumns();
            gvSubComponentGrid.EndUpdate();
        }

        /// <summary>
        /// The base handler runs first because it produces e.Value for every unbound column. Only
        /// the synced object-class column is then rewritten, for example a stored ID of 12 becomes
        /// GetObjectClassName("12"). A null value is left as null.
        /// </summary>
        public void _gridView_CustomObjectClassNameUnbountData(Object sender, CustomColumnDataEventArgs e)
        {
            _gridView_CustomUnboundColumnData(sender, e);
            // get object class name
            if (e.Column.FieldName == "Synced_ParentObjectClassID_PackageID")
            {
                if (e.Value != null)
                {
                    e.Value = ObjectClassColumn.GetObjectClassName(e.Value.ToString());
                }
            }
        }
        #region Event Handlers

        /// <summary>
        /// Load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSubComponentGrid_Load(object sender, EventArgs e)
        {
            // The layout is restored here rather than in the constructor, so it applies to the
            // fully configured columns.
            LoadLayout();
        }

        private void gvSubComponentGrid_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // The shared menu items come first; the delete entry starts a new group after them.
            _gv_PopupMenuShowing(sender, e);

            // delete component option
            DevExpress.Utils.Menu.DXMenuItem deleteRows = new DevExpress.Utils.Menu.DXMenuItem("Delete Selected Rows", DeleteSelectedRows);
            deleteRows.BeginGroup = true;
            e.Menu.Items.Add(deleteRows);

            // is row, show expand in tree.
            if(e.HitInfo.InRow)
            {
                // This entry is offered only when the right-click hits a row, since filtering the
                // tree needs a row in focus.
                DevExpress.Utils.Menu.DXMenuItem expandTree = new DevExpress.Utils.Menu.DXMenuItem("Apply Filter to Material Tree", ExpandInTree);
                expandTree.BeginGroup = true;
                e.Menu.Items.Add(expandTree);
            }
        }
        
        private void ExpandInTree(object sender, EventArgs e)
        {
            // The event carries only its type and nulls. The observer handles ApplyFilterByID and
            // works out which material to filter on.
            ObserverEventArgs eventArgs = new ObserverEventArgs(RelayEventType.ApplyFilterByID);
            Observer.RelayEvent(this, eventArgs, null, null);
        }

        private void gvSubComponentGrid_RowUpdated(object sender, RowObjectEventArgs e)
        {
            // Edits are passed to the shared base handler, so sub-component rows are saved the
            // same way as the other material grids.
            _gv_RowUpdated(sender, e);
        }

        #endregion

    }
}
